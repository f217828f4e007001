/*
 * Builds a byte array step by step. An internal buffer grows in chunks as bytes, arrays, integers,
 * ANSI-encoded strings and space-padded fields are appended at a write offset, and
 * GetContentsAndClear hands back exactly the written bytes. Every append goes through
 * EnsureSpaceAvailable, which keeps one spare byte beyond the data and either grows the buffer or
 * throws when the stream was built with a growth step of zero.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Pegasus.Opera3SE.SPT
{
    class ByteStream : ICloneable
    {
        public string Message { get; set; }

        private static byte[] _manySpaces = Common.ManySpaces;

        private byte[] _buffer;
        private int _offset;
        /// <summary>
        /// Growth step. It doubles after each growth until it reaches MaxResizeBy, and zero makes
        /// the stream fixed-size.
        /// </summary>
        private int _resizeBy = 65536;
        private const int MaxResizeBy = 16777216; // reasonable chunk size value

        /// <summary>
        /// Null arguments fall back to the 65536 step, and the initial size defaults to that step.
        /// One extra byte is always allocated, so new ByteStream(32, 0) gets a 33-byte buffer that
        /// holds exactly 32 bytes of data.
        /// </summary>
        public ByteStream(int? initialSize = null, int? resizeBy = null)
        {
            int mResizingBy = Math.Max(0, (int)(resizeBy != null ? resizeBy : _resizeBy));
            int mBufferLength = Math.Max(0, (int)(initialSize ?? mResizingBy)) + 1; // + 1 for nullbyte at end, prevents unnecessary resizing;
            _offset = 0;
            _buffer = new byte[mBufferLength];
            _resizeBy = mResizingBy;
        }
     
        /// <summary>
        /// Returns a copy of the written bytes and drops the buffer, so the stream must not be
        /// appended to or cloned afterwards.
        /// </summary>
        public byte[] GetContentsAndClear()
        {
            byte[] contents = new byte[this._offset];
            Array.Copy(this._buffer, contents, this._offset);
            this._buffer = null;
            return contents;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void EnsureSpaceAvailable(long sizeOfData)
        {
            var bufferSize = this._buffer.Length;
            while (_offset + (sizeOfData) + 1 > bufferSize)
            {
                if (_resizeBy == 0)
                {
                    throw new InvalidOperationException("This ByteStream is not resizable.");
                }
                bufferSize += _resizeBy;
                if (_resizeBy < MaxResizeBy)
                {
                    _resizeBy = _resizeBy * 2;
                }
            }
            Array.Resize(ref _buffer, bufferSize);
        }

        public void Append(byte value)
        {
            int sizeOfValue = sizeof(byte);
            EnsureSpaceAvailable(sizeOfValue);
            _buffer[_offset] = value;
            _offset += sizeOfValue;
        }

        public void Append(byte[] value)
        {
            int sizeOfValue = value.Length;
            EnsureSpaceAvailable(sizeOfValue);
            value.CopyTo(_buffer, _offset);
            _offset += sizeOfValue;
        }

        /// <summary>
        /// Consumes the other stream, whose buffer is released by GetContentsAndClear.
        /// </summary>
        public void Append(ByteStream value)
        {
            Append(value.GetContentsAndClear());
        }

        /// <summary>
        /// Only the low 8 bits of the character are kept.
        /// </summary>
        public void Append(char value)
        {
            Append((byte)value);
        }

        public void Append(Int16 value, bool bigendian = false)
        {
            Append(value.ToBytes(bigendian));
        }

        public void Append(Int32 value, bool bigendian = false)
        {
            Append(value.ToBytes(bigendian));
        }

        public void Append(string value)
        {
            Append(Common.WindowsAnsi.GetBytes(value));
        }

        /// <summary>
        /// Writes the ANSI bytes of the value and fills the rest of the field with spaces from the
        /// shared space array. The offset always advances by padToSize, so the value is expected to
        /// fit in the field.
        /// </summary>
        public void AppendPadded(string value, int padToSize)
        {
            var valueLength = value.Length;
            EnsureSpaceAvailable(padToSize);
            Common.WindowsAnsi.GetBytes(value).CopyTo(_buffer, _offset);
            if (valueLength < padToSize)
            {
                Array.Copy(_manySpaces, 0, _buffer, _offset + valueLength, padToSize - valueLength);
            }
            _offset += padToSize;
        }

        /// <summary>
        /// The copy is sized from this buffer's capacity with the default growth step, and only the
        /// written bytes are carried over.
        /// </summary>
        public object Clone()
        {
            ByteStream clone = new ByteStream(_buffer.Length);
            clone.Append(this._buffer.Take(this._offset).ToArray());
            return clone;
        }

        /// <summary>
        /// Appends that many zero bytes.
        /// </summary>
        public void ExtendBy(int value)
        {
            this.Append(new byte[value]);
        }

        public int Length
        {
            get { return _offset; }
        }

        /// <summary>
        /// Zero-fills up to the given total length and does nothing when the stream is already that
        /// long.
        /// </summary>
        public void PadTo(int value)
        {
            if (value > _offset)
            {
                this.Append(new byte[value - _offset]);
            }
        }
    }
}
