/*
 * Exposes server configuration to remote callers. Settings reads and writes, server paths, decoded
 * activation data and service version details pass straight to ConfigurationManager or Utils. Two
 * methods write uploaded files, and both resolve each target name through ResolveWithinFolder,
 * which throws if the name would leave the destination folder. AddFilesForPatching stores files
 * under the Patches folder with a content hash in front of the name. UpdateFilesImmediately writes
 * files under the Main folder using their given names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Bespoke;
using Pegasus.Opera3SE.DataConnector;

namespace Pegasus.Opera3SE.CoreExtra
{
    internal class CoreExtraConfiguration : MarshalByRefObject, ICoreExtraConfiguration
    {
        public void DeleteSetting(string group, string item)
        {
            ConfigurationManager.DeleteSetting(group, item);
        }

        public string GetSetting(string group, string item, string valueIfMissing)
        {
            return ConfigurationManager.GetSetting(group, item, valueIfMissing);
        }

        public Dictionary<string, string> GetSettings(string group)
        {
            return ConfigurationManager.GetSettings(group);
        }

        public void SetSetting(string group, string item, string value, bool? secureIfCreating)
        {
            var secureChoice = secureIfCreating.If3State(ConfigurationManager.SecureSetting.ExistingOrYes, ConfigurationManager.SecureSetting.ExistingOrNo, ConfigurationManager.SecureSetting.ExistingOrAuto);
            ConfigurationManager.SetSetting(group, item, secureChoice, value);
        }

        public string GetServerPath(string item, string sub1, string sub2, string sub3)
        {
            return ConfigurationManager.GetServerPath(item, sub1, sub2, sub3);
        }

        public Dictionary<string, int> GetActivationCountables()
        {
            return ConfigurationManager.GetActivationCountables();
        }

        public Dictionary<string, string> GetActivationDescriptives()
        {
            return ConfigurationManager.GetActivationDescriptives();
        }

        public Dictionary<string, bool> GetActivationFlags()
        {
            return ConfigurationManager.GetActivationFlags();
        }

        public Dictionary<string, DateTime> GetActivationDates()
        {
            return ConfigurationManager.GetActivationDates();
        }

        public string GetServiceVersion()
        {
            return Utils.FullDetailedVersionNumber;
        }

        public string GetServiceBuilt()
        {
            return Utils.BuiltDateTimeFormatted();
        }

        public SimpleMessage AddFilesForPatching(MultiFileMessage files)
        {
            // Success is set up front and never changed, so a failure surfaces as an exception,
            // possibly after earlier files have already been written.
            SimpleMessage rc = new SimpleMessage { Success = true };
            string cachePath = ConfigurationManager.GetServerPath("Patches", null, null, null);
            foreach (MultiFileMessage.FileWithContent file in files.FileContents)
            {
                //Directory must be present and staff should add a hash on the front of original to Move into Main Folder(s)
                string hash = Utils.MakeHash(file.FileContent, 16);
                // Only the folder of the resolved path is kept, so the hash can go in front of the
                // bare file name, e.g. "bin/app.dll" is written as the hash plus "app.dll" in the
                // cache's bin folder.
                string fullFolder = Path.GetDirectoryName(ResolveWithinFolder(cachePath, file.TargetFileName));
                string fullname = hash + Path.GetFileName(file.TargetFileName);
                file.WriteToDisk(Path.Combine(fullFolder, fullname));
            }
            return rc;
        }

        public SimpleMessage UpdateFilesImmediately(MultiFileMessage files)
        {
            // As in AddFilesForPatching, success is fixed at true and any failure surfaces as an
            // exception part way through the list.
            SimpleMessage rc = new SimpleMessage { Success = true };
            string home = ConfigurationManager.GetServerPath("Main", null, null, null);
            foreach (MultiFileMessage.FileWithContent file in files.FileContents)
            {
                file.WriteToDisk(ResolveWithinFolder(home, file.TargetFileName));
            }
            return rc;
        }

        private static string ResolveWithinFolder(string baseFolder, string relativeName)
        {
            // An empty base folder resolves against the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator stops a sibling such as "Main2" from passing the prefix check
            // against "Main".
            string rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
            // GetFullPath collapses ".." segments, so "..\x.dll" resolves above the root and fails
            // the check. An absolute relativeName replaces root in Path.Combine, so it also fails
            // unless it lies under the root.
            string full = Path.GetFullPath(Path.Combine(root, relativeName));
            if (!full.StartsWith(rootWithSeparator, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Target file name must stay within the destination folder.", nameof(relativeName));
            }
            return full;
        }

        public override object InitializeLifetimeService()
        {

            return null;
        }
    }
}
