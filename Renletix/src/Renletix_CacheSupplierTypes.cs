/*
 * Serves the company's supplier types to the client as cache data; the class only supplies the
 * rows and inherits everything else from the caching base class it derives from.
 */
using System.Collections.Generic;
using Renletix.Connectors.Opera.DTO;
using RENLETIX.Commands.Caching.Helpers;
using RENLETIX.Extensions;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using System.ComponentModel.Composition;
using System.Linq;

namespace RENLETIX
{
    /// <summary>
    /// Exported through MEF as a server command that only the client DLL may call, only for
    /// Renletix users, synchronously or asynchronously, and not while unactivated.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(
                   Name = "Renletix_CacheSupplierTypes",
                   Description = "Cache supplier types.",
                   Author = "Renletix Software Limited",
                   AllowCallerRoles = CommandCallerTypes.ClientDLL,
                   AllowUserTypes = UserTypes.Renletix,
                   AllowRunModes = CommandRunModes.SyncOrAsync,
                   AllowDetailTypes = CommandMessageTypes.NamedStringsMessage,
                   AllowOverride = true,
                   AllowWhenNotActivated = false
                   )]
    public class Renletix_CacheSupplierTypes : RenletixCacheServerCommand<SupplierTypeDTO>
    {
        /// <summary>
        /// Returns what OperaHelper.GetSupplierTypes yields for the target company, with no paging
        /// or filtering here.
        /// </summary>
        public override IEnumerable<SupplierTypeDTO> GetCachedData() =>
            OperaHelper.GetSupplierTypes(TargetCompanyContext).AsEnumerable();
    }
}
