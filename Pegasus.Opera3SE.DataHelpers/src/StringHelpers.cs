/*
 * Left-pads strings with zeros by prepending zeros and keeping only the rightmost characters.
 */
using DelegateDecompiler;

namespace Pegasus.Opera3SE.DataHelpers
{
    public static class StringHelpers
    {
        [Computed]
        public static string PadLeftWithZeros(this string text, int length)
        {
            // For example, "42" with length 5 gives "00042", and "123456" with length 4 gives
            // "3456".
            return ("00000000000000000000000000000000000000" + text).Right(length);
        }

        [Computed]
        public static string Right(this string text, int length)
        {
            return text.Substring(text.Length - length);
        }
    }
}
