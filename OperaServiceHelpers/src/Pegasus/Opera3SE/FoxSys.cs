/*
 * Computes a 16-bit checksum of strings and bytes, and builds random upper-case alphanumeric
 * strings. Sys2007 is an ASCII wrapper over Crc, while GetUniqueString stands alone, and no state
 * is shared.
 */
using System.Text;
using System.Security.Cryptography;

namespace Pegasus.Opera3SE
{
    public static class FoxSys
    {
        /// <summary>
        /// Characters outside ASCII become '?' before hashing, so for example "é" and "ü" give the
        /// same value.
        /// </summary>
        public static uint Sys2007(string value)
        {
            return FoxSys.Crc(Encoding.ASCII.GetBytes(value), 0u, 16);
        }

        /// <summary>
        /// Feeds each byte through a 16-bit register, most significant bit first. With empty input
        /// the start value is returned unchanged, so Sys2007("") gives 4294967295.
        /// </summary>
        public static uint Crc(byte[] bytes, uint seed = 0u, int useBits = 16)
        {
            byte[] bitMasks = new byte[] {
                1,
                2,
                4,
                8,
                16,
                32,
                64,
                128
            };
            int polynomial = (useBits == 32) ? 32773 : 4129;
            // A zero seed means starting from all ones. After the first shift only the low 16 bits
            // survive.
            uint crc = (seed == 0u) ? uint.MaxValue : seed;
            foreach (byte currentByte in bytes)
            {
                for (int bit = 7; bit >= 0; bit--)
                {
                    // True when the register's bit 15 and the current data bit differ, which is
                    // the feedback test of a shift-register CRC.
                    bool applyPolynomial = (crc & 32768u) == 32768u && (((int)currentByte & (int)bitMasks[bit]) != (int)bitMasks[bit]) || (crc & 32768u) != 32768u && (((int)currentByte & (int)bitMasks[bit]) == (int)bitMasks[bit]);
                    crc = (crc & 32767u) * 2u;
                    if (applyPolynomial)
                    {
                        crc = (uint)((ulong)crc ^ (ulong)((long)polynomial));
                    }
                }
            }
            return crc;
        }

        /// <summary>
        /// Each non-zero byte from 1 to 255 maps to characters[byte % 36], so 1 gives 'B' and 36
        /// gives 'A'. A maxSize of 0 yields an empty string.
        /// </summary>
        public static string GetUniqueString(int maxSize)
        {
            char[] characters = new char[36];
            characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890".ToCharArray();
            byte[] randomBytes = new byte[1];
            using (RNGCryptoServiceProvider rngcryptoServiceProvider = new RNGCryptoServiceProvider())
            {
                rngcryptoServiceProvider.GetNonZeroBytes(randomBytes);
                randomBytes = new byte[maxSize];
                rngcryptoServiceProvider.GetNonZeroBytes(randomBytes);
            }
            StringBuilder stringBuilder = new StringBuilder(maxSize);
            foreach (byte randomByte in randomBytes)
            {
                stringBuilder.Append(characters[((int)randomByte % characters.Length)]);
            }
            return stringBuilder.ToString();
        }
    }
}
