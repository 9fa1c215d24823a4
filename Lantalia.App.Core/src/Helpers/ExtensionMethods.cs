/*
 * String extension that returns the start index of each non-overlapping occurrence of a substring.
 */
using System.Collections.Generic;

namespace Lantalia.App.Core.Helpers
{
    public static class ExtensionMethods
    {
        public static List<int> AllIndexesOf(this string str, string value)
        {
            List<int> indexes = new List<int>();
            // An empty value would match at every position without advancing, so the method
            // returns an empty list instead.
            if (string.IsNullOrEmpty(value))
            {
                return indexes;
            }

            int index = 0;
            while (true)
            {
                index = str.IndexOf(value, index);
                if (index == -1)
                {
                    return indexes;
                }

                indexes.Add(index);
                // The search skips past each match, so "aaaa" with "aa" gives [0, 2], not [0, 1,
                // 2].
                index += value.Length;
            }
        }
    }
}
