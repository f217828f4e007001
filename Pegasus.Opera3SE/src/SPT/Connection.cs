/*
 * Wraps one SqlConnection and serves pass-through requests (commit, exec, more results, rollback,
 * set property, scalar), each returning an SPTResults with a Result code and Outcome text. A
 * SELECT is read through a data reader. Each result set becomes DBF record bytes, optional FPT
 * memo bytes and packed null flags, which are then written as dbc, dct, dbf and fpt file contents.
 * Small results go into one MultiFileMessage returned in results.Files. Once a result set passes
 * the split threshold, its files are sent to the client in parts inside a split group that is
 * ended after the last result set. Init must run before any other call.
 */
namespace Pegasus.Opera3SE.SPT {
  using Commands;
  using IMS.Messages;
  using Logging;
  using System;
  using System.Data;
  using System.Data.SqlClient;
  using System.Diagnostics;
  using System.IO;

  /// <summary>
  /// Represents a connection from the snapin to a database
  /// </summary>
  internal class Connection : IDisposable {
    /// <summary>
    /// Rebuilt by GetColumns for every result set, so all per-record writers use the current set's
    /// layout.
    /// </summary>
    private Columns _dbfColumns;
    /// <summary>
    /// Each record starts with a space byte, then the fields, then the packed null flags if any
    /// column is nullable.
    /// </summary>
    private ByteStream _dbfRecords;
    private string _uniqueFileName;
    /// <summary>
    /// Stays null until the first non-empty memo value in the current result set.
    /// </summary>
    private ByteStream _fptRecords;
    /// <summary>
    /// Holds one byte per nullable column for the current record; CreateDbfRecord packs these into
    /// bits at the record's end.
    /// </summary>
    private ByteStream _nullFlags;
    /// <summary>
    /// Number of result sets made by the last select; SQLMoreResults counts it down.
    /// </summary>
    private int _selections;
    private SqlConnection _sqlConnection;
    private string _outputFolder;

    public int ConnectionHandle { get; private set; }

    private CommonRequestHeader _header;
    private ICoreInternalMessaging _coreIM;
    private string _groupId;
    /// <summary>
    /// Memo pointer written into the DBF for the next memo. It starts at 8 for each result set and
    /// grows by the blocks each memo uses.
    /// </summary>
    private int _nextFreeFptBlock;
    private bool _splitThisFile;
    /// <summary>
    /// True once any result set of the current select has been split. This decides whether a split
    /// group is begun and later ended.
    /// </summary>
    private bool _anySplitFiles;
    private MultiFileMessage _combinedSend;

    /// <summary>
    /// Kept so the same text can be rerun for a query plan while estimating size.
    /// </summary>
    private string _lastSelect;
    /// <summary>
    /// Set when the size estimate exceeds the limits; the read and result-set loops both stop on
    /// it.
    /// </summary>
    private bool _abandonSelect;
    private object _readerLock = new object();

    /// <summary>
    /// Init sets this to 1. At 1, SQLSelect returns the result-set count and SQLMoreResults always
    /// reports no more results.
    /// </summary>
    private int _batchMode;
    private int? _idleTimeOut;
    /// <summary>
    /// Null leaves each SqlCommand at its default timeout.
    /// </summary>
    private int? _queryTimeOut;
    /// <summary>
    /// Init sets this to 1. When set to 2, the next update switches implicit transactions on once
    /// and resets this to 0.
    /// </summary>
    private int _transactions;

    private const byte SpaceAsByte = 0x20;
    private const byte VfpNullableIsPopulated = 0X00;
    private const byte VfpNullableIsNull = 0X01;
    private const byte VfpTrueAsByte = 0x54;
    private const byte VfpFalseAsByte = 0x46;

    private enum ResultCodes {
      Fail = -1,
      Pass = 1,
      PassNoMoreResults = 2,
    }

    /// <summary>
    /// Timestamps are stored as the whole days since this date plus TimeStampOffset. For example,
    /// 1900-01-02 gives 1 + 2415021 = 2415022.
    /// </summary>
    private readonly DateTime timeStampEpoch = new DateTime(1900, 1, 1);
    private const int TimeStampOffset = 2415021;
    /// <summary>
    /// Compared with the combined DBF and FPT byte length of each result set in Write.
    /// </summary>
    private int _splitIfLargerThan;

