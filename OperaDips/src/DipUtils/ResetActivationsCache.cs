/*
 * Server command, exported through MEF as IServerCommand, that clears the DIP activations cache on
 * request. Execute reports the result of DipActivationsCache.ResetCache in its returned
 * SimpleMessage and, for Async runs, in a final progress update as well.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.OperaDips.DipUtils
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
            Name = "ResetActivationsCache",
            Description = "Resets Activation Cache",
            Author = "Pegasus",
            AllowCallerRoles = "ClientDLL",
            AllowUserTypes = "Opera",
            AllowRunModes = "Async,Planned",
            AllowDetailTypes = "NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = false)]

    public class ResetActivationsCache : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            coreObjects.Logging.PreventLogAutoDiscard();

            bool outcome = DipActivationsCache.ResetCache();

            // As the other processes end an Async run: a final progress with the outcome.
            if (header.RunMode == "Async")
            {
                DipUtil.SendProgressUpdate(coreObjects, header, new ProgressMessage() { Success = outcome, Failed = !outcome, Ongoing = false, MessageText1 = "Finished Reset Activations Cache" });
            }

            // Planned runs get no progress update, so the returned Success is the only place their
            // outcome appears.
            return new SimpleMessage() { Success = outcome };
        }

        public bool IsAvailable()
        {
            // Availability depends on no state: the command always reports itself available.
            return true;
        }
    }

}
