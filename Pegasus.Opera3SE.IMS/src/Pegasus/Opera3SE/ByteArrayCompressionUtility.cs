using System;
using System.IO;
using System.IO.Compression;
using Pegasus.Opera3SE.IMS.Utilities;

namespace Pegasus.Opera3SE
{
    /// <summary>
    /// Both directions pass bytes through unchanged, so data read with CompressFromFile is written
    /// back byte for byte by DecompressToFile.
    /// </summary>
    public static class ByteArrayCompressionUtility
    {
        private const Int32 BUFFERSIZE = 64 * 1024;

        /// <summary>
        /// Returns the input data as it is; data is stored without compression
        /// </summary>
        /// <returns>The input byte array</returns>
        public static byte[] Compress(byte[] inputData)
        {
            return inputData;
        }

        /// <summary>
        /// Store the data in the specified file, creating its folder if needed
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="fileName"></param>
        public static void DecompressToFile(byte[] inputData, string fileName)
        {
            // The folder is created first because WriteAllBytes fails when it is missing. A failed
            // creation is swallowed, and the write then throws instead.
            Utils.SafeCreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllBytes(fileName, inputData);
        }

        /// <summary>
        /// Read the binary data of the specified file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static byte[] CompressFromFile(string fileName)
        {
            return File.ReadAllBytes(fileName);
        }
    }
}
