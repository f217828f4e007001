/*
 * Server command that deletes one or more named files from a configured file area. Execute
 * resolves the area's base paths from configuration and builds source entries from the details via
 * ServerFileUtils.GetMapFromDetails. It deletes each entry from the first base path only, and CIS
 * users are confined to the company area. Each entry adds an "Index=1" or "Index=0" line to the
 * reply, and Success is true only when every entry was deleted.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.Linq.Expressions;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.InternalMessaging;
using System.Data.Entity;
using NLog;
using Pegasus.Opera3SE.Configuration;
using System.IO;

namespace Pegasus.Opera3SE.InternalCommands.ServerFiles
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "ServerFile.Delete"
        , Description = "Delete files from Server"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "Opera,Core,CIS"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_ServerFile_Delete : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var area = nameDetails.GetItem("Area");
            var sysNum = nameDetails.GetItem("SystemNumber");
            // SystemNumber is optional, but a present non-numeric value makes int.Parse throw.
            int? systemNumber = sysNum != null ? int.Parse(sysNum) : (int?)null;
            var companyCode = nameDetails.GetItem("CompanyCode");

            // CIS users may act only on the company area; any other area returns the
            // restricted-area failure before paths are resolved.
            if (header.UserType == CISCoreConstants.USER_TYPE && area != FileArea.COMPANY)
                return ServerFileUtils.RestrictedAreaForUserTypeFailure(header, coreObjects);

            // Map the file locations
            var paths = ConfigurationManager.FileAreas.GetAreaPath(area, systemNumber, companyCode);

            var maps = ServerFileUtils.GetMapFromDetails(area, nameDetails, "Server", "Server");

            var sbMessage = new System.Text.StringBuilder(String.Empty);
            var allOK = true;
 
            foreach (var v in maps)
            {
                // Company-specific files
                var success = false;
                // Only the company and common areas are deleted from; entries in any other area
                // report 0 and make the whole reply fail.
                if (area == FileArea.COMPANY || area == FileArea.COMMON)
                {
                    success = DeleteFromPath(paths, v.Source);
                }

                var sSuccess = success ? "1" : "0";
                sbMessage.AppendLine($"{v.Index}={sSuccess}");

                // With no entries at all, allOK stays true and the reply is a success with empty
                // text.
                allOK = allOK && success;
            }

            var response = new SimpleMessage { Success = allOK, MessageText = sbMessage.ToString().TrimEnd() };

            if (header.RunMode == CommandRunMode.Async.ToString())
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
                {
                    Success = response.Success,
                    Failed = !response.Success,
                    MessageText1 = response.MessageText
                });
            }

            return response;
        }

        /// <summary>
        /// Returns true only when the file existed inside the first base path and was deleted. A
        /// missing file, or a name that climbs out of the base, returns false.
        /// </summary>
        private static bool DeleteFromPath(List<string> basePaths, string source1)
        {
            var path0 = basePaths[0];
            var fullPath = Path.Combine(path0, source1);
            if (IsWithinBase(path0, fullPath) && File.Exists(fullPath))
            {
                File.Delete(fullPath);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resolves both paths and checks that the target is the base itself or lies below it.
        /// Example: base "C:\Data" with source "..\x.txt" gives "C:\x.txt", which fails. Adding the
        /// separator before StartsWith stops "C:\Data2\x.txt" from passing as inside "C:\Data". An
        /// empty base means the current directory.
        /// </summary>
        private static bool IsWithinBase(string basePath, string fullPath)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var target = Path.GetFullPath(fullPath);
            return target.Equals(root, StringComparison.OrdinalIgnoreCase)
                || target.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
