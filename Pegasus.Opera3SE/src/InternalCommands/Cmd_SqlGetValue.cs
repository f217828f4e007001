/*
 * Runs a statement that should return one value, through SessionManager.SqlExecScalar on the
 * connection named by Handle in the caller's session, and returns the value's text from the
 * result's Outcome. Success means the result equals 1. If the session does not exist, the preset
 * -1 and its message text are returned instead. With LogSptSelects on, each statement is first
 * recorded in the additional log table under "SqlExecScalar". In Async mode the outcome is also
 * sent as a progress message with Failed set to the inverse of Success.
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
    [ServerCommand(Name = "SqlGetValue",
                   Description = "Get a single value from SQL Server",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "Opera",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal sealed class Cmd_SqlGetValue : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header,
                                           MessageBase details,
                                           ICoreObjects coreObjects)
        {
            // Non-integer Handle text throws before any session check; Statement is passed on as
            // it is.
            int handle = Int32.Parse((details as NamedStringsMessage).GetItem("Handle"));
            string statement = (details as NamedStringsMessage).GetItem("Statement");

            // Assume failure
            SPTResults spt = new SPTResults() { Result = -1, Outcome = "User session does not exist" };

            // Here only LogSptSelects decides logging, whatever kind of statement is sent.
            if (SessionManager.UserSessionExists(header.UserSessionId))
            {
                // Additional logging?
                if (CommandsManager.LogSptSelects())
                {
                    Cmd_SqlGetValue.AdditionalLogStatement(header, handle, statement);
                }

                // The returned SPTResults replaces the preset object, and its Outcome carries the
                // value text back to the caller.
                spt = SessionManager.SqlExecScalar(header.UserSessionId, handle, statement);
            }

            // Asynchronous running returns a ProgressMessage
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header,
                                                           new ProgressMessage()
                                                           {
                                                               Success = (spt.Result == 1),
                                                               Failed = !(spt.Result == 1),
                                                               MessageText1 = spt.Outcome
                                                           },
                                                           false);
            }

            // Unlike the commit and rollback commands, the text returned is Outcome, not the
            // numeric result.
            return new SimpleMessage() { Success = (spt.Result == 1),
                                         MessageText = spt.Outcome
            };
        }

        /// <summary>
        /// Works like the logger in SqlExec but tags the row "SqlExecScalar"; each call opens its
        /// own context and saves before the statement runs.
        /// </summary>
        private static void AdditionalLogStatement(CommonRequestHeader header, int handle, string statement)
        {
            using (EF.ServiceCoreContext context = EF.EFManager.GetServiceCoreContext())
            {
                EF.AdditionalLogEntry entry = new EF.AdditionalLogEntry();

                entry.Command = "SqlExecScalar";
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