    /// <summary>
    /// On success Result is the handle and Outcome is empty; on an open failure Result is -1 and
    /// Outcome holds the exception message.
    /// </summary>
    public SPTResults Init(string connectionString, int handle, string outputFolder) {
      var results = new SPTResults();
      _batchMode = 1;
      _transactions = 1;
      ConnectionHandle = handle;
      _outputFolder = outputFolder;
      _splitIfLargerThan = Common.SplitFileThreshold();
      try {
        _sqlConnection = new SqlConnection(connectionString);
        _sqlConnection.Open();
        results.Result = ConnectionHandle;
        results.Outcome = string.Empty;
      }
      catch (Exception e) {
        results.Result = (int)ResultCodes.Fail;
        results.Outcome = e.Message;
      }
      return results;
    }

    private void _sqlConnection_StateChange(object sender, StateChangeEventArgs e) {
    }

    /// <summary>
    /// Setting the field to null makes a second call do nothing.
    /// </summary>
    public void Dispose() {
      if (_sqlConnection != null) {
        _sqlConnection.Close();
        _sqlConnection = null;
      }
    }

    // Handle the following functions
    // SQLCOMMIT
    // SQLEXEC
    // SQLMORERESULTS
    // SQLROLLBACK
    // SQLSETPROP
    // SQLEXECSCALAR
    public SPTResults SQLCommit() => ExecuteSQLNonQuery("IF @@TRANCOUNT > 0 COMMIT TRAN");

    /// <summary>
    /// The first whitespace-separated word, upper-cased, picks the handler. A statement starting
    /// with whitespace yields an empty word and falls to the unsupported branch.
    /// </summary>
    public SPTResults SQLExec(string statement, string cursor, CommonRequestHeader header = null) {
      var results = new SPTResults { Result = (int)ResultCodes.Fail };
      switch (statement.Split()[0].ToUpper()) {
        case "EXECUTE":
          results = SQLExecute(statement);
          break;
        case "SELECT":
          // The header copy and messaging object live only for this select; split sending and the
          // abandonment warning depend on them.
          _header = header.MakeCopy();
          _coreIM = new CoreInternalMessaging();
          results = SQLSelect(statement, cursor);
          _coreIM = null;
          _header = null;
          break;
        case "DELETE":
        case "INSERT":
        case "SET":
        case "UPDATE":
          results = SQLUpdate(statement);
          break;
        default:
          results.Outcome = statement.Split()[0].ToUpper() + " statements not yet supported.";
          break;
      }
      return results;
    }

    public SPTResults SQLMoreResults() {
      // Return: -1 fail, 1 pass, 2 pass but no more results
      var results = new SPTResults { Result = (int)(_batchMode == 1 || _selections < 2 ? ResultCodes.PassNoMoreResults : ResultCodes.Pass) };
      _selections--;
      return results;
    }

    /// <summary>
    /// WHILE repeats the rollback as long as any transaction remains; IF issues it once.
    /// </summary>
    public SPTResults SQLRollBack(bool rollbackAllLevels = false) => ExecuteSQLNonQuery((rollbackAllLevels ? "WHILE" : "IF") + " @@TRANCOUNT > 0 ROLLBACK TRAN");

    public SPTResults SQLSetProp(string setting, int expression) {
      // Unsupported: batchsize, cachesection, cursoradvance, cursorcharset,
      // debugmode,
      // Return: -1 fail, 1 pass, 2 pass but no more results
      var results = new SPTResults { Result = (int)ResultCodes.Pass };
      // Names are matched case-sensitively; any other name fails with a "not implemented" outcome.
      switch (setting) {
        case "BatchMode":
          _batchMode = expression;
          break;
        case "IdleTimeOut":
          _idleTimeOut = expression;
          break;
        case "QueryTimeOut":
          _queryTimeOut = expression;
          break;
        case "Transactions":
          _transactions = expression;
          break;
        default:
          results.Outcome = setting + " not implemented";
          results.Result = (int)ResultCodes.Fail;
          break;
      }
      return results;
    }

    public SPTResults SQLExecScalar(string statement) => SQLSelectScalar(statement);

    // PRIVATE IMPLEMENTATION

