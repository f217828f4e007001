/*
 * Server command that renames files within a file area. Execute resolves the area's base paths and
 * uses ServerFileUtils.GetMapFromDetails with the Server and NewServer keys to pair each source
 * name with its new name. It renames each pair inside the first base path. Each entry adds an
 * "Index=message" line, where the message is "OK" or a reason, and Success holds only when every
 * entry reports "OK". CIS users are limited to the company area.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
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
    [ServerCommand(Name = "ServerFile.Rename"
        , Description = "Rename files on Server"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "Opera,Core,CIS"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_ServerFile_Rename : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var area = nameDetails.GetItem("Area");
            var sysNum = nameDetails.GetItem("SystemNumber");
            int? systemNumber = sysNum != null ? int.Parse(sysNum) : (int?)null;
            var companyCode = nameDetails.GetItem("CompanyCode");
            // Overwrite lets an existing target be replaced; without it, a clash fails that entry.
            bool overWrite = Utils.IsTrue(nameDetails.GetItem("Overwrite"));

            if (header.UserType == CISCoreConstants.USER_TYPE && area != FileArea.COMPANY)
                return ServerFileUtils.RestrictedAreaForUserTypeFailure(header, coreObjects);

            // Map the file locations
            var paths = ConfigurationManager.FileAreas.GetAreaPath(area, systemNumber, companyCode);

            var maps = ServerFileUtils.GetMapFromDetails(area, nameDetails, "Server", "NewServer");

            var sbMessage = new System.Text.StringBuilder(String.Empty);
            var allOK = true;

            foreach (var v in maps)
            {
                var message = String.Empty;

                // Areas other than company and common leave the message empty, so the line reads
                // like "3=" and the reply fails.
                if (area == FileArea.COMPANY || area == FileArea.COMMON)
                {
                    message = RenameInPath(paths, v.Source, v.Target, overWrite);
                }

                sbMessage.AppendLine($"{v.Index}={message}");

                allOK = allOK && message == "OK";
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
        /// Returns "OK" on success or a short reason. Both names are resolved under the first base
        /// path only, and if either one leaves it, the result is "Invalid file name" before any
        /// file is touched.
        /// </summary>
        private static string RenameInPath(List<string> basePaths, string source1, string target1, bool overwrite)
        {
            var path = basePaths[0];
            var source1Full = Path.Combine(path, source1);
            var target1Full = Path.Combine(path, target1);
            if (!IsWithinBase(path, source1Full) || !IsWithinBase(path, target1Full))
            {
                return "Invalid file name";
            }

            if (File.Exists(source1Full))
            {
                // When source and target resolve to the same path ignoring case, as in renaming
                // a.txt to A.TXT, the target is not treated as a clash. A case-only rename
                // therefore goes straight to File.Move and does not delete the source.
                if (File.Exists(target1Full)
                    && !string.Equals(Path.GetFullPath(source1Full), Path.GetFullPath(target1Full), StringComparison.OrdinalIgnoreCase))
                {
                    if (overwrite)
                    {
                        // The target is deleted before the move because File.Move does not replace
                        // an existing file.
                        File.Delete(target1Full);
                    } else
                    {
                        return "Could not overwrite target";
                    }                    
                }

                File.Move(source1Full, target1Full);
                return "OK";
            }

            return "Could not find source file";
        }

        /// <summary>
        /// The resolved target must equal the base or start with it followed by a separator,
        /// ignoring case, so "C:\Area2" does not count as inside "C:\Area".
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
