/*
 * Reports whether a reference is still free for one supplier. It returns true when no purchase
 * transaction on that supplier's account already uses the reference.
 */
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;
using RENLETIX.Extensions;

namespace RENLETIX
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Renletix_IsSupplierRefUnique",
        Description = "Check if supplier ref is unique.",
        Author = "Renletix Software Limited",
        AllowCallerRoles = CommandCallerTypes.ClientDLL,
        AllowUserTypes = UserTypes.Renletix,
        AllowRunModes = CommandRunModes.SyncOrAsync,
        AllowDetailTypes = CommandMessageTypes.NamedStringsMessage,
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]
    public class Renletix_IsSupplierRefUnique : RenletixServerCommand
    {
        public override SimpleMessage MainBody()
        {
            string reference = GetCommandParameter<string>("Reference");

            string supplierCode = GetCommandParameter<string>("SupplierCode");

            // Truncate is applied with the supplier reference field length before comparing, so an
            // overlong input is checked in its shortened form.
            reference = reference.Truncate(Constants.Opera.FieldLength.SupplierReference);

            bool isUnique = !TargetCompanyContext
                .PurchaseTransactions.Any(x => x.Reference.Equals(reference) && x.PurchaseAccountCode.Equals(supplierCode));

            return Success(isUnique);
        }
    }
}
