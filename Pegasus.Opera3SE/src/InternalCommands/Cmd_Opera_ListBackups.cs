/*
 * Lists the backup archives kept for one Opera system and reports the first line of each archive's
 * summary. The system number comes from TargetSystemId, then SystemNumber, then 0. The folder
 * Backup/Sys_N under the fixed data path is made ready, and every top-level Backup*.zip in it is
 * opened. Each archive with a summary.txt adds a line of the form name>summary to the reply text.
 * In Async mode the same result is also pushed as a progress message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
    Name = "Opera.ListBackups",
    Description = "Return list of backups within a system",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "Opera,Core",
    AllowRunModes = "Sync,Async",
    AllowDetailTypes = "NamedStringsMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]

    internal sealed class Cmd_Opera_ListBackups : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage ret = new SimpleMessage();
            ret.Success = true;
            NamedStringsMessage request = details as NamedStringsMessage;

            StringBuilder sb = new StringBuilder();

            // A missing TargetSystemId falls back to SystemNumber and then to system 0. A value
            // that is present but not numeric makes int.Parse throw.
            int systemNumber = int.Parse(request.GetItem("TargetSystemId") ?? request.GetItem("SystemNumber") ?? "0");

            string settingsPath = ConfigurationManager.Opera.GetFixedDataPath();
            string backupPath = Path.Combine(settingsPath, "Backup", string.Format("Sys_{0}", systemNumber));

            // The folder is made ready before GetFiles enumerates it, so a system with no backups
            // yet gives an empty list.
            Utils.SafeCreateDirectory(backupPath);

            string[] files = Directory.GetFiles(backupPath, "Backup*.zip", System.IO.SearchOption.TopDirectoryOnly);

            foreach (string file in files)
            {
                try
                {
                    using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Read))
                    {
                        ZipArchiveEntry ze = zip.GetEntry("summary.txt");
                        if (ze != null)
                        {
                            using (StreamReader reader = new StreamReader(ze.Open()))
                            {
                                // Only the first line of summary.txt is used. For example,
                                // Backup_1.zip whose summary starts "[A,B]" adds the line
                                // "Backup_1>[A,B]".
                                string companies = reader.ReadLine();
                                sb.AppendLine($"{Path.GetFileNameWithoutExtension(file)}>{companies}");
                                coreObjects.Logging.WriteDebug($"Identified backup file {Path.GetFileName(file)} containing {companies}");
                            }
                        }
                        else
                        {
                            coreObjects.Logging.WriteDebug($"{Path.GetFileName(file)} does not appear to be a valid backup - No summary of contents found");
                        }
                    }
                }
                catch 
                {
                    // Any failure to open or read an archive is logged and that file is skipped,
                    // so one bad zip does not stop the rest of the listing.
                    coreObjects.Logging.WriteWarn($"{Path.GetFileName(file)} does not appear to be a valid backup - Unable to read zip file");
                }
            }

            // The reply holds one line per archive that has a summary, and is empty when there are
            // none.
            ret.MessageText = sb.ToString();

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage()
                {
                    Success = ret.Success,
                    Failed = !ret.Success,
                    MessageText1 = ret.MessageText
                });
            }

            return ret;
        }

        public bool IsAvailable() => true;
    }

}
