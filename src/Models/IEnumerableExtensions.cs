/*
 * Copies any sequence into a new OrderedList, which drops nulls and renumbers each item's Order
 * from zero upward.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Models
{
    public static class IEnumerableExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OrderedList<T> ToOrderedList<T>(this IEnumerable<T> list)
            where T : IOrdered
        {
            return new OrderedList<T>(list);
        }
    }
}
