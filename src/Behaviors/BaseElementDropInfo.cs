using Dravevio.NextGenAP.Core.BaseClasses;

namespace Dravevio.NextGenAP.Core.Behaviors
{
    /// <summary>
    /// What is dropped onto a <see cref="BaseDropBehavior{T}"/>: the element that is dragged.
    /// </summary>
    public class BaseElementDropInfo
    {
        public BaseElement Element { get; set; }
    }
}
