/*
 * Escapes regular-expression metacharacters in a string so the result matches the text literally.
 */
using System;
using System.Text.RegularExpressions;

namespace ZalreZa.Helpers
{
    internal static class RegExExtensionMethods
    {
        public static string ExactSearchExpressionFor(this Regex regex, string text)
        {
            // Backslash is replaced first, so backslashes added for later characters are not
            // escaped again.
            foreach (string invalid in (string[])["\\", "^", "$", ".", "|", "?", "*", "+", "(", ")", "[", "]", "{", "}"])
            {
                text = text.Replace(invalid, "\\" + invalid);
            }
            return text;
        }
    }
}
