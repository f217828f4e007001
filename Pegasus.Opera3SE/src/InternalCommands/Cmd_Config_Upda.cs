/*
 * Validates a demo company backup zip named by the caller and copies it into the server's
 * Backup\Sys_0 folder, where it can later be restored. Execute dispatches on the UploadType item,
 * and only "DemoCompanyOnly" leads to ProcessDemoCompanyOnly. That method checks the file name
 * against the running assembly's product version and checks that the file exists. It then opens
 * the zip into the shared _zip field and reads summary.txt through ReadSummary and ReadEntry to
 * learn which companies the zip holds. The file is copied only when that list is exactly Z, and
 * each failed check comes back as an unsuccessful SimpleMessage rather than an exception.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.Logging;
using System.Xml.Serialization;
using System.IO;
using System.Data.SqlTypes;
using Pegasus.Opera3SE.DataDictionaryHelper;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO.Compression;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.CompanyUpload",
                   Description = "Uploads demo company data to backup folder for restore",
                   AllowCallerRoles = "*",
                   AllowUserTypes = "Core",
                   AllowRunModes = "Sync",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_Upda : IServerCommand
    {
        /// <summary>
        /// Open archive shared by ProcessDemoCompanyOnly and ReadEntry; it is valid only inside the
        /// using block in ProcessDemoCompanyOnly, which disposes it once summary.txt has been read.
        /// </summary>
        private ZipArchive _zip;

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Prepare the response message
            SimpleMessage response = new SimpleMessage
            {
                Success = true,
            };

            // Process based on the cast type
            NamedStringsMessage convDetails = details as NamedStringsMessage;

            // Get input values
            string uploadType = convDetails.GetItem("UploadType");

            // An empty or missing UploadType marks failure but does not return early; since it
            // cannot equal "DemoCompanyOnly", the failure response falls through unchanged. Any
            // other non-empty value returns the initial successful response with no text.
            if (string.IsNullOrEmpty(uploadType))
            {
                response.Success = false;
                response.MessageText = "UploadType must be provided.";
            }

            if (uploadType == "DemoCompanyOnly")
            {
                response = ProcessDemoCompanyOnly(convDetails);
            }

            // Done
            return response;
        }

        public bool IsAvailable()
        {
            // Other cores or logs might need to send request to the server
            return true;
        }

        private SimpleMessage ProcessDemoCompanyOnly(NamedStringsMessage parameters)
        {
            // Prepare the response message
            SimpleMessage response = new SimpleMessage
            {
                Success = true,
            };

            // Get input values
            string zipFileSource = parameters.GetItem("ZipFileSource");

            if (string.IsNullOrEmpty(zipFileSource))
            {
                response.Success = false;
                response.MessageText = "Source file must be provided.";
            }
            else
            {
                // Check file name
                string checkFile = "backup_demo_V{0}.zip";
                string currentVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
                int lastPointPos = currentVersion.LastIndexOf(".");

                if (lastPointPos > 0)
                {
                    currentVersion = currentVersion.Substring(0, lastPointPos).Replace(".", "_");
                }

                checkFile = string.Format(checkFile, currentVersion);

                // The match ignores case and looks only at the end of the path, so the file may
                // sit in any folder as long as its name ends with the expected pattern.
                if (!zipFileSource.ToLower().EndsWith(checkFile.ToLower()))
                {
                    response.Success = false;
                    response.MessageText = $"The demonstration company backup filename must be in the format {checkFile}.";
                }
                else if (!File.Exists(zipFileSource))
                {
                    response.Success = false;
                    response.MessageText = $"File {zipFileSource} does not exists.";
                }
                else
                {
                    // Only the bare file name is kept; it becomes the name of the copy in the
                    // backup folder.
                    string targetFile = new FileInfo(zipFileSource).Name;
                    string demoFolder = string.Empty;

                    // The summary must be read while the archive is open; demoFolder keeps the
                    // company letters after the using block disposes _zip.
                    using (_zip = ZipFile.Open(zipFileSource, ZipArchiveMode.Read))
                    {
                        string summary = ReadSummary();
                        // A summary listing [Z] yields "Z" and passes the check below. [A,Z]
                        // yields "AZ" and a missing list yields "", and both are rejected, because
                        // only the single letter Z (in either case) is accepted.
                        demoFolder = GetCompaniesFromSummary(summary);
                    }

                    // Only company Z allowed
                    if (demoFolder.Length > 1 || demoFolder.ToUpper() != "Z")
                    {
                        response.Success = false;
                        response.MessageText = "The demonstration company backup file is invalid because it includes other files.";
                    }
                    else
                    {
                        // Proceed to target the unzipped folder
                        string sys_id = Configuration.ConfigurationManager.GetSetting("Opera.Folders", "FixedDynamic") + "\\Backup\\Sys_0\\";
                        // The target is the FixedDynamic folder setting plus Backup\Sys_0, joined
                        // with the source's file name.
                        string targetPath = Path.Combine(sys_id, targetFile);

                        // Compared without regard to case, so a file already in the backup folder
                        // is never copied onto itself.
                        if (zipFileSource.ToLower() == targetPath.ToLower())
                        {
                            response.Success = false;
                            response.MessageText = $"The source path and target path cannot be the same.";
                        }
                        else
                        {
                            // Do the copy
                            File.Copy(zipFileSource, targetPath, true);

                            // On success the message text carries the full path of the copy. The
                            // copy overwrites, so an existing backup with the same name is
                            // replaced.
                            response.MessageText = $"{targetPath}";
                        }
                    }
                }
            }

            // Done
            return response;
        }

        private string ReadSummary()
        {
            // The company list is read from this fixed text entry inside the archive.
            return ReadEntry("summary.txt");
        }

        private string ReadEntry(string entryName)
        {
            // Relies on _zip being open, so this may only be called inside the using block in
            // ProcessDemoCompanyOnly; the whole entry is returned as one string.
            ZipArchiveEntry entry = _zip.GetEntry(entryName);
            using (StreamReader reader = new StreamReader(entry.Open()))
            {
                return reader.ReadToEnd();
            }
        }

        private string GetCompaniesFromSummary(string summary)
        {
            // Takes the text after the first '[' and before the following ']' and strips the
            // commas, so "Companies [A,Z]" gives "AZ". With the ReturnEmptyString option, a
            // missing delimiter yields an empty string.
            return summary.AfterFirst('[', DelimiterNotFoundOption.ReturnEmptyString).BeforeFirst(']', DelimiterNotFoundOption.ReturnEmptyString).Replace(",", string.Empty);
        }

    }
}
