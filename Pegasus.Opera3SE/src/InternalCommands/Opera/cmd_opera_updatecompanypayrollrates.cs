/*
 * Forwards a company payroll-rates update to the Opera.PostC.UpdatePayrollRates command by
 * renaming the header and adding fixed parameters before calling CommandsManager.CallHelper.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands.Opera
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.UpdateCompanyPayrollRates"
                   , Description = "This process updates the company payroll rates data from the system payroll rates"
                   , Author = "Pegasus"
                   , AllowCallerRoles = "ClientDLL"
                   , AllowUserTypes = "*"
                   , AllowRunModes = "*"
                   , AllowDetailTypes = "NamedStringsMessage"
                   , AllowOverride = false
                   , AllowWhenNotActivated = false
                   )]

    public class Cmd_Opera_UpdateCompanyPayrollRates : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage();
            // The header is changed in place, so the caller's header object now carries the
            // forwarded command name.
            header.CommandName = "Opera.PostC.UpdatePayrollRates";
            var parameters = (NamedStringsMessage)details;
            // Both items are added to the caller's own message, which is the same object passed on
            // as details.
            parameters.AddItem("ForceUpdates", "true");
            parameters.AddItem("DatabaseType", "Company");
            var operaresult = CommandsManager.CallHelper(header, details, coreObjects);

            // The as cast gives null, not an exception, when the helper replies with another
            // message type.
            return operaresult as SimpleMessage;
        }

        public bool IsAvailable() => true;
    }
}
