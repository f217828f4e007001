/*
 * Server command that lists the file names in one file area folder. Execute picks which area
 * variant to read from and takes the first resolved base path. It optionally moves into the
 * Server0 subfolder after checking that it stays inside that base, then lists the files matching
 * Filter, recursively if asked. Names come back one per line, relative to the listed folder, in a
 * reply that is always marked successful.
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
    [ServerCommand(Name = "ServerFile.ListFiles"
        , Description = "Get list of files on Server"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "Opera,Core,CIS"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_ServerFile_ListFiles : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var area = nameDetails.GetItem("Area");
            var sysNum = nameDetails.GetItem("SystemNumber");
            int? systemNumber = sysNum != null ? int.Parse(sysNum) : (int?)null;
            var companyCode = nameDetails.GetItem("CompanyCode");
            var server0 = nameDetails.GetItem("Server0");
            // Filter defaults to "*.*". Options is matched by substring, so "Recursive,CustomOnly"
            // turns on both flags.
            var filter = nameDetails.GetItem("Filter") ?? "*.*";
            var options = nameDetails.GetItem("Options") ?? String.Empty;
            var recursive = options.Contains("Recursive");
            var defaultOnly = options.Contains("DefaultOnly");
            var customOnly = options.Contains("CustomOnly");
            var companyOnly = options.Contains("CompanyOnly");

            if (header.UserType == CISCoreConstants.USER_TYPE && area != FileArea.COMPANY)
                return ServerFileUtils.RestrictedAreaForUserTypeFailure(header, coreObjects);

            // Without flags, a company code selects the company variant and its absence selects
            // the standard one. The flags then override in order, and the last true one wins.
            var restrictTo = companyCode == null ? CustomisationHelper.STANDARD : FileArea.COMPANY;
            if (defaultOnly)
                restrictTo = CustomisationHelper.STANDARD;
            if (customOnly)
                restrictTo = CustomisationHelper.CUSTOM;
            if (companyOnly)
                restrictTo = FileArea.COMPANY;

            var paths = ConfigurationManager.FileAreas.GetAreaPath(area, systemNumber, companyCode, restrictTo);

            // Only the first resolved base path is listed, even when several are returned.
            var path = server0 == null ? paths[0] : Path.Combine(paths[0], server0);
            // A Server0 such as "..\other" resolves outside the base and throws instead of listing
            // that folder; the exception is not caught here.
            if (server0 != null && !IsWithinBase(paths[0], path))
            {
                throw new ArgumentException("Server0 must refer to a folder within the area");
            }

            var sbMessage = new System.Text.StringBuilder(String.Empty);

            // Directory.GetFiles throws if the folder does not exist, so a missing Server0 folder
            // fails the command rather than returning an empty list.
            foreach (var p in Directory.GetFiles(path, filter, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                // Stripping the folder plus a backslash makes the names relative, e.g.
                // "C:\Area\sub\a.txt" under "C:\Area" becomes "sub\a.txt".
                sbMessage.AppendLine(p.Replace(path + "\\", string.Empty));
            }

            var response = new SimpleMessage { Success = true, MessageText = sbMessage.ToString().TrimEnd() };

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

        private static bool CheckAllPaths(List<string> basePaths, string source1, string source2 = null)
        {
            var chkSource2 = source2 != null ? source2 : source1;
            foreach (string src2 in basePaths)
            {
                if (File.Exists(Path.Combine(src2, source1)) && File.Exists(Path.Combine(src2, chkSource2)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Treats the target as inside when it equals the base or starts with the base plus a
        /// separator, ignoring case; an empty base means the current directory.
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
