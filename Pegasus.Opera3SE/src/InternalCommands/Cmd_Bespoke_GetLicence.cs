/*
 * Returns the bespoke licence key text from GetBespokeLicenceKey(true) as MessageText, with
 * Success left true. It accepts any caller role and user type. Request details are not read. No
 * exception handling is done here, and async runs receive the key in the progress message too.
 */
using Pegasus.Opera3SE.Bespoke;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Bespoke.GetLicence", Description = "Get bespoke licence.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "*",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_Bespoke_GetLicence : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            result.MessageText = BespokeLicenceUtils.GetBespokeLicenceKey(true);

            // Send notification message

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, 
                    new ProgressMessage
                    {
                        Success = result.Success,
                        Failed = !result.Success,
                        MessageText1 = result.MessageText
                    }, false);
            }

            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
