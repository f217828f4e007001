/*
 * Runs a statement on the SQL connection named by Handle in the caller's session, passing header,
 * handle, SetProps, Statement and FileBase to SessionManager.SqlExec and returning its reply
 * unchanged. Before that, the statement may be written to the additional log table, depending on
 * two CommandsManager switches. When the session does not exist, nothing runs and a bare success
 * reply is returned, with no progress message.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SPT;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "SqlExec",
                   Description = "Execute statements on SQL Server",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "Opera",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal sealed class Cmd_SqlExec : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header,
                                           MessageBase details,
                                           ICoreObjects coreObjects)
        {
            // All four items are read up front, but only Handle is parsed, so non-integer Handle
            // text throws before the session check.
            int handle = Int32.Parse((details as NamedStringsMessage).GetItem("Handle"));
            string statement = (details as NamedStringsMessage).GetItem("Statement");
            string fileBase = (details as NamedStringsMessage).GetItem("FileBase");
            string setProps = (details as NamedStringsMessage).GetItem("SetProps");

            // A statement is logged when LogSptOthers is on, or when LogSptSelects is on and the
            // text begins with SELECT in any case. A statement with leading spaces does not count
            // as a SELECT.
            if (SessionManager.UserSessionExists(header.UserSessionId))
            {
                // Additional logging?
                if (CommandsManager.LogSptOthers() || (CommandsManager.LogSptSelects() && statement.StartsWith("SELECT", StringComparison.InvariantCultureIgnoreCase)))
                {
                    Cmd_SqlExec.AdditionalLogStatement(header, handle, statement);
                }

                // The reply comes straight from SessionManager.SqlExec; this command sends no
                // progress message of its own.
                return SessionManager.SqlExec(header, handle, setProps, statement, fileBase);
            }

            // Assume success
            return new SimpleMessage() { Success = true };
        }

        /// <summary>
        /// Writes one log row per call in its own context and saves at once, before the statement
        /// runs, so the row stays even if execution then fails. Results records the handle as, for
        /// example, "handle=3".
        /// </summary>
        private static void AdditionalLogStatement(CommonRequestHeader header, int handle, string statement)
        {
            using (EF.ServiceCoreContext context = EF.EFManager.GetServiceCoreContext())
            {
                EF.AdditionalLogEntry entry = new EF.AdditionalLogEntry();

                entry.Command = "SqlExec";
                entry.Datestamp = DateTime.Now;
                entry.Keys = header.UserSessionId;
                entry.Params = statement;
                entry.Results = string.Format("handle={0}", handle);

                context.AdditionalLogEntries.Add(entry);
                context.SaveChanges();
            }
        }

        bool IServerCommand.IsAvailable()
        {
            // Can never be NOT available
            return true;
        }
    }
}
