namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.ExtensionMethods
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Set of extension methods to simplify the conversion of Xml Node values.
    /// </summary>
    internal static class StringExtensionMethods
    {
        /// <summary>
        /// Day-first order with a 24-hour clock. For example, 5 March 2021 at 2:07 pm becomes
        /// "05/03/2021 14:07". Seconds are dropped, so a round trip loses them.
        /// </summary>
        private const string StandardDateFormat = "dd/MM/yyyy HH:mm";

        /// <summary>
        /// Convert the text into an integer.  If its not an integer then return the given default value.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>If we are unable to convert the text into an integer.</returns>
        public static int ToInt(this string text, int defaultValue)
        {
            // Null, empty or out-of-range text gives the default. Parsing uses the current
            // culture.
            if (!int.TryParse(text, out var number))
            {
                number = defaultValue;
            }

            return number;
        }

        /// <summary>
        /// Convert the text into a bool.  If its not a bool then return the given default value.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>If we are unable to convert the text into a bool.</returns>
        public static bool ToBool(this string text, bool defaultValue)
        {
            // bool.TryParse accepts "true" or "false" in any letter case, with surrounding spaces.
            // "1" and "yes" give the default.
            if (!bool.TryParse(text, out var result))
            {
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Convert the text into an enum value.  If not then return the given default value.
        /// </summary>
        /// <typeparam name="T">The enum type to convert the text into.</typeparam>
        /// <param name="text">The text.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>If we are unable to convert the text into an enum value.</returns>
        public static T ToEnumValue<T>(this string text, T defaultValue) where T : struct, IConvertible
        {
            // Enum.TryParse also accepts numeric text, even numbers no member defines, and
            // comma-separated names. Names are case-sensitive.
            if (!Enum.TryParse(text, out T result))
            {
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Converts the given datetime into a string in the standard format dd/MM/yyyy HH:mm within the data (not a visual) context.
        /// </summary>
        /// <param name="date">A datetime value.</param>
        /// <returns>System.String.</returns>
        public static string ToStandardFormattedString(this DateTime date)
        {
            // The invariant culture is used, so the date separator is always "/" and ToDateTime
            // can read the text back with the invariant culture.
            return date.ToString(StandardDateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts the text from standard datetime format dd/MM/yyyy HH:mm into a datetime value.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>System.DateTime.</returns>
        public static DateTime ToDateTime(this string text, DateTime defaultValue)
        {
            // An exact match is required, so "5/3/2021 14:07" or text with seconds gives the
            // default.
            if (!DateTime.TryParseExact(text, StandardDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
            {
                result = defaultValue;
            }

            return result;
        }
    }
}
