using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Dravevio.NextGenAP.Core.Models.Pathfinding
{
    /// <summary>
    /// Represents a path in the grid.
    /// </summary>
    public class Path
    {
        /// <summary>
        /// Gets or sets the points of the path.
        /// </summary>
        public List<Point> PathPoints { get; set; }

        /// <summary>
        /// Gets or sets all points of the path.
        /// </summary>
        public List<Point> AllPoints { get; set; }

        /// <summary>
        /// Gets or sets the merged points of the path.
        /// </summary>
        public List<Point> MergedPoints { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the path is found.
        /// </summary>
        public bool IsFound { get; set; }

        /// <summary>
        /// Gets the number of turns in the path.
        /// </summary>
        public int NumberOfTurns => GetTurnPoints().Count;

        /// <summary>
        /// Initializes a new instance of the <see cref="Path"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Path()
        {
            AllPoints = new List<Point>();
            PathPoints = new List<Point>();
            MergedPoints = new List<Point>();
            IsFound = false;
        }

        /// <summary>
        /// Get the points where the path make a turn
        /// </summary>
        /// <returns>Points where the path makes a turn</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Point> GetTurnPoints()
        {
            // Null, empty or fewer than three points have no interior point that could be a turn.
            if (PathPoints is null)
            {
                return new List<Point>();
            }
            if (!PathPoints.Any())
            {
                return new List<Point>();
            }
            var points = PathPoints.ToList();
            if (points.Count < 3)
            {
                return new List<Point>();
            }
            // The list is padded with copies of the last point. With 5 points, 5 % 3 = 2, so one
            // copy is added, giving 6. Triples then start at 0..2 and cover interior points 1..3.
            // With 6 points, three copies make 9.
            var addition = points.Count % 3;
            var last = points.Last();
            for (var i = addition; i < 3; i++)
            {
                points.Add(new Point(last.X, last.Y));
            }           
            var turns = new List<Point>();
            for (var i = 0; i < points.Count - 3; i++)
            {
                var x0 = points[i].X;
                var y0 = points[i].Y;
                var x1 = points[i + 1].X;
                var y1 = points[i + 1].Y;
                var x2 = points[i + 2].X;
                var y2 = points[i + 2].Y;
                var vector1 = new Vector(x1 - x0, y1 - y0);
                var vector2 = new Vector(x2 - x1, y2 - y1);
                var angle = Vector.AngleBetween(vector1, vector2);
                // Angles are in degrees in (-180, 180]. Any bend of at least 89.99 degrees counts,
                // up to a full reversal, not only right angles.
                if (90 - Math.Abs(angle) < 0.01)
                {
                    turns.Add(new Point(x1, y1));
                }
            }
            return turns;
        }

        /// <summary>
        /// Gets the crossing points between two paths.
        /// </summary>
        /// <param name="path">The other path.</param>
        /// <returns>List of crossing points.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Point> GetCrossingPoints(Path path)
        {
            if (path is null)
            {
                return new List<Point>();
            }
            if (path.PathPoints is null || PathPoints is null)
            {
                return new List<Point>();
            }
            if (path.PathPoints.Count == 0 || PathPoints.Count == 0)
            {
                return new List<Point>();
            }
            // Returns this path's points, in this path's order, that lie within 4 px (inclusive,
            // Euclidean) of any point of the other path. Each own point appears at most once.
            return PathPoints.Where(p => path.PathPoints.Any(x => x.IsInArea(p, 4d))).ToList();
        }

        /// <summary>
        /// Determines whether the path is crossing areas.
        /// </summary>
        /// <param name="areas">The rectangles representing areas.</param>
        /// <returns><c>true</c> if the path is crossing areas; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsCrossingAreas(IEnumerable<Rect> areas)
        {
            if (areas is null)
            {
                return false;
            }
            if (PathPoints is null)
            {
                return false;
            }
            // A point touching a rectangle edge counts. An empty area set yields false.
            return PathPoints
                .Select(point => new { point, rects = areas as Rect[] ?? areas.ToArray() })
                .Where(t => t.rects.Any(rect => t.point.IsInsideRect(rect, 0d)))
                .Select(t => t.point)
                .Any();
        }
    }
}
