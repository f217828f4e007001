/*
 * Supplies the SQL Server side of the database helper: bracket quoting for names, T-SQL literals
 * for values, and the command executors that the base class calls after composing its SELECT,
 * INSERT, UPDATE and DELETE text. Each executor builds a SqlCommand on the shared connection,
 * enlists it in DatabaseTransaction when one is set, and turns any exception into a logged message
 * and a false result. The connection has to be opened through the base Open before any command
 * runs. BeginTransaction has to come before CommitTransaction or RollbackTransaction, and both
 * clear the transaction reference on success, so later commands run outside it.
 */
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    /// <summary>
    /// SQL Server variant. Commands take part in the current transaction whenever one has been
    /// started.
    /// </summary>
    class SQLServerDatabaseHelper : CoreDatabaseHelper
    {
        /// <summary>
        /// GetTables reads this each time it is called, so changing it points the schema query at
        /// another catalog.
        /// </summary>
        public string SQLDatabaseName { get; set; }

        public SQLServerDatabaseHelper(string connectionString, string name)
        {
            DatabaseConnection = new SqlConnection(connectionString);
            DatabaseName = name;
            var sqlConnection = new SqlConnectionStringBuilder(connectionString);
            // The catalog name is kept so that GetTables can query that database's schema views.
            SQLDatabaseName = sqlConnection.InitialCatalog;
        }

        /// <summary>
        /// The reader is returned open for the caller to close; on failure the reader keeps its
        /// incoming value and false is returned. While it is open, other commands on this
        /// connection fail unless the connection string enables multiple active result sets.
        /// </summary>
        public override bool ExecuteDataReader(ref IDataReader reader, string commandText)
        {
            bool Status = false;
            try
            {
                SqlCommand command = new SqlCommand(commandText, (SqlConnection)DatabaseConnection);
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command's Transaction is set, so every executor here attaches it.
                if (DatabaseTransaction != null)
                {
                    command.Transaction = DatabaseTransaction;
                }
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
                using (SqlCommand command = new SqlCommand(commandText, (SqlConnection)DatabaseConnection))
                {
                    // 1200 seconds, that is 20 minutes, leaves room for the multi-row insert
                    // batches built by the base class.
                    command.CommandTimeout = 1200;
                    if (DatabaseTransaction != null)
                    {
                        command.Transaction = DatabaseTransaction;
                    }
                    command.ExecuteNonQuery();
                    command.Dispose();
                    GC.Collect();
                    GC.SuppressFinalize(this);
                    Status = true;
                }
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
            // Only the value is a parameter; table, field and condition are spliced in as given,
            // and the table gets no brackets from GetSqlTable. From the base ExecuteInsertCommand
            // the field arrives with brackets stripped and the condition as "id =" followed by the
            // row's id literal.
            string tcCommand = "Update " + tcTableName + " set " + tcFldName + " =  @fldvalue" + " where " + tcCondition;
            try
            {
                using (SqlCommand loCommand = new SqlCommand(tcCommand, (SqlConnection)DatabaseConnection))
                {
                    // Text is used so that values over 4000 characters, which the inserts defer to
                    // here, are written in full.
                    loCommand.Parameters.Add("@fldvalue", SqlDbType.Text);
                    loCommand.Parameters["@fldvalue"].Value = tcValue;
                    loCommand.CommandTimeout = 1200;
                    if (DatabaseTransaction != null)
                    {
                        loCommand.Transaction = DatabaseTransaction;
                    }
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

        public override bool ExecuteScalar(ref object scalarResult, string commandText)
        {
            bool Status = false;
            try
            {
                SqlCommand command = new SqlCommand(commandText, (SqlConnection)DatabaseConnection);
                if (DatabaseTransaction != null)
                {
                    command.Transaction = DatabaseTransaction;
                }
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
        /// Turns one reader column into a T-SQL literal for an insert row; a database null gives
        /// NULL in every listed type.
        /// </summary>
        public override string GetSqlValue(IDataReader reader, int fieldNo, GeneralDataTypes dataType)
        {
            switch (dataType)
            {
                case GeneralDataTypes.Text:
                    if (reader.IsDBNull(fieldNo))
                    {
                        return "NULL";
                    }
                    else
                    {
                        return GetSqlValue(reader.GetString(fieldNo));
                    }
                case GeneralDataTypes.Boolean:
                    if (reader.IsDBNull(fieldNo))
                    {
                        return "NULL";
                    }
                    else
                    {
                        return GetSqlValue(reader.GetBoolean(fieldNo));
                    }
                case GeneralDataTypes.DateTime:
                    // Same culture-dependent test for the base date as on the Foxpro side.
                    if (reader.IsDBNull(fieldNo) || reader[fieldNo].ToString() == "30/12/1899 00:00:00")
                    {
                        return "NULL";
                    }
                    else
                    {
                        return GetSqlValue(reader.GetDateTime(fieldNo));
                    }
                case GeneralDataTypes.Numeric:
                    if (reader.IsDBNull(fieldNo))
                    {
                        return "NULL";
                    }
                    else
                    {
                        // The invariant culture keeps the point as decimal separator, so a value
                        // of twelve and a half gives 12.5 even under a comma-decimal culture.
                        return Convert.ToString(reader[fieldNo], CultureInfo.InvariantCulture);
                    }
            }
            return string.Empty;
        }

        public override string[] GetTables()
        {
            var listOfTables = new System.Collections.Generic.List<string>();
            IDataReader reader = null;
            // Views are excluded by the BASE TABLE filter, and names come back without their
            // schema. If the query fails, an empty array is returned after the error has been
            // logged.
            if (ExecuteDataReader(ref reader, "Select TABLE_NAME From " + QuoteName(SQLDatabaseName) + ".INFORMATION_SCHEMA.TABLES Where TABLE_TYPE = 'BASE TABLE'"))
            {
                while (reader.Read())
                {
                    listOfTables.Add(reader[0].ToString());
                }
                // Closing the reader frees the connection for the commands that follow.
                reader.Close();
            }
            return listOfTables.ToArray();
        }

        private static string QuoteName(string name)
        {
            // Brackets the name, doubling any closing bracket. A null name becomes [].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        public override string GetSqlField(string fieldName)
        {
            // A field that already contains a bracket is taken as already quoted and is left
            // unchanged.
            return fieldName.Contains("[") ? fieldName : "[" + fieldName + "]";
        }

        protected override string GetSqlTable(string tableName)
        {
            // Unlike QuoteName, a closing bracket inside the name is not escaped here.
            return "[" + tableName + "]";
        }

        public override string GetSqlValue(string value)
        {
            // Doubling each single quote keeps it inside the literal, e.g. O'Neil becomes
            // 'O''Neil'.
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Unlike the Foxpro form, the time is kept down to whole seconds; fractions of a second
        /// are dropped.
        /// </summary>
        public override string GetSqlValue(DateTime value)
        {
            // The yyyyMMdd form is read the same way whatever the server's language setting.
            return "'" + value.ToString("yyyyMMdd HH:mm:ss") + "'";
        }

        public override string GetSqlValue(bool value)
        {
            // Booleans become bit literals, so true gives 1 and false gives 0.
            return (value == false ? "0" : "1");
        }

        public override string GetSqlValue(int value)
        {
            return value.ToString();
        }

        public override string GetSqlNullValue()
        {
            return "NULL";
        }

        public override string GetSqlSubstring(string fieldName, int startIndex, int length)
        {
            // startIndex is zero-based while T-SQL SUBSTRING is one-based, so a start of 0 and
            // length of 2 gives SUBSTRING([f], 1, 2).
            return String.Format("SUBSTRING({0}, {1}, {2})", GetSqlField(fieldName), startIndex + 1, length);
        }

        public override string GetSqlConditionalOperator(Comparisons comparisonType)
        {
            return (comparisonType == Comparisons.NotEqual ? "<>" : "=");
        }

        public override string GetSqlDeletedColumn()
        {
            // Here state is an ordinary column of the table, standing in for the computed Foxpro
            // column.
            return "state";
        }

        /// <summary>
        /// Null when no transaction is open; commands enlist in it only while it is set.
        /// </summary>
        private SqlTransaction DatabaseTransaction { get; set; }
        public override void BeginTransaction()
        {
            // There is only one transaction per helper, and a second Begin replaces the reference
            // to the first.
            DatabaseTransaction = ((SqlConnection)DatabaseConnection).BeginTransaction();
        }
        public override void RollbackTransaction()
        {
            try
            {
                // Calling this without an open transaction throws NullReferenceException, which is
                // then logged.
                DatabaseTransaction.Rollback();
                // Cleared only after a successful rollback, so if Rollback throws, the reference
                // stays and later commands still try to enlist in it.
                DatabaseTransaction = null;
            }
            catch (Exception Ex)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Unexpected error whilst rolling back transaction. Reason: " + Ex.Message);
            }
        }
        public override bool CommitTransaction()
        {
            bool Result = false;
            try
            {
                // If Commit throws, the reference is kept and false is returned, so the caller can
                // still call RollbackTransaction.
                DatabaseTransaction.Commit();
                Result = true;
                DatabaseTransaction = null;
            }
            catch (Exception Ex)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Unable to commit changes. Reason: " + Ex.Message);
            }
            return Result;
        }

        /// <summary>
        /// The target is the connection's current database, not SQLDatabaseName, and this
        /// connection itself becomes the single user.
        /// </summary>
        public override bool SetToSingleUser()
        {
            // ROLLBACK IMMEDIATE ends other sessions and rolls back their open work so that
            // exclusive access is gained.
            return ExecuteNonQuery("ALTER DATABASE " + QuoteName(DatabaseConnection.Database) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
        }

        public override bool SetToMultiUser()
        {
            // Reverses SetToSingleUser on the connection's current database; it should run on the
            // same connection that took single-user access.
            return ExecuteNonQuery("ALTER DATABASE " + QuoteName(DatabaseConnection.Database) + " SET MULTI_USER");
        }
    }
}
