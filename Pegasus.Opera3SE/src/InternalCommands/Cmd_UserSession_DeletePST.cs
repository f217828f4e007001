/*
 * Deletes a primary session token record chosen by its TokenId for Core callers and writes an
 * audit entry with the removed token's Id, TokenId and Check. A missing token or any exception
 * gives a failure reply with explanatory text, and in Async mode the result is also sent as
 * progress.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "UserSession.DeletePST",
                    Description       = "Delete a PrimarySessionToken",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "Core",
                    AllowRunModes     = "Sync,Async",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_UserSession_DeletePST : IServerCommand
    {
        #region IServerCommand Members

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {

            NamedStringsMessage msg = details as NamedStringsMessage;
            string data1            = msg.GetItem("TokenId");
            SimpleMessage result    = new SimpleMessage() { Success = false };

            try
            {
                using (var ctx = EF.EFManager.GetServiceCoreContext())
                {
                    // This lookup compares TokenId exactly and ignores user type, unlike the
                    // lower-cased, per-user-type check used when tokens are created; when several
                    // rows match, only the first one returned is removed.
                    EF.PrimarySessionToken token = ctx.PrimarySessionTokens.FirstOrDefault(pst => pst.Data1 == data1);

                    if (token != null)
                    {
                        ctx.PrimarySessionTokens.Remove(token);
                        ctx.SaveChanges();

                        // On success MessageText is left unset.
                        result.Success = true;
                        // The token object's fields are still readable after SaveChanges, so the
                        // audit line can show what was deleted.
                        coreObjects.Logging.WriteAudit(string.Format("Primary session token deleted ({0}|{1}|{2})", token.Id, token.Data1, token.Data2));
                    }
                    else
                    {
                        result.MessageText = "Token does not exist";
                    }
                }
            }
            catch(Exception exc)
            {
                result.MessageText = "Problem while deleting primary session token: " + exc.Message;
                coreObjects.Logging.WriteError("Problem while deleting primary session token", exc);
            }

            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText });
            
            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
