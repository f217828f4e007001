using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Pegasus.Opera3SE
{
	/// <summary>
	/// Encrypted strings are a one-character prefix followed by base64. Byte arrays are a 4-byte
	/// original length followed by ciphertext.
	/// </summary>
	static class Cryptography
	{
		/// <summary>
		/// Minimum string length at which data is compressed before encryption
		/// </summary>
		private const int CompressionThreshold = 1000;

		/// <summary>
		/// Decrypt tests only for this prefix; any other first character is read as uncompressed
		/// data. Changing either value breaks strings that are already stored.
		/// </summary>
		private const string CompressedDataPrefix = "\u00ac"; // AKA ¬
		private const string NonCompressedDataPrefix = "#";

		/// <summary>
		/// Compress the data if it exceeds a certain length
		/// </summary>
		/// <param name="data"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		public static string Encrypt(this string data, string password)
		{
			return Crypt(data, password, true);
		}

		/// <summary>
		/// Decompress after decrypting
		/// </summary>
		/// <param name="data"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		public static string Decrypt(this string data, string password)
		{
			return Crypt(data, password, false);
		}

		/// <summary>
		/// Encrypt/decrypt managed string
		/// </summary>
		/// <param name="source"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		private static string Crypt(string source, string password, bool encrypt)
		{
			// Null input gives null output in both directions.
			if (source == null)
			{
				return null;
			}

			// salt bytes (placeholder)
			var keyBytes = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d, 0x0e };
			// The key comes from the password and the IV from the password wrapped in asterisks,
			// both with the same salt. The same password therefore always yields the same key and
			// IV, and both directions must derive them identically.
			Rfc2898DeriveBytes key1 = new Rfc2898DeriveBytes(password, keyBytes); // pwd = string variable with your password
			Rfc2898DeriveBytes key2 = new Rfc2898DeriveBytes("*" + password + "*", keyBytes); // initialization vector

			try
			{
				if (encrypt)
				{
					// Zero padding leaves trailing NUL bytes after decryption; the string path
					// removes them with Replace below.
					RijndaelManaged rijndaelManaged = new RijndaelManaged
					{
						Padding = PaddingMode.Zeros,
						Key = key1.GetBytes(32),
						IV = key2.GetBytes(16)
					};
					using (RijndaelManaged managed = rijndaelManaged)
					{
						using (MemoryStream memoryStream = new MemoryStream())
						{
							using (CryptoStream cryptoStream = new CryptoStream(memoryStream, managed.CreateEncryptor(), CryptoStreamMode.Write))
							{
								// Compression starts at 1000 characters: 999 characters get the
								// '#' prefix and 1000 get the '¬' prefix.
								bool compressed = source.Length >= CompressionThreshold;
								byte[] bytes = compressed ? source.ToCompressedByteArray() : Encoding.UTF8.GetBytes(source);

								// Encrypt the data
								cryptoStream.Write(bytes, 0, bytes.Length);
								// NB loses last byte if we do not do this 
								cryptoStream.FlushFinalBlock();

								// Encode using base64 and prepend with flag which indicates if the 
								// original raw data was compressed or not
								return (compressed ? CompressedDataPrefix : NonCompressedDataPrefix) + Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
							}
						}
					}
				}
				else
				{
					RijndaelManaged rijndaelManaged = new RijndaelManaged
					{
						Padding = PaddingMode.Zeros,
						Key = key1.GetBytes(32),
						IV = key2.GetBytes(16)
					};
					using (RijndaelManaged managed = rijndaelManaged)
					{
						using (MemoryStream memoryStream = new MemoryStream())
						{
							using (CryptoStream cryptoStream = new CryptoStream(memoryStream, managed.CreateDecryptor(), CryptoStreamMode.Write))
							{
								// Convert from base64 to byte array before decrypting
								// Check first character to see if data was compressed originally
								bool compressed = source.StartsWith(CompressedDataPrefix);
								// Substring(1) drops the prefix character, whichever it was,
								// before the base64 decoding.
								byte[] s = System.Convert.FromBase64String(source.Substring(1));

								cryptoStream.Write(s, 0, s.Length);
								cryptoStream.Flush();
								if (compressed)
								{
									return memoryStream.ToArray().ToUncompressedString().Replace("\0", string.Empty);
								}
								else
								{
									return Encoding.UTF8.GetString(memoryStream.ToArray()).Replace("\0", string.Empty);
								}
							}
						}
					}
				}
			}
			catch
			{
				// There may have been other problems, such as an invalid
				// seed, decrypting invalid data, etc., so just abandon
				return null;
			}
		}

		/// <summary>
		/// Null input gives null output without touching the key derivation.
		/// </summary>
		public static byte[] Encrypt(this byte[] data, string password)
		{
			return data == null ? null : Crypt(data, password, true);
		}

		public static byte[] Decrypt(this byte[] data, string password)
		{
			return data == null ? null : Crypt(data, password, false);
		}

		/// <summary>
		/// Encrypt/decrypt a byte array
		/// </summary>
		/// <param name="sourceBytes"></param>
		/// <param name="password"></param>
		/// <param name="encrypt"></param>
		/// <returns></returns>
		private static byte[] Crypt(byte[] sourceBytes, string password, bool encrypt)
		{
			// salt bytes (placeholder)
			var keyBytes = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d, 0x0e };
			Rfc2898DeriveBytes key1 = new Rfc2898DeriveBytes(password, keyBytes); // pwd = string variable with your password
			Rfc2898DeriveBytes key2 = new Rfc2898DeriveBytes("*" + password + "*", keyBytes); // initialization vector

			try
			{
				if (encrypt)
				{
					RijndaelManaged rijndaelManaged = new RijndaelManaged
					{
						Padding = PaddingMode.Zeros,
						Key = key1.GetBytes(32),
						IV = key2.GetBytes(16)
					};
					using (RijndaelManaged managed = rijndaelManaged)
					{
						using (MemoryStream memoryStream = new MemoryStream())
						{
							using (CryptoStream cryptoStream = new CryptoStream(memoryStream, managed.CreateEncryptor(), CryptoStreamMode.Write))
							{
								// Put the data in
								cryptoStream.Write(sourceBytes, 0, sourceBytes.Length);

								// Pad to 256 bytes in the CryptoStream
								int additionalBytes = (256 - (sourceBytes.Length % 256)) % 256;
								if (additionalBytes > 0)
								{
									for (int i = 0; i < additionalBytes; i++)
									{
										cryptoStream.WriteByte((byte)0);
									}
								}

								// Complete encryption
								cryptoStream.FlushFinalBlock();

								// Recalculate padded length (CryptoStream.Length still reports unpadded length)
								int encryptedLength = (int)(Math.Ceiling(sourceBytes.Length / 256.0)) * 256;

								// Build array to return - including original length at front in 4 bytes
								byte[] lengthAndEncryptedBytes = new byte[encryptedLength + 4];

								// BitConverter writes in machine byte order, while the decrypt
								// path reads the length low byte first.
								Array.Copy(BitConverter.GetBytes(sourceBytes.Length), 0, lengthAndEncryptedBytes, 0, 4);
								Array.Copy(memoryStream.GetBuffer(), 0, lengthAndEncryptedBytes, 4, encryptedLength);

								return lengthAndEncryptedBytes;
							}
						}
					}
				}
				else
				{
					RijndaelManaged rijndaelManaged = new RijndaelManaged
					{
						Padding = PaddingMode.Zeros,
						Key = key1.GetBytes(32),
						IV = key2.GetBytes(16)
					};
					using (RijndaelManaged managed = rijndaelManaged)
					{
						using (MemoryStream memoryStream = new MemoryStream())
						{
							using (CryptoStream cryptoStream = new CryptoStream(memoryStream, managed.CreateDecryptor(), CryptoStreamMode.Write))
							{
								// Extract the original length from the first 4 bytes before decrypting
								int encryptedLength = sourceBytes.Length - 4;
								// Rebuilt low byte first. Example: 2C 01 00 00 gives 44 + 1 × 256
								// = 300.
								int originalLength = sourceBytes[0] + (sourceBytes[1] * 256) + (sourceBytes[2] * 65536) + (sourceBytes[3] * 16777216);

								cryptoStream.Write(sourceBytes, 4, sourceBytes.Length - 4);

								// Pad to 256 bytes in the CryptoStream, so that in theory it should not complain if all bytes are not
								// in place the encryption mechanism
								int additionalBytes = (256 - (encryptedLength % 256)) % 256;
								// Input produced by the encrypt path is already a multiple of 256,
								// so no extra bytes are written here.
								if (additionalBytes > 0)
								{
									for (int i = 0; i < additionalBytes; i++)
									{
										cryptoStream.WriteByte(0);
									}
								}

								cryptoStream.FlushFinalBlock();

								// Only the original length is returned, which drops the zero fill
								// added before encryption.
								byte[] actualReturnBytes = new byte[originalLength];

								Array.Copy(memoryStream.GetBuffer(), actualReturnBytes, originalLength);

								return actualReturnBytes;
							}
						}
					}
				}
			}
			catch
			{
				// There may have been other problems, such as an invalid
				// seed, decrypting invalid data, etc., so just abandon
				return null;
			}
		}

		/// <summary>
		/// Raw deflate data with no header. leaveOpen keeps the output stream readable after
		/// disposing the compressor flushes the last block.
		/// </summary>
		private static byte[] ToCompressedByteArray(this string source)
		{
			using (MemoryStream source2 = new MemoryStream(Encoding.UTF8.GetBytes(source)))
			{
				using (MemoryStream output = new MemoryStream())
				{
					using (DeflateStream gzipStreamToCompress = new DeflateStream(output, CompressionMode.Compress, true))
					{
						source2.WriteTo(gzipStreamToCompress);
					}

					return output.ToArray();
				}
			}
		}

		/// <summary>
		/// StreamReader defaults to UTF-8, matching the encoding used before compression.
		/// </summary>
		private static string ToUncompressedString(this byte[] compressedBytes)
		{
			using (MemoryStream memoryStreamToDecompress = new MemoryStream(compressedBytes))
			{
				using (DeflateStream gzipStreamToDecompress = new DeflateStream(memoryStreamToDecompress, CompressionMode.Decompress))
				{
					using (StreamReader reader = new StreamReader(gzipStreamToDecompress))
					{
						return reader.ReadToEnd();
					}
				}
			}
		}
	}
}
