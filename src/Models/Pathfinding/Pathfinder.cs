using Core.Lib.BaseClass;
using Core.Lib.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace Dravevio.NextGenAP.Core.Models.Pathfinding
{
    /// <summary>
    /// Finds an orthogonal route between two points on a square grid with a breadth-first search.
    /// Obstacle rectangles and reserved points become walls. The grid and start/end cells of the
    /// latest search are kept on the instance, so searches on one instance must not overlap.
    /// DrawDebugMarkers shows the latest search.
    /// </summary>
    public class Pathfinder
    {
        public double GridStepSize { get; private set; }

        public DiagonalLinesBehavior DiagonalLinesBehavior { get; private set; }

        private List<List<Cell>> _grid;

        private Cell _startCell;

        private Cell _endCell;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pathfinder() : this(GridSettingConstants.WiringStep, DiagonalLinesBehavior.AddStep)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pathfinder(double cellSize, DiagonalLinesBehavior diagonalLinesBehavior)
        {
            // A non-positive size is only logged. The instance is still created, with GridStepSize
            // 0 and the default behaviour value.
            if (cellSize <= 0)
            {
                Logger.Instance.Error($"Unable to create the {nameof(Pathfinder)} instance. The grid step size in pixels has to be bigger than 0");
                return;
            }

            this.GridStepSize = cellSize;
            this.DiagonalLinesBehavior = diagonalLinesBehavior;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task<Path> GetMinimalPathAsync(Point startPoint, Point endPoint, List<Rect> obstacleRectangles, List<Point> reservedPoints, int scanAreaStep = 4, Stopwatch watch = null)
        {
            // Runs the search on the thread pool; the instance state it writes is shared with any
            // other call on the same object.
            return Task<Path>.Factory.StartNew(() => this.GetMinimalPath(startPoint, endPoint, obstacleRectangles, reservedPoints, scanAreaStep, watch));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Path GetMinimalPath(Point startPoint, Point endPoint, List<Rect> obstacleRectangles, List<Point> reservedPoints, int scanAreaStep, Stopwatch watch = null)
        {
            //to quit from local minimums we check in primary at first horisontal then vertical directions.
            //example! the 2 zones when checking the vertical directions first - climbing on the wall (in fact straingth line from the axis point of view)
            //but in the same time there is free zone that 100% achieves the goal
            int[] yIncrements = new[] { -1, 1, 0, 0 };
            // The pairs (xIncrements[i], yIncrements[i]) are always the four orthogonal unit
            // moves. Indices 0-1 move on one axis and 2-3 on the other. Before any flip or swap, y
            // index 0 and x index 2 step toward the start's side, which is the direction the walk
            // back from the end takes.
            int[] xIncrements = new[] { 0, 0, -1, 1 };

            //get the direction of the trajectory to provide the proper manhattan distance when searching the surrounding cells in grid
            if (endPoint.Y < startPoint.Y)
            {
                yIncrements = new[] { 1, -1, 0, 0 };
            }
            if (endPoint.X < startPoint.X)
            {
                xIncrements = new[] { 0, 0, 1, -1 };
            }
            // The swap exchanges whole arrays, so the axis with the smaller start-to-end span is
            // tried first. Each array keeps the signs chosen for its former axis.
            if (endPoint.HorizontalDistanceTo(startPoint) < endPoint.VerticalDistanceTo(startPoint))
            {
                var tmp = yIncrements;
                yIncrements = xIncrements;
                xIncrements = tmp;
            }

            return GetMinimalPath(startPoint, endPoint, obstacleRectangles, reservedPoints, xIncrements, yIncrements, scanAreaStep, watch);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Path GetMinimalPath(Point startPoint, Point endPoint, List<Rect> obstacleRectangles, List<Point> reservedPoints, int[] xIncrements, int[] yIncrements, int scanAreaStep, Stopwatch watch = null)
        {
            var gridStep = this.GridStepSize;
            List<Point> pathPoints = new List<Point>();
            List<Point> shortestPath = new List<Point>()
            {
                startPoint
            };
            var foundPath = false;

            //Create the search grid that will cover the start and end points distance
            //if the initial grid isn't enough to find the shortest path, will try to increase the search grid steps
            //to find the path around the imitation of the obstacles
            do
            {
                pathPoints.Clear();
                shortestPath.Clear();
                shortestPath.Add(startPoint);

                //step 1: creation of the grid around the points which are highest at regards of deviation from each other horizontaly
                var scanArea = new Rect(this.SnapToGrid(startPoint, gridStep), this.SnapToGrid(endPoint, gridStep));
                // The snapped rectangle's top-left moves back by 1.5 × step × scanAreaStep on each
                // axis, for example 60 px with a step of 10 and a scanAreaStep of 4.
                scanArea = new Rect(scanArea.TopLeft.Translate(-gridStep * scanAreaStep * 1.5, -gridStep * scanAreaStep * 1.5), scanArea.Size.Scale(gridStep * scanAreaStep * 3, gridStep * scanAreaStep * 3));

                // The area is clipped to non-negative coordinates. The negative part is taken off
                // the height or width, so the far edge stays where it was.
                if (scanArea.Top < 0)
                {
                    scanArea = new Rect(scanArea.X, 0, scanArea.Width, scanArea.Height + scanArea.Y);
                }
                if (scanArea.Left < 0)
                {
                    scanArea = new Rect(0, scanArea.Y, scanArea.Width + scanArea.X, scanArea.Height);
                }

                this._grid = new List<List<Cell>>();
                var xIndex = 0;
                // The grid is indexed [column][row]. The inclusive bound adds the far edge: a
                // width of 120 with a step of 10 gives 13 columns, although floating-point
                // accumulation can drop the last one.
                for (double x = scanArea.X; x <= scanArea.X + scanArea.Width; x += gridStep)
                {
                    var column = new List<Cell>();
                    var yIndex = 0;

                    this._grid.Add(column);

                    for (double y = scanArea.Y; y <= scanArea.Y + scanArea.Height; y += gridStep)
                    {
                        column.Add(this.GetCell(obstacleRectangles, x, y, gridStep, xIndex, yIndex, reservedPoints));
                        yIndex++;
                    }

                    xIndex++;
                }

                //explicitly set walls start and end at the closest cells grid - to prevent starting/ending the pathfinding into wall
                this._startCell = this.FindClosestNeighboringCell(this._grid, startPoint);
                this._endCell = this.FindClosestNeighboringCell(this._grid, endPoint);

                // A null cell means the point is outside the grid or every candidate neighbour is
                // a wall. The returned path has the constructor's empty point lists.
                if (this._startCell == null || this._endCell == null)
                {
                    return new Path()
                    {
                        IsFound = false
                    };
                }

                // Set start cell weight to zero so it acts as the seed for the BFS
                this._startCell.Weight = 0;

                // Set distance to 0 so we can increment it in our BFS
                // When we find a neighbor cell to this one, we'll set its weight to this new distance
                // Basically
                // +-+-+-+
                // |3|2|3|
                // {>1<}0|
                // +-+-+-+
                var distance = 0;

                // Iterate over our grid until we find the shortest path from the start cell to the end cell
                var foundEnd = false;
                // Each pass sweeps the whole grid and expands only the cells whose weight equals
                // the current distance. The cost is cells × path length. The loop ends when the
                // end cell gets a weight or a pass reaches no new cell.
                do
                {
                    foundEnd = true;

                    for (int x = 0; x < this._grid.Count; x++)
                    {
                        for (int y = 0; y < this._grid[x].Count; y++)
                        {
                            if (this._grid[x][y].Weight == distance)
                            {
                                for (int i = 0; i < 4; i++)
                                {
                                    var xCoord = x + (x == 0 ? 0 : x == this._grid.Count - 1 ? 0 : xIncrements[i]);
                                    var yCoord = y + (y == 0 ? 0 : y == this._grid[x].Count - 1 ? 0 : yIncrements[i]);

                                    // If the cell doesn't have a weight, it hasn't been visited
                                    // If we are here, we are at the end of our BFS exploration for a given step
                                    if (this._grid[xCoord][yCoord].Weight == null)
                                    {
                                        foundEnd = false;
                                        // So set its weight to the previous distance + 1
                                        this._grid[xCoord][yCoord].Weight = distance + 1;
                                    }
                                }
                            }
                        }
                    }

                    // Now increment our distance and continue
                    distance = distance + 1;

                    // If no new cell was reached, stop here
                    if (foundEnd)
                    {
                        break;
                    }

                } while (this._endCell.Weight == null);

                foundPath = this._endCell.Weight != null;

                // Now walk back from the end cell to the start cell
                distance = this._endCell.Weight.GetValueOrDefault();
                var x1index = this._endCell.XIndex;
                var y1index = this._endCell.YIndex;
                var previousIndexPoint = 0;

                while (distance > 0)
                {
                    // Append this coordinate
                    pathPoints.Add(this._grid[x1index][y1index].Coordinates);
                    distance--;

                    // Repeating the previous direction first keeps straight runs and reduces
                    // turns. Other directions are tried only when that neighbour is not one step
                    // closer.
                    var previousYIndex = y1index + (y1index == 0 ? 0 : y1index == this._grid[x1index].Count - 1 ? 0 : yIncrements[previousIndexPoint]);
                    var previousXIndex = x1index + (x1index == 0 ? 0 : x1index == this._grid.Count - 1 ? 0 : xIncrements[previousIndexPoint]);

                    // This may not be successful
                    // Go to the next coordinate by checking neighbor cells
                    if (this._grid[previousXIndex][previousYIndex].Weight == distance)
                    {
                        x1index = x1index + xIncrements[previousIndexPoint];
                        y1index = y1index + yIncrements[previousIndexPoint];

                        continue;
                    }

                    for (var i = 0; i < 4; i++)
                    {
                        previousYIndex = y1index + (y1index == 0 ? 0 : y1index == this._grid[x1index].Count - 1 ? 0 : yIncrements[i]);
                        previousXIndex = x1index + (x1index == 0 ? 0 : x1index == this._grid.Count - 1 ? 0 : xIncrements[i]);

                        if (this._grid[previousXIndex][previousYIndex].Weight == distance)
                        {
                            x1index = x1index + xIncrements[i];
                            y1index = y1index + yIncrements[i];
                            previousIndexPoint = i;
                            break;
                        }
                    }
                }

                // Reversing makes the points run from start to end.
                pathPoints.Reverse();

                shortestPath.Add(this._startCell.Coordinates);
                // The scan area doubles, capped at 32, only when the first path point shares
                // neither X nor Y with the start cell, which includes an empty result. Starting at
                // 4, the attempts use 4, 8 and 16, then the loop stops.
                if (!pathPoints.Any() || pathPoints.First().X != this._startCell.Coordinates.X)
                {
                    if (!pathPoints.Any() || pathPoints.First().Y != this._startCell.Coordinates.Y)
                    {
                        scanAreaStep = Math.Min(scanAreaStep * 2, 32);
                    }
                }
            } while (scanAreaStep < 32 && !foundPath);

            // Contains uses exact equality, so the start cell's coordinates and any repeated point
            // appear once.
            foreach (var point in pathPoints)
            {
                if (!shortestPath.Contains(point))
                {
                    shortestPath.Add(point);
                }
            }

            // The route ends at the exact requested point, as it starts at the exact startPoint,
            // not at cell positions.
            shortestPath.Add(endPoint);
            var path = new Path()
            {
                IsFound = foundPath
            };

            if (shortestPath.Count > 1)
            {
                // Both corner helpers read indices 0 and 1, so they need at least two points.
                shortestPath = this.SafelyMakeCurveCorners(shortestPath);
            }

            // PathPoints and AllPoints are separate lists with the same content; MergedPoints
            // stays empty.
            path.PathPoints = shortestPath.ToList();
            path.AllPoints = shortestPath.ToList();

            return path;
        }

        /// <summary>
        /// Create cell with handling the situation with the wall existing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Cell GetCell(IEnumerable<Rect> obstacleRectangles, double x, double y, double gridStep, int xIndex, int yIndex, List<Point> reservedPoints)
        {
            var cell = new Cell(x, y, gridStep, gridStep, xIndex, yIndex);

            if (obstacleRectangles != null)
            {
                foreach (var obstacle in obstacleRectangles)
                {
                    // The cell's top-left point within 5 px of an obstacle, with touching edges
                    // counted, makes it a wall.
                    if (cell.Coordinates.IsInsideRect(obstacle, 5))
                    {
                        cell.IsWall = true;
                        break;
                    }
                }
            }

            // reservedPoints must not be null. A cell within 3 px of a reserved point is a wall.
            if (reservedPoints.Any() && !cell.IsWall)
            {
                foreach (var point in reservedPoints)
                {
                    if (cell.Coordinates.IsInArea(point, 3))
                    {
                        cell.IsWall = true;
                        break;
                    }
                }

                if (!cell.IsWall)
                {
                    this.CheckPointIsOnTheLine(cell, reservedPoints, gridStep);
                }
            }
            return cell;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckPointIsOnTheLine(Cell cell, IEnumerable<Point> reservedPoints, double cellSize)
        {
            // With a step of 10 and a reserved point at (102,55), cells at (100,50) and (100,60)
            // become walls, but (100,40) does not, since it is 15 away vertically.
            if (reservedPoints.Any(p => {
                if (p.IsInXArea(cell.Coordinates.X, 4))
                {
                    return Math.Abs(cell.Coordinates.Y - p.Y) < cellSize;
                }
                return false;
            }))
            {
                cell.IsWall = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Point> SafelyMakeCurveCorners(List<Point> points)
        {
            // Any value other than AddStep uses the angled corners.
            return this.DiagonalLinesBehavior == DiagonalLinesBehavior.AddStep
                ? SafelyMakeCurveCornersWithSteps(points)
                : SafelyMakeCurveCornersWithAngles(points);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Point> SafelyMakeCurveCornersWithAngles(List<Point> points)
        {
            List<Point> curvedline = points.ToList();

            // The helper only reads points and inserts into curvedline. Reversing both lists lets
            // the same code shape the last segment too. The caller's list is reversed twice, so it
            // ends as it started.
            CurveCalculator(ref points, ref curvedline);

            points.Reverse();
            curvedline.Reverse();

            CurveCalculator(ref points, ref curvedline);

            points.Reverse();
            curvedline.Reverse();

            return curvedline;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CurveCalculator(ref List<Point> points, ref List<Point> curvedline)
        {
            Point p;

            p = new Point(points[0].X + ((points[1].X - points[0].X) / 2), points[1].Y);

            curvedline.Insert(1, p);

            p = new Point(points[0].X + ((points[1].X - points[0].X) / 2), points[0].Y);

            curvedline.Insert(1, p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Cell FindClosestNeighboringCell(List<List<Cell>> grid, Point point)
        {
            Cell closestCell = null;

            foreach (var column in grid)
            {
                // On a shared border the cell with the lower column and row index wins.
                closestCell = column.FirstOrDefault(x => x.IsInsideCell(point));
                if (closestCell != null)
                    break;
            }

            //in case if start \ end cell wasn't found - it might be because this point is outside of the grid
            if (closestCell == null)
            {
                return null;
            }

            //Identify neighboring cell, first check the horizontaly lying cells in the row bellow, then check the vertically
            //lying cells above and bellow and select the shortest manhattan distance between the selected cell and point
            //get the closest cell, it is not wall and exclude the cell itself
            var neighboringCells = new List<Cell>
            {
                grid[closestCell.XIndex][closestCell.YIndex + 1]
            };

            if (closestCell.XIndex > 0)
            {
                neighboringCells.Add(grid[closestCell.XIndex - 1][closestCell.YIndex + 1]);

                if (closestCell.XIndex > 1)
                {
                    neighboringCells.Add(grid[closestCell.XIndex - 2][closestCell.YIndex + 1]);
                }
            }

            if (closestCell.XIndex < grid.Count - 1)
            {
                neighboringCells.Add(grid[closestCell.XIndex + 1][closestCell.YIndex + 1]);

                if (closestCell.XIndex < grid.Count - 2)
                {
                    neighboringCells.Add(grid[closestCell.XIndex + 2][closestCell.YIndex + 1]);
                }
            }

            //filter wall cells
            neighboringCells = neighboringCells.Where(x => !x.IsWall).ToList();

            //select only vertical lying cells cause horizontal cells weren't found
            if (!neighboringCells.Any())
            {
                // The fallback is the same column, up to two rows above and two below.
                if (closestCell.YIndex > 0)
                {
                    neighboringCells.Add(grid[closestCell.XIndex][closestCell.YIndex - 1]);

                    if (closestCell.YIndex > 1)
                    {
                        neighboringCells.Add(grid[closestCell.XIndex][closestCell.YIndex - 2]);

                    }
                }

                if (closestCell.YIndex < grid[closestCell.XIndex].Count - 1)
                {
                    neighboringCells.Add(grid[closestCell.XIndex][closestCell.YIndex + 1]);
                    if (closestCell.YIndex < grid[closestCell.XIndex].Count - 2)
                    {
                        neighboringCells.Add(grid[closestCell.XIndex][closestCell.YIndex + 2]);

                    }
                }

                //filter wall cells
                neighboringCells = neighboringCells.Where(x => !x.IsWall).ToList();
            }
            // The Manhattan distance is measured to each candidate's top-left corner. OrderBy is
            // stable, so ties keep candidate order.
            var distanceBetweenCellsAndClickedPoint = neighboringCells.Select(x => new
            {
                cell = x,
                dif = Math.Abs(x.Coordinates.X - point.X) + Math.Abs(x.Coordinates.Y - point.Y)
            }).OrderBy(x => x.dif).FirstOrDefault();

            // Null when every candidate is a wall.
            return distanceBetweenCellsAndClickedPoint != null ? distanceBetweenCellsAndClickedPoint.cell : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point SnapToGrid(Point p, double cellSize)
        {
            double res_x = p.X / cellSize;
            double res_y = p.Y / cellSize;

            // Floor rounds toward negative infinity, so a point maps to the top-left of its cell:
            // (37,-3) with a step of 10 gives (30,-10).
            res_x = Math.Floor(res_x);
            res_y = Math.Floor(res_y);

            return new Point(res_x * cellSize, res_y * cellSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Point> SafelyMakeCurveCornersWithSteps(List<Point> points)
        {
            var fixedPoints = points.ToList();

            // trace from the start
            AddPointIfNotInLine(fixedPoints);

            // trace from the end
            fixedPoints.Reverse();
            // Running on the reversed list adds the same step next to the end point.
            AddPointIfNotInLine(fixedPoints);
            fixedPoints.Reverse();

            return fixedPoints;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddPointIfNotInLine(List<Point> fixedPoints)
        {
            // For (0,0) then (10,20) this inserts (10,0), making a horizontal-then-vertical step.
            // It inserts even when the two points are already aligned, and the new point then
            // repeats one of them.
            fixedPoints.Insert(1, new Point(fixedPoints[1].X, fixedPoints[0].Y));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawDebugMarkers(DrawingContext drawingContext)
        {
            var startCellBrush = Brushes.DarkRed;
            var endCellBrush = Brushes.Green;
            var basicCellBrush = Brushes.LightGray;
            var wallCellBrush = Brushes.Yellow;
            var weightedCellBrush = Brushes.Fuchsia;

            if (this._grid == null) return;
            foreach (var cell in this._grid.SelectMany(x => x))
            {
                SolidColorBrush brush = basicCellBrush;

                if (cell.Weight != null)
                {
                    brush = weightedCellBrush;
                }
                if (cell == this._startCell)
                {
                    brush = startCellBrush;
                }
                if (cell == this._endCell)
                {
                    brush = endCellBrush;
                }
                // Later checks override earlier ones: wall over end, end over start, start over
                // weighted.
                if (cell.IsWall)
                {
                    brush = wallCellBrush;
                }

                drawingContext.DrawEllipse(brush, null, cell.Coordinates, 3, 3);

                // Walls have weight -1, so they also show the text "-1".
                if (cell.Weight != null)
                {
                    drawingContext.DrawText(new FormattedText(cell.Weight.Value.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), 9, Brushes.Black, ExtensionMethods.GetPixelsPerDip()), cell.Coordinates);
                }
            }
        }

    }
}
