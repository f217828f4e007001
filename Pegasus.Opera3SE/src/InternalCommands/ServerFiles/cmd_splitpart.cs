/*
 * Saves one part of a split upload into the caller's session through
 * SessionManager.SplitFileSavePart and reports whether that part was accepted.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands.ServerFiles
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "SplitPart"
                   , Description = "Put split files on to Server"
                   , Author = "Pegasus"
                   , AllowCallerRoles = "ClientDLL"
                   , AllowUserTypes = "Opera,Core,CIS"
                   , AllowRunModes = "Sync"
                   , AllowDetailTypes = "SplitFileMessage"
                   , AllowOverride = false
                   , AllowWhenNotActivated = false
                   )]
    internal sealed class Cmd_SplitPart : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // The as cast gives null for other message types, and the next lines would then throw.
            var inparameters = details as SplitFileMessage;
            bool ok = SessionManager.SplitFileSavePart(header.UserSessionId, inparameters);
            // PartNumber counts from zero: with PartsCount 4, part 3 is the last one and writes
            // the SAVED line, even when ok is false.
            if (inparameters.PartNumber == inparameters.PartsCount - 1)
            {
                coreObjects.Logging.WriteInfo($"File C->S [{inparameters.GroupId.Substring(28, 8)}] SAVED {inparameters.TargetFileName}");
            }
            return new SimpleMessage { Success = ok };
        }

        public bool IsAvailable() => true;
    }
}
