using System;
using System.Globalization;

namespace Pegasus.Opera3SE.SAM.ExtensionMethods
{
    /// <summary>
    /// What BeforeFirst/AfterFirst return when the delimiter is not in the text.
    /// </summary>
    public enum DelimiterNotFoundOption
    {
        WholeString,
        EmptyString
    }

    /// <summary>
    /// String helpers used by the view models and the data repository.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Text before the first delimiter.
        /// </summary>
        public static string BeforeFirst(this string original, char delimiter, DelimiterNotFoundOption missingDelimiterOption = DelimiterNotFoundOption.WholeString)
        {
            int index = original.IndexOf(delimiter);
            if (index == -1)
            {
                return missingDelimiterOption == DelimiterNotFoundOption.WholeString ? original : string.Empty;
            }
            return original.Substring(0, index);
        }

        /// <summary>
        /// Text after the first delimiter.
        /// </summary>
        public static string AfterFirst(this string original, char delimiter, DelimiterNotFoundOption missingDelimiterOption = DelimiterNotFoundOption.WholeString)
        {
            int index = original.IndexOf(delimiter);
            if (index == -1)
            {
                return missingDelimiterOption == DelimiterNotFoundOption.WholeString ? original : string.Empty;
            }
            return original.Substring(index + 1);
        }

        /// <summary>
        /// The first count characters (the whole text when shorter).
        /// </summary>
        public static string TakeLeft(this string text, int count)
        {
            return text.Length <= count ? text : text.Substring(0, count);
        }

        /// <summary>
        /// The last count characters (the whole text when shorter).
        /// </summary>
        public static string TakeRight(this string text, int count)
        {
            return text.Length <= count ? text : text.Substring(text.Length - count);
        }

        /// <summary>
        /// The characters of the text in sorted order, e.g. "CAB" gives "ABC".
        /// </summary>
        public static string SortCharacters(this string text)
        {
            char[] characters = text.ToCharArray();
            Array.Sort(characters);
            return new string(characters);
        }

        /// <summary>
        /// Reads a date (and time) written in the UK form the summaries and versions use
        /// (dd/MM/yyyy, optionally with a time), or any form the current culture reads;
        /// gives defaultValue when the text is no date.
        /// </summary>
        public static DateTime ToDateTime(this string text, DateTime defaultValue)
        {
            DateTime result;
            if (DateTime.TryParse(text, CultureInfo.GetCultureInfo("en-GB"), DateTimeStyles.None, out result)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            return defaultValue;
        }
    }
}
