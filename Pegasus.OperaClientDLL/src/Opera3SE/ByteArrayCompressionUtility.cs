/*
 * Moves file bytes between disk and byte arrays. Compress returns the array it is given, and
 * CompressFromFile returns the file's raw bytes. DecompressToFile creates the target folder and
 * then writes the bytes out unchanged.
 */
global using System;
using System.IO;
using System.IO.Compression;

using Pegasus.Opera3SE.IMS.Utilities;


namespace Pegasus.Opera3SE
{
	public static class ByteArrayCompressionUtility
	{
		public static byte[] Compress(byte[] inputData)
		{
			return inputData;
		}

		public static void DecompressToFile(byte[] inputData, string fileName)
		{
			Utils.SafeCreateDirectory(Path.GetDirectoryName(fileName));
			File.WriteAllBytes(fileName, inputData);
		}

		public static byte[] CompressFromFile(string fileName)
		{
			return File.ReadAllBytes(fileName);
		}
	}
}
