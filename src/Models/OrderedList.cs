/*
 * Gives each item of a List<T> an Order number that forms a sequence apart from its physical
 * position. New items get one more than the highest Order, and Remove, Insert and ChangeOrder
 * shift other items' Order to close or open a gap. These members hide List<T> members rather than
 * override them, so calls made through a List<T> or IList<T> reference skip the renumbering.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Models
{
    public class OrderedList<T> : List<T> where T : IOrdered
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderedList()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderedList(IEnumerable<T> items)
        {
            this.AddRange(items);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void Add(T item)
        {
            if (item == null)
            {
                return;
            }

            // Using the maximum rather than Count keeps numbers unique even with gaps: Orders 0,
            // 1, 4 give the new item 5.
            var index = this.Count == 0 ? 0 : (this.Max(x => x.Order) + 1);

            item.Order = index;

            base.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                this.Add(item);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void Remove(T item)
        {
            if (item == null)
            {
                return;
            }

            if (!Contains(item))
            {
                return;
            }

            // Closes the gap left behind: removing Order 1 from 0, 1, 2, 3 turns 2 and 3 into 1
            // and 2.
            this.Where(x => x.Order > item.Order).ToList().ForEach(x => x.Order--);

            base.Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void Insert(int index, T item)
        {
            // Items at sorted rank index and after move up one Order, and the new item takes both
            // Order index and physical slot index.
            var list = this.OrderBy(x => x.Order).ToList();

            for (int i = index; i < list.Count; i++)
            {
                list[i].Order++;
            }

            base.Insert(index, item);

            item.Order = index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeOrder(T item, int newOrder)
        {
            if (item == null)
            {
                return;
            }

            if (!Contains(item))
            {
                return;
            }

            if (newOrder < 0 || newOrder > this.Count - 1)
            {
                return;
            }

            // Only items between the old and new Order shift: moving Order 1 to 3 in 0 to 4 lowers
            // 2 and 3 to 1 and 2, and the item's physical position never changes.
            if (newOrder > item.Order)
            {
                this.Where(x => x.Order > item.Order && x.Order <= newOrder).ToList().ForEach(x => x.Order--);
            }
            else
            {
                this.Where(x => x.Order < item.Order && x.Order >= newOrder).ToList().ForEach(x => x.Order++);
            }

            item.Order = newOrder;
        }
    }
}
