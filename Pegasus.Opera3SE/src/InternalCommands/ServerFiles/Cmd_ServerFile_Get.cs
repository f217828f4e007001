/*
 * Server command that returns files from the server by handing the whole request to
 * CommandsManager.CallHelper.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.Linq.Expressions;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.InternalMessaging;
using System.Data.Entity;
using NLog;

namespace Pegasus.Opera3SE.InternalCommands.ServerFiles
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "ServerFile.Get"
        , Description = "Get files from Server"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "Opera,Core,CIS"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_ServerFile_Get : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Header, details and core objects pass through unchanged, and the reply is whatever
            // CallHelper returns. No area or user-type checks are made here before the call.
            return CommandsManager.CallHelper(header, details, coreObjects);
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
