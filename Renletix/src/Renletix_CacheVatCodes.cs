/*
 * Returns the target company's VAT codes for an exported server command by passing the lookup to a
 * shared helper.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Renletix.Connectors.Opera.DTO;
using Pegasus.Opera3SE.Commands;


namespace RENLETIX
{
    [Export(typeof(IServerCommand))]
    [ServerCommand
    (
        Name                    = "Renletix_CacheVatCodes",
        Description             = "Cache VAT codes.",
        Author                  = "Renletix Software Limited",
        AllowCallerRoles        = "ClientDLL",
        AllowUserTypes          = "Renletix",
        AllowRunModes           = "Sync,Async",
        AllowDetailTypes        = "NamedStringsMessage",
        AllowOverride           = true,
        AllowWhenNotActivated   = false
    )]
    public class Renletix_CacheVatCodes : RenletixCacheServerCommand<VatCodeDTO>
    {
        public override IEnumerable<VatCodeDTO> GetCachedData()
        {
            // Any filtering and mapping happen inside OperaHelper.GetVatCodes, which receives this
            // command's TargetCompanyContext. AsEnumerable only exposes its result as a sequence.
            return RENLETIX.Commands.Caching.Helpers.OperaHelper.GetVatCodes(TargetCompanyContext).AsEnumerable();
        }
    }
}
