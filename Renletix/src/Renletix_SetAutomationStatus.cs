/*
 * Sets the company's ApAutomationStatus flag in the system company control table from the
 * ApAutomationStatus parameter. The table is locked for update before the row for this system and
 * company is read, changed and saved. The command returns true once the change is saved.
 */
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace RENLETIX
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Renletix_SetAutomationStatus",
        Description = "Update the company ApAutomationStatus",
        Author = "Renletix Software Limited",
        AllowCallerRoles = CommandCallerTypes.ClientDLL,
        AllowUserTypes = UserTypes.Renletix,
        AllowRunModes = CommandRunModes.SyncOrAsync,
        AllowDetailTypes = CommandMessageTypes.NamedStringsMessage,
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]

    public class Renletix_SetAutomationStatus : RenletixServerCommand
    {
        public override SimpleMessage MainBody()
        {
            string systemId = TargetCompanyContext.SystemId.ToString();
            string companyId = TargetCompanyContext.CompanyId;

            bool apAutomationStatus = GetCommandParameter<bool>("ApAutomationStatus");


            // A failed lock throws instead of returning a failure, so no change is attempted
            // without the lock.
            if (!SystemContext.LockTables(TableLockingMode.Update, SystemTables.SystemCompanyControl))
            {
                throw new InvalidOperationException($"Unable to lock ({SystemTables.SystemCompanyControl}) table");
            }

            // Only the stored SystemId is trimmed before it is compared with the context's value.
            // Single throws unless exactly one row matches the company.
            var companyControl = SystemContext.SystemCompanyControls.Where(x => x.SystemId.Trim() == systemId).Single(x => x.CompanyId == companyId);

            companyControl.ApAutomationStatus = apAutomationStatus;

            SystemContext.SaveChanges();

            return Success(true);

        }
    }
}
