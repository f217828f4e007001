/*
 * Implements the database helper for FoxPro tables reached through OLE DB. It runs commands on the
 * shared OleDbConnection and writes values as FoxPro literals: double-quoted strings,
 * {^yyyy-MM-dd} dates, .T./.F. booleans and .NULL. for nulls. Tables are listed from the .dbf
 * files in the connection's data source folder. A company letter, when given, becomes an X_ prefix
 * on every table name, both when listing files and when building SQL through GetSqlTable. Each
 * execute method logs the failed command with the error and returns false instead of throwing;
 * transactions throw NotSupportedException.
 */
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    class FoxproDatabaseHelper : CoreDatabaseHelper
    {
        /// <summary>
        /// Folder searched by GetTables, taken from the Data Source entry of the connection string.
        /// </summary>
        private string DataPath { get; set; }
        /// <summary>
        /// Empty by default, so the two-argument constructor leaves table names unprefixed.
        /// </summary>
        private string TablePrefix { get; set; } = string.Empty;

        public FoxproDatabaseHelper(string connectionString, string name)
        {
            DatabaseConnection = new OleDbConnection(connectionString);
            DatabaseName = name;
            var sqlConnection = new OleDbConnectionStringBuilder(connectionString);
            DataPath = sqlConnection.DataSource;
        }

        /// <summary>
        /// A char's ToString() always has one character, so this constructor always sets a prefix;
        /// company A turns table name into A_name.
        /// </summary>
        public FoxproDatabaseHelper(char companyLetter, string connectionString, string name)
        {
            DatabaseConnection = new OleDbConnection(connectionString);
            DatabaseName = name;
            if (!string.IsNullOrEmpty(companyLetter.ToString()))
            {
                TablePrefix = String.Format("{0}_", companyLetter);
            }
            var sqlConnection = new OleDbConnectionStringBuilder(connectionString);
            DataPath = sqlConnection.DataSource;
        }

        /// <summary>
        /// The reader is handed back open on the shared connection, and the command is not disposed
        /// here.
        /// </summary>
        public override bool ExecuteDataReader(ref IDataReader reader, string commandText)
        {
            bool Status = false;
            try
            {
                OleDbCommand command = new OleDbCommand(commandText, (OleDbConnection)DatabaseConnection);
                reader = command.ExecuteReader();
                Status = true;
            }
            catch (Exception error)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Could not run command '" + commandText + "' against database. Reason: " + error.Message);
            }
            return Status;
        }

        public override bool ExecuteNonQuery(string commandText)
        {
            bool Status = false;
            try
            {
                // CommandTimeout is in seconds, so 1200 allows up to twenty minutes for a batch
                // such as the joined INSERTs from ExecuteInsertCommand.
                OleDbCommand command = new OleDbCommand(commandText, (OleDbConnection)DatabaseConnection)
                {
                    CommandTimeout = 1200
                };
                command.ExecuteNonQuery();
                command.Dispose();
                GC.Collect();
                GC.SuppressFinalize(this);
                Status = true;
            }
            catch (Exception error)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Could not run command '" + commandText + "' against database. Reason: " + error.Message);
            }
            return Status;
        }

        public override bool ExecuteUpdateNonQuery(string tcTableName, string tcFldName, string tcValue, string tcCondition)
        {
            bool Status = false;
            // Only the value is a parameter; the table, field and condition are pasted into the
            // text, so callers pass them in FoxPro syntax, as ExecuteInsertCommand does with its
            // id condition.
            string tcCommand = "Update " + tcTableName + " set " + tcFldName + " = ?" + " where " + tcCondition;
            try
            {
                using (OleDbCommand loCommand = new OleDbCommand(tcCommand, (OleDbConnection)DatabaseConnection))
                {
                    // OLE DB binds parameters by position, so the name is not matched against the
                    // single placeholder.
                    loCommand.Parameters.Add("@fldvalue", OleDbType.VarChar);
                    // ExecuteInsertCommand uses this path for values over 4000 characters, so they
                    // are bound here instead of written as literals.
                    loCommand.Parameters["@fldvalue"].Value = tcValue;
                    loCommand.CommandTimeout = 1200;
                    loCommand.ExecuteNonQuery();
                    loCommand.Dispose();
                    GC.Collect();
                    GC.SuppressFinalize(this);
                    Status = true;
                }
            }
            catch (Exception Ex)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Could not run command '" + tcCommand + "' against database. Reason: " + Ex.Message);
            }
            return Status;
        }

        /// <summary>
        /// scalarResult holds whatever the provider returns; GetTableRecordCount casts it to int.
        /// </summary>
        public override bool ExecuteScalar(ref object scalarResult, string commandText)
        {
            bool Status = false;
            try
            {
                OleDbCommand command = new OleDbCommand(commandText, (OleDbConnection)DatabaseConnection);
                scalarResult = command.ExecuteScalar();
                Status = true;
            }
            catch (Exception error)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Could not run command '" + commandText + "' against database. Reason: " + error.Message);
            }
            return Status;
        }

        /// <summary>
        /// Writes the value at fieldNo as FoxPro literal text according to its general type, with
        /// .NULL. for database nulls; a type other than the four handled ones gives an empty
        /// string.
        /// </summary>
        public override string GetSqlValue(IDataReader reader, int fieldNo, GeneralDataTypes dataType)
        {
            switch (dataType)
            {
                case GeneralDataTypes.Text:
                    if (reader.IsDBNull(fieldNo))
                    {
                        return ".NULL.";
                    }
                    else
                    {
                        return GetSqlValue(reader.GetString(fieldNo));
                    }
                case GeneralDataTypes.Boolean:
                    if (reader.IsDBNull(fieldNo))
                    {
                        return ".NULL.";
                    }
                    else
                    {
                        return GetSqlValue(reader.GetBoolean(fieldNo));
                    }
                case GeneralDataTypes.DateTime:
                    // A date whose ToString() text equals 30/12/1899 00:00:00 is also written as
                    // .NULL.; the comparison is on text, so it depends on the current culture's
                    // date format.
                    if (reader.IsDBNull(fieldNo) || reader[fieldNo].ToString() == "30/12/1899 00:00:00")
                    {
                        return ".NULL.";
                    }
                    else
                    {
                        return GetSqlValue(reader.GetDateTime(fieldNo));
                    }
                case GeneralDataTypes.Numeric:
                    if (reader.IsDBNull(fieldNo))
                    {
                        return ".NULL.";
                    }
                    else
                    {
                        // Numbers use the invariant culture, so the decimal separator is always
                        // a point.
                        return Convert.ToString(reader[fieldNo], CultureInfo.InvariantCulture);
                    }
            }
            return string.Empty;
        }

        public override string[] GetTables()
        {
            // Example: with prefix A_ the pattern A_*.dbf matches A_Items.dbf, which is returned
            // as items after the prefix is cut off and the name is lower-cased. Without a prefix
            // every .dbf file in the top folder is listed.
            return Directory.GetFiles(DataPath, $"{TablePrefix}*.dbf", SearchOption.TopDirectoryOnly)
                            .Select(f => Path.GetFileNameWithoutExtension(f).Substring(TablePrefix.Length).ToLower())
                            .ToArray();
        }

        /// <summary>
        /// Field names are used as given, with no brackets or quoting.
        /// </summary>
        public override string GetSqlField(string fieldName)
        {
            return fieldName;
        }

        public override string GetSqlNullValue()
        {
            return ".NULL.";
        }

        protected override string GetSqlTable(string tableName)
        {
            return TablePrefix + tableName;
        }

        public override string GetSqlValue(string value)
        {
            // Each double quote closes the literal, appends chr(34) and opens a new literal: ab"c
            // becomes "ab" + chr(34) + "c".
            return "\"" + value.Replace("\"", @""" + chr(34) + """) + "\"";
        }

        public override string GetSqlValue(DateTime value)
        {
            // The strict date literal keeps only the date, so any time of day is dropped.
            return "{^" + value.ToString("yyyy-MM-dd") + "}";
        }

        public override string GetSqlValue(bool value)
        {
            return (value == false ? ".F." : ".T.");
        }

        public override string GetSqlValue(int value)
        {
            return value.ToString();
        }

        public override string GetSqlSubstring(string fieldName, int startIndex, int length)
        {
            // Turns the zero-based startIndex into FoxPro's one-based Substr: startIndex 0 and
            // length 3 give Substr(name, 1, 3).
            return String.Format("Substr({0}, {1}, {2})", GetSqlField(fieldName), startIndex + 1, length);
        }

        public override string GetSqlConditionalOperator(Comparisons comparisonType)
        {
            return (comparisonType == Comparisons.NotEqual ? "!=" : "=");
        }

        public override string GetSqlDeletedColumn()
        {
            // Adds a column named state that is 2 for rows that Deleted() reports as marked for
            // deletion and 1 otherwise.
            return "iif(Deleted(), 2, 1) as state";
        }

        public override void BeginTransaction()
        {
            throw new NotSupportedException();
        }

        public override void RollbackTransaction()
        {
            throw new NotSupportedException();
        }

        public override bool CommitTransaction()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Encodes the text as ASCII, where characters outside ASCII become question marks, and
        /// calls Crc with seed 0, which Crc turns into the start value 0xffffffff.
        /// </summary>
        public static uint Sys2007(string value)
        {
            return Crc(System.Text.Encoding.ASCII.GetBytes(value), 0, 16);
        }

        /// <summary>
        /// Works through each byte from its top bit down. When bit 15 of the register differs from
        /// the input bit, it shifts the register left and XORs the polynomial; otherwise it only
        /// shifts. Masking with 0x7fff before doubling keeps the result within 16 bits after the
        /// first step. An empty array returns the start value unchanged.
        /// </summary>
        public static uint Crc(byte[] bytes, uint seed = 0, int useBits = 16)
        {
            byte[] rightbit = { 1, 2, 4, 8, 16, 32, 64, 128 };
            int POLYNOMIAL = useBits == 32 ? 0x8005 : 0x1021;
            // A seed of 0 cannot act as a real start value, since it is read as a request for
            // 0xffffffff.
            uint result = seed == 0 ? 0xffffffff : seed;
            bool inputBit, topBit;
            foreach (byte character in bytes)
            {
                for (var bit = 7; bit >= 0; bit--)
                {
                    // Condition to decide to perform zero or one bits.
                    topBit = (result & 0x00008000) == 0x00008000;
                    inputBit = (character & rightbit[bit]) == rightbit[bit];
                    if ((topBit && !inputBit) || (!topBit && inputBit))
                    {
                        result = result & 0x00007fff;
                        result *= 2;
                        result = result ^ (uint)POLYNOMIAL;
                    }
                    else
                    {
                        result = result & 0x00007fff;
                        result *= 2;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// No exclusive-mode switch is made for FoxPro; both methods report success so callers
        /// carry on.
        /// </summary>
        public override bool SetToSingleUser()
        {
            return true;
        }

        public override bool SetToMultiUser()
        {
            return true;
        }
    }
}
