/*
 * Describes the columns of a Visual FoxPro table and writes the binary headers for the table's
 * files from them. Rows of a schema table are added one at a time through AddColumn. Each column
 * gets a distinct name and an upper-case short name of at most ten characters. Adding a column
 * also updates flags for long names and memo fields, plus a count of nullable fields. After all
 * columns are added, AddNullColumnIfNeeded may append one more column. The stream methods then
 * read that shared state to build the .dbf header and, only when needed, the .dbc, .dct and .fpt
 * contents.
 */
namespace Pegasus.Opera3SE.SPT {
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.IO;
  using System.Linq;

  /// <summary>
  /// Collection of columns for VisualFoxPro database.
  /// </summary>
  internal class Columns : Dictionary<int, Column> {
    /// <summary>
    /// Next dictionary key, so keys run 0, 1, 2… in the order columns are added.
    /// </summary>
    private int _fieldCount;
    private bool _hasAnyLongNames;
    private bool _hasAnyMemos;
    private int _nullableFieldsCount;
    private const int MaxShortNameLength = 10;

    /// <summary>
    /// The distinct name must be set before the short name, because the short name is cut from it.
    /// </summary>
    private void AddColumn(Column column) {
      column.DistinctName = MakeDistinctName(column.ColumnName);
      column.ShortName = MakeShortName(column.DistinctName);
      _hasAnyLongNames |= column.DistinctName.Length > MaxShortNameLength;
      _hasAnyMemos |= column.VfpType == 'M';
      _nullableFieldsCount += column.IsNullable ? 1 : 0;
      Add(_fieldCount++, column);
    }

    public void AddColumn(DataRow schemaRow) => AddColumn(new Column(schemaRow));

    /// <summary>
    /// Call this once, after every data column is added, because the count passed in only covers
    /// columns added so far. A second call would add a second such column.
    /// </summary>
    public void AddNullColumnIfNeeded() {
      if (_nullableFieldsCount > 0) {
        AddColumn(new Column(_nullableFieldsCount));
      }
    }

    /// <summary>
    /// Counts earlier columns with the same ColumnName and appends that count. For example, a third
    /// "code" gives "code2", while the first keeps "code" unchanged.
    /// </summary>
    private string MakeDistinctName(string columnname) {
      var existingCount = Values.ToList().Count(x => x.ColumnName == columnname);
      return columnname + (existingCount == 0 ? string.Empty : existingCount.ToString());
    }

    /// <summary>
    /// Truncates to ten characters and upper-cases the name. On a clash with an existing short
    /// name, it shortens the base to make room for a rising numeric suffix. For example,
    /// "CustomerName" gives "CUSTOMERNA", then "CUSTOMERN2" and "CUSTOMERN3", and at suffix 10 it
    /// gives "CUSTOMER10".
    /// </summary>
    private string MakeShortName(string name) {
      var candidate = name
            .Substring(0, Math.Min(name.Length, MaxShortNameLength))
            .TrimEnd()
            .ToUpper();

      int suffixNumber = 2;
      var baseCandidate = candidate;
      while (Values.ToList().Exists(x => x.ShortName == candidate)) {
        var suffixString = suffixNumber++.ToString();
        candidate = baseCandidate.Substring(0, Math.Min(baseCandidate.Length, MaxShortNameLength - suffixString.Length)) + suffixString;
      }
      return candidate;
    }

    /// <summary>
    /// Returns null unless some distinct name is longer than ten characters. Callers must handle
    /// that case.
    /// </summary>
    public ByteStream DbcStream(string fileName) {
      ByteStream dbc = null;
      if (_hasAnyLongNames) {
        dbc = new ByteStream(8192);
        int recordNumber = 1;
        dbc.Append((byte)0x30);
        var date = DateTime.Today;
        // The year is stored as an offset from 2000 in one byte.
        dbc.Append((byte)(date.Year - 2000));
        dbc.Append((byte)date.Month);
        dbc.Append((byte)date.Day);
        // Record count is the six fixed records written below plus one per column, less one when
        // HasNulls is true.
        dbc.Append(6 + Count - (HasNulls ? 1 : 0));
        dbc.Append((short)552 /* - Length of tables plus fields */);
        dbc.Append((short)165 /* Structural Index fields */);
        dbc.ExtendBy(16);
        dbc.Append((byte)7);
        dbc.Append((byte)3);
        dbc.PadTo(32);

        dbc.Append(new Column("objectid", 'I', 4, 4).GetForHeader(1));
        dbc.Append(new Column("parentid", 'I', 4, 4).GetForHeader(5));
        dbc.Append(new Column("objecttype", 'C', 10, 0).GetForHeader(9));
        dbc.Append(new Column("objectname", 'C', 128, 0).GetForHeader(19));
        dbc.Append(new Column("property", 'M', 4, 4).GetForHeader(147));
        dbc.Append(new Column("code", 'M', 4, 4).GetForHeader(151));
        dbc.Append(new Column("riinfo", 'C', 6, 0).GetForHeader(155));
        dbc.Append(new Column("user", 'M', 4, 0).GetForHeader(161));
        dbc.Append((byte)13);
        dbc.PadTo(552);

        // Ids 1 to 5 are the fixed records and id 6 is the table itself. Every later id is a
        // field, matching the branches in DbcRecord.
        dbc.Append(DbcRecord(recordNumber++, "Database"));
        dbc.Append(DbcRecord(recordNumber++, "TransactionLog"));
        dbc.Append(DbcRecord(recordNumber++, "StoredProceduresSource"));
        dbc.Append(DbcRecord(recordNumber++, "StoredProceduresObject"));
        dbc.Append(DbcRecord(recordNumber++, "StoredProceduresDependencies"));
        dbc.Append(DbcRecord(recordNumber++, Path.GetFileNameWithoutExtension(fileName).ToLower()));
        foreach (var col in Values) {
          if (col.VfpType != '0') {
            dbc.Append(DbcRecord(recordNumber++, col.DistinctName.ToLower()));
          }
        }
        dbc.Append((byte)26);
      }
      return dbc;
    }

