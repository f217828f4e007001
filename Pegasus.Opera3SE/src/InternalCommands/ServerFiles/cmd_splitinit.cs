/*
 * Starts a split upload of files to the server. It reads the area, system, company and options,
 * resolves the target folder paths, and registers them in the caller's session under the group id.
 * Later SplitPart messages carry that group id. CIS users are refused for any area other than
 * Company before any path is resolved.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands.ServerFiles
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "SplitInit"
                   , Description = "Prepare to put files on to Server"
                   , Author = "Pegasus"
                   , AllowCallerRoles = "ClientDLL"
                   , AllowUserTypes = "Opera,Core,CIS"
                   , AllowRunModes = "Sync"
                   , AllowDetailTypes = "NamedStringsMessage"
                   , AllowOverride = false
                   , AllowWhenNotActivated = false
                   )]
    internal sealed class Cmd_SplitInit : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var inparameters = details as NamedStringsMessage;
            var groupId = inparameters.GetItem("GroupId");
            var area = inparameters.GetItem("Area");
            // A missing SystemNumber gives null; a value that is not a number makes int.Parse
            // throw a FormatException.
            int? systemNo = inparameters.GetItem("SystemNumber") is null ? (int?)null : int.Parse(inparameters.GetItem("SystemNumber"));
            var company = inparameters.GetItem("CompanyCode");
            var otherOptions = inparameters.GetItem("Options") ?? string.Empty;
            // These are plain substring checks, so Options "CompanyOnly,CustomOnly" sets both
            // flags; the folder choice then prefers Company.
            bool customOnly = otherOptions.Contains("CustomOnly");
            bool companyOnly = otherOptions.Contains("CompanyOnly");
            // CIS users can only deal with Company files
            if (header.UserType == "CIS" && area != "Company")
            {
                return ServerFileUtils.RestrictedAreaForUserTypeFailure(header, coreObjects);
            }

            var folderType = companyOnly
                ? "Company"
                : customOnly
                    ? "Custom"
                    : null;

            var filePath = ConfigurationManager.FileAreas.GetAreaPath(area, systemNo, company, folderType);
            bool ok = SessionManager.InitSplitFileSaving(header.UserSessionId, groupId, filePath.ToArray(), otherOptions);
            // When three paths come back, the first two are logged as alternatives; otherwise only
            // the first path is logged.
            if (filePath.Count == 3)
            {
                // Substring(28, 8) needs a group id of at least 36 characters. For a 36-character
                // GUID string it gives the last 8 characters; a shorter id throws
                // ArgumentOutOfRangeException.
                coreObjects.Logging.WriteInfo($"File C->S [{groupId.Substring(28, 8)}] START {filePath[0]} OR {filePath[1]}");
            }
            else
            {
                coreObjects.Logging.WriteInfo($"File C->S [{groupId.Substring(28, 8)}] START {filePath[0]}");
            }
            coreObjects.Logging.WriteInfo($"File C->S [{groupId.Substring(28, 8)}] USER {header.UserType}.{header.UserName}");
            // Success reflects only whether the session accepted the split, not whether the paths
            // exist.
            return new SimpleMessage { Success = ok, CorrelationId = header.CorrelationId };
        }

        public bool IsAvailable() => true;
    }
}
