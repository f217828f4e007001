using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    public static class StringHelperMethods
    {
        /// <summary>
        /// Get a list of matching string items between 2 strings arrays
        /// </summary>
        /// <param name="toItems"></param>
        /// <param name="fromItems"></param>
        /// <returns></returns>
        public static string[] GetMatchingItems(this string[] toItems, string[] fromItems)
        {
            // Only items of fromItems that also occur in toItems are kept, sorted ordinally by the
            // default comparer; duplicates in fromItems are kept, so {"b","a","b"} against {"b"}
            // gives {"b","b"}.
            return fromItems.Where(f => toItems.Contains(f)).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Get a list of matching string items between 2 strings arrays (with no default order)
        /// </summary>
        /// <param name="toItems"></param>
        /// <param name="fromItems"></param>
        /// <returns></returns>
        public static string[] GetMatchingItemsNoOrder(this string[] toItems, string[] fromItems)
        {
            // Same filter as GetMatchingItems, but the result keeps the order of fromItems, for
            // callers where column or field order matters.
            return fromItems.Where(f => toItems.Contains(f)).ToArray();
        }

        /// <summary>
        /// Get a list of the none matching items between 2 string arrays
        /// </summary>
        /// <param name="toItems"></param>
        /// <param name="fromItems"></param>
        /// <returns></returns>
        public static string[] GetNonMatchingItems(this string[] toItems, string[] fromItems)
        {
            // Note the direction: the result holds items of toItems missing from fromItems,
            // sorted, so {"a","c"} minus {"a"} gives {"c"}. Contains is a linear scan, so cost
            // grows with the product of both lengths.
            return toItems.Where(f => fromItems.Contains(f) == false).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Array + string 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="itemsToAdd"></param>
        /// <returns></returns>
        public static string[] Plus(this string[] items, params string[] itemsToAdd)
        {
            //Needs to be a list to add the additional items
            List<string> newlist = items.ToList();
            // Items are appended in the order given, and duplicates are not filtered out; the
            // source array is left unchanged.
            foreach (var item in itemsToAdd)
            {
                newlist.Add(item);
            }
            return newlist.ToArray();
        }
        
        /// <summary>
        /// Array - string
        /// </summary>
        /// <param name="items"></param>
        /// <param name="itemsToRemove"></param>
        /// <returns></returns>
        public static string[] Minus(this string[] items, params string[] itemsToRemove)
        {
            //Needs to be a list to remove the items
            List<string> newlist = items.ToList();
            foreach (var item in itemsToRemove)
            {
                // List.Remove drops only the first occurrence, so each entry in itemsToRemove
                // removes at most one copy; {"a","a"}.Minus("a") gives {"a"}.
                if (newlist.Contains(item))
                    newlist.Remove(item);
            }
            return newlist.ToArray();
        }

        /// <summary>
        /// Insert a value into the array
        /// </summary>
        /// <param name="source"></param>
        /// <param name="startIndex"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string[] InsertValue(this string[] source, int startIndex, string value)
        {
            var list = source.ToList();
            // startIndex must lie between 0 and the array length inclusive, or List.Insert throws
            // ArgumentOutOfRangeException.
            list.Insert(startIndex, value);
            return list.ToArray();
        }
    }
}
