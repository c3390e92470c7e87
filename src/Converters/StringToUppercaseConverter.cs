/*
 * A binding converter that shows any bound value as upper-case text by calling ToString on it
 * first. ConvertBack passes the value through unchanged.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace Dravevio.NextGenAP.Core.Converters
{
    public class StringToUppercaseConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null stays null and does not become an empty string.
            if (value == null)
                return null;
            
            // ToUpper here uses the current culture, not the culture argument.
            return value.ToString().ToUpper();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
