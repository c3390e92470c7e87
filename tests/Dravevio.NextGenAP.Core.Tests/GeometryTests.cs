/*
 * Checks the geometry extensions on Point, Rect and Size with worked numbers. These cover
 * containment with and without a margin, distances, tolerance areas, translation, whether a point
 * lies on a straight line, splitting a point list, rect edge centres and size scaling.
 */
using System.Windows;
using Dravevio.NextGenAP.Core.Models;
using Xunit;

namespace Dravevio.NextGenAP.Core.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void PointsAreMeasuredAgainstRectsAreasAndOtherPoints()
        {
            // Spans x 200 to 300 and y 150 to 250.
            var block = new Rect(200, 150, 100, 100);
            Assert.True(new Point(250, 200).IsInsideRect(block));
            // x 195 is 5 left of the edge. A margin of 10 widens the rect to x 190, so the next
            // point counts as inside.
            Assert.False(new Point(195, 200).IsInsideRect(block));
            Assert.True(new Point(195, 200).IsInsideRect(block, 10));

            var point = new Point(3, 4);
            // A 3-4-5 triangle gives a distance of exactly 5. The horizontal distance is |3-6| = 3
            // and the vertical is |4-0| = 4.
            Assert.Equal(5, point.DistanceTo(new Point(0, 0)));
            Assert.Equal(3, point.HorizontalDistanceTo(new Point(6, 0)));
            Assert.Equal(4, point.VerticalDistanceTo(new Point(6, 0)));
            // The edge is inclusive, so distance 5 against radius 5 passes, but radius 4.9 fails.
            Assert.True(point.IsInArea(new Point(0, 0), 5));
            Assert.False(point.IsInArea(new Point(0, 0), 4.9));
            // |3-5| = 2 is within tolerance 2, while |4-7| = 3 is not.
            Assert.True(point.IsInXArea(5, 2));
            Assert.False(point.IsInYArea(7, 2));
            Assert.Equal(new Point(13, 24), point.Translate(10, 20));
            Assert.Equal(new Point(13, 24), point.Translate(new Point(10, 20)));
        }

        [Fact]
        public void PointIsBetweenTheEndsOfAHorizontalOrVerticalLineOnly()
        {
            // The point is 1 off the line y=0, within tolerance 2, and the order of the ends does
            // not matter.
            Assert.True(new Point(5, 1).IsPointBetweenPoints(new Point(0, 0), new Point(10, 0), 2));
            Assert.True(new Point(5, 1).IsPointBetweenPoints(new Point(10, 0), new Point(0, 0), 2));
            // 3 off is beyond the tolerance, and x 15 lies past the end at 10.
            Assert.False(new Point(5, 3).IsPointBetweenPoints(new Point(0, 0), new Point(10, 0), 2));
            Assert.False(new Point(15, 0).IsPointBetweenPoints(new Point(0, 0), new Point(10, 0), 2));
            Assert.True(new Point(1, 5).IsPointBetweenPoints(new Point(0, 10), new Point(0, 0), 2));
            Assert.False(new Point(1, 15).IsPointBetweenPoints(new Point(0, 10), new Point(0, 0), 2));
            // A diagonal line accepts no point, even one exactly on it.
            Assert.False(new Point(5, 5).IsPointBetweenPoints(new Point(0, 0), new Point(10, 10), 2));
        }

        [Fact]
        public void SplitDropsThePointsNearASplitPoint()
        {
            var points = new[] { new Point(0, 0), new Point(10, 0), new Point(20, 0), new Point(30, 0), new Point(40, 0) };

            // (20,0) is 1 from the split point and is dropped. (10,0) and (30,0) lie 11 and 9 away
            // and stay, each in its own part.
            var parts = points.Split(new[] { new Point(21, 0) });

            Assert.Equal(2, parts.Count);
            Assert.Equal(new[] { new Point(0, 0), new Point(10, 0) }, parts[0]);
            Assert.Equal(new[] { new Point(30, 0), new Point(40, 0) }, parts[1]);
        }

        [Fact]
        public void RectCentresAndScaledSizes()
        {
            var rect = new Rect(10, 20, 40, 60);

            // The centre is (10 + 40/2, 20 + 60/2) = (30, 50). The edge centres keep one of those
            // coordinates and take the other from the rect's edge.
            Assert.Equal(new Point(30, 50), rect.GetCenter());
            Assert.Equal(new Point(30, 20), rect.GetTopCenter());
            Assert.Equal(new Point(30, 80), rect.GetBottomCenter());
            Assert.Equal(new Point(10, 50), rect.GetLeftCenter());
            Assert.Equal(new Point(50, 50), rect.GetRightCenter());
            // Scale adds its arguments, so 40+5 = 45 and 60-10 = 50.
            Assert.Equal(new Size(45, 50), new Size(40, 60).Scale(5, -10));
        }
    }
}
