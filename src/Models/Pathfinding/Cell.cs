using System.Runtime.CompilerServices;
using System.Windows;

namespace Dravevio.NextGenAP.Core.Models.Pathfinding
{
    /// <summary>
    /// Represents a cell in the grid.
    /// </summary>
    public class Cell
    {
        /// <summary>
        /// Gets the coordinates of the cell.
        /// </summary>
        public Point Coordinates { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the cell is a wall.
        /// </summary>
        public bool IsWall { get; set; }

        /// <summary>
        /// Gets or sets the weight of the cell.
        /// </summary>
        public int? Weight
        {
            get
            {
                // A wall always reports -1, whatever weight is stored. It is never null, so the
                // search never treats it as unvisited, and it never equals a distance of zero or
                // more. A weight set on a wall stays hidden until IsWall is cleared.
                if (IsWall)
                {
                    return -1;
                }
                else
                {
                    return weight;
                }
            }
            set => weight = value;
        }

        /// <summary>
        /// Gets the index of the cell in the X-axis.
        /// </summary>
        public int XIndex { get; private set; }

        /// <summary>
        /// Gets the index of the cell in the Y-axis.
        /// </summary>
        public int YIndex { get; private set; }

        private readonly Rect position;
        
        private int? weight;

        /// <summary>
        /// Initializes a new instance of the <see cref="Cell"/> class.
        /// </summary>
        /// <param name="x">The x-coordinate of the cell.</param>
        /// <param name="y">The y-coordinate of the cell.</param>
        /// <param name="width">The width of the cell.</param>
        /// <param name="height">The height of the cell.</param>
        /// <param name="xIndex">The index of the cell in the X-axis.</param>
        /// <param name="yIndex">The index of the cell in the Y-axis.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Cell(double x, double y, double width, double height, int xIndex, int yIndex)
        {
            Coordinates = new Point(x, y);
            // Coordinates is the top-left corner; the rectangle keeps the width and height for hit
            // testing.
            position = new Rect(x, y, width, height);
            this.XIndex = xIndex;
            this.YIndex = yIndex;
        }

        /// <summary>
        /// Determines whether the specified point is inside the cell.
        /// </summary>
        /// <param name="point">The point to check.</param>
        /// <returns><c>true</c> if the point is inside the cell; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInsideCell(Point point)
        {
            // With zero margin this tests a 1x1 box at the point, and touching edges count. So a
            // point on a border shared by two cells is inside both.
            return point.IsInsideRect(position, 0d);
        }
    }
}
