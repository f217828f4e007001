/*
 * Retrieves DPS data for the caller: it reads six named parameters, calls DpsRetrieve through
 * DPSUtils.CallDllForDps and returns the resulting SimpleMessage. In Async run mode it also sends
 * the outcome as a progress message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands.QUASALIX_DPS
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Dps.Retrieve"
                   , Description = "Retrieve data from QUASALIX DPS service"
                   , Author = "Pegasus"
                   , AllowCallerRoles = "ClientDLL"
                   , AllowUserTypes = "Opera,Core"
                   , AllowRunModes = "Sync,Async"
                   , AllowDetailTypes = "NamedStringsMessage"
                   , AllowOverride = false
                   , AllowWhenNotActivated = false
                   )]
    internal sealed class Cmd_Dps_Retrieve : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var parameters = details as NamedStringsMessage;
            // Each value is trimmed straight away, so a missing item throws here if GetItem
            // returns null for it.
            var identity = parameters.GetItem("Identity").Trim();
            var password = parameters.GetItem("Password").Trim();
            var entity = parameters.GetItem("Entity").Trim();
            var datatype = parameters.GetItem("DataType").Trim();
            var fromIndex = parameters.GetItem("FromIndex").Trim();
            var fromDate = parameters.GetItem("FromDate").Trim();
            
            // The parameters are passed again so that Override.-prefixed items become ApiControl
            // overrides.
            var result = DPSUtils.CallDllForDps(
                dll => dll.DpsRetrieve(identity, password, entity, datatype, fromIndex, fromDate), parameters);

            if (header.RunMode == "Async")
            {
                // Failed is the opposite of Success, and MessageText1 repeats the letter, code and
                // message text from the result.
                var progress = new ProgressMessage
                {
                    Success = result.Success,
                    Failed = !result.Success,
                    MessageText1 = result.MessageText,
                };
                coreObjects.InternalMessaging.SendProgress(header, progress, failOnCommsFailure: false);
            }

            return result;
        }

        public bool IsAvailable() => true;
    }
}
