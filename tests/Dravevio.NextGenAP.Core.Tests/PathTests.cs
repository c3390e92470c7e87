/*
 * Checks Path's turn, crossing and area queries on hand-made point lists. It also checks that
 * short, straight, null or empty inputs give empty or false answers instead of throwing.
 */
using System.Collections.Generic;
using System.Windows;
using Dravevio.NextGenAP.Core.Models.Pathfinding;
using Xunit;

namespace Dravevio.NextGenAP.Core.Tests
{
    public class PathTests
    {
        private static Path PathOf(params Point[] points) => new Path { PathPoints = new List<Point>(points) };

        [Fact]
        public void FindsTurnsCrossingsAndCrossedAreas()
        {
            // The path turns at (30,0) and (30,30). (60,30) sits on a straight run, so it is no
            // turn.
            var path = PathOf(new Point(0, 0), new Point(30, 0), new Point(30, 30), new Point(60, 30), new Point(90, 30));
            // A vertical line at x=31, one unit beside the path's vertical leg at x=30.
            var other = PathOf(new Point(31, -30), new Point(31, 30), new Point(31, 60));

            Assert.Equal(new[] { new Point(30, 0), new Point(30, 30) }, path.GetTurnPoints());
            Assert.Equal(2, path.NumberOfTurns);
            Assert.Equal(new[] { new Point(30, 30) }, path.GetCrossingPoints(other));
            // This rect spans x 50 to 70 and y 20 to 40, covering the leg along y=30.
            Assert.True(path.IsCrossingAreas(new[] { new Rect(50, 20, 20, 20) }));
            // One rect spans y 10 to 20, above the path's y=0 leg, and the other starts at x 100,
            // past the end at 90.
            Assert.False(path.IsCrossingAreas(new[] { new Rect(0, 10, 20, 10), new Rect(100, 0, 20, 20) }));
        }

        [Fact]
        public void StraightShortOrMissingPathsHaveNoTurnsNorCrossings()
        {
            Assert.Empty(PathOf(new Point(0, 0), new Point(30, 0), new Point(60, 0), new Point(90, 0)).GetTurnPoints());
            Assert.Empty(PathOf(new Point(0, 0), new Point(30, 0)).GetTurnPoints());
            // Null PathPoints gives zero turns instead of an exception.
            Assert.Equal(0, new Path { PathPoints = null }.NumberOfTurns);

            var path = PathOf(new Point(0, 0), new Point(30, 0));
            // Both a null path and a path without points give no crossings.
            Assert.Empty(path.GetCrossingPoints(null));
            Assert.Empty(path.GetCrossingPoints(new Path()));
            Assert.False(path.IsCrossingAreas(null));
        }
    }
}