    // returns value from first output parameter (if any)
    private SPTResults SQLExecute(string statement) {
      var results = new SPTResults();
      // Spaces around commas are removed so the parameter list becomes the third word. For
      // example, "EXECUTE p 'a', ?@o" becomes "EXECUTE p 'a',?@o". A space inside a value still
      // splits that list.
      var statement1 = statement.Replace(" ,", ",").Replace(", ", ",");
      var parametersString = statement1.Split().Length > 2 ? statement1.Split()[2] : null;
      var procName = statement1.Split()[1];
      int index = 0;
      var command = new SqlCommand(procName, _sqlConnection);
      command.CommandType = CommandType.StoredProcedure;
      var firstIndex = 1;
      // The two binding procedures get one hand-made parameter and no return-value slot. Other
      // procedures have their parameters read from the server, where slot 0 is the return value,
      // so caller values start at index 1.
      switch (procName.ToLower()) {
        case "sp_getbindtoken":
          firstIndex = 0;
          var binddingToken = new SqlParameter("?@lcTokenTemp", SqlDbType.VarChar, 255);
          binddingToken.Direction = ParameterDirection.Output;
          command.Parameters.Add(binddingToken);
          results.Result = (int)ResultCodes.Pass;
          break;
        case "sp_bindsession":
          firstIndex = 0;
          var binddingToken1 = new SqlParameter("?tcBindingToken", SqlDbType.VarChar, 255);
          binddingToken1.Direction = ParameterDirection.Input;
          command.Parameters.Add(binddingToken1);
          results.Result = (int)ResultCodes.Pass;
          break;
        default:
          try {
            SqlCommandBuilder.DeriveParameters(command);
            results.Result = (int)ResultCodes.Pass;
          }
          catch (Exception e) {
            results.Outcome = e.Message;
            results.Result = (int)ResultCodes.Fail;
          }
          break;
      }
      if (results.Result == (int)ResultCodes.Fail) {
        return results;
      }
      var parameters = command.Parameters;
      if (firstIndex == 1) {
        parameters[0].Value = 0;
        index = 1;
      }
      foreach (string parameterString in parametersString?.Split(',') ?? new string[0]) {
        // Output markers starting with ?@ receive a placeholder 0. Other values lose every single
        // quote and are passed as strings, so 'a' becomes a.
        parameters[index].Value = parameterString.StartsWith("?@") ? (object)0 : parameterString.Replace("'", string.Empty);
        index++;
      }
      try {
        command.ExecuteNonQuery();
        results.Outcome = string.Empty;
        index = firstIndex;
        // Index restarts at firstIndex so each ?@ marker maps to the same slot it filled. Outcome
        // then lists their returned values, comma-separated.
        foreach (string parameterString in parametersString?.Split(',') ?? new string[0]) {
          if (parameterString.StartsWith("?@")) {
            results.Outcome = results.Outcome + (results.Outcome == string.Empty ? string.Empty : ",") + parameters[index].Value.ToString();
          }
          index++;
        }
        results.Result = (int)ResultCodes.Pass;
      }
      catch (Exception e) {
        results.Outcome = e.Message;
        results.Result = (int)ResultCodes.Fail;
      }
      return results;
    }

    private SPTResults SQLSelect(string statement, string cursor) {
      var results = new SPTResults();
      LoggingManager.Log().WriteDebug("SQLSelect Running: " + statement);

      // Result stays -1 until a select completes; a command error returns early with a "Command
      // Error:" outcome.
      results.Result = (int)ResultCodes.Fail;
      _selections = 0;
      SqlDataReader reader = null;

      _lastSelect = null;
      using (var command = new SqlCommand(statement, _sqlConnection)) {
        if (_queryTimeOut != null) {
          command.CommandTimeout = (int)_queryTimeOut;
        }

        try {
          _abandonSelect = false;
          reader = command.ExecuteReader();
          _lastSelect = statement;
        }
        catch (Exception e) {
          results.Outcome = "Command Error: " + e.Message;
          return results;
        }

        if (reader != null && !_abandonSelect) {
        
          _splitThisFile = false;
          _anySplitFiles = false;
          _combinedSend = new MultiFileMessage();
          try {
            do {
              // Selection numbers start at 1 and pick the output file-name suffix.
              CreateOutput(reader, cursor, ++_selections);
            } while (!_abandonSelect && reader.NextResult());
          }
          finally {
            try {
              // Cancelling before Close lets the reader close without reading rows left unread,
              // such as after an abandoned select.
              command.Cancel();
              reader.Close();
            }
            catch (Exception) { }
          }
        }

        if (_abandonSelect) {
          results.Outcome = "Select abandoned due to excessive data";
          _combinedSend = null;
        }
        else {
          results.Outcome = _selections.ToString();
          // Outcome always carries the result-set count; Result is that count only in batch mode
          // 1.
          results.Result = (_batchMode == 1 ? _selections : (int)ResultCodes.Pass);
          // Only unsplit files are collected here, so if every result set was split, Files is not
          // set.
          if (_combinedSend.FileContents.Count > 0) {
            results.Files = GetAndClearSmallFilesOutput();
          }
        }

        // This also runs after an abandonment, so a split group already begun is still ended.
        FinishSendingToClient();

      }

      LoggingManager.Log().WriteDebug("SQLSelect Finished: " + statement);

      return results;
    }

