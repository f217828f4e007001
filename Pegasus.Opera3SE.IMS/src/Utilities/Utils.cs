/*
 * Creates directories, turning any failure into a false result.
 */
using System.IO;

namespace Pegasus.Opera3SE.IMS.Utilities
{
    internal static class Utils
    {
        /// <summary>
        /// Returns true also when the directory already exists, and false for any exception,
        /// including a null or empty path.
        /// </summary>
        internal static bool SafeCreateDirectory(string pathName)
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
    }
}
