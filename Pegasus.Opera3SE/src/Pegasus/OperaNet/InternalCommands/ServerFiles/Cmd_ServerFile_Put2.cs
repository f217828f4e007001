/*
 * Server command that writes the files in a multipart request into a configured file area. The
 * "control" part supplies the area, the system number, the company code and option flags, and the
 * "files" part supplies the contents. ConfigurationManager.FileAreas turns these into base
 * directories, and each file is written under the first one. Any target path that resolves outside
 * that directory is refused. In Async run mode a progress message is also sent before success is
 * returned.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;

namespace Pegasus.OperaNet.InternalCommands.ServerFiles
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(
		Name = "ServerFile.Put2",
		Description = "Put files on to Server",
		Author = "Pegasus",

		AllowCallerRoles = "ClientDLL",
		AllowUserTypes = "Core",
		AllowRunModes = "Sync,Async",

		AllowDetailTypes = "MultiPartMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false
		)]
	sealed class Cmd_ServerFile_Put2 : IServerCommand
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			MultiPartMessage req = details as MultiPartMessage;

			// Extract control information
			MultiPartMessage.Part controlPart = (details as MultiPartMessage).Parts.First(p => p.CommandName == "control");
			NamedStringsMessage control = controlPart.Details as NamedStringsMessage;

			// Extract files from the part named 'files'
			MultiPartMessage.Part filesPart = req.Parts.First(p => p.CommandName == "files");
			MultiFileMessage fileContents = filesPart.Details as MultiFileMessage;

			string area = control.GetItem("Area");
			string systemNumber = control.GetItem("SystemNumber");
			string companyCode = control.GetItem("CompanyCode");
			string options = control.GetItem("Options") ?? string.Empty;

			var defaultOnly = options.Contains("DefaultOnly");
			var customOnly = options.Contains("CustomOnly");
			var companyOnly = options.Contains("CompanyOnly");
			// This is true unless the options contain "KeepExisting", and it is passed as the
			// overwrite flag, so existing files are replaced by default.
			var keepExisting = !options.Contains("KeepExisting");

			// A non-numeric SystemNumber makes int.Parse throw a FormatException.
			int? systemNo = systemNumber != null ? int.Parse(systemNumber) : (int?)null;

			// Later checks win: with both "DefaultOnly" and "CompanyOnly" set, areaKind ends as
			// "Company". It stays null when no flag is present.
			string areaKind = null;
			if (defaultOnly) areaKind = "Standard";
			if (customOnly) areaKind = "Custom";
			if (companyOnly) areaKind = "Company";

			var baseDirs = ConfigurationManager.FileAreas.GetAreaPath(area, systemNo, companyCode, areaKind);
			
			foreach (var item in fileContents.FileContents)
			{
				// The area is checked per file. An unsupported area throws on the first file,
				// before anything is written, while an empty file list succeeds.
				if (area == "Company" || area == "Common" || area == "Reports" || area == "Labels" || area == "RepMisc")
				{
					SaveFile(item, baseDirs, keepExisting);
				}
				else
				{
					throw new NotSupportedException();
				}
			}

			SimpleMessage response = new SimpleMessage { Success = true };
			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = response.Success, Failed = !response.Success, MessageText1 = response.MessageText }, false);
			}

			return response;
		}

		private static void SaveFile(MultiFileMessage.FileWithContent contents, List<string> basePaths, bool alwaysOverwrite)
		{
			// Only the first base path is used, and an empty entry falls back to the current
			// directory.
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(basePaths[0]) ? Directory.GetCurrentDirectory() : basePaths[0]);
			string targetFile = Path.GetFullPath(Path.Combine(basePath, contents.TargetFileName));
			// The trailing separator stops a sibling folder from passing the prefix test: with
			// base "C:\Area", the path "C:\AreaX\f.txt" does not start with "C:\Area\".
			string baseWithSeparator = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
			if (!targetFile.StartsWith(baseWithSeparator, StringComparison.OrdinalIgnoreCase))
			{
				throw new UnauthorizedAccessException("Target file is outside the file area: " + contents.TargetFileName);
			}

			SafeSaveFile(contents, alwaysOverwrite, targetFile);
		}

		private static void SafeSaveFile(MultiFileMessage.FileWithContent contents, bool alwaysOverwrite, string targetFile = null)
		{
			string destPath = targetFile ?? contents.TargetFileName;
			// Creates any missing parent folders of the target and does nothing if they already
			// exist.
			Directory.CreateDirectory(Path.GetDirectoryName(destPath));
			if (alwaysOverwrite || !File.Exists(destPath))
			{
				contents.WriteToDisk(destPath);
			}
		}

		public bool IsAvailable()
		{
			return true;
		}
	}
}