    private SPTResults SQLUpdate(string statement) {
      if (_transactions == 2) {
        ExecuteSQLNonQuery("set implicit_transactions on");
        _transactions = 0;
      }
      return ExecuteSQLNonQuery(statement);
    }

    /// <summary>
    /// ExecuteScalar returns null when there are no rows. The null reference from ToString is
    /// turned into "0" with a pass, while a DBNull value gives an empty string.
    /// </summary>
    private SPTResults SQLSelectScalar(string statement) {
      var results = new SPTResults { Result = (int)ResultCodes.Pass };
      var scalar = new SqlCommand(statement, _sqlConnection);
      if (_queryTimeOut != null) {
        scalar.CommandTimeout = (int)_queryTimeOut;
      }
      try {
        var value = scalar.ExecuteScalar();
        results.Outcome = value.ToString();
      }
      catch (NullReferenceException) {
        results.Outcome = "0";
        results.Result = (int)ResultCodes.Pass;
      }
      catch (Exception e) {
        results.Outcome = e.Message;
        results.Result = (int)ResultCodes.Fail;
      }
      return results;
    }

    private void CreateOutput(SqlDataReader reader, string fileName, int selection) {
      if (reader != null) {
        // Only the file-name part of the cursor is kept. Later result sets add selection minus 1,
        // so cursor "res" gives res, res1, res2.
        _uniqueFileName = Path.Combine(_outputFolder, Path.GetFileName(fileName) + (selection > 1 ? (selection - 1).ToString() : string.Empty));
        _dbfRecords = new ByteStream(4096);
        _fptRecords = null;
        _nullFlags = null;
        _nextFreeFptBlock = 8;
        _dbfColumns = GetColumns(reader);
        CreateRecords(reader);
        Write();
      }
    }

    internal MultiFileMessage GetAndClearSmallFilesOutput() {
      // The field is cleared after the copy, so the next select starts a fresh collection.
      var files = ((MessageBase)_combinedSend).MakeCopy() as MultiFileMessage;
      _combinedSend = null;
      return files;
    }

    /// <summary>
    /// Field writers must match the column lengths in _dbfColumns, or the record length used to
    /// count records goes out of step. Types not listed here write nothing.
    /// </summary>
    private void CreateField(object value, Column column) {
      var columnType = column.VfpType;
      switch (columnType) {
        case 'C':
          _dbfRecords.AppendPadded((string)value, column.Length);
          break;
        case 'I':
          _dbfRecords.Append(Convert.ToInt32(value));
          break;
        case 'L':
          _dbfRecords.Append((bool)value ? VfpTrueAsByte : VfpFalseAsByte);
          break;
        case 'M': // memo
          if ((string)value == string.Empty) {
            // An empty memo stores block 0 and adds nothing to the FPT.
            _dbfRecords.Append(0);
          }
          else {
            _dbfRecords.Append(_nextFreeFptBlock);
            CreateFptRecord(value.ToString());
          }
          break;
        case 'N':
          var numericString = value.ToString();
          if (column.Decimals > 0) {
            // With decimals, leading zeros and the minus sign are stripped and one minus is
            // restored. For example, "-0.50" becomes "-.50" and "0.25" becomes ".25" before
            // padding.
            numericString = (numericString.StartsWith("-") ? "-" : string.Empty) + numericString.TrimStart('0', '-');
          }
          _dbfRecords.AppendPadded(numericString, column.Length);
          break;
        case 'T':  // Timestamp
          _dbfRecords.Append(GenerateDbfDate((DateTime)value));
          break;
        case 'J': case 'K':
          break;
      }
    }

