/*
 * Builds a complete model into the ModelTemp folder by merging bespoke files and then either
 * rebuilding components or reusing the current ModelNext output, and on success moves ModelTemp
 * into place as ModelNext. HasMetadataChanged decides between the two paths by hashing the enabled
 * projects' check values and comparing them, together with the standard metadata check, against
 * the check files saved in ModelNext. A rebuild saves fresh check files into ModelTemp, so the
 * next run finds no change unless the metadata moves again. The shared build log collects output
 * from every stage and is written into the folder before promotion.
 */
using Pegasus.Opera3SE.Bespoke;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.DataConnector;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Modules;
using Pegasus.Opera3SE.SPT;
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Server command exported for discovery; Execute runs every stage in order and IsAvailable
    /// always returns true.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Bespoke.Combine", Description = "Combine all standard + bespoke into a model folder.", Author = "Pegasus",
        AllowCallerRoles = "*", AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async", AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false, AllowWhenNotActivated = false)]

    internal sealed class Cmd_Bespoke_Combine : IServerCommand
    {
        /// <summary>
        /// Build log handed to BespokeBuilder and AssemblyCreator, reset at the start of each
        /// Execute and saved as OverallLog.txt in the built folder.
        /// </summary>
        private StringBuilder _buildLog;

        /// <summary>
        /// Returns a SimpleMessage whose Success decides promotion; any exception is caught,
        /// reported as a failure, and leaves ModelNext untouched because promotion is the last step
        /// inside the try.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage successResult = new SimpleMessage { Success = true };
            _buildLog = new StringBuilder();

            NamedStringsMessage requestDetails = details as NamedStringsMessage;
            // The flag forces the rebuild path even when the check values match.
            bool forceFullRebuild = requestDetails["ForceFullRebuild"].IsTrue();

            // All building happens in ModelTemp, and ModelNext is only replaced once the whole
            // build has succeeded.
            string initialTarget = ConfigurationManager.GetServerPath("ModelTemp");
            string finalTarget = ConfigurationManager.GetServerPath("ModelNext");

            try
            {
                // The merge of standard and bespoke files runs on both paths, before the change
                // check.
                BespokeBuilder builder = new BespokeBuilder(_buildLog);
                builder.TargetPath = initialTarget;

                coreObjects.Logging.WriteInfo("Copying and merging files from bespoke folders into ModelTemp");
                builder.MakeModelFolder();
                coreObjects.Logging.WriteInfo("File actions completed");

                string successCheck = String.Empty;
                // successCheck receives the freshly computed bespoke hash, which is saved as
                // bespoke_check.txt only after a rebuild.
                bool bespokeChanged = HasMetadataChanged(finalTarget, out successCheck);

                if (bespokeChanged || forceFullRebuild)
                {
                    if (bespokeChanged) { coreObjects.Logging.WriteInfo("Metadata has changed since last build. Components must be rebuilt"); }
                    if (forceFullRebuild) { coreObjects.Logging.WriteInfo("Component rebuild has been forced"); }

                    // Rebuild path: the creator collects standard layer folders first, then each
                    // enabled bespoke project's DataDictionary folder.
                    AssemblyCreator assemblyBuilder = new AssemblyCreator(_buildLog);

                    // Add standard source folders

                    string pegasusMetadataBase = ConfigurationManager.GetServerPath("Metadata");

                    foreach (MetadataLayer layer in MetadataStack.GetList())
                    {
                        coreObjects.Logging.WriteInfo("Adding standard metadata for " + layer.LayerName);
                        assemblyBuilder.SourcePaths.Add(Path.Combine(pegasusMetadataBase, layer.SourceFolder));
                    }

                    // Add bespoke source folders

                    string bespokeSourceBase = BespokeUtils.GetBespokeSourceBase();

                    using (ServiceCoreContext coreContext = EFManager.GetServiceCoreContext())
                    {
                        // A project counts only when its DataDictionary holds a Databases
                        // subfolder; other enabled projects add no metadata source.
                        foreach (BespokeProject project in BespokeUtils.GetEnabledSourceProjects(coreContext))
                        {
                            string metadataRoot = Path.Combine(bespokeSourceBase, project.ProjectCodeForIO, "DataDictionary");

                            // If no datbases folder then skip this

                            if (Directory.Exists(Path.Combine(metadataRoot, "Databases")))
                            {
                                coreObjects.Logging.WriteInfo("Adding bespoke metadata for project " + project.ProjectCode + " (" +project.ProjectName + " by " + project.AuthorName + ")");
                                assemblyBuilder.SourcePaths.Add(metadataRoot);
                            }
                        }
                    }

                    // Create model

                    assemblyBuilder.TargetPath = initialTarget;
                    // The creator reports progress through the request header, so async callers
                    // see progress during the long Create call.
                    assemblyBuilder.SetProgressClient(header, coreObjects);

                    coreObjects.Logging.WriteInfo("Starting creation of components. This may take a while");
                    bool success = assemblyBuilder.Create();

                    if (success)
                    {
                        // With no DataConnector licence key, the DataConnector folder is copied
                        // over from ModelNext instead of using the newly built one.
                        if (String.IsNullOrEmpty(DataConnectorLicenceUtils.GetDataConnectorLicenceKey(false)))
                        {
                            // Copy DataConnector files from Next model folder (unaltered by any customisation)
                            CopyFolder(finalTarget, initialTarget, "DataConnector");
                        }

                        coreObjects.Logging.WriteInfo("Components created");
                    }
                    else
                    {
                        coreObjects.Logging.WriteError("Error(s) during creation of components: " + assemblyBuilder.LastLineOfLog);
                    }

                    successResult.Success = success;
                    // The creator's last log line becomes the reply text, whether the build
                    // succeeded or failed.
                    successResult.MessageText = assemblyBuilder.LastLineOfLog;

                    coreObjects.Logging.WriteInfo("Transferring metadata hashes");

                    // Save standard + bespoke pegasus_check

                    File.Copy(Path.Combine(pegasusMetadataBase, "pegasus_check.txt"), Path.Combine(initialTarget, "pegasus_check.txt"));
                    // Saving the hash computed earlier makes the next HasMetadataChanged compare
                    // equal if nothing changes.
                    File.WriteAllText(Path.Combine(initialTarget, "bespoke_check.txt"), successCheck);
                }
                else
                {
                    // Reuse path: the listed folders and check files come from ModelNext, so the
                    // new ModelTemp matches the last good build plus the merged bespoke files.
                    coreObjects.Logging.WriteInfo("No metadata changes since last build. Reusing components from current ModelNext folder");
                    _buildLog.AppendLine("No metadata changes. Reusing existing model.");

                    // Copy all folders not affected by the bespoke database dictionary

                    CopyFolder(finalTarget, initialTarget, "ClientSupportFiles");
                    CopyFolder(finalTarget, initialTarget, "DatabaseHealthChecker");
                    CopyFolder(finalTarget, initialTarget, "DatabaseSchemaUpdater");
                    CopyFolder(finalTarget, initialTarget, "DataConnector");
                    CopyFolder(finalTarget, initialTarget, "Documentation");
                    CopyFolder(finalTarget, initialTarget, "OperaORM");
                    CopyFolder(finalTarget, initialTarget, "ServerSupportFiles");

                    // pegasus_check and bespoke_check

                    if (File.Exists(Path.Combine(finalTarget, "buildlog.txt")))
                    {
                        // Each copied file is skipped when ModelNext lacks it; a missing
                        // bespoke_check.txt then makes the next run detect a change.
                        File.Copy(Path.Combine(finalTarget, "buildlog.txt"), Path.Combine(initialTarget, "buildlog.txt"));
                    }

                    if (File.Exists(Path.Combine(finalTarget, "bespoke_check.txt")))
                    {
                        File.Copy(Path.Combine(finalTarget, "bespoke_check.txt"), Path.Combine(initialTarget, "bespoke_check.txt"));
                    }

                    if (File.Exists(Path.Combine(finalTarget, "pegasus_check.txt")))
                    {
                        File.Copy(Path.Combine(finalTarget, "pegasus_check.txt"), Path.Combine(initialTarget, "pegasus_check.txt"));
                    }

                    successResult.MessageText = "Reused existing model";
                    successResult.Success = true;
                }

                // Each listed folder is created if absent and given an empty.txt when it holds no
                // files, so none of them ends up empty.
                coreObjects.Logging.WriteInfo("Creating dummy files (as required)");

                CreateDummyFile(initialTarget, @"ClientBespokeFiles\Classes");
                CreateDummyFile(initialTarget, @"ClientBespokeFiles\Data");
                CreateDummyFile(initialTarget, @"ClientBespokeFiles\Other");
                CreateDummyFile(initialTarget, "ServerCommands");
                CreateDummyFile(initialTarget, "ServerReports");
                CreateDummyFile(initialTarget, "ReportDefinitions");

                _buildLog.AppendLine("----");
                _buildLog.AppendLine("Build completed");
                // The log is written before promotion, so it moves into ModelNext with the rest of
                // the folder, or stays in ModelTemp when the build fails.
                File.WriteAllText(Path.Combine(initialTarget, "OverallLog.txt"), _buildLog.ToString());

                if (successResult.Success)
                {
                    coreObjects.Logging.WriteInfo("Promoting ModelTemp folder to ModelNext");
                    // Promotion replaces ModelNext only when Success is true; after a failure
                    // ModelTemp is left for inspection.
                    PromoteFolder(initialTarget, finalTarget);
                }
                else
                {
                    coreObjects.Logging.WriteError("Problem creating model. ModelTemp is being kept for diagnostic purposes");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the stages above lands here, so promotion never runs after a
                // failed step.
                successResult.Success = false;
                successResult.MessageText = "Problem creating model: " + ex.Message;
                coreObjects.Logging.WriteError("Problem creating model", ex);
            }

            if (successResult.Success)
            {
                coreObjects.Logging.WriteInfo("Bespoke.Combine passed");
            }

            // Send notification message

            if (header.RunMode == "Async")
            {
                // Only async runs get a progress message; it carries the same success flag and
                // text as the returned result.
                coreObjects.InternalMessaging.SendProgress(
                    header,
                    new ProgressMessage
                    {
                        Success = successResult.Success,
                        Failed = !successResult.Success,
                        MessageText1 = successResult.MessageText
                    }, 
                    false);
            }

            return successResult;
        }

        /// <summary>
        /// Returns true when the bespoke hash differs from ModelNext's bespoke_check.txt, or when
        /// the standard Metadata pegasus_check.txt differs from ModelNext's copy; the bespoke hash
        /// is passed out through calculatedFromContext.
        /// </summary>
        private bool HasMetadataChanged(string nextFolder, out string calculatedFromContext)
        {
            SHA256Managed sha = new SHA256Managed();
            ByteStream allData = new ByteStream();

            byte[] calculatedHashBytes = new byte[0];

            // SourceCheck files

            string bespokeSuccessCheckFile = Path.Combine(nextFolder, "bespoke_check.txt");
            string pegasusSuccessCheckFile = Path.Combine(nextFolder, "pegasus_check.txt");
            string pegasusUpdatedCheckFile = Path.Combine(ConfigurationManager.GetServerPath("Metadata"), "pegasus_check.txt");

            using (ServiceCoreContext coreContext = EFManager.GetServiceCoreContext())
            {
                foreach (BespokeProject project in BespokeUtils.GetEnabledSourceProjects(coreContext))
                {
                    // Check values that are null, or whose Length is one or less, add nothing to
                    // the hashed data.
                    if (project.Check?.Length > 1)
                    {
                        allData.Append(project.Check);
                    }
                }

                // The check values of all enabled projects are hashed together as one SHA-256
                // digest, in the order the projects are listed.
                calculatedHashBytes = sha.ComputeHash(allData.GetContentsAndClear());
            }

            // The hex digest is used only when allData reports a length above zero; otherwise the
            // marker "x" is used, the same marker that stands for a missing check file below, so
            // those cases compare equal.
            string hexStringHash = allData.Length > 0 ? HexStringFromBytes(calculatedHashBytes) : "x";

            string successCheck = File.Exists(bespokeSuccessCheckFile) ? File.ReadAllText(bespokeSuccessCheckFile).Trim() : "x";
            // The standard check file in Metadata is read without an existence test, so a missing
            // file raises an exception that Execute catches as a failure.
            string pegasusCheck = File.ReadAllText(pegasusUpdatedCheckFile).Trim();

            string nextSuccessCheck = File.Exists(pegasusSuccessCheckFile) ? File.ReadAllText(pegasusSuccessCheckFile).Trim() : "x";

            calculatedFromContext = hexStringHash;

            // Example: saved bespoke "x" with no project check data gives "x", which is equal, so
            // only a changed pegasus_check triggers a rebuild.
            return (hexStringHash != successCheck || pegasusCheck != nextSuccessCheck);
        }

        /// <summary>
        /// Copies every file under sourceBase\folderName into the same relative path under
        /// targetBase, including files in subfolders.
        /// </summary>
        private void CopyFolder(string sourceBase, string targetBase, string folderName)
        {
            string current = Path.Combine(sourceBase, folderName);
            string final = Path.Combine(targetBase, folderName);

            Utils.SafeCreateDirectory(final);

            foreach (string file in Directory.GetFiles(current, "*.*", SearchOption.AllDirectories))
            {
                // The target path is formed by swapping the source folder prefix for the target
                // folder, so C:\Next\Docs\a\b.txt becomes C:\Temp\Docs\a\b.txt.
                string dest = file.Replace(current, final);

                Utils.SafeCreateDirectory(dest, true);
                File.Copy(file, dest);
            }
        }

        /// <summary>
        /// Renders each byte as two uppercase hex digits, so a SHA-256 digest of 32 bytes becomes
        /// 64 characters; byte 0x0A gives "0A".
        /// </summary>
        private string HexStringFromBytes(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();

            foreach (var b in bytes)
            {
                var hex = b.ToString("X2");
                sb.Append(hex);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Guarantees that the folder exists and contains at least one file, checking subfolders
        /// too before adding empty.txt.
        /// </summary>
        private void CreateDummyFile(string initialTarget, string relativePath)
        {
            string dest = Path.Combine(initialTarget, relativePath);

            if (!Directory.Exists(dest))
            {
                Directory.CreateDirectory(dest);
            }

            if (Directory.GetFiles(dest, "*.*", SearchOption.AllDirectories).Length == 0)
            {
                File.WriteAllText(Path.Combine(dest, "empty.txt"), String.Empty);
            }
        }

        /// <summary>
        /// Deletes any existing finalTarget, then renames initialTarget to it, retrying the move
        /// when it throws.
        /// </summary>
        private static void PromoteFolder(string initialTarget, string finalTarget)
        {
            if (Directory.Exists(finalTarget))
            {
                Directory.Delete(finalTarget, true);
            }

            bool success = false;
            // Five attempts with 500 ms pauses between them: four failures wait 2 seconds in
            // total, and the fifth failure rethrows the exception.
            int attempts = 5;

            while (!success)
            {
                try
                {
                    Directory.Move(initialTarget, finalTarget);
                    success = true;
                }
                catch
                {
                    attempts--;

                    if (attempts == 0)
                    {
                        throw;
                    }

                    // The pause comes after a failed attempt only, never after the final one,
                    // since that one rethrows.
                    Thread.Sleep(500);
                }
            }
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
