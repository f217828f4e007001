/*
 * Answers the saved data connector licence key to any caller role and user type, always with
 * Success true. In Async run mode the same text is also pushed as a progress message, so a caller
 * waiting on progress sees it.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.DataConnector;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Gives the saved data connector licence key with its summary ("key,summary"), or an empty
    /// text when none is saved.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "DataConnector.GetLicence", Description = "Get data connector licence.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "*",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_DataConnector_GetLicence : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            // The text is whatever GetDataConnectorLicenceKey(true) returns. An empty result still
            // counts as success, so a caller can tell that no key is saved only from the empty
            // text.
            result.MessageText = DataConnectorLicenceUtils.GetDataConnectorLicenceKey(true);

            // Send notification message

            if (header.RunMode == "Async")
            {
                // Success is always true here, so the progress message always carries Failed
                // false. Sync callers get only the returned message.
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
