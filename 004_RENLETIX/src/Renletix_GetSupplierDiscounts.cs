using System.ComponentModel.Composition;
using System.Linq;
using Renletix.Connectors.Opera.DTO.Base;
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
    /// Server command registered under this name and description; it declares no body of its own,
    /// so its behaviour is whatever the base command provides.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Renletix_GetSupplierDiscounts",
        Description = "Get the settlement discounts from a supplier",
        Author = "Renletix Software Limited",
        AllowCallerRoles = CommandCallerTypes.ClientDLL,
        AllowUserTypes = UserTypes.Renletix,
        AllowRunModes = CommandRunModes.Sync | CommandRunModes.Async,
        AllowDetailTypes = CommandMessageTypes.NamedStringsMessage,
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]

    public class Renletix_GetSupplierDiscounts : RenletixServerCommand
    {

    }

}
