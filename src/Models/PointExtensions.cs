/*
 * Geometry helpers for WPF points: translation, distances, tolerance-based hit tests against
 * rectangles, circles, axis bands and horizontal or vertical segments, splitting a point sequence
 * at marker points, and turning device pixels into device-independent units. Every method except
 * the parameterless ToDpiSavePoint is a pure calculation; that one briefly shows a window to read
 * the display scaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Dravevio.NextGenAP.Core.Models
{
    public static class PointExtensions
    {
        /// <summary>
        /// The point becomes a 1x1 square grown by epsilonPx on each side; point (10, 10) with
        /// epsilon 2 tests the rect (8, 8, 5, 5), and touching edges count as intersecting.
        /// </summary>
        public static bool IsInsideRect(this Point point, Rect rect, double epsilonPx = 0)
        {
            Rect expandedRect = new Rect(point.X - epsilonPx, point.Y - epsilonPx, 1 + epsilonPx * 2, 1 + epsilonPx * 2);

            return rect.IntersectsWith(expandedRect);
        }

        public static Point Translate(this Point point, double x, double y)
        {
            return new Point(point.X + x, point.Y + y);
        }

        public static Point Translate(this Point point, Point offset)
        {
            return new Point(point.X + offset.X, point.Y + offset.Y);
        }

        public static double DistanceTo(this Point point, Point pointTo)
        {
            return new Vector(point.X - pointTo.X, point.Y - pointTo.Y).Length;
        }

        public static double HorizontalDistanceTo(this Point point, Point pointTo)
        {
            return Math.Abs(point.X - pointTo.X);
        }

        public static double VerticalDistanceTo(this Point point, Point pointTo)
        {
            return Math.Abs(point.Y - pointTo.Y);
        }

        /// <summary>
        /// Inclusive: a point exactly radius away counts as inside.
        /// </summary>
        public static bool IsInArea(this Point point, Point areaCenter, double radius)
        {
            return
                Math.Sqrt((areaCenter.X - point.X) * (areaCenter.X - point.X) + (areaCenter.Y - point.Y) * (areaCenter.Y - point.Y))
                <= radius;
        }

        public static bool IsInYArea(this Point point, double y, double radius)
        {
            return Math.Abs(point.Y - y) <= radius;
        }

        public static bool IsInXArea(this Point point, double x, double radius)
        {
            return Math.Abs(point.X - x) <= radius;
        }

        /// <summary>
        /// Only horizontal or vertical segments are recognized, so a diagonal one always gives
        /// false. The margin applies across the segment, but the ends are strict, so a point level
        /// with an endpoint returns false.
        /// </summary>
        public static bool IsPointBetweenPoints(this Point point, Point linePointA, Point linePointB, double searchMargin)
        {
            if (linePointA.Y == linePointB.Y && Math.Abs(linePointA.Y - point.Y) <= searchMargin)
            {
                if ((point.X > linePointA.X && point.X < linePointB.X) ||
                    (point.X < linePointA.X && point.X > linePointB.X))
                {
                    return true;
                }
            }
            else if (linePointA.X == linePointB.X && Math.Abs(linePointA.X - point.X) <= searchMargin)
            {
                if ((point.Y > linePointA.Y && point.Y < linePointB.Y) ||
                    (point.Y < linePointA.Y && point.Y > linePointB.Y))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Points within 4 units of any split point are dropped and close the current chunk, which
        /// is added even when empty, so two adjacent matches give an empty list; an empty trailing
        /// chunk is not added. A, S, B, C with S a split point gives [A], [B, C].
        /// </summary>
        public static List<List<Point>> Split(this IEnumerable<Point> array, IEnumerable<Point> splitPoints)
        {
            var result = new List<List<Point>>();
            var currentList = new List<Point>();

            foreach (var point in array)
            {
                if (splitPoints.Any(p => point.IsInArea(p, 4)))
                {
                    result.Add(currentList);
                    currentList = new List<Point>();
                }
                else
                {
                    currentList.Add(point);
                }
            }

            if (currentList.Count > 0)
            {
                result.Add(currentList);
            }

            return result;
        }

        /// <summary>
        /// Divides by the device transform's scale: at 150% scaling, (300, 150) becomes (200, 100).
        /// The visual must be attached to a presentation source.
        /// </summary>
        public static Point ToDpiSavePoint(this Point point, Visual visual)
        {
            Matrix transform = PresentationSource.FromVisual(visual).CompositionTarget.TransformToDevice;
            return new Point(point.X / transform.M11, point.Y / transform.M22);
        }

        /// <summary>
        /// Creates, shows and closes a 1x1 borderless window on each call just to read the
        /// transform, so it needs a thread that can create WPF windows.
        /// </summary>
        public static Point ToDpiSavePoint(this Point point)
        {
            var window = new Window();
            window.Width = 1;
            window.Height = 1;
            window.WindowStyle = WindowStyle.None;
            window.Background = null;
            window.ShowInTaskbar = false;
            window.Show();
            Matrix transform = PresentationSource.FromVisual(window).CompositionTarget.TransformToDevice;
            window.Close();

            return new Point(point.X / transform.M11, point.Y / transform.M22);
        }
    }
}
