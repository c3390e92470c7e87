/*
 * Checks that OrderedList keeps each item's Order equal to its position through adding, inserting,
 * removing and reordering. It also checks that null, unknown or out-of-range input changes
 * nothing.
 */
using System.Linq;
using Dravevio.NextGenAP.Core.Models;
using Xunit;

namespace Dravevio.NextGenAP.Core.Tests
{
    public class OrderedListTests
    {
        private class Item : IOrdered
        {
            /// <summary>
            /// Starts at -1, so every 0-based value seen was set by the list.
            /// </summary>
            public int Order { get; set; } = -1;
        }

        private static int[] Orders(params Item[] items) => items.Select(item => item.Order).ToArray();

        [Fact]
        public void KeepsItemsNumberedInOrder()
        {
            var a = new Item();
            var b = new Item();
            var c = new Item();
            var d = new Item();
            // ToOrderedList numbers a and b as 0 and 1, and AddRange continues with c at 2.
            var list = new[] { a, b }.ToOrderedList();
            list.AddRange(new[] { c });
            Assert.Equal(new[] { 0, 1, 2 }, Orders(a, b, c));

            list.Insert(1, d);
            // Inserting at 1 shifts b and c up by one.
            Assert.Equal(new[] { 0, 2, 3, 1 }, Orders(a, b, c, d));

            list.Remove(b);
            // Removing b at 2 closes the gap, so c drops from 3 to 2.
            Assert.Equal(new[] { 0, 2, 1 }, Orders(a, c, d));
            Assert.DoesNotContain(b, list);

            // Moving a to the last index shifts d and c down by one each.
            list.ChangeOrder(a, 2);
            Assert.Equal(new[] { 2, 1, 0 }, Orders(a, c, d));

            list.ChangeOrder(a, 0);
            Assert.Equal(new[] { 0, 2, 1 }, Orders(a, c, d));
        }

        [Fact]
        public void IgnoresNullsUnknownItemsAndOrdersOutOfRange()
        {
            var a = new Item();
            var b = new Item();
            var list = new OrderedList<Item> { a, b };

            // Each call here is ignored. The ignored cases are a null item, a null range and an
            // item not in the list. Index 2 is past the last index 1 of a two-item list, and -1 is
            // below 0.
            list.Add(null);
            list.AddRange(null);
            list.Remove(new Item());
            list.ChangeOrder(a, 2);
            list.ChangeOrder(a, -1);
            list.ChangeOrder(new Item(), 0);

            Assert.Equal(2, list.Count);
            Assert.Equal(new[] { 0, 1 }, Orders(a, b));
        }
    }
}
