/*
 * Returns the target company's supplier whose code equals the SupplierCode request parameter,
 * serialised as JSON by the shared command pipeline.
 */
using System.ComponentModel.Composition;
using Renletix.Connectors.Opera.DTO;
using RENLETIX.Commands.Caching.Helpers;
using RENLETIX.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.Linq;
using static RENLETIX.Commands.Caching.Helpers.OperaHelper;

namespace RENLETIX
{
    /// <summary>
    /// Exported so the host can discover it; the allowed detail type matches the base class's
    /// NamedStringsMessage check.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute(Name = "Renletix_CacheSupplier",
        Description = "Cache supplier details.",
        Author = "Renletix Software Limited",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Renletix",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false)]
    public class Renletix_CacheSupplier : RenletixServerCommand
    {
        public override SimpleMessage MainBody()
        {
            var supplierCode = GetCommandParameter<string>("SupplierCode");
            // The match is an exact, case-sensitive comparison. When nothing matches, Success
            // receives null and throws, and Execute reports that as a failure.
            var result = OperaHelper.GetSuppliers(TargetCompanyContext).FirstOrDefault(x => x.Code == supplierCode);
            
            return Success(result);
        }
    }
}
