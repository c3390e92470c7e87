/*
 * Bundles the source object, the mouse event, a WPF DataObject and the BaseElement of a drag; it
 * does not derive from the drive message base, so it has no channel or node.
 */
using Dravevio.NextGenAP.Core.BaseClasses;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace Dravevio.NextGenAP.Core.Messages.UserInterface
{
    public class DataObjectOfDraggedElementFetchedMessage
    {
        public object AssociatedObject;
        public MouseEventArgs MouseEventArgs;
        public DataObject DataObject;
        public BaseElement Element;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataObjectOfDraggedElementFetchedMessage(object associatedObject, MouseEventArgs mouseEventArgs, DataObject dataObject, BaseElement element) {
            this.AssociatedObject = associatedObject;
            this.MouseEventArgs = mouseEventArgs;
            this.DataObject = dataObject;
            this.Element = element;
        }
    }
}
