/*
 * Installs or updates a bespoke project from uploaded files, which may arrive as one zip archive
 * that is expanded first. A summary.txt among them gives the project code, author, name, check,
 * version, dependencies, contact and a description spread over the remaining lines. An existing
 * project's folder is cleared, every file that resolves inside the folder is written there, the
 * check value is recomputed when a DataDictionary folder is present, and the project row is
 * inserted or updated. The outcome is returned and, for async runs, also sent as a progress
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Pegasus.Opera3SE.Bespoke;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(
		Name = "Bespoke.UploadProject",
		Description = "Upload a bespoke project onto the server.",
		Author = "Pegasus",
		AllowCallerRoles = "*",
		AllowUserTypes = "Core",
		AllowRunModes = "Sync,Async",
		AllowDetailTypes = "MultiFileMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_Bespoke_UploadProject : IServerCommand
	{
		/// <summary>
		/// Set at the start of each Execute call and used by the helpers, so they must only run
		/// after it is assigned.
		/// </summary>
		private ICoreLogging _log;

		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var response = new SimpleMessage { Success = true };
			_log = coreObjects.Logging;
			var filesIn = (details as MultiFileMessage).FileContents;

			// Handle zip files
			if (filesIn.Count == 1)
			{
				// Only a single upload ending in .zip, in any letter case, is expanded; several
				// files are used as sent.
				if (filesIn[0].TargetFileName.ToLower().EndsWith(".zip"))
				{
					filesIn = ExpandZip(filesIn[0].FileContent);
				}
			}

			response = ProcessBespokeFromFiles(filesIn);

			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = response.Success, Failed = !response.Success, MessageText1 = response.MessageText });
			}

			return response;
		}

		private SimpleMessage ProcessBespokeFromFiles(List<MultiFileMessage.FileWithContent> files)
		{
			var response = new SimpleMessage { Success = true };

			if (files.Exists(f => f.TargetFileName.ToLower() == "summary.txt"))
			{
				// Splitting on \n alone leaves any \r at the end of each line, which Trim removes
				// from the single-line fields.
				var details = Encoding.UTF8.GetString(files.First(f => f.TargetFileName.ToLower() == "summary.txt").FileContent).Split("\n".ToCharArray());
				// Seven fixed lines plus at least one for the description are required; a blank
				// description falls back to the name and author below.
				if (details.Length >= 8)
				{
					var projectCode = details[0].Trim();
					var author = details[1].Trim();
					var name = details[2].Trim();
					var check = details[3].Trim();
					var version = details[4].Trim();
					var depend = details[5].Trim();
					var contact = details[6].Trim();
					var desc = string.Join("\n", details, 7, details.Length - 7).Trim();

					if (string.IsNullOrEmpty(desc))
					{
						desc = name + " from " + author;
					}

					// A code of "-" or any two-character code is replaced by a generated one:
					// "|author|name|" is hashed with SHA-256 and the first 16 hex digits are kept,
					// so the same author and name always give the same "prj:" code.
					if (projectCode == "-" || projectCode.Length == 2)
					{
						projectCode = "|" + author + "|" + name + "|";
						using (var hasher = new SHA256Managed())
						{
							projectCode = "prj:" + HexStringFromBytes(hasher.ComputeHash(Encoding.UTF8.GetBytes(projectCode))).Substring(0, 16);
						}
					}

					var bespokePath = ConfigurationManager.Opera.GetBespokePath(projectCode);
					var isNew = false;

					using (var serverCore = new ServiceCoreContext())
					{
						var project = serverCore.BespokeProjects.FirstOrDefault(p => p.ProjectCode == projectCode);
						if (project == null)
						{
							// New projects go after the highest sequence; with no projects,
							// DefaultIfEmpty yields 0, so the first one gets 1.
							var seq = serverCore.BespokeProjects.Select(p => p.Sequence).DefaultIfEmpty(0).Max() + 1;
							project = new BespokeProject { ProjectCode = projectCode, Sequence = seq, Enabled = true };
							isNew = true;
						}
						else
						{
							// Only an existing project's folder is remade, so old files do not
							// survive an update; a new project's folder is not cleared first.
							SafeRemakeDirectory(bespokePath);
						}

						project.AuthorName = author;
						project.Check = check;
						project.Contact = contact;
						project.Dependencies = depend;
						project.Description = desc;
						project.ProjectName = name;
						project.Version = version;

						foreach (var file in files)
						{
							// Zip entry names use forward slashes, so they are turned into
							// backslashes before being combined with the folder path.
							var whereTo = file.TargetFileName.Replace('/', '\\');

							// Resolving the full path catches names with ".." segments that would
							// land outside the project folder; such files are skipped rather than
							// failing the upload.
							if (!IsInsideFolder(bespokePath, Path.Combine(bespokePath, whereTo)))
							{
								_log.WriteWarn("Skipping file outside the bespoke project folder during bespoke upload");
								continue;
							}

							// A trailing backslash marks a directory entry, such as the empty
							// entries ExpandZip makes for zip folders, so only a folder is
							// created.
							if (whereTo.EndsWith("\\"))
							{
								Utils.SafeCreateDirectory(Path.Combine(bespokePath, whereTo), false);
							}
							else
							{
								file.WriteToDisk(Path.Combine(bespokePath, whereTo));
							}
						}

						if (Directory.Exists(Path.Combine(bespokePath, "DataDictionary")))
						{
							var versChk = new VersionChecker();
							// This overwrites the check value from the summary, using the files
							// just written.
							project.Check = versChk.MakeKeyFromFolder(Path.Combine(bespokePath, "DataDictionary"), null);
						}

						if (isNew)
						{
							serverCore.BespokeProjects.Add(project);
						}

						serverCore.SaveChanges();
					}
				}
				else
				{
					response.Success = false;
					response.MessageText = "Bespoke project summary file is incomplete.";
				}
			}
			else
			{
				response.Success = false;
				response.MessageText = "Bespoke project does not contain a summary file.";
			}

			return response;
		}

		private static bool IsInsideFolder(string baseFolder, string target)
		{
			// The added separator stops a sibling folder that shares a prefix, such as Proj10
			// against Proj1, from counting as inside.
			var basePath = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
			var fullTarget = Path.GetFullPath(target);
			return fullTarget.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		private void SafeRemakeDirectory(string directory)
		{
			try
			{
				if (Directory.Exists(directory))
				{
					Directory.Delete(directory, true);
				}
				Directory.CreateDirectory(directory);
			}
			catch
			{
				_log.WriteWarn("Unable to remake directory during bespoke upload");
			}
		}

		private List<MultiFileMessage.FileWithContent> ExpandZip(byte[] fileContents)
		{
			var expanded = new List<MultiFileMessage.FileWithContent>();
			using (var mem = new MemoryStream(fileContents))
			{
				using (var archive = new ZipArchive(mem, ZipArchiveMode.Read))
				{
					foreach (var entry in archive.Entries)
					{
						// Entries that end in "/" or have an empty Name are folders and are added
						// with empty content.
						if (entry.FullName.EndsWith("/") == false && entry.Name != string.Empty)
						{
							using (var stream = entry.Open())
							{
								var newBuff = new byte[entry.Length];
								int pos = 0;
								// Stream.Read may return fewer bytes than requested, so reading
								// loops until the declared length is filled; a read of 0 before
								// then means the entry is truncated.
								while (pos < entry.Length)
								{
									var read = stream.Read(newBuff, pos, System.Convert.ToInt32(entry.Length) - pos);
									if (read == 0)
									{
										throw new InvalidDataException("Zip entry is shorter than its declared length.");
									}
									pos += read;
								}
								expanded.Add(new MultiFileMessage.FileWithContent(entry.FullName, newBuff));
							}
						}
						else
						{
							expanded.Add(new MultiFileMessage.FileWithContent(entry.FullName, new byte[0]));
						}
					}
				}
			}

			return expanded;
		}

		private string HexStringFromBytes(byte[] bytes)
		{
			var sb = new StringBuilder();
			foreach (var b in bytes)
			{
				// Each byte becomes two lowercase hex digits, so a 32-byte SHA-256 hash gives 64
				// characters.
				var hex = b.ToString("x2");
				sb.Append(hex);
			}
			return sb.ToString();
		}

		public bool IsAvailable()
		{
			return true;
		}
	}
}
