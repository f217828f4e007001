using System.ComponentModel.Composition;
using System.Linq;
using Renletix.Connectors.Opera.DTO.Caching.Stock;
using RENLETIX.Extensions;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.System;
using Pegasus.Opera3SE.IMS.Messages;

namespace RENLETIX
{
    /// <summary>
    /// Server command that returns the two settlement discount tiers of the supplier given by
    /// "SupplierCode".
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Renletix_GetSupplierDiscounts",
        Description = "Get the settlement discounts from a supplier",
        Author = "Renletix Software Limited",
        AllowCallerRoles = CommandCallerTypes.ClientDLL,
        AllowUserTypes = UserTypes.Renletix,
        AllowRunModes = CommandRunModes.SyncOrAsync,
        AllowDetailTypes = CommandMessageTypes.NamedStringsMessage,
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]

    public class Renletix_GetSupplierDiscounts : RenletixServerCommand
    {
        public override SimpleMessage MainBody()
        {
            string supplierCode = GetCommandParameter<string>("SupplierCode");

            // The supplier's own terms: the row holding its account code and no profile code, as
            // the ORM links them.
            var discounts = TargetCompanyContext.PurchaseTermsProfiles
                .Where(x => x.PurchaseAccountCode == supplierCode && x.TermsProfileCode == "")
                .Select(x => new Renletix.Connectors.Opera.DTO.SupplierDiscountsDTO
                {
                    Settlement1Days = x.Settlement1Days,
                    Settlement2Days = x.Settlement2Days,
                    Settlement1Percentage = x.Settlement1Percentage,
                    Settlement2Percentage = x.Settlement2Percentage
                })
                .FirstOrDefault();

            // No terms give empty discounts, not a Failure, since Success rejects null.
            return Success(discounts ?? new Renletix.Connectors.Opera.DTO.SupplierDiscountsDTO());
        }
    }

}
