/*
 * Lays out three equal blocks in a row on the grid and asks the pathfinder for a wire from the
 * first block's right-centre point to the third block's left-centre point, with the middle block
 * as the only obstacle. It then prints the two end points, whether a path was found, the points of
 * the path and how many turns it makes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Dravevio.NextGenAP.Core.Models;
using Dravevio.NextGenAP.Core.Models.Pathfinding;
using static Dravevio.NextGenAP.Core.Models.GridSettingConstants;

namespace WireRouting
{
    /// <summary>
    /// Routes a wire from the output pin of one block to the input pin of another, around the block that stands between them.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            const double blockHeight = BlockHeaderHeight + InputAreaHeight + OutputAreaHeight;
            var source = new Rect(GridCellSize, 2 * GridCellSize, BlockWidth, blockHeight);
            // The middle block sits MinimumSpaceBetweenBlocks right of the source and half a grid
            // cell higher, so it is offset from the line of the other two.
            var between = new Rect(source.Right + MinimumSpaceBetweenBlocks, source.Top - GridCellSize / 2, BlockWidth, blockHeight);
            // The target shares the source's top, so both pins are at the same height and any
            // straight wire between them runs through the middle block.
            var target = new Rect(between.Right + MinimumSpaceBetweenBlocks, source.Top, BlockWidth, blockHeight);

            var pathfinder = new Pathfinder(WiringStep, DiagonalLinesBehavior.MovePoints);
            var path = pathfinder.GetMinimalPath(source.GetRightCenter(), target.GetLeftCenter(), new List<Rect> { between }, new List<Point>(), 4);

            Console.WriteLine($"Wire from the output pin {Format(source.GetRightCenter())} to the input pin {Format(target.GetLeftCenter())}, around the block at {Format(between.TopLeft)}: {(path.IsFound ? "found" : "not found")}");
            Console.WriteLine(string.Join(" ", path.PathPoints.Select(Format)));
            Console.WriteLine($"Turns: {path.NumberOfTurns}");
        }

        private static string Format(Point point) => $"({point.X}, {point.Y})";
    }
}
