/*
 * Returns the index of the first item the predicate accepts, or -1 when none does.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lantalia.App.Core.Converters
{
    public static class EnumerableExtensions
    {
        public static int FindIndex<T>(this IEnumerable<T> list, Predicate<T> finder)
        {
            // FirstOrDefault gives 0 when nothing matches, so indices are raised by one and
            // lowered back. A match at 2 gives 3, then 2; no match gives 0, then -1.
            return list.Select((item, index) => new { item, index })
                       .Where(p => finder(p.item))
                       .Select(p => p.index + 1)
                       .FirstOrDefault() - 1;
        }
    }
}