    private void CreateFields(IDataRecord record) {
      for (int i = 0; i < record.FieldCount; i++) {
        var columnName = record.GetName(i);
        var column = _dbfColumns[i];
        if (column.IsNullable) {
          // The null flag is 1 for a null field and 0 for a populated one.
          _nullFlags.Append(record.FieldIsNull(i) ? VfpNullableIsNull : VfpNullableIsPopulated);
        }
        if (record.FieldIsNull(i)) {
          // A null field is stored as spaces of the column's length, so the record keeps its size.
          _dbfRecords.Append(new string(' ', column.Length));
        }
        else {
          CreateField(record[i], column);
        }
      }
    }

    private void CreateFptRecord(string value) {
      // Record consists of four 16-bit words followed by data up to boundary
      // First word (shown in one 32-bit word) is 0x0000 0001
      // Second word (shown in one 32-bit word) is the length
      // Then the data, padded out to a 64 byte boundary
      // Then the next record comes along

      var blocks = (value.Length + 7) / 64 + 1;
      if (_fptRecords == null) {
        _fptRecords = new ByteStream();
      }
      _fptRecords.Append(1, true);
      _fptRecords.Append(value.Length, true);
      _fptRecords.Append(value.PadRight(56 + (blocks - 1) * 64, '\0'));
      _nextFreeFptBlock += blocks;
    }

    private void CreateDbfRecord(IDataRecord record) {
      if (_dbfColumns.HasNulls) {
        // A new flag stream is made per record, so the flags never carry over between rows.
        _nullFlags = new ByteStream(256, 0);
      }
      _dbfRecords.Append(SpaceAsByte);
      CreateFields(record);
      if (_dbfColumns.HasNulls) {
        _dbfRecords.Append(_nullFlags.GetContentsAndClear().PackBitFlags());
      }
    }

    private void CreateRecords(SqlDataReader reader) {
      var record = (IDataRecord)reader;
      LoggingManager.Log().WriteDebug("CreateRecords creating columns.");
      long rowsRead = 0;
      var stopWatch = new Stopwatch();
      var calculatedQueryPlan = false;
      stopWatch.Start();
      while (!_abandonSelect && reader.Read()) {
        // The size check runs only once, at the first row where both 1 second and 1,000 rows have
        // passed.
        if (!calculatedQueryPlan && (stopWatch.ElapsedMilliseconds >= 1000 && rowsRead >= 1000)) {
          // Only do once we have spent 1s and read 1,000 records
          calculatedQueryPlan = true;
          _abandonSelect = ShouldSelectBeAbandoned(stopWatch.ElapsedMilliseconds, rowsRead, _dbfRecords?.Length ?? 0, _fptRecords?.Length ?? 0);
        }
        if (!_abandonSelect) {
          CreateDbfRecord(record);
          // The post-increment tests the old count, so the log reports rows 1, 100001, 200001 and
          // so on.
          if (rowsRead++ % 100000 == 0) {
            LoggingManager.Log().WriteTrace($"CreateRecords created row {rowsRead}.");
          }
        }
      }
      if (_abandonSelect) {
        LoggingManager.Log().WriteDebug($"CreateRecords creation abandoned. Too big a result was estimated.");
      }
      else {
        LoggingManager.Log().WriteDebug($"CreateRecords creation complete. {rowsRead} rows.");
      }
      stopWatch.Stop();
    }

