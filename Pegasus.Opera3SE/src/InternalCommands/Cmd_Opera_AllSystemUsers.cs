/*
 * Returns the active Opera users as plain text, one line per row of the system database's sequser
 * table where state=1. Callers whose user type is "Core" get three extra name columns plus id and
 * cos. Other callers get only the system id and user. Execute runs the query through
 * SelectFromSystemDatabase, which logs any error and returns null instead of throwing. A missing
 * connection or a failed query therefore produces an empty text with Success still true.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Opera.AllSystemUsers
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Opera.AllSystemUsers",
            Description = "Get the list of all opera users",
            Author = "Pegasus",
            AllowCallerRoles = "ClientDLL",
            AllowUserTypes = "*",
            AllowRunModes = "Sync,Async",
            AllowDetailTypes = "EmptyMessage",
            AllowOverride = false,
            AllowWhenNotActivated = false
        )]
    sealed internal class Cmd_Opera_AllSystemUsers : IServerCommand
    {

        /// <summary>
        /// Builds the whole reply in one StringBuilder, where each row ends with a line break, and
        /// returns it as a SimpleMessage. The details message is not read.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage();
            StringBuilder sb = new StringBuilder();
            // For a non-Core caller, sysid "01" and user "ABC" give the line "01|ABC". The Core
            // branch below writes "sysid|user,username,windomuser,id,cos" instead.
            if (header.UserType != "Core")
            {
                DataSet data = SelectFromSystemDatabase("SELECT [sysid], [user] FROM sequser where state=1;", coreObjects);
                // The helper returns null when the connection string is empty or the query throws,
                // so both cases simply skip the loop.
                if (data != null && data.Tables != null && data.Tables.Count > 0)
                {
                    foreach (DataRow row in data.Tables[0].Rows)
                    {
                        var sysid = row.Field<string>("sysid");
                        var user = row.Field<string>("user");
                        sb.AppendLine($"{sysid}|{user}");
                    }
                }
            }
            else
            {
                DataSet data = SelectFromSystemDatabase("SELECT [sysid], [user], [username], [windomuser], [id], [cos] FROM sequser where state=1;", coreObjects);
                if (data != null && data.Tables != null && data.Tables.Count > 0)
                {
                    foreach (DataRow row in data.Tables[0].Rows)
                    {
                        var sysid = row.Field<string>("sysid");
                        var user = row.Field<string>("user");
                        var username = row.Field<string>("username");
                        var windomuser = row.Field<string>("windomuser");
                        // Field<int> requires the id column to come back as an int. The other
                        // columns are read as strings.
                        var id = row.Field<int>("id");
                        var cos = row.Field<string>("cos");
                        // Only user, username and windomuser are trimmed. sysid, id and cos are
                        // written as read.
                        sb.AppendLine($"{sysid}|{user.Trim()},{username.Trim()},{windomuser.Trim()},{id},{cos}");
                    }
                }
            }
            result.MessageText = sb.ToString();
            // Success is true whether or not any rows were found or the query ran.
            result.Success = true;
            return result;
        }

        /// <summary>
        /// Returns null if no connection string is configured or if filling the DataSet throws; the
        /// exception is logged with the SQL text.
        /// </summary>
        private DataSet SelectFromSystemDatabase(string statement, ICoreObjects coreObjects)
        {
            DataSet result = null;
            try
            {
                string connectionString = coreObjects.Databases.GetOperaSystemConnectionString(null);
                if (!String.IsNullOrEmpty(connectionString))
                {
                    result = new DataSet();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(statement, connectionString))
                    {
                        adapter.Fill(result);
                    }
                }
            }
            catch (Exception exc)
            {
                coreObjects.Logging.WriteError("Unable to run SQL statement (" + statement + ")", exc);
            }
            return result;
        }
        bool IServerCommand.IsAvailable() { return true; } // Available for all activation modes	
    }
}
