/*
 * Pairs a scroll direction with the WPF ScrollViewer it applies to; it does not derive from the
 * drive message base, so it carries no channel or node.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace Dravevio.NextGenAP.Core.Messages.UserInterface
{
    public class AutoScrollMessage
    {
        public enum ScrollingDirection
        {
            Left,
            Right,
            Up,
            Down,
        }

        public ScrollingDirection Direction;
        public ScrollViewer ScrollViewer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoScrollMessage(ScrollingDirection direction, ScrollViewer scrollViewer) {
            this.Direction = direction;
            this.ScrollViewer = scrollViewer;
        }
    }
}
