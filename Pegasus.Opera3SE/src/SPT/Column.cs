/*
 * Describes one output column and writes its 32-byte header descriptor. A column is built from an
 * ADO.NET schema-table row, from a plain name, type, length and flags, or as the hidden null-flags
 * column sized from the count of nullable columns. GetForHeader writes an 11-byte NUL-padded name,
 * the type letter, a 4-byte displacement supplied by the caller, then length, decimals, flags and
 * 13 zero bytes. Together these fill a non-resizable 32-byte stream exactly.
 */
using System;
using System.Data;
using System.Linq;

namespace Pegasus.Opera3SE.SPT
{
    class Column
    {
        public int Decimals { get; private set; }
        public int Length { get; private set; }
        public string ColumnName { get; private set; }
        public string DistinctName { get; set; }
        public string ShortName { get; set; }
        public bool IsNullable { get; private set; }
        public char VfpType { get; private set; }
        /// <summary>
        /// Header flag byte: 2 marks a nullable column and 4 is set for 'I' and 'T' types.
        /// </summary>
        private byte _flags { get; set; }

        public Column(string name, char columnType, int length, byte flags)
        {
            this.VfpType = columnType;
            this.Decimals = 0;
            this._flags = flags;
            // Stored through a byte cast, so values above 255 wrap.
            this.Length = (byte)length;
            this.DistinctName = name.ToUpper();
        }

        public Column(int nullCount)
        {
            this.VfpType = '0';
            this.IsNullable = false;
            this.Decimals = 0;
            this._flags = 5;
            // One bit per nullable column, rounded up to whole bytes. For example, 9 nullable
            // columns give (8 / 8) + 1 = 2 bytes.
            this.Length = (byte)((nullCount - 1) / 8 + 1);
            this.ColumnName = "_NullFlags";
        }

        public Column(DataRow schemaRow)
        {
            this.VfpType = DetermineVfpType(schemaRow);
            this.IsNullable = schemaRow["AllowDBNull"].ToString() == "True";
            // Only 'N' columns keep the schema's NumericScale. Every other type gets zero
            // decimals.
            this.Decimals = (byte)(this.VfpType == 'N' ? Int32.Parse(schemaRow["NumericScale"].ToString()) : 0);
            this._flags = (byte)((this.IsNullable ? 2 : 0) | (this.VfpType == 'I' || this.VfpType == 'T' ? 4 : 0));
            this.Length = DetermineLength(schemaRow["ColumnSize"].ToString(), schemaRow["NumericPrecision"].ToString());
            this.ColumnName = schemaRow["ColumnName"].ToString().ToUpper();
            // Ensure column name is not empty - as this happens if you do a BI calculation without a column heading!
            if (this.ColumnName == String.Empty)
            {
                this.ColumnName = "EXP";
            }
        }

        /// <summary>
        /// The type letter must already be set, since the length is chosen from it.
        /// </summary>
        private byte DetermineLength(string length, string precision)
        {
            switch (this.VfpType)
            {
                case 'C':
                    return (byte)Int32.Parse(length);
                case 'I':
                    return 4;
                case 'L':
                    return 1;
                case 'M':
                    return 4;
                case 'N':
                    // Precision plus two, capped at 20. Precision 10 gives 12, and precision 19
                    // gives 20.
                    return (byte)Math.Min(Int32.Parse(precision) + 2, 20);
                case 'T':
                    return 8;
                default:
                    return (byte)Int32.Parse(length);
            }
        }

        /// <summary>
        /// Always 11 characters: the name is NUL-padded or cut to 10 and a NUL terminator is added,
        /// so "AMOUNT" is followed by five NULs. ShortName takes precedence over DistinctName, and
        /// the schema-row constructor sets neither, so one must be assigned before GetForHeader.
        /// </summary>
        private string GetShortNameForHeader()
        {
            return (ShortName ?? this.DistinctName.ToUpper()).PadRight(10, '\0').Substring(0, 10) + '\0';
        }

        private char DetermineVfpType(DataRow schemaRow)
        {
            // Takes the part after the first dot of the CLR type name, so "System.Decimal" gives
            // "Decimal".
            switch (schemaRow["DataType"].ToString().Split(new char[] { '.' })[1])
            {
                case "String":
                    // Strings longer than 255 become 'M', whose header length is the fixed 4.
                    if (Int32.Parse(schemaRow["ColumnSize"].ToString()) <= 255)
                    {
                        return 'C';
                    }
                    return 'M';
                case "Int16":
                case "Int32":
                    return 'I';
                case "Boolean":
                    return 'L';
                case "Decimal":
                    return 'N';
                case "DateTime":
                    return 'T';
                default:
                    return 'X';
            }
        }

        public ByteStream GetForHeader(int displacement)
        {
            ByteStream mStream = new ByteStream(32, 0);
            mStream.Append(GetShortNameForHeader());
            mStream.Append(this.VfpType);
            // Written as four bytes with the bigendian flag off.
            mStream.Append(displacement, false);
            mStream.Append((byte)this.Length);
            mStream.Append((byte)this.Decimals);
            mStream.Append(this._flags);
            // Pads the descriptor from 19 bytes to 32.
            mStream.ExtendBy(13);
            return mStream;
        }
    }
}
