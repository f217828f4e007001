using System;
using System.Security.Cryptography;
using System.Text;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Helpers
{
    static class TextHashExtensionMethods
    {
        /// <summary>
        /// A hash of the text that is the same on every run and machine (the first 8 bytes of its MD5).
        /// </summary>
        public static long GetTextHashAsLong(this string text)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToInt64(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)), 0);
        }
    }
}
