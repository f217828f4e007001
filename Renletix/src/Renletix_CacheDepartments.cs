using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Renletix.Connectors.Opera.DTO;
using Pegasus.Opera3SE.Commands;


namespace RENLETIX
{
    /// <summary>
    /// Exported through MEF as an IServerCommand so the host can find it by the Name in the
    /// attribute. Only ClientDLL callers of the Renletix user type may run it.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
    (
        Name                    = "Renletix_CacheDepartments",
        Description             = "Cache departments.",
        Author                  = "Renletix Software Limited",
        AllowCallerRoles        = "ClientDLL",
        AllowUserTypes          = "Renletix",
        AllowRunModes           = "Sync,Async",
        AllowDetailTypes        = "NamedStringsMessage",
        AllowOverride           = true,
        AllowWhenNotActivated   = false
    )]
    public class Renletix_CacheDepartments : RenletixCacheServerCommand<VatCodeDTO>
    {
        public override IEnumerable<VatCodeDTO> GetCachedData()
        {
            // Records with RecordStatus 2 are left out. Every other department is returned.
            var entities = TargetCompanyContext.NominalDepartments.Where(s => s.RecordStatus != Constants.Opera.RecordStatus.Deleted);

            // Description and code are trimmed inside the query, so the client receives them
            // without padding.
            return entities.Select(s => new VatCodeDTO { Name = s.Description.Trim(), Code = s.NominalDepartmentCode.Trim() }).AsEnumerable();
        }
    }
}
