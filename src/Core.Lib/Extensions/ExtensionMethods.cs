using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace Core.Lib.Extensions
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Gets the pixels per density independent pixel of the display.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetPixelsPerDip()
        {
            return VisualTreeHelper.GetDpi(new DrawingVisual()).PixelsPerDip;
        }
    }
}
