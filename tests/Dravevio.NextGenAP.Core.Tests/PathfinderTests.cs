/*
 * Routes a wire from Start to End on the wiring grid around block rects and reserved points of
 * other wires. The tests check that segments are horizontal or vertical, that the ends are kept,
 * that the sync and async results agree, and how the two diagonal-line behaviours differ. They
 * also check that a walled-in start yields no path and that routing from the first grid column
 * still ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Dravevio.NextGenAP.Core.Models;
using Dravevio.NextGenAP.Core.Models.Pathfinding;
using Xunit;

namespace Dravevio.NextGenAP.Core.Tests
{
    public class PathfinderTests
    {
        /// <summary>
        /// Start and End share y=200 on either side of the block, which spans x 200 to 300 and y
        /// 150 to 250, so the straight line is blocked.
        /// </summary>
        private static readonly Point Start = new Point(100, 200);
        private static readonly Point End = new Point(400, 200);
        private static readonly Rect Block = new Rect(200, 150, 100, 100);

        [Theory]
        [InlineData(DiagonalLinesBehavior.AddStep)]
        [InlineData(DiagonalLinesBehavior.MovePoints)]
        public async Task RoutesAroundABlockWithStraightSegments(DiagonalLinesBehavior behavior)
        {
            var pathfinder = new Pathfinder(GridSettingConstants.WiringStep, behavior);

            // The last argument is 4 here. The async call passes none, and its path must still
            // match.
            var path = pathfinder.GetMinimalPath(Start, End, new List<Rect> { Block }, new List<Point>(), 4);

            Assert.True(path.IsFound);
            // Each consecutive pair of points shares X or Y, so no segment is diagonal.
            Assert.All(path.PathPoints.Zip(path.PathPoints.Skip(1), (a, b) => (a, b)),
                segment => Assert.True(segment.a.X == segment.b.X || segment.a.Y == segment.b.Y, $"{segment.a} -> {segment.b}"));
            // IsInsideRect without a margin, so points on the block's edge would pass.
            Assert.DoesNotContain(path.PathPoints, point => point.IsInsideRect(Block));
            Assert.Equal(Start, path.PathPoints.First());
            Assert.Equal(End, path.PathPoints.Last());

            var asyncPath = await pathfinder.GetMinimalPathAsync(Start, End, new List<Rect> { Block }, new List<Point>());
            Assert.Equal(path.PathPoints, asyncPath.PathPoints);
        }

        [Fact]
        public void AddStepAddsOneStepAtEachEndWhereMovePointsAddsTwo()
        {
            var moved = new Pathfinder(GridSettingConstants.WiringStep, DiagonalLinesBehavior.MovePoints).GetMinimalPath(Start, End, new List<Rect>(), new List<Point>(), 4);
            var stepped = new Pathfinder(GridSettingConstants.WiringStep, DiagonalLinesBehavior.AddStep).GetMinimalPath(Start, End, new List<Rect>(), new List<Point>(), 4);

            Assert.Equal(Start, moved.PathPoints.First());
            Assert.Equal(End, moved.PathPoints.Last());
            Assert.Equal(Start, stepped.PathPoints.First());
            // With AddStep, the second point keeps Start's Y and takes the third point's X, a
            // single straight step out of Start before routing continues.
            Assert.Equal(new Point(stepped.PathPoints[2].X, Start.Y), stepped.PathPoints[1]);
            Assert.Equal(End, stepped.PathPoints.Last());
            // MovePoints gives the longer point list.
            Assert.True(moved.PathPoints.Count > stepped.PathPoints.Count);
        }

        [Fact]
        public void AvoidsReservedPointsOfOtherWires()
        {
            var pathfinder = new Pathfinder(GridSettingConstants.WiringStep, DiagonalLinesBehavior.AddStep);
            var free = pathfinder.GetMinimalPath(Start, End, new List<Rect>(), new List<Point>(), 4);
            // Reserves the middle point of the unobstructed route to force a detour.
            var reserved = free.PathPoints[free.PathPoints.Count / 2];

            var path = pathfinder.GetMinimalPath(Start, End, new List<Rect>(), new List<Point> { reserved }, 4);

            Assert.True(path.IsFound);
            // Every point must keep more than 3 units from the reserved one.
            Assert.DoesNotContain(path.PathPoints, point => point.IsInArea(reserved, 3));
        }

        [Fact]
        public void FindsNoPathFromAStartWalledInByABlock()
        {
            var pathfinder = new Pathfinder(GridSettingConstants.WiringStep, DiagonalLinesBehavior.AddStep);

            // This rect spans x 50 to 150 and y 150 to 250, enclosing Start at (100,200).
            var path = pathfinder.GetMinimalPath(Start, End, new List<Rect> { new Rect(50, 150, 100, 100) }, new List<Point>(), 4);

            Assert.False(path.IsFound);
        }

        [Fact]
        public void GivesUpWhenNoPathIsFoundFromTheFirstGridColumn()
        {
            var pathfinder = new Pathfinder(GridSettingConstants.WiringStep, DiagonalLinesBehavior.AddStep);

            // Wait returns false if the task has not finished within 10 seconds, so a routing loop
            // that never ends fails the test instead of hanging it.
            Assert.True(pathfinder.GetMinimalPathAsync(new Point(2, 200), End, new List<Rect>(), new List<Point>()).Wait(10000), "the routing never ends");
            // A step of 10 doubles to 20 and then 40, never equalling 32, and routing must still
            // end.
            Assert.True(pathfinder.GetMinimalPathAsync(new Point(2, 200), End, new List<Rect>(), new List<Point>(), 10).Wait(10000), "a scan area step that can't double to 32 never ends");
        }
    }
}
