using System.Linq;
using System.Text;

namespace Pegasus.Opera3SE.SPT
{
    /// <summary>
    /// Helpers for building byte buffers from integers and bit flags, and for reading null fields
    /// from data records.
    /// </summary>
    internal static class Extensions
    {
        // Basic Array Extend Method
        private static System.Array ExtendArray(this System.Array array, int length = 1)
        {
            // New Size
            System.Array arrayLarger = System.Array.CreateInstance(array.GetType().GetElementType(), array.Length + length);
            // Copy into new Larger Array
            System.Array.Copy(array, 0, arrayLarger, 0, array.Length);
            // Return
            return arrayLarger;

        }

        // Byte Array Extend Method (used by others below)
        private static byte[] ExtendBy(this byte[] bytes, int length)
        {
            // Use base class method
            // NOTE: The explicit cast appears to be required
            return (byte[])ExtendArray(bytes, length);
        }

        // Append Int to Byte Array (in Little or Big Endian coding)
        public static byte[] AppendInt(this byte[] bytes, int source, bool bigendian = false)
        {
            // Get Original Array Length
            int offset = bytes.Length;
            // Extend the Array
            bytes = bytes.ExtendBy(4);
            // Copy Integer Into Array Slot
            bytes.SetRange(offset, source, bigendian);
            // Return
            return bytes;
        }

        // Insert Integer into Byte Array at Position
        private static void SetRange(this byte[] bytes, int offset, int item, bool bigendian = false)
        {
            // Always writes exactly 4 bytes, so offset + 4 must not exceed the array length;
            // AppendInt guarantees this by extending first.
            System.Buffer.BlockCopy(item.ToBytes(bigendian), 0, bytes, offset, 4);
        }

        public static byte[] ToBytes(this short item, bool bigendian = false)
        {
            var bytes = new byte[2];

            // BitConverter uses the machine's byte order, which is little-endian on Windows, so
            // the copy starts little-endian and is reversed only when big-endian is asked for.
            System.Buffer.BlockCopy(System.BitConverter.GetBytes(item), 0, bytes, 0, 2);

            if (bigendian)
            {
                System.Array.Reverse(bytes);
            }

            return bytes;
        }

        // Byte/Int conversion Methods

        // Make Byte Array from Int
        public static byte[] ToBytes(this int item, bool bigendian = false)
        {
            // 32-bit
            var bytes = new byte[4];

            // Same as the short version: e.g. 1 becomes 01 00 00 00, or 00 00 00 01 when bigendian
            // is true.
            System.Buffer.BlockCopy(System.BitConverter.GetBytes(item), 0, bytes, 0, 4);

            if (bigendian)
            {
                System.Array.Reverse(bytes);
            }

            return bytes;
        }

        /// <summary>
        /// Packs one flag per source byte into one bit each, low bit first: source {1,0,1} gives a
        /// single byte 0x05.
        /// </summary>
        public static byte[] PackBitFlags(this byte[] source)
        {
          // Logic for each bit in byte array
          // Byte n of packed array is determined by source n / 8 (integer division so rounds down to integer)
          // Bit n of packed byte is determined by remainder of source n / 8. e.g. if remainder is 0, packed n = source n ^ 0, if remainder is 1 packed n = source n ^ 1,
          // as packed byte is initialised to 0 all we need is the 1s and can skip the 0s
          // The offsets are the same as SQL is expecting at the other end

            // Initialise array to whole numbers of 8 bits length
            byte[] bitPacked1 = new byte[((source.Length - 1) / 8) + 1];

            // The result length rounds up to whole bytes: 9 source flags give 2 packed bytes. An
            // empty source still yields one zero byte, since (0 - 1) / 8 truncates to 0.
            for (int i = 0; i < source.Length; i++)
            {
                // Any nonzero byte counts as set, not only 1.
                if (source[i] != 0)
                {
                    bitPacked1[i / 8] |= (byte)(1 << (i % 8));
                }
            }

            return bitPacked1;
        }

        // Get NULL fields
        public static bool FieldIsNull(this System.Data.IDataRecord record, int field) => record.IsDBNull(field);
    }
}
