/*
 * Opens a SQL data session for the caller from a connection string of the form prefix=dataPath,
 * where the prefix must start with Opera. The string is resolved through
 * ConfigurationManager.GetConnectionString, and a four-character data path is checked against the
 * system number taken from the user type. A non-empty result is handed to
 * SessionManager.SqlCreateDataSession, whose positive handle is the success value. In Async mode
 * the handle is also pushed as progress, and when SPT logging is on a successful connect is
 * written to the additional log table.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;
using System;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "SqlStringConnect",
                    Description       = "Connect to SQL Server",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "Opera",
                    AllowRunModes     = "Sync,Async",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_SqlStringConnect : IServerCommand
    {
        #region IServerCommand Members

        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Zero means no session was created; only a positive handle counts as success.
            int    handle       = 0;
            string message      = string.Empty;
            string dataPath     = string.Empty;
            // Passed to the configuration lookup in the form UserType|UserName.
            string userToken    = header.UserType + "|" + header.UserName;
            string conString    = (details as NamedStringsMessage).GetItem("ConnectionString");

            if (conString.StartsWith("Opera"))
            {
                // conParams[0] is the text before the first '=' and conParams[1] the text after
                // it; any further pieces split off by another '=' are ignored.
                var conParams = conString.Split('=');

                dataPath = conParams[1];
                // A non-null cmMessage becomes the failure text and skips the system check;
                // whether a session is then attempted depends only on conString being non-empty.
                conString = ConfigurationManager.GetConnectionString(conParams[0], dataPath, userToken, false, out string cmMessage);
                if (cmMessage != null)
                    message = cmMessage;
                else if (dataPath.Length == 4)
                {
                    // Extra validation that a client connecting to Opera2 isn't using a company code for an Opera3 company, or vice versa
                    int serverSystem = int.Parse(header.UserType.AfterLast('/', DelimiterNotFoundOption.ReturnNull) ?? "0");
                    // The characters at index 1 and 2 of the data path are compared with the
                    // number after the last '/' in the user type, or 0 when AfterLast yields null.
                    // For example, a user type ending in /3 gives 3, so data path A03B parses to 3
                    // and passes while A02B is rejected.
                    if (int.Parse(dataPath.Substring(1, 2)) != serverSystem)
                    {
                        message = "User cannot connect to this company as it is in another system.";
                        // Clearing conString is what stops the session from being created below.
                        conString = string.Empty;
                    }
                }
            }
            else
            {
                message = "Invalid connection string format.";
                conString = string.Empty;
            }

            if (!string.IsNullOrEmpty(conString))
            {
                var outputFolder = (details as NamedStringsMessage).GetItem("OutputFolder");
                // The out parameter replaces any earlier message, so on failure here the reply
                // text comes from the session manager.
                handle = SessionManager.SqlCreateDataSession(header.UserSessionId, dataPath, conString, outputFolder, out message);
            }

            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = handle > 0, MessageText1 = string.Format("{0}", handle) });

            // A zero or negative handle falls through to a failure reply carrying message.
            if (handle > 0)
            {
                // Only successful connects are logged, and only when either SPT logging flag is
                // on.
                if (CommandsManager.LogSptOthers() || CommandsManager.LogSptSelects())
                {
                    AdditionalLogStatement(header, details, handle);
                }

                return new SimpleMessage() { Success = true, MessageText = string.Format("{0}", handle) };
            }

            return new SimpleMessage() { Success = false, MessageText = message };
        }

        /// <summary>
        /// Writes one AdditionalLogEntry row keyed by the user session id and saves it at once in
        /// its own context. The row records the connection string as the client sent it, not the
        /// resolved one, together with the new handle.
        /// </summary>
        private static void AdditionalLogStatement(CommonRequestHeader header, MessageBase details, int handle)
        {
            using (var ctx = EF.EFManager.GetServiceCoreContext())
            {
                var alog = new EF.AdditionalLogEntry();
                alog.Command = "SqlStringConnect";
                alog.Datestamp = DateTime.Now;
                alog.Keys = header.UserSessionId;
                alog.Params = header.UserType + "|" + header.UserName + "|" + (details as NamedStringsMessage).GetItem("ConnectionString");
                alog.Results = string.Format("handle={0}", handle);

                ctx.AdditionalLogEntries.Add(alog);
                ctx.SaveChanges();
            }
        }

        bool IServerCommand.IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
