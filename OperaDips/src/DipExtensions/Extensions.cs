/*
 * Small helpers used as extension methods: a membership test against a params list, clipping a
 * string to at most a given number of characters from either end, and a blank-string test.
 */
using System;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipExtensions
{
    public static class Extensions
    {
        public static bool In<T>(this T item, params T[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // Uses default equality; with no values passed, items is an empty array and the result
            // is false.
            return items.Contains(item);
        }

        public static string TakeLeft(this string @this, int takeCount)
        {
            if (@this.Length <= takeCount)
            {
                return @this;
            }
            return @this.Substring(0, takeCount);
        }

        public static string TakeRight(this string @this, int takeCount)
        {
            if (@this.Length <= takeCount)
            {
                return @this;
            }
            return @this.Substring(@this.Length - takeCount);
        }

        public static bool IsNullOrEmptyOrWhiteSpace(this string value)
        {
            return string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value);
        }

    }

}
