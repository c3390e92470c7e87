/*
 * A WPF binding converter that turns true into Visible. False hides the element while it keeps its
 * layout space.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Dravevio.NextGenAP.Core.Converters
{
    public class TrueToVisibleHiddenConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // This is an unboxing cast, so a null or non-bool value throws instead of giving
            // Hidden.
            if ((bool)value) return Visibility.Visible;
            return Visibility.Hidden;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The value comes back unchanged and is not mapped back to a bool.
            return value;
        }
    }
}
