using System.Windows;

namespace Dravevio.NextGenAP.Core.Models
{
    /// <summary>
    /// Rect.Empty has infinite Left and Width of opposite signs, so every point here comes out NaN
    /// for it.
    /// </summary>
    public static class RectExtensions
    {
        // Compute the middle of the rectangle
        public static Point GetCenter(this Rect rect)
        {
            // For example, Rect(10, 20, 100, 40) gives the center (60, 40).
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        // Compute the middle of the rectangle's top
        public static Point GetTopCenter(this Rect rect)
        {
            return new Point(rect.Left + rect.Width / 2, rect.Top);
        }

        // Compute the middle of the rectangle's bottom
        public static Point GetBottomCenter(this Rect rect)
        {
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height);
        }

        // Compute the middle of the rectangle's left
        public static Point GetLeftCenter(this Rect rect)
        {
            return new Point(rect.Left, rect.Top + rect.Height / 2);
        }

        // Compute the middle of the rectangle's right
        public static Point GetRightCenter(this Rect rect)
        {
            return new Point(rect.Left + rect.Width, rect.Top + rect.Height / 2);
        }
    }
}
