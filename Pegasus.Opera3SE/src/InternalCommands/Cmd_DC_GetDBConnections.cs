using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Written for this build (DataConnector sends it; no file held it). Lists the Opera system and
    /// company databases, one line each: "key|SQL server|database|use SQL security|user|password",
    /// where the key is "S" for the system and "C" + system + company (e.g. "C05A") for a company,
    /// as the data repositories hold them. DataConnector makes its connection strings and its
    /// per-database policies ("HasDatabase" + key) from these lines.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "DC.GetDBConnections",
        Description = "Get the Opera database connections for DataConnector",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Data",
        AllowRunModes = "Sync",
        AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_DC_GetDBConnections : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            using (var coreContext = EFManager.GetServiceCoreContext())
            {
                var lines = coreContext.DataRepositories.AsNoTracking()
                    .Where(r => r.Purpose == "OperaSystem" || r.Purpose == "OperaCompany")
                    .OrderBy(r => r.Keys)
                    .ToList()
                    .Select(r => string.Join("|", r.Keys, r.SqlServerName, r.SqlDatabaseName, r.UseSqlSecurity, r.SqlUserName ?? string.Empty, r.SqlPassword ?? string.Empty))
                    .ToList();

                return new SimpleMessage { Success = lines.Count > 0, MessageText = string.Join(Environment.NewLine, lines) };
            }
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
