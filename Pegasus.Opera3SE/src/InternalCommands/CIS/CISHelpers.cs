/*
 * Checks that a SQL statement is a single SELECT and, if it passes, wraps it in BEGIN TRANSACTION
 * and ROLLBACK TRANSACTION so any changes it makes are rolled back.
 */
using Pegasus.Opera3SE.Commands;
using System;
using System.Text.RegularExpressions;
using System.Xml.Schema;

namespace Pegasus.Opera3SE.InternalCommands.CIS
{
    internal static class CISHelpers
    {
        /// <summary>
        /// A non-empty incoming rejectionReason skips every check and leaves the statement
        /// unwrapped; the method returns true only when no reason is set at the end.
        /// </summary>
        internal static bool TryProtectSelectStatement(ref string sqlStatement, ref string rejectionReason)
        {
            if (string.IsNullOrEmpty(rejectionReason) && !sqlStatement.StartsWith("SELECT ", StringComparison.InvariantCultureIgnoreCase))
            {
                rejectionReason = "Only SELECT statements are supported";
            }

            // Words that end the rollback wrapper's transaction (or run code that may) are refused;
            // string literals, quoted names and comments are blanked first.
            string words = Regex.Replace(sqlStatement, @"'(?:[^']|'')*'|""(?:[^""]|"""")*""|\[(?:[^\]]|\]\])*\]|--[^\r\n]*|/\*[\s\S]*?\*/", " ");
            // Because literals are blanked first, SELECT 'COMMIT' AS x passes, while SELECT 1;
            // COMMIT is rejected.
            if (string.IsNullOrEmpty(rejectionReason) && Regex.IsMatch(words, @"\b(COMMIT|ROLLBACK|EXEC|EXECUTE)\b", RegexOptions.IgnoreCase))
            {
                rejectionReason = "Only a single SELECT statement is supported";
            }

            if (string.IsNullOrEmpty(rejectionReason))
            {
                sqlStatement = "BEGIN TRANSACTION\n" + sqlStatement + "\nROLLBACK TRANSACTION";
            }

            return string.IsNullOrEmpty(rejectionReason);
        }
    }
}