    private bool ShouldSelectBeAbandoned(long elaspsedMilliseconds, long currentRowCount, int currentSizeOfDbf, int currentSizeOfFpt) {
      var shouldSelectBeAbandoned = false;
      var maxSeconds = 5 * 60;
      var maxMegabytesF_D = 1024;
      var maxMegabytesT = 1024;
      long estimatedRows = 0;
      estimatedRows = EstimateRowCountUsingQueryPlan();
      // This extrapolates linearly from the rows read so far. For example, 2,000 ms for 1,000 rows
      // with 200,000 estimated gives 400 s, over the 300 s limit. Multiplying before dividing
      // keeps the precision, and the caller guarantees at least 1,000 rows.
      long estimatedSeconds = elaspsedMilliseconds * estimatedRows / currentRowCount / 1000;
      long estimatedMegabytesD = currentSizeOfDbf * estimatedRows / currentRowCount / 1024 / 1024;
      long estimatedMegabytesF = currentSizeOfFpt * estimatedRows / currentRowCount / 1024 / 1024;
      if (estimatedSeconds > maxSeconds || estimatedMegabytesD > maxMegabytesF_D || estimatedMegabytesF > maxMegabytesT) {
        LoggingManager.Log().WriteWarn(_header.UserSessionId, _header.CorrelationId, $"Select abandoned: Estimated {estimatedSeconds}s, {estimatedMegabytesD}MB for DBF, {estimatedMegabytesF}MB for FPT for {estimatedRows} rows via {_lastSelect}  (estimated at {elaspsedMilliseconds}ms with {currentRowCount} rows)");
        shouldSelectBeAbandoned = true;
      }
      return shouldSelectBeAbandoned;
    }

    private long EstimateRowCountUsingQueryPlan() {
      long estimatedRowCount = 0;
      DataTable statistics = GetQueryPlanForLastSelect().Tables[0];
      var parents = new System.Collections.Generic.List<int>();
      // Plan rows with Parent 0 are the top nodes. Their direct children's EstimateRows values,
      // read as float, are summed.
      foreach (DataRow row in statistics.Rows) {
        if ((int)row["Parent"] == 0) {
          parents.Add((int)row["NodeId"]);
        }
      }
      foreach (DataRow row in statistics.Rows) {
        if (parents.Contains((int)row["Parent"])) {
          estimatedRowCount += (long)(float)row["EstimateRows"];
        }
      }
      return estimatedRowCount;
    }

    private SPTResults ExecuteSQLNonQuery(string commandText) {
      var results = new SPTResults { Result = (int)ResultCodes.Pass };
      var command = new SqlCommand(commandText, _sqlConnection);
      if (_queryTimeOut != null) {
        command.CommandTimeout = (int)_queryTimeOut;
      }
      try {
        command.ExecuteNonQuery();
      }
      catch (Exception e) {
        results.Outcome = e.Message;
        results.Result = (int)ResultCodes.Fail;
      }
      return results;
    }

    private SqlDataReader ExecuteSQLQuery(string commandText) {
      var command = new SqlCommand(commandText, _sqlConnection);
      if (_queryTimeOut != null) {
        command.CommandTimeout = (int)_queryTimeOut;
      }
      return command.ExecuteReader();
    }

    private DataSet GetQueryPlanForLastSelect() {
      var statistics = new DataSet();
      // A separate connection keeps SHOWPLAN_ALL off the main connection, where a reader is still
      // open. With SHOWPLAN_ALL on, the select returns its plan instead of running.
      using (var newSqlConnection = new SqlConnection(_sqlConnection.ConnectionString)) {
        newSqlConnection.Open();
        new SqlCommand("SET SHOWPLAN_ALL ON", newSqlConnection).ExecuteNonQuery();
        using (var dataAdapter = new SqlDataAdapter(_lastSelect, newSqlConnection)) {
          dataAdapter.Fill(statistics);
        }
      }
      return statistics;
    }

    private Columns GetColumns(SqlDataReader reader) {
      var columns = new Columns();
      foreach (DataRow row in reader.GetSchemaTable().Rows) {
        columns.AddColumn(row);
      }
      // A null-flag column is added only when needed, after one column per schema row.
      columns.AddNullColumnIfNeeded();
      return columns;
    }

    private byte[] GenerateDbfDate(DateTime timestamp) {
      // Calculates the number of days and milliseconds from the epoch.
      var date = new DateTime(timestamp.Year, timestamp.Month, timestamp.Day);
      // Days are counted from the epoch plus the offset. Fractional seconds are dropped, and the
      // milliseconds are whole seconds times 1000 less Common.GetTimeOffset. For example,
      // 12:00:00.700 gives 43,200,000 minus that offset.
      var days = (int)(timestamp - timeStampEpoch).Days + TimeStampOffset;
      var seconds = (int)(timestamp - date).TotalSeconds;
      var milliseconds = 1000 * seconds - Common.GetTimeOffset(seconds);
      return new byte[0].AppendInt(days).AppendInt(milliseconds);
    }

