/*
 * Sets one or more properties on an existing SQL data session identified by a numeric handle, for
 * Opera user types in Sync or Async mode. Every named string except Handle is passed to
 * SessionManager.SqlSetProp as a property name and value. The numeric result of the last call is
 * returned as text, and in Async mode the same number is also sent as a progress message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "SqlSetProp",
                    Description       = "Set a property on SQL Server",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "Opera",
                    AllowRunModes     = "Sync,Async",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_SqlSetProp : IServerCommand
    {
        #region IServerCommand Members

        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Starts at -1 so that a missing user session, or a request holding only Handle,
            // reports -1.
            SPT.SPTResults results = new SPT.SPTResults() { Result = -1, Outcome = "User session does not exist" };
            // Handle is parsed before the session check, so a missing or non-numeric Handle throws
            // from int.Parse even when the session does not exist.
            int handle = int.Parse((details as NamedStringsMessage).GetItem("Handle"));
            if (SessionManager.UserSessionExists(header.UserSessionId))
            {
                // Each call overwrites results, so with several properties only the last one's
                // Result reaches the caller.
                foreach(NamedStringsMessage.NamedString ns in (details as NamedStringsMessage).NamedStrings.Where(ns => ns.ItemName != "Handle"))
                {
                    results = SessionManager.SqlSetProp(header.UserSessionId, handle,ns.ItemName,ns.ItemValue);
                }
            }
                
            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = true, MessageText1 = results.Result.ToString() });

            // Success is always true here; the caller must read MessageText, for example -1, to
            // learn the outcome, and the Outcome text is never returned.
            return new SimpleMessage() { Success = true, MessageText = results.Result.ToString() };
        }

        bool IServerCommand.IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
