using Pegasus.Opera3SE.Logging;
using System;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE
{
    /// <summary>
    /// Helper methods for checking for database existence, instigating update etc.
    /// </summary>
    internal static class SqlTools
    {
        /// <summary>
        /// Sent as Application Name in every connection string so these sessions can be told apart
        /// on the server.
        /// </summary>
        internal const string SqlApplicationName = "Opera SE Server";
        
        /// <summary>
        /// Create database (safe return boolean)
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="dbName"></param>
        /// <returns></returns>
        internal static bool CreateDatabase(string serverName, string dbName)
        {
            // False means the database was not created; the cause is only in the log.
            bool returnData = false;

            try
            {
                //Build SQL
                string SQL = "CREATE DATABASE [" + (dbName ?? string.Empty).Replace("]", "]]") + "] COLLATE Latin1_General_CS_AS";
                LoggingManager.Log().WriteTrace(SQL);

                //Create connection and execute
                using (SqlConnection sConn = new SqlConnection(MakeConnectionString(serverName)))
                {
                    sConn.Open();

                    // Ten minutes, as creating a database can take far longer than the default
                    // command timeout.
                    using (SqlCommand command = new SqlCommand(SQL, sConn) { CommandTimeout = 600 })
                    {
                        command.ExecuteNonQuery();
                    }
                }

                returnData = true;
            }
            catch (Exception EX)
            {
                // Errors never escape; callers must check the returned flag.
                LoggingManager.Log().WriteError("Unable to CreateDatabase (" + dbName + " on " + serverName + ")", EX);
            }


            return returnData;
        }

        /// <summary>
        /// Drop database (safe return boolean)
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="dbName"></param>
        /// <returns></returns>
        internal static bool DropDatabase(string serverName, string dbName)
        {
            bool returnData = false;

            try
            {
                //Build SQL
                string SQL = "DROP DATABASE [" + (dbName ?? string.Empty).Replace("]", "]]") + "]";
                LoggingManager.Log().WriteTrace(SQL);

                //Create connection and execute
                using (SqlConnection sConn = new SqlConnection(MakeConnectionString(serverName)))
                {
                    sConn.Open();

                    // Ten-minute timeout, matching creation.
                    using (SqlCommand command = new SqlCommand(SQL, sConn) { CommandTimeout = 600 })
                    {
                        command.ExecuteNonQuery();
                    }
                }

                returnData = true;
            }
            catch (Exception EX)
            {
                LoggingManager.Log().WriteError("Unable to DropDatabase (" + dbName + " on " + serverName + ")", EX);
            }


            return returnData;
        }

        /// <summary>
        /// Boolean answer to whether database exists
        /// </summary>
        internal static bool DatabaseExists(string serverName, string dbName)
        {
            bool returnData = false;

            try
            {
                //Build SQL
                string SQL = "SELECT DB_ID(@dbName) AS DatabaseID";
                LoggingManager.Log().WriteTrace(SQL);

                //Create connection and execute
                using (SqlConnection sConn = new SqlConnection(MakeConnectionString(serverName)))
                {
                    sConn.Open();

                    using (SqlCommand command = new SqlCommand(SQL, sConn) { CommandTimeout = 60 })
                    {
                        // A null name is sent as SQL NULL, which DB_ID answers with NULL, giving
                        // false.
                        command.Parameters.AddWithValue("@dbName", (object)dbName ?? DBNull.Value);
                        object result = command.ExecuteScalar();
                        // Any failure, including an unreachable server, also reports false, so
                        // false does not prove absence.
                        returnData = (result != null && result != DBNull.Value);
                    }
                }
            }
            catch (Exception EX)
            {
                LoggingManager.Log().WriteError("Unable to check DatabaseExists (" + dbName + " on " + serverName + ")", EX);
            }

            return returnData;
        }

        /// <summary>
        /// Return true on success
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="writeErrorsToEventLog"></param>
        /// <returns></returns>
        internal static bool TestConnectionString(string connectionString, bool writeErrorsToEventLog = false)
        {
            bool returnData = false;

            try
            {
                //Create connection and execute
                using (SqlConnection sConn = new SqlConnection(connectionString))
                {
                    sConn.Open();

                    using (SqlCommand command = new SqlCommand("select @@version as Version", sConn) { CommandTimeout = 30 })
                    {
                        command.ExecuteScalar();
                    }
                }

                returnData = true;
            }
            catch (Exception EX)
            {
                // Event-log writing is optional because this may run before the file logger is
                // available.
                if (writeErrorsToEventLog)
                {
                    Utils.WriteToEventLogError(Utils.FormatException(EX, "Error connecting to database"));
                }

                // The null-conditional allows use when no logger has been set up yet.
                LoggingManager.Log()?.WriteError("Unable to TestConnectionString", EX);
            }

            return returnData;
        }

        /// <summary>
        /// The Core credentials (Windows authentication when none are set) with pooling off, so
        /// each call opens and closes a real connection.
        /// </summary>
        internal static string MakeConnectionString(string serverName, string dbName)
        {
            //Build connection
            return "Data Source=" + serverName + ";Initial Catalog=" + dbName + ";" + EF.EFManager.GetServiceCoreCredentials() + ";Application Name=" + SqlApplicationName + ";Pooling=False";
        }

        /// <summary>
        /// Connects to master, which always exists, so databases can be created, dropped or looked
        /// up.
        /// </summary>
        internal static string MakeConnectionString(string serverName)
        {
            //Building standard the one for SE scanning to see if databases exist
            return MakeConnectionString(serverName, "master");
        }
    }
}
