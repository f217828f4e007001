// Written for this build: the helpers the client files call as Pegasus.Opera3SE.Utils and
// DelimiterNotFoundOption. Their only other copy is the server's (024 src/Utils.cs), which the
// client can't reference; these behave as that copy does, and stay internal to the client.
using System;

namespace Pegasus.Opera3SE
{
    /// <summary>
    /// What to return when a delimiter is not found
    /// </summary>
    internal enum DelimiterNotFoundOption
    {
        ReturnNull = 0,
        ReturnEmptyString = 1,
        ReturnOriginal = 2
    }

    internal static class Utils
    {
        /// <summary>
        /// Return a formatted exception for logging
        /// </summary>
        internal static string FormatException(this Exception ex, string narrative)
        {
            return string.Format("{5}{0}Exception:\t{1}{0}Message:\t{2}{0}Source:\t\t{3}{0}StackTrace{0}--------------{0}{4}{0}",
                Environment.NewLine,
                ex.GetType(),
                ex.Message.Replace("\r", string.Empty).Replace('\n', '\t'),
                ex.Source,
                ex.StackTrace,
                narrative);
        }

        /// <summary>
        /// A 3 lower-case character purpose, a colon and a guid without dashes
        /// </summary>
        internal static string TaggedGuid(string purpose)
        {
            if (purpose.Length != 3 || purpose.ToLower() != purpose)
            {
                throw new ArgumentOutOfRangeException("purpose", "Purpose must be 3 lower-case characters.");
            }

            return purpose + ":" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Determine whether a string is one of the items of a comma-separated values string (exact match)
        /// </summary>
        internal static bool InCSVList(this string searchValue, string csvList)
        {
            return ("," + csvList + ",").Contains("," + searchValue + ",");
        }

        /// <summary>
        /// Substring helper
        /// </summary>
        internal static string BeforeFirst(this string original, char delimiter, DelimiterNotFoundOption missingDelimiterOption)
        {
            int index = original.IndexOf(delimiter);

            if (index != -1)
            {
                return original.Substring(0, index);
            }

            switch (missingDelimiterOption)
            {
                case DelimiterNotFoundOption.ReturnEmptyString:
                    return string.Empty;
                case DelimiterNotFoundOption.ReturnOriginal:
                    return original;
                default:
                    return null;
            }
        }
    }
}
