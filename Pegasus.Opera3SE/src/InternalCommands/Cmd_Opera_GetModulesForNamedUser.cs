/*
 * Lists which licensed modules a named Opera user may use in each system. Execute builds the
 * permitted module letters from the activation flags and queries sequser for the user's access
 * string in each system. For each row it writes sysid|modules, where DenyModules has removed the
 * letters that the access string denies. DenyItem performs one such removal, and
 * SelectFromSystemDatabase runs the parameterised query, logging and rethrowing failures.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using System.Data.SqlClient;
using System.Data;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.GetModulesForNamedUser",
                   Description = "Get list of modules availble to the named Opera user",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "LoSec",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal class Cmd_Opera_GetModulesForNamedUser : IServerCommand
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

            string systemId = convDetails.GetItem("SystemId") ?? "%";
            string userName = convDetails.GetItem("UserName");

            // Check to avoid system database corruption from unexpected SQL statement
            if (!systemId.Contains("'") && !userName.Contains("'"))
            {
                // The same parameterised query as the company listing, but it reads the access
                // column instead of cos; a missing SystemId became "%" and so matches every
                // system.
                string statement = "SELECT sysid,access from sequser where [user]=@user and sysid like @sysid";

                Dictionary<string, bool> allModulesFlags = ConfigurationManager.GetActivationFlags();
                // Each enabled flag whose key starts with M contributes its second character, so
                // "MA"=true, "MB"=false and "MS"=true give "AS". Keys need at least two characters
                // for Substring(1, 1).
                string modulesPermitted = string.Join(string.Empty, allModulesFlags.Where(mc => mc.Key.StartsWith("M") && mc.Value).Select(mc => mc.Key.Substring(1, 1)));

                DataSet ds = SelectFromSystemDatabase(statement, coreObjects,
                    new SqlParameter("@user", SqlDbType.VarChar) { Value = userName },
                    new SqlParameter("@sysid", SqlDbType.VarChar) { Value = systemId });
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Spaces in sysid become zeros, so " 5" becomes "05".
                    string sys_id = row.Field<string>("sysid").Replace(" ", "0");
                    // The trimmed access string is what DenyModules searches for deny markers.
                    string access_flag = row.Field<string>("access").Trim();

                    // Progressively deny access because of user limitations
                    string modulesDenied = DenyModules(modulesPermitted, access_flag);

                    // Module Code is List of Modules using plain text
                    sb.AppendLine($"{sys_id}|{modulesDenied}");
                }

                // Trim removes the last line break, so lines are separated only by newlines.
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

        private string DenyModules(string licenceModules, string userAccess)
        {
            string result = string.Empty;

            // Only digits and upper-case letters from the licence list survive, and any other
            // character is dropped before the deny checks.
            foreach (char character in licenceModules.ToCharArray())
            {
                if ((character >= '0' && character <= '9') || (character >= 'A' && character <= 'Z'))
                {
                    result += character;
                }
            }

            // Each code is removed when the access string contains "!" + its test id + ":65535";
            // for example, "!20820:65535" removes A. Replace removes every occurrence of the
            // letter. Codes with no line here, such as G, K, M, Q, U, X, Y, Z and the digits other
            // than 1, are never removed.
            DenyItem(ref result, userAccess, "1", 37163);
            DenyItem(ref result, userAccess, "A", 20820);
            DenyItem(ref result, userAccess, "B", 15306);
            DenyItem(ref result, userAccess, "C", 22150);
            DenyItem(ref result, userAccess, "D", 15146);
            DenyItem(ref result, userAccess, "E", 45379);
            DenyItem(ref result, userAccess, "F", 50550);
            DenyItem(ref result, userAccess, "H", 57503);
            DenyItem(ref result, userAccess, "I", 58090);
            DenyItem(ref result, userAccess, "J", 9461);
            DenyItem(ref result, userAccess, "L", 51763);

            DenyItem(ref result, userAccess, "N", 1001);

            DenyItem(ref result, userAccess, "O", 35845);
            DenyItem(ref result, userAccess, "P", 12045);
            DenyItem(ref result, userAccess, "R", 34599);
            DenyItem(ref result, userAccess, "S", 37291);

            // mutually exclusive modules
            if (userAccess.Contains("!39031:65535") && userAccess.Contains("!39031:56693"))
            {
                // T is removed only when both the :65535 and the :56693 forms for 39031 are
                // present; either one alone leaves T in place.
                result = result.Replace("T", string.Empty);
            }
            
            DenyItem(ref result, userAccess, "V", 15381);
            DenyItem(ref result, userAccess, "W", 20273);

            return result;
        }

        private void DenyItem(ref string result, string userAccess, string moduleCode, int testId)
        {
            // A plain substring test, so the marker may appear anywhere in the access string.
            if (userAccess.Contains($"!{testId}:65535"))
            {
                // The string is reassigned through ref, so each DenyModules call narrows the same
                // result in turn.
                result = result.Replace(moduleCode, string.Empty);
            }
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
            DataSet dsData = null;
            try
            {
                // Create Instance of Connection and Command Object

                string strConnection = coreObjects.Databases.GetOperaSystemConnectionString(null);

                dsData = new DataSet();
                // Fill opens the connection the adapter builds from the string and closes it again
                // afterwards.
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
                // The log records the statement text only; the rethrow keeps the original stack
                // trace for the caller.
                throw;
            }

            return dsData;
        }
    }
}