    private bool Write() {
      // The split decision is made per result set from its own DBF and FPT sizes. The group is
      // begun only for the first split result set.
      _splitThisFile = (_dbfRecords?.Length ?? 0) + (_fptRecords?.Length ?? 0) > _splitIfLargerThan;
      if (_splitThisFile && !_anySplitFiles) {
        PrepareSendingToClient();
      }
      _anySplitFiles |= _splitThisFile;
      // Files are produced in the order dbc, dct, dbf, fpt; each writer returns true, so none is
      // skipped.
      return WriteDbcContents() && WriteDctContents() && WriteDbfContents() && WriteFptContents();
    }

    private bool WriteDbcContents() {
      // Write DBC file (if any)
      bool ret = true;
      var dbc = _dbfColumns.DbcStream(_uniqueFileName);
      // Null means this result set has no dbc file.
      if (dbc != null) {
        if(_splitThisFile) {
          SendFileToClient(Path.ChangeExtension(_uniqueFileName, "dbc"), dbc.GetContentsAndClear());
          return ret;
        }
        _combinedSend.AddItem(Path.ChangeExtension(_uniqueFileName, "dbc"), dbc.GetContentsAndClear());
      }
      return ret;
    }

    private bool WriteDbfContents() {
      // Write DBF file    (contains primary table)
      bool ret = true;
      // The record count comes from the byte total divided by the record length, so field writers
      // must keep every record that long.
      var recordCount = _dbfRecords.Length / _dbfColumns.RecordLength();
      var dbf = _dbfColumns.DbfHeaderStream(recordCount, _uniqueFileName);
      // The header is always written, even with zero records; the records and the end byte 26 are
      // added only when there are records.
      if (recordCount > 0) {  // omit completely if recordcount is zero
        dbf.Append(_dbfRecords);
        dbf.Append((byte)26);
      }
      if (_splitThisFile) {
        SendFileToClient(Path.ChangeExtension(_uniqueFileName, "dbf"), dbf.GetContentsAndClear());
        return ret;
      }
      _combinedSend.AddItem(Path.ChangeExtension(_uniqueFileName, "dbf"), dbf.GetContentsAndClear());
      return ret;
    }

    private bool WriteDctContents() {
      // Write DCT file (if any)
      bool ret = true;
      var dct = _dbfColumns.DctStream(_uniqueFileName);
      if (dct != null) {
        if (_splitThisFile) {
          SendFileToClient(Path.ChangeExtension(_uniqueFileName, "dct"), dct.GetContentsAndClear());
          return ret;
        }
        _combinedSend.AddItem(Path.ChangeExtension(_uniqueFileName, "dct"), dct.GetContentsAndClear());
      }
      return ret;
    }

    private bool WriteFptContents() {
      // Write FPT (if any)
      bool ret = true;
      // The header is sized from the next free block. When it is not null but no memo had data,
      // the header alone is written.
      var fpt = _dbfColumns.FptHeaderStream(_nextFreeFptBlock);
      if (fpt != null) {
        if (_fptRecords != null) {
          fpt.Append(_fptRecords);
        }
        if (_splitThisFile) {
          SendFileToClient(Path.ChangeExtension(_uniqueFileName, "fpt"), fpt.GetContentsAndClear());
          return ret;
        }
        _combinedSend.AddItem(Path.ChangeExtension(_uniqueFileName, "fpt"), fpt.GetContentsAndClear());
      }
      return ret;
    }

    private bool PrepareSendingToClient() {
      // Set things up on the client
      _header.CommandName = "C.SplitInit";
      // The group id from BeginSplitGroup is reused by every SplitPart and by the end call.
      _groupId = _coreIM.BeginSplitGroup(_header);
      return _groupId != null;
    }

    private bool SendFileToClient(string clientFileName, byte[] contents) {
      // Send the fileCopy to the client
      _header.CommandName = "C.SplitPart";
      return _coreIM.SplitAndSend(_header, _groupId, contents, clientFileName);
    }

    private bool FinishSendingToClient() {
      if (_anySplitFiles) {
        // Detach try to detach the files
        _header.CommandName = "C.SplitEnd";
        // Ending the group and then waiting in WaitUntilSplitGroupSaved means SQLSelect returns
        // only after both calls finish.
        _coreIM.EndSplitGroup(_header, _groupId);
        _coreIM.WaitUntilSplitGroupSaved(_header, _groupId);
      }
      return true;
    }

  }
} // Pegasus.Opera3SE.SPT
