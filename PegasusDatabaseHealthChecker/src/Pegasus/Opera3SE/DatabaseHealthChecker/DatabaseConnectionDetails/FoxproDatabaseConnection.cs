// Written for this build: the Visual FoxPro (vfpoledb through OleDb) connection the checkers read
// the company or system tables through; members are the ones the checkers call.
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails
{
    internal class FoxproDatabaseConnection
    {
        public string DatabaseFolder { get; set; } = string.Empty;
        public string CompanyLetter { get; set; } = string.Empty;

        private OleDbConnection Connection { get; set; }

        /// <summary>
        /// The folder must exist; otherwise the error is logged and nothing is checked.
        /// </summary>
        public bool IsDatabaseConnectionValid(OperaDatabaseTypes databaseType)
        {
            if (string.IsNullOrWhiteSpace(DatabaseFolder) || !Directory.Exists(DatabaseFolder))
            {
                HealthCheckerFeedback.LogError("The " + databaseType + " database folder '" + DatabaseFolder + "' cannot be found");
                return false;
            }
            return true;
        }

        public bool OpenConnection()
        {
            try
            {
                Connection = new OleDbConnection("Provider=VFPOLEDB.1;Data Source=" + DatabaseFolder + ";Collating Sequence=machine;");
                Connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                HealthCheckerFeedback.LogError("Cannot open the database in folder '" + DatabaseFolder + "'. Reason: " + ex.Message);
                Connection = null;
                return false;
            }
        }

        public void CloseConnection()
        {
            if (Connection != null)
            {
                Connection.Close();
                Connection = null;
            }
        }

        public bool DoesTableExist(string tableName)
        {
            bool exists = File.Exists(Path.Combine(DatabaseFolder, tableName + ".dbf"));
            if (!exists)
                HealthCheckerFeedback.MarkTableNotFound(tableName);
            return exists;
        }

        /// <summary>
        /// The field names of a table in the column order of SELECT *, lower case; a failure is
        /// logged against tableName when given (else the table read) and gives an empty list.
        /// </summary>
        public string[] GetAllFieldNames(string table, string tableName = "")
        {
            try
            {
                using (var command = new OleDbCommand("SELECT * FROM " + table + " WHERE .F.", Connection))
                using (var reader = command.ExecuteReader())
                {
                    return Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetName(i).ToLower()).ToArray();
                }
            }
            catch (Exception ex)
            {
                HealthCheckerFeedback.LogTableError(string.IsNullOrEmpty(tableName) ? table : tableName, "Cannot read the fields of table '" + table + "'. Reason: " + ex.Message);
                return new string[0];
            }
        }

        /// <summary>
        /// Runs a query; a failure is logged against the table (or the database when no table is
        /// named) and gives null, which callers test for.
        /// </summary>
        public OleDbDataReader GetDataReader(string sql, string tableName = "", string pointerFieldName = "")
        {
            try
            {
                using (var command = new OleDbCommand(sql, Connection))
                {
                    return command.ExecuteReader();
                }
            }
            catch (Exception ex)
            {
                if (string.IsNullOrEmpty(tableName))
                    HealthCheckerFeedback.LogError("Cannot run query '" + sql + "'. Reason: " + ex.Message);
                else
                    HealthCheckerFeedback.LogTableError(tableName, "Cannot read from table '" + tableName + "'. Reason: " + ex.Message);
                return null;
            }
        }
    }
}
