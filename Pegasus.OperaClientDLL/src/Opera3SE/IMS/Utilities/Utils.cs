/*
 * Small helpers for creating directories, building tagged unique ids and formatting exceptions as
 * multi-line text.
 */
using System;
using System.IO;

namespace Pegasus.Opera3SE.IMS.Utilities
{
    internal static class Utils
    {
        /// <summary>
        /// Returns false instead of throwing when Directory.CreateDirectory fails for any reason,
        /// including a null path; a directory that already exists counts as success.
        /// </summary>
        internal static bool SafeCreateDirectory(string? pathName)
        {
            try
            {
                Directory.CreateDirectory(pathName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        internal static bool SafeCreateDirectory(string pathName, string subDir)
        {
            return SafeCreateDirectory(Path.Combine(pathName, subDir));
        }

        /// <summary>
        /// Example: "sfg" gives "sfg:" followed by 32 hex digits with no dashes. "Sfg" or "sf"
        /// throws, while digits pass the lower-case check.
        /// </summary>
        public static string TaggedGuid(string purpose)
        {
            if (purpose.Length != 3 || purpose.ToLower() != purpose) throw new ArgumentOutOfRangeException($"{nameof(purpose)}", "Purpose must be 3 lower-case characters.");
            return $"{purpose}:{Guid.NewGuid():N}";
        }

        /// <summary>
        /// Removes carriage returns and turns line feeds into tabs, so the exception message stays
        /// on one line above the stack trace section.
        /// </summary>
        public static string FormatException(Exception ex, string? narrative)
        {
            return
                $"{narrative}{System.Environment.NewLine}" +
                $"Exception:\t{ex.GetType()}{System.Environment.NewLine}" +
                $"Message:\t{ex.Message.Replace("\r", string.Empty).Replace('\n', '\t')}{System.Environment.NewLine}" +
                $"Source:\t\t{ex.Source}{System.Environment.NewLine}" +
                $"TargetSite:\t{ex?.TargetSite?.ToString()}{System.Environment.NewLine}" +
                $"{System.Environment.NewLine}" +
                $"StackTrace{System.Environment.NewLine}" +
                $"--------------{System.Environment.NewLine}" +
                $"{ex.StackTrace}{System.Environment.NewLine}";
        }
    }
}
