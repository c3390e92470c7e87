/*
 * Unlike the other drag messages, this one derives from the drive message base, so the items
 * control, mouse event and drag start point travel with a channel and drive node.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dravevio.NextGenAP.Core.Messages.UserInterface
{
    public partial class FetchDraggedElementMessage : BaseDriveConnectionMessage
    {
        public ItemsControl ItemsControl;
        public MouseEventArgs MouseEventArgs;
        /// <summary>
        /// Point is a struct, so the start point is copied into the message.
        /// </summary>
        public Point DraggingStartingPoint;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FetchDraggedElementMessage(int channel, int driveNode, ItemsControl itemsControl, MouseEventArgs mouseEventArgs, Point draggingStartingPoint) : base(channel, driveNode) {
            this.ItemsControl = itemsControl;
            this.MouseEventArgs = mouseEventArgs;
            this.DraggingStartingPoint = draggingStartingPoint;
        }
    }
}
