namespace Dravevio.NextGenAP.Core.Animation
{
    /// <summary>
    /// Members take the implicit values 0, 1 and 2 in declaration order, so reordering them changes
    /// their values.
    /// </summary>
    public enum AnimationEvents
    {
        /// <summary>
        /// If animation is ran on page Load event, instead of something like Mouse Over event
        /// </summary>
        OnLoad,
        /// <summary>
        /// Animation event that occurs on Mouse Over event
        /// </summary>
        OnMouseOver,
        /// <summary>
        /// Animation event that occurs on Unload event
        /// </summary>
        OnUnload
    }
}
