// Written for this build: the SQL Server connection the checkers read the company or system
// database through; members are the ones the checkers call.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails
{
    internal class SqlServerDatabaseConnection
    {
        public string ServerName { get; set; } = string.Empty;
        public string DatabaseName { get; set; } = string.Empty;
        public bool UseSqlServerAuthentication { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        private SqlConnection Connection { get; set; }

        private string ConnectionString
        {
            get
            {
                var builder = new SqlConnectionStringBuilder
                {
                    DataSource = ServerName,
                    InitialCatalog = DatabaseName,
                    IntegratedSecurity = !UseSqlServerAuthentication,
                    MultipleActiveResultSets = true
                };
                if (UseSqlServerAuthentication)
                {
                    builder.UserID = UserName;
                    builder.Password = Password;
                }
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// A server and a database must both be named; otherwise the error is logged and nothing is checked.
        /// </summary>
        public bool IsDatabaseConnectionValid()
        {
            if (string.IsNullOrWhiteSpace(ServerName) || string.IsNullOrWhiteSpace(DatabaseName))
            {
                HealthCheckerFeedback.LogError("SQL Server database details are incomplete: both a server and a database must be given");
                return false;
            }
            return true;
        }

        public bool OpenConnection()
        {
            try
            {
                Connection = new SqlConnection(ConnectionString);
                Connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                HealthCheckerFeedback.LogError("Cannot connect to database '" + DatabaseName + "' on server '" + ServerName + "'. Reason: " + ex.Message);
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
            using (var command = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tableName", Connection))
            {
                command.Parameters.AddWithValue("@tableName", tableName);
                bool exists = Convert.ToInt32(command.ExecuteScalar()) > 0;
                if (!exists)
                    HealthCheckerFeedback.MarkTableNotFound(tableName);
                return exists;
            }
        }

        /// <summary>
        /// The field names of a table in the column order of SELECT *, lower case; a failure is
        /// logged against tableName when given (else the table read) and gives an empty list.
        /// </summary>
        public string[] GetAllFieldNames(string table, string tableName = "")
        {
            try
            {
                using (var command = new SqlCommand("SELECT * FROM [" + table + "] WHERE 1 = 0", Connection))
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
        public SqlDataReader GetDataReader(string sql, string tableName = "", string pointerFieldName = "")
        {
            try
            {
                using (var command = new SqlCommand(sql, Connection))
                {
                    command.CommandTimeout = 0;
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
