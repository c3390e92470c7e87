/*
 * Adds the amounts to width and height instead of multiplying: 10x20 with (5, 5) gives 15x25.
 */
using System.Windows;

namespace Dravevio.NextGenAP.Core.Models
{
    public static class SizeExtensions
    {
        public static Size Scale(this Size size, double widthIncrease, double heightIncrease)
        {
            return new Size(size.Width + widthIncrease, size.Height + heightIncrease);
        }
    }
}
