/*
 * Builds SQL text to read, insert, update, delete and count table rows. It relies on abstract
 * hooks that each database subclass supplies: how tables, fields and values are written, which
 * comparison operator and deleted-row column to use, and how commands run. The public builders put
 * together command strings and pass them to ExecuteDataReader, ExecuteNonQuery or ExecuteScalar,
 * returning that call's success flag. Open must succeed on DatabaseConnection before a command
 * runs, and Close ends it. Both act on the connection and database name a subclass sets. Values go
 * into the SQL text as given, so callers pass literals already formatted, usually through
 * GetSqlValue or GetValueList.
 */
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    abstract class CoreDatabaseHelper
    {
        /// <summary>
        /// Selects the operator that GetSqlConditionalOperator returns; GetWhereCondition applies
        /// the one chosen value to every term of the WHERE clause.
        /// </summary>
        public enum Comparisons
        {
            Equal,
            NotEqual
        }
        /// <summary>
        /// Set by the subclass constructor; Open and Close cope with it being null, but the command
        /// methods of the subclass cast and use it directly.
        /// </summary>
        protected IDbConnection DatabaseConnection { get; set; }
        /// <summary>
        /// Read by Open to name the database in its error message.
        /// </summary>
        protected string DatabaseName { get; set; }

        /// <summary>
        /// Returns true when the connection is already open or opens now. On any exception,
        /// including a null connection, it logs an error showing the connection string with its
        /// password removed and returns false instead of throwing.
        /// </summary>
        public bool Open()
        {
            bool status = false;
            try
            {
                if (DatabaseConnection.State != ConnectionState.Open)
                {
                    DatabaseConnection.Open();
                }
                status = true;
            }
            catch (Exception error)
            {
                // The ?. and ?? handle a null connection: RemovePassword(null) returns null, which
                // becomes the text [null] in the message.
                string connectionString = RemovePassword(DatabaseConnection?.ConnectionString) ?? "[null]";
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Unable to open " + DatabaseName + " database with connection string " + connectionString + ". Reason: " + error.Message);
            }
            return status;
        }

        /// <summary>
        /// Parses the string as key=value pairs and drops the Password and Pwd keys.
        /// DbConnectionStringBuilder matches keys case-insensitively, so PWD or password are
        /// removed as well, and removing an absent key does nothing.
        /// </summary>
        private static string RemovePassword(string connectionString)
        {
            if (connectionString == null)
            {
                return null;
            }
            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                builder.Remove("Password");
                builder.Remove("Pwd");
                return builder.ConnectionString;
            }
            catch (ArgumentException)
            {
                // A malformed string makes the builder throw ArgumentException; returning a fixed
                // marker keeps the unparsed text, and any password in it, out of the log.
                return "[hidden]";
            }
        }

        public void Close()
        {
            if (DatabaseConnection != null && DatabaseConnection.State != ConnectionState.Closed)
            {
                DatabaseConnection.Close();
            }
        }

        public abstract string[] GetTables();

        /// <summary>
        /// The always-false condition 1=2 matches no rows, so the reader carries only the table's
        /// column schema.
        /// </summary>
        public bool GetEmptyDataReader(ref IDataReader reader, string tableName)
        {
            string Command = "Select * From " + GetSqlTable(tableName) + " where 1=2";
            return this.ExecuteDataReader(ref reader, Command);
        }

        public bool GetDataReader(ref IDataReader reader, string tableName)
        {
            // Each row gets one extra column from GetSqlDeletedColumn after the selected columns;
            // in the FoxPro subclass it is named state.
            string Command = "Select *, " + GetSqlDeletedColumn() + " From " + GetSqlTable(tableName);
            return this.ExecuteDataReader(ref reader, Command);
        }

        public bool GetDataReader(ref IDataReader reader, string tableName, string[] fields)
        {
            string Command = "Select " + GetSqlFieldList(fields) + ", " + GetSqlDeletedColumn() + " From " + GetSqlTable(tableName);
            return this.ExecuteDataReader(ref reader, Command);
        }

        /// <summary>
        /// Rows are filtered by GetWhereCondition; empty condition arrays produce no WHERE clause,
        /// and then all rows are returned.
        /// </summary>
        public bool GetDataReader(ref IDataReader reader, string tableName, string[] conditionalFields, Comparisons compare, string[] conditionalValues)
        {
            string whereCondition = GetWhereCondition(conditionalFields, compare, conditionalValues);
            string Command = "Select *, " + GetSqlDeletedColumn() + " From " + GetSqlTable(tableName) + " " + whereCondition;
            return this.ExecuteDataReader(ref reader, Command);
        }

        public bool GetDataReader(ref IDataReader reader, string tableName, string[] fields, string[] conditionalFields, Comparisons compare, string[] conditionalValues)
        {
            string whereCondition = GetWhereCondition(conditionalFields, compare, conditionalValues);
            string Command = "Select " + GetSqlFieldList(fields) + ", " + GetSqlDeletedColumn() + " From " + GetSqlTable(tableName) + " " + whereCondition;
            return this.ExecuteDataReader(ref reader, Command);
        }

        public abstract string GetSqlDeletedColumn();

        /// <summary>
        /// Pairs conditionalFields[n] with conditionalValues[n] and joins the terms with and;
        /// entries past the end of the shorter array are ignored. Example in FoxPro with fields a
        /// and b, Equal, and values 1 and a preformatted string literal: Where a = 1 and b = "x".
        /// When no terms remain the result is an empty string, so no Where keyword is added.
        /// </summary>
        private string GetWhereCondition(string[] conditionalFields, Comparisons compare, string[] conditionalValues)
        {
            int maxIndex = Math.Min(conditionalFields.Length, conditionalValues.Length);
            string[] conditions = Enumerable.Range(0, maxIndex)
                                            .Select(n => $"{GetSqlField(conditionalFields[n])} {GetSqlConditionalOperator(compare)} {conditionalValues[n]}")
                                            .ToArray();
            string whereCondition = string.Join(" and ", conditions);
            if (!string.IsNullOrEmpty(whereCondition))
            {
                whereCondition = "Where " + whereCondition;
            }
            return whereCondition;
        }

        public abstract string GetSqlConditionalOperator(Comparisons comparisonType);

        public string LastException { get; set; }
        public abstract bool ExecuteDataReader(ref IDataReader reader, string commandText);
        public abstract bool ExecuteNonQuery(string command);
        public abstract bool ExecuteScalar(ref object scalarResult, string commandText);

        protected abstract string GetSqlTable(string tableName);
        public abstract string GetSqlField(string fieldName);

        /// <summary>
        /// Writes each name through GetSqlField and joins them with commas and no spaces.
        /// </summary>
        public string GetSqlFieldList(params string[] fields)
        {
            return string.Join(",", fields.Select(f => GetSqlField(f)));
        }

        public abstract bool ExecuteUpdateNonQuery(string tcTableName, string tcFldName, string tcValue, string tcCondition);

        public abstract string GetSqlValue(string value);

        public abstract string GetSqlValue(DateTime value);

        public abstract string GetSqlValue(bool value);

        public abstract string GetSqlValue(int value);

        /// <summary>
        /// Reads each named field from the reader's current row and formats it as SQL literal text,
        /// in the order of fields, so the result can serve as one row of values for
        /// ExecuteInsertCommand.
        /// </summary>
        public string[] GetValueList(IDataReader reader, params string[] fields)
        {
            return fields.Select(f => GetSqlValue(reader, f)).ToArray();
        }

        /// <summary>
        /// Looks up the field's ordinal and general type and hands both to the subclass formatter.
        /// On any failure it throws a new Exception whose message names the field and gives only
        /// the original message. If the reader has an id column and the failing field is not id
        /// itself, the message also includes that row's id.
        /// </summary>
        private string GetSqlValue(IDataReader reader, string fieldName)
        {
            try
            {
                var details = DataReaderHelper.GetFieldDetails(reader, fieldName);
                return GetSqlValue(reader, details.FieldOrdinal, details.GeneralDataType);
            }
            catch (Exception error)
            {
                string message = $"Cannot read value for field '{fieldName}'. ";
                if (DataReaderHelper.GetAllFieldNames(reader).Contains("id") && fieldName.ToLower() != "id")
                {
                    message += $"id = '{reader["id"].ToString()}'. ";
                }
                message += "Reason: " + error.Message;
                throw new Exception(message);
            }
        }

        public abstract string GetSqlValue(IDataReader reader, int fieldNo, GeneralDataTypes dataType);

        /// <summary>
        /// Each value becomes a string literal through GetSqlValue(string); in FoxPro, field code
        /// with values A and B gives (code in ("A","B")).
        /// </summary>
        public string GetSqlInList(string fieldName, params string[] values)
        {
            string valueList = string.Join(",", values.Select(v => GetSqlValue(v)));
            return $"({GetSqlField(fieldName)} in ({valueList}))";
        }

        public abstract string GetSqlNullValue();

        public abstract string GetSqlSubstring(string fieldName, int startIndex, int length);

        /// <summary>
        /// Builds one INSERT per row of values, joins them with semicolons and line breaks, and
        /// sends the whole batch in a single ExecuteNonQuery call. Each row's entries must already
        /// be SQL literals in the order of fields. An empty list runs nothing and counts as
        /// success.
        /// </summary>
        public bool ExecuteInsertCommand(string tableName, string[] fields, List<string[]> values)
        {
            bool status = false;
            if (values.Count > 0)
            {
                string templateCommand = "Insert Into " + GetSqlTable(tableName) + " (" + GetSqlFieldList(fields) + ") Values ({0})";
                string commands = string.Join(";\r\n", values.Select(vs => string.Format(templateCommand, string.Join(", ", vs))));
                status = ExecuteNonQuery(commands);
            }
            else
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Uses fieldsClause instead of String.Join(",", fieldNames) to execute insert commands similar to ExecuteInsertCommand
        /// </summary>
        /// <param name="fieldsClause">Value should have the same order as the "values parameter"</param>
        public bool ExecuteInsertCommand(string tableName, string fieldsClause, List<string[]> values)
        {
            // Unlike the array overload, this one keeps values longer than 4000 characters out of
            // the INSERT text. Each such value is replaced by an empty literal in the caller's own
            // row array and written afterwards by ExecuteUpdateNonQuery, which binds it as a
            // parameter and finds the row by its id column.
            bool status = false;
            if (values.Count > 0)
            {
                string templateCommand = "Insert Into " + GetSqlTable(tableName) + " (" + fieldsClause + ") Values ({0})";

                // A plain comma split, so fieldsClause must list one simple name per value
                // position; fieldNames[j] is matched to values[i][j].
                List<string> fieldNames = fieldsClause.Split(',').ToList();
                List<Tuple<string, string, string>> updateValues = new List<Tuple<string, string, string>>();

                string valueToBeInserted = string.Empty;

                for (int i = 0; i < values.Count; i++)
                {
                    for (int j = 0; j < values[i].Length; j++)
                    {
                        valueToBeInserted = values[i][j].ToString();
                        // Example: a 5000-character entry in column j of row i is recorded with
                        // that column's name, its text and the row's id value, then set to ''. The
                        // id column is found by trimming brackets and comparing in lower case, so
                        // [ID] matches.
                        if (valueToBeInserted.Length > 4000 && fieldNames != null && fieldNames.Count > 0)
                        {
                            var indexOfIdField = fieldNames.FindIndex(name => name.ToLower().Trim('[').Trim(']') == "id");
                            updateValues.Add(new Tuple<string, string, string>(fieldNames[j], valueToBeInserted, values[i][indexOfIdField].ToString()));
                            values[i][j] = "''";
                        }
                    }
                }

                string commands = string.Join(";\r\n", values.Select(vs => string.Format(templateCommand, string.Join(", ", vs))));

                status = ExecuteNonQuery(commands);

                if (updateValues.Count > 0)
                {
                    foreach (var item in updateValues)
                    {
                        // Because && short-circuits, once the insert or any update fails the
                        // remaining updates are skipped and the method returns false. The
                        // condition uses the id text exactly as it appeared in the row.
                        status = status && ExecuteUpdateNonQuery(tableName, item.Item1.Trim('[').Trim(']'), item.Item2, "id =" + item.Item3);
                    }
                }

            }
            else
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Single-row insert; values must already be SQL literals, joined with commas in the order
        /// of fields.
        /// </summary>
        public bool ExecuteInsertCommand(string tableName, string[] fields, string[] values)
        {
            string Command = "Insert Into " + GetSqlTable(tableName) + " (" + GetSqlFieldList(fields) + ") Values (" + string.Join(",", values) + ")";

            return this.ExecuteNonQuery(Command);
        }

        /// <summary>
        /// With no condition, every row of the table is deleted.
        /// </summary>
        public bool ExecuteDeleteCommand(string tableName)
        {
            string Command = "Delete From " + GetSqlTable(tableName);

            return this.ExecuteNonQuery(Command);
        }

        /// <summary>
        /// Conditions always use equality; empty arrays give no WHERE clause, so every row is
        /// deleted.
        /// </summary>
        public bool ExecuteDeleteCommand(string tableName, string[] conditionalFields, string[] conditionalValues)
        {
            string whereCondition = GetWhereCondition(conditionalFields, Comparisons.Equal, conditionalValues);
            string Command = "Delete From " + GetSqlTable(tableName) + " " + whereCondition;
            return ExecuteNonQuery(Command);
        }

        /// <summary>
        /// Pairs fields[n] with values[n] for the SET list, ignoring entries past the end of the
        /// shorter array, and filters with equality on the condition pairs; empty condition arrays
        /// update every row.
        /// </summary>
        public bool ExecuteUpdateCommand(string tableName, string[] fields, string[] values, string[] conditionalFields, string[] conditionalValues)
        {
            int maxIndex = Math.Min(fields.Length, values.Length);

            string[] settings = Enumerable.Range(0, maxIndex)
                                          .Select(n => $"{GetSqlField(fields[n])} = {values[n]}")
                                          .ToArray();

            string whereCondition = GetWhereCondition(conditionalFields, Comparisons.Equal, conditionalValues);
            string Command = "Update " + GetSqlTable(tableName) + " Set " + string.Join(", ", settings) + " " + whereCondition;
            return this.ExecuteNonQuery(Command);
        }

        /// <summary>
        /// Returns 0 when the count query fails. The cast needs the provider to return a boxed
        /// Int32; any other numeric type throws InvalidCastException.
        /// </summary>
        public int GetTableRecordCount(string tableName)
        {
            int result = 0;
            string Command = "Select Count(*) From " + GetSqlTable(tableName);
            object scalarResult = null;
            if (this.ExecuteScalar(ref scalarResult, Command))
            {
                result = (int)scalarResult;
            }
            return result;
        }
        /// <summary>
        /// In Opera the first 2 digits of an IDFinanc (and IDLedDetail) field are the 
        /// System Manager SystemID e.g. 99.
        /// </summary>
        public string SystemIdClause(int systemId)
        {
            // PadLeft(2) pads with a space on the left, so 9 becomes " 9" while 99 stays 99;
            // numbers of three or more digits are not cut. The result is then written as a string
            // literal.
            return GetSqlValue(systemId.ToString().PadLeft(2));
        }

        /// <summary>
        /// Hooks for exclusive access and transactions; each subclass decides whether they act,
        /// succeed or throw.
        /// </summary>
        public abstract bool SetToSingleUser();
        public abstract bool SetToMultiUser();

        public abstract void BeginTransaction();
        public abstract void RollbackTransaction();
        public abstract bool CommitTransaction();
    }
}