    /// <summary>
    /// Builds one fixed-size record. Ids below 6 are typed "Database" with parent 1. Id 6 is typed
    /// "Table" with parent 1. Ids above 6 are typed "Field" with parent 6, so every field hangs
    /// under the table record.
    /// </summary>
    private ByteStream DbcRecord(int objectId, string objectName) {
      var record = new ByteStream(165, 0);
      record.Append(" ");
      record.Append(objectId);
      record.Append(objectId > 6 ? 6 : 1);
      record.Append(objectId < 6 ? "Database  " : (objectId > 6 ? "Field     " : "Table     "));
      record.Append(objectName.PadRight(128));
      record.Append(objectId == 6 ? 9 : (objectId == 1 ? 8 : 0));
      record.Append(0);
      record.Append("      ");
      record.Append(0);
      return record;
    }

    /// <summary>
    /// The header length is 32 bytes for the file header, plus 32 per field, plus 264. With three
    /// columns that gives 32 * 4 + 264 = 392.
    /// </summary>
    public ByteStream DbfHeaderStream(int recordCount, string dbfFileName) {
      // Field offsets start at 1 because byte 0 of each record is the deletion flag. RecordLength
      // adds 1 for the same reason.
      var fieldOffset = 1;
      var headerLength = 32 * (Count + 1) + 264;
      var dbf = new ByteStream(headerLength);
      dbf.Append((byte)0x30);
      var date = DateTime.Today;
      dbf.Append((byte)(date.Year - 2000));
      dbf.Append((byte)date.Month);
      dbf.Append((byte)date.Day);
      dbf.Append(recordCount);
      dbf.Append((short)(32 * (Count + 1) + 264));
      dbf.Append(RecordLength());
      dbf.ExtendBy(16);
      // This flag byte is set only when a memo column exists.
      dbf.Append((byte)(_hasAnyMemos ? 0x02 : 0x00));
      dbf.Append((byte)0x03);
      dbf.ExtendBy(2);
      foreach (var column in Values) {
        dbf.Append(column.GetForHeader(fieldOffset));
        fieldOffset += column.Length;
      }
      dbf.Append((byte)13);
      if (_hasAnyLongNames) {
        // The .dbc name is the .dbf name lower-cased with the extension changed. It is written
        // after the field terminator so the table points back to its database.
        var dbcFileName = Path.ChangeExtension(Path.GetFileName(dbfFileName).ToLower(), "dbc");
        dbf.Append(dbcFileName);
      }
      dbf.PadTo(headerLength);
      return dbf;
    }

    /// <summary>
    /// Returns null unless long names exist. The .dbf name is taken from the .dct name; for
    /// example, "accounts.dct" gives "accounts.dbf". Its length then drives two length fields, 12 +
    /// 16 = 28 and 12 + 8 = 20.
    /// </summary>
    public ByteStream DctStream(string dctFileName) {
      ByteStream dct = null;
      if (_hasAnyLongNames) {
        dct = new ByteStream(640, 0);
        var dbfFileName = Path.ChangeExtension(Path.GetFileName(dctFileName).ToLower(), "dbf");
        dct.Append(MaxShortNameLength, true);
        dct.ExtendBy(2);
        dct.Append((short)0x0040, true);
        dct.PadTo(512);
        dct.Append(0x01, true);
        dct.Append(0x0B, true);
        dct.Append(new byte[] { 0x0B, 0, 0, 0, 1, 0, 24, 0, 0, 0, MaxShortNameLength });
        dct.PadTo(576);
        dct.Append(0x01, true);
        dct.Append(dbfFileName.Length + 16, true);
        dct.Append(new byte[] { 0x08, 0, 0, 0, 0x01, 0, 0x02, 0x01 });
        dct.Append(dbfFileName.Length + 8);
        dct.Append(new byte[] { 0x01, 0, 0x01 });
        dct.Append(dbfFileName);
        dct.PadTo(640);
      }
      return dct;
    }

    /// <summary>
    /// Returns null when no column is a memo. Otherwise blocksUsed is written first.
    /// </summary>
    public ByteStream FptHeaderStream(int blocksUsed) {
      ByteStream fpt = null;
      if (_hasAnyMemos) {
        fpt = new ByteStream(2048);
        fpt.Append(blocksUsed, true);
        fpt.Append(0x0040, true);
        fpt.ExtendBy(504);
      }
      return fpt;
    }

    public bool HasNulls => _nullableFieldsCount > 0;

    /// <summary>
    /// Sums every column's length and adds one byte for the deletion flag.
    /// </summary>
    public short RecordLength() => (short)(Values.Sum(column => column.Length) + 1);
  }
} // Pegasus.Opera3SE.SPT
