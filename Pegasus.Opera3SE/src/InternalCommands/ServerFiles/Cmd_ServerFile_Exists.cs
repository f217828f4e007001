/*
 * Server command that reports whether named files exist in a file area. Execute builds an optional
 * restriction from the DefaultOnly, CustomOnly and CompanyOnly flags and resolves the area's base
 * paths with it. For each mapped entry it looks for the file, or the file pair for reports and
 * labels, across those paths. The reply lists "Index=1" or "Index=0" per entry, and Success is
 * true only if every entry was found.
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
    [ServerCommand(Name = "ServerFile.Exists"
        , Description = "Check if file exists on Server"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "Opera,Core,CIS"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_ServerFile_Exists : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var area = nameDetails.GetItem("Area");
            var sysNum = nameDetails.GetItem("SystemNumber");
            int? systemNumber = sysNum != null ? int.Parse(sysNum) : (int?)null;
            var companyCode = nameDetails.GetItem("CompanyCode");
            bool defaultOnly = Utils.IsTrue(nameDetails.GetItem("DefaultOnly"));
            bool customOnly = Utils.IsTrue(nameDetails.GetItem("CustomOnly"));
            bool companyOnly = Utils.IsTrue(nameDetails.GetItem("CompanyOnly"));

            if (header.UserType == CISCoreConstants.USER_TYPE && area != FileArea.COMPANY)
                return ServerFileUtils.RestrictedAreaForUserTypeFailure(header, coreObjects);

            // Map the file locations
            string restrictTo = null;
            // Later flags win: with CustomOnly and CompanyOnly both true, restrictTo ends as the
            // company value, and with none set it stays null.
            if (defaultOnly)
                restrictTo = CustomisationHelper.STANDARD;
            if (customOnly)
                restrictTo = CustomisationHelper.CUSTOM;
            if (companyOnly)
                restrictTo = FileArea.COMPANY;

            var paths = ConfigurationManager.FileAreas.GetAreaPath(area, systemNumber, companyCode, restrictTo);

            var maps = ServerFileUtils.GetMapFromDetails(area, nameDetails, "Server", "Server");

            var sbMessage = new System.Text.StringBuilder(String.Empty);
            var allOK = true;
 
            foreach (var v in maps)
            {
                var success = false;
                // Reports and labels count as present only when both halves exist, e.g. source
                // "INV" needs INV.FRX and INV.FRT. "RepMisc", company and common need the single
                // file, and any other area reports 0.
                switch (area)
                {
                    case FileArea.REPORTS:
                        success = CheckAllPaths(paths, v.Source + ".FRX",
                            v.Source + ".FRT");
                        break;
                    case FileArea.LABELS:
                        success = CheckAllPaths(paths, v.Source + ".LBX",
                            v.Source + ".LBT");
                        break;
                    case "RepMisc":
                        success = CheckAllPaths(paths, v.Source);
                        break;
                    case FileArea.COMPANY:
                    case FileArea.COMMON:
                        success = CheckAllPaths(paths, v.Source);
                        break;
                }

                var sSuccess = success ? "1" : "0";
                sbMessage.AppendLine($"{v.Index}={sSuccess}");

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
        /// Walks the base paths in order and returns true at the first one holding both files. The
        /// two names must sit in the same base path, not split across paths. With no second name,
        /// the first is checked twice.
        /// </summary>
        private static bool CheckAllPaths(List<string> basePaths, string source1, string source2 = null)
        {
            var chkSource2 = source2 != null ? source2 : source1;
            foreach (string src2 in basePaths)
            {
                var full1 = Path.Combine(src2, source1);
                var full2 = Path.Combine(src2, chkSource2);
                // Each combined name must stay within its base path, so a "..\" source is treated
                // as not found and nothing outside the area is probed.
                if (IsWithinBase(src2, full1) && IsWithinBase(src2, full2)
                    && File.Exists(full1) && File.Exists(full2))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The resolved target must equal the base or start with the base plus a separator,
        /// compared ignoring case; an empty base means the current directory.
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
