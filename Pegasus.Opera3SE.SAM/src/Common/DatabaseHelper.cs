/*
 * Lists the database names of a SQL Server by querying sys.databases through its master database
 * with Windows authentication. Succeeded reports whether the whole lookup worked.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.SAM.Common
{
    /// <summary>
    /// Looks up the databases of a SQL Server (signed in with Windows authentication, as the
    /// initial configuration does) for the database name validation rule.
    /// </summary>
    public static class DatabaseHelper
    {
        public class SqlServerDatabaseListResult
        {
            public bool Succeeded { get; set; }

            /// <summary>
            /// Starts as an empty list, so a lookup that fails still returns a list rather than
            /// null.
            /// </summary>
            public List<string> Databases { get; set; } = new List<string>();
        }

        public static SqlServerDatabaseListResult GetSqlServerDatabaseList(string sqlServer)
        {
            var result = new SqlServerDatabaseListResult();
            // SqlConnectionStringBuilder quotes each value it writes, so a server name containing
            // ; or = stays a single DataSource value instead of adding keywords.
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = sqlServer,
                InitialCatalog = "master",
                IntegratedSecurity = true
            };

            try
            {
                using (var connection = new SqlConnection(builder.ConnectionString))
                using (var command = new SqlCommand("SELECT name FROM sys.databases", connection))
                {
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Databases.Add(reader.GetString(0));
                        }
                    }
                }
                result.Succeeded = true;
            }
            catch (Exception)
            {
                // Any failure ends here, including an unreachable server, a refused login or a
                // read error. Databases then keeps whatever names were read before the failure,
                // often none, so callers check Succeeded before trusting the list.
                result.Succeeded = false;
            }

            return result;
        }
    }
}
