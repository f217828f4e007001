using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Tells whether the server can reach the SQL Server named by "SqlServerName" (its master
    /// database, with Windows authentication as the initial configuration uses). SAM asks before
    /// the initial configuration.
    /// </summary>
    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.PingSQLServer",
                  Description = "Check that a SQL Server can be reached",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_PingSQLServer : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage parameters = details as NamedStringsMessage;
            string sqlServerName = parameters.GetItem("SqlServerName");

            if (string.IsNullOrEmpty(sqlServerName))
            {
                return new SimpleMessage { Success = false, MessageText = "No SQL Server named." };
            }

            bool reached = SqlTools.TestConnectionString(SqlTools.MakeConnectionString(sqlServerName));

            return new SimpleMessage
            {
                Success = reached,
                MessageText = reached ? string.Empty : "Connection failed to Sql Server " + sqlServerName
            };
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }
}
