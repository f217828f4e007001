using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Turns each company code in the user's sequser rows into a DATAREP lookup and returns
    /// "sysco|server|database" lines.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.GetDatabasesForNamedUser",
                   Description = "Get list of databases available to the named Opera user",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "LoSec",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal class Cmd_Opera_GetDatabasesForNamedUser : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Prepare the response message
            SimpleMessage response = new SimpleMessage
            {
                Success = true,
            };

            // Process based on the cast type
            NamedStringsMessage convDetails = details as NamedStringsMessage;

            // ====================================================================================

            StringBuilder sb = new StringBuilder();

            // Without SystemId, the LIKE pattern % matches every system. A missing UserName throws
            // at the Contains check below.
            string systemId = convDetails.GetItem("SystemId") ?? "%";
            string userName = convDetails.GetItem("UserName");

            // Check to avoid system database corruption from unexpected SQL statement
            if (!systemId.Contains("'") && !userName.Contains("'"))
            {
                string statement = "SELECT sysid,cos from sequser where [user]=@user and sysid like @sysid";
                DataSet ds = SelectFromSystemDatabase(statement, coreObjects,
                    new SqlParameter("@user", SqlDbType.VarChar) { Value = userName },
                    new SqlParameter("@sysid", SqlDbType.VarChar) { Value = systemId });

                // One context serves every lookup and is disposed after all rows are read.
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        string sys_id = row.Field<string>("sysid").Replace(" ", "0");
                        string cos = row.Field<string>("cos").Trim();

                        // Each character of cos is one company code, so "AZ" yields two lookups.
                        for (int i = 0; i < cos.Length; i++)
                        {
                            char core = cos[i];

                            // sys_id 0 to 9, 10 to 99
                            string sysCoId = sys_id + core;
                            // Cxxx, CxxxZ
                            string prefixedCode = "C" + sysCoId;

                            // Lookup key is "C" + sysid + company, e.g. "05" and "Z" give "C05Z".
                            // Only the first match is used, and codes with no row add no line.
                            DataRepository one = context.DataRepositories.FirstOrDefault(dr => dr.Keys == prefixedCode);

                            if (one != null)
                            {
                                // The line carries the code without the C prefix, e.g.
                                // "05Z|server|database".
                                sb.AppendLine($"{sysCoId}|{one.SqlServerName}|{one.SqlDatabaseName}");
                            }
                        }

                        // Note that COs fall in here if user access statement is like 'SS'
                        // Core Code is List of COs using ASCII for A-Z but some of them might not have entry in DATAREP table
                        // ps we will skip those missing from DATAREP
                    }
                }

                // Trim drops the final line break. No matches gives an empty string.
                response.MessageText = sb.ToString().Trim();
                response.Success = true;
            }

            // ====================================================================================

            // Progress (asynchronous commands)
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
                {
                    Success = response.Success,
                    Failed = !response.Success,
                    MessageText1 = response.MessageText
                });
            }

            // Done
            return response;
        }

        public bool IsAvailable()
        {
            // Other cores or logs might need to send request to the server
            return true;
        }

        /// <summary>
        /// Helper to get data from the SQL Server
        /// </summary>
        /// <param name="statement"></param>
        /// <param name="parameters"></param>
        /// <returns name="DsData"></returns>
        private DataSet SelectFromSystemDatabase(string statement, ICoreObjects coreObjects, params SqlParameter[] parameters)
        {
            // Runs statement against the Opera system database. Errors are logged with the
            // statement text and rethrown, so no progress message is sent.
            DataSet dsData = null;
            try
            {
                // Create Instance of Connection and Command Object

                string strConnection = coreObjects.Databases.GetOperaSystemConnectionString(null);

                dsData = new DataSet();
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter(statement, strConnection))
                {
                    myDataAdapter.SelectCommand.Parameters.AddRange(parameters);

                    // Fill the DataSet.
                    myDataAdapter.Fill(dsData);
                }
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError($"Unable to run SQL statement ({statement})", ex);
                throw;
            }

            return dsData;
        }
    }
}
