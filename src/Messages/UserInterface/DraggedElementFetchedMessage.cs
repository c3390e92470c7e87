/*
 * Bundles the ItemsControl, the mouse event and the BaseElement of a drag; it stands outside the
 * drive message hierarchy, so it carries no channel or node.
 */
using Dravevio.NextGenAP.Core.BaseClasses;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dravevio.NextGenAP.Core.Messages.UserInterface
{
    public class DraggedElementFetchedMessage
    {
        public ItemsControl ItemsControl;
        public MouseEventArgs MouseEventArgs;
        public BaseElement Element;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DraggedElementFetchedMessage(ItemsControl itemsControl, MouseEventArgs mouseEventArgs, BaseElement element) {
            this.ItemsControl = itemsControl;
            this.MouseEventArgs = mouseEventArgs;
            this.Element = element;
        }
    }
}
