using System.Collections.Generic;
using System.Linq;

namespace OperaServiceHelpers.ExtensionMethods.Arrays
{
    internal static class ArrayExtenstionMethods
    {
        /// <summary>
        /// Returns an array of the elements in fromItems which also match elements in the toItems
        /// </summary>
        public static string[] GetMatchingItems(this string[] toItems, string[] fromItems)
        {
            // Keeps duplicates present in fromItems and returns the matches sorted; comparison is
            // ordinal and case-sensitive.
            string[] matches = fromItems.Where(f => toItems.Contains(f))
                               .OrderBy(i => i)
                               .ToArray();

            return matches;
        }

        /// <summary>
        /// Add additional items to a string array
        /// </summary>
        public static string[] Plus(this string[] items, params string[] itemsToAdd)
        {
            // Returns a new array, so the source array is left unchanged.
            List<string> result = items.ToList();
            foreach (string s in itemsToAdd)
            {
                result.Add(s);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Remove additional items from a string array
        /// </summary>
        public static string[] Minus(this string[] items, params string[] itemsToRemove)
        {
            // Each value listed removes only its first occurrence, so "a" passed once from
            // ["a","a"] leaves ["a"]; values not present are ignored.
            List<string> result = items.ToList();
            foreach (string s in itemsToRemove)
            {
                if (result.Contains(s))
                {
                    result.Remove(s);
                }
            }

            return result.ToArray();
        }
    }
}
