namespace Dravevio.NextGenAP.Core.Models.Pathfinding
{
    /// <summary>
    /// An enum used to represent the behavior of existing diagonal lines when (de)selecting the next step
    /// </summary>
    public enum DiagonalLinesBehavior
    {
        /// <summary>
        /// Add and remove points are shifted to align with existing diagonal lines
        /// </summary>
        AddStep,

        /// <summary>
        /// existing diagonal lines are expanded or shortened instead of adding or removing points
        /// </summary>
        MovePoints
    }
}
