/*
 * Builds a reply from the request header's user type and user name, optionally appending the
 * session id. In async mode it also sends the same text as a progress message before returning it.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.Linq.Expressions;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.InternalMessaging;
using System.Data.Entity;
using NLog;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Any caller role and user type may ask who they are.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "UserSession.WhoAmI"
        , Description = "Get information about current session"
        , Author = "Pegasus"
        , AllowCallerRoles = "*"
        , AllowUserTypes = "*"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_UserSession_WhoAmI : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            // The Sid flag arrives as a string and is interpreted by Utils.IsTrue below.
            var includeSessionIdStr = nameDetails.GetItem("Sid");

            // Result format is "UserType|UserName", with "|SessionId" appended when Sid is true.
            var me = header.UserType + "|" + header.UserName;
            if (Utils.IsTrue(includeSessionIdStr))
            {
                // For example, user type Opera, user name admin and session id 42 with Sid true
                // give "Opera|admin|42".
                me += "|" + header.UserSessionId;
            }

            // RunMode is compared as an ordinal string against the enum name, so only the exact
            // text "Async" sends progress.
            if (header.RunMode == CommandRunMode.Async.ToString())
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
                {
                    Success = true,
                    Failed = false,
                    MessageText1 = me
                });
            }

            // The reply always reports success, with the same text in both run modes.
            return new SimpleMessage
            {
                Success = true,
                MessageText = me
            };
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
