/*
 * Runs the company-tidy command. It reads the SMTP default recipient from the settings table and
 * fails early with a logged error if that setting is empty. Otherwise it stores the recipient on
 * the TidyCompanyMessage and passes the request to the registered helper, returning the helper's
 * reply as the result.
 */
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Configuration;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]

    [ServerCommandAttribute(Name = "Opera.TidyCompany",
                   Description = "This process goes through tidying companies",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "*",
                   AllowRunModes = "*",
                   AllowDetailTypes = "TidyCompanyMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]

    sealed class Cmd_Opera_TidyCompany : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage resultMessage = new SimpleMessage();
            
            string defaultToEmailAddress = ConfigurationManager.GetSetting("SMTP", "DefaultToEmailAddress");

            if (string.IsNullOrEmpty(defaultToEmailAddress))
            {
                resultMessage.Success = false;
                resultMessage.MessageText = "SMTP.DefaultToEmailAddress is not set in Settings table";
                coreObjects.Logging.WriteError(resultMessage.MessageText);
                return resultMessage;
            }
            
            (details as TidyCompanyMessage).SendScheduledEmailTo = defaultToEmailAddress;

            // The helper's reply replaces the initial message; if it is not a SimpleMessage, the
            // as-cast yields null and null is returned.
            resultMessage = CommandsManager.CallHelper(header, details, coreObjects) as SimpleMessage;
            return resultMessage;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
