/*
 * Backs up one or more companies of one system into a single timestamped ZIP in that system's
 * backup folder. Execute locks every company first, then runs the main processing, and in a
 * finally block reopens the repositories and unlocks the companies so they are released even if
 * processing throws. For each company, the SQL database is set single-user, backed up to a
 * temporary .bak and set back to multi-user. The .bak, the SEQCO XML, the repository XML and any
 * folders chosen by flags are then added to the archive. The fields carry the ZIP, the progress
 * counters and the accumulated log and summary text between helper methods during one Execute
 * call.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Text;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(Name = "Opera.BackupCompanies",
		Description = "Backup one or more Opera Company databases",
		Author = "Pegasus",
		AllowCallerRoles = "ClientDLL",
		AllowUserTypes = "Opera,Core",
		AllowRunModes = "*",
		AllowDetailTypes = "NamedStringsMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_Opera_BackupCompanies : IServerCommand
	{
		private ICoreLogging _log;
		private ICoreInternalMessaging _messaging;
		private ICoreObjects _coreObjects;
		private CommonRequestHeader _header;
		/// <summary>
		/// Gathers each SQL statement and the SQL Server info messages it raises; these are written
		/// to the log once, at the end of main processing.
		/// </summary>
		private StringBuilder _sqlMessages = new StringBuilder();
		/// <summary>
		/// Holds one line per company (success or failure reason). It is written into summary.txt
		/// and is also returned as the failure text.
		/// </summary>
		private StringBuilder _summaryText = new StringBuilder();
		/// <summary>
		/// Set to the number of company codes plus one. The counter rises once per company and once
		/// more at completion, so for "AB" the bar goes 1, 2, then 3 of 3.
		/// </summary>
		private int _progressMax;
		private int _progressCounter;
		/// <summary>
		/// Open only inside BackupMainProcessing; every method that adds an archive entry depends
		/// on it being set.
		/// </summary>
		private ZipArchive _zip;
		/// <summary>
		/// Holds the key of the company currently being backed up, used in progress text.
		/// </summary>
		private string _companyDescription;

		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var namedStrings = (NamedStringsMessage)details;
			_log = coreObjects.Logging;
			_messaging = coreObjects.InternalMessaging;
			_header = header;
			_coreObjects = coreObjects;

			// TargetSystemId takes precedence over SystemNumber; int.Parse throws if the chosen
			// value is missing or not numeric.
			var systemNumber = int.Parse(namedStrings.GetItem("TargetSystemId") ?? namedStrings.GetItem("SystemNumber"));
			// Each character is one company code, so "AB" means companies A and B.
			var companyCodes = namedStrings.GetItem("CompanyCodes");
			var flags = (namedStrings.GetItem("Flags") ?? string.Empty).Trim();
			// A 14-digit local-time stamp, so backups of the same companies made in different
			// seconds get distinct file names.
			var timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
			var backupsFolder = Path.Combine(ConfigurationManager.Opera.GetFixedDataPath(), "Backup", $"Sys_{systemNumber}"); // folder per system
			// For system 1 and codes "AB", this gives Backup\Sys_1\Backup<timestamp>_AB.zip under
			// the fixed data path; the folder name uses the number unpadded.
			var backupFile = Path.Combine(backupsFolder, "Backup" + timestamp + "_" + companyCodes + ".zip");
			SimpleMessage resultMessage;
			_progressCounter = 0;
			_progressMax = companyCodes.Length + 1;

			// If any lock fails, neither main processing nor post actions run; the pre-checks have
			// already released the locks.
			resultMessage = BackupPreChecks(systemNumber, companyCodes);
			if (resultMessage.Success)
			{
				try
				{
					resultMessage = BackupMainProcessing(systemNumber, companyCodes, flags, backupsFolder, backupFile);
				}
				finally
				{
					// Runs even when main processing throws, so repository state is reset to
					// "Open" and the locks are released.
					BackupPostActions(systemNumber, companyCodes);
				}
			}
			else
			{
				resultMessage = FailResult("Could not lock companies before backup");
			}

			// Planned runs keep their log instead of letting it be discarded automatically.
			if (header.RunMode == "Planned")
			{
				_log.PreventLogAutoDiscard();
			}

			// Async callers also receive the final outcome as a progress message.
			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
				{
					Success = resultMessage.Success,
					Failed = !resultMessage.Success,
					MessageText1 = resultMessage.MessageText
				}, false);
			}

			return resultMessage;
		}

		/// <summary>
		/// Locks each company by key "C" + two-digit system + code, so system 1 and code "A" give
		/// "C01A". It stops at the first failure and then calls UnlockCompany for every code in the
		/// list.
		/// </summary>
		private SimpleMessage BackupPreChecks(int systemNumber, string companyCodes)
		{
			using (EFManager.GetServiceCoreContext())
			{
				SendProgress("Preparing for backup", null);

				var success = true;

				foreach (var ch in companyCodes.ToCharArray())
				{
					var companyKey = $"C{systemNumber:D2}{ch}";
					var result = _coreObjects.Databases.LockCompany(companyKey, 1000, "Backup");
					success &= result.Success;
					if (!success)
					{
						break;
					}
				}

				if (!success)
				{
					foreach (var ch in companyCodes.ToCharArray())
					{
						var companyKey = $"C{systemNumber:D2}{ch}";
						_coreObjects.Databases.UnlockCompany(companyKey);
					}
				}

				return new SimpleMessage(){Success = success};
			}
		}

		/// <summary>
		/// Resets every listed repository to state "Open" with no description, then unlocks every
		/// company key built as in the pre-checks.
		/// </summary>
		private void BackupPostActions(int systemNumber, string companyCodes)
		{
			using (var context = EFManager.GetServiceCoreContext())
			{
				ChangeRepositoryStatus(systemNumber, companyCodes, "Open", null, context);
				foreach (var ch in companyCodes.ToCharArray())
				{
					var companyKey = $"C{systemNumber:D2}{ch}";
					_coreObjects.Databases.UnlockCompany(companyKey);
				}
			}
		}

		private SimpleMessage BackupMainProcessing(int systemNumber, string companyCodes, string flags, string backupsFolder,
			string backupFile)
		{
			var result = new SimpleMessage {Success = true};
			var failedCoCodes = string.Empty;
			Utils.SafeCreateDirectory(backupsFolder);

			// ZIP all SEQCO data files into one archive
            using (_zip = ZipFile.Open(backupFile, ZipArchiveMode.Create))
            {
	            using (var context = EFManager.GetServiceCoreContext())
	            {
		            SendProgress("Preparing for backup", null);
		            // Marks every listed repository "Backup" before any per-company work, and
		            // saves this at once through ChangeRepositoryStatus.
		            ChangeRepositoryStatus(systemNumber, companyCodes, "Backup", "About to backup", context);

		            foreach (var ch in companyCodes.ToCharArray())
		            {
			            // get server and DB
			            var composite = string.Format("C{0:D2}{1}", systemNumber, ch);
			            // The counter moves before the lookup, so a missing company still advances
			            // the progress bar.
			            _progressCounter++;
			            var repo = context.DataRepositories.FirstOrDefault(dr =>
				            dr.Purpose == "OperaCompany" && dr.Keys == composite);

			            // A code with no "OperaCompany" repository is recorded as failed and
			            // skipped.
			            if (repo == null)
			            {
				            _summaryText.AppendLine(composite + " - failed - Company does not exist");
				            failedCoCodes = failedCoCodes + ch;
				            continue;
			            }

			            if (AddCompanyToBackup(repo, context, flags, out var failureMessage))
			            {
				            _summaryText.AppendLine(repo.Keys + ":" + repo.SqlDatabaseName);
			            }
			            else
			            {
				            _summaryText.AppendLine(repo.Keys + ":" + repo.SqlDatabaseName + " - failed - " + failureMessage);
				            failedCoCodes = failedCoCodes + ch;
			            }
		            }

		            // summary.txt is written only if at least one company succeeded. Its header
		            // lists the successful codes, so for codes "ABC" with B failed it reads
		            // "[A,C]".
		            if (failedCoCodes.Length != companyCodes.Length)
		            {
			            var coCodesArray = companyCodes.ToList();
			            coCodesArray.RemoveAll(ch => failedCoCodes.Contains(ch));
			            var coCodesString = string.Join(",", coCodesArray.ToArray());
			            var commentText = "Opera 3 SE V" + Utils.FullVersionNumber + " Backup of Co. [" +
			                              coCodesString +
			                              "] " + DateTime.Now.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture) + " ";
			            if (!string.IsNullOrWhiteSpace(flags))
				            commentText += "- includes " + flags + " ";
			            commentText += ">";
			            PersistSummary(commentText);

		            }

		            _progressCounter++;
		            SendProgress("Completing backup", null);
		            // Resets the state to "Open" on a normal finish; BackupPostActions does this
		            // again in its finally path.
		            ChangeRepositoryStatus(systemNumber, companyCodes, "Open", null, context);
	            }
            }
            

            // Any failure makes the whole result fail, with the summary as its text. If every
            // company failed, the ZIP (already closed by the using block) is deleted.
            if (!string.IsNullOrEmpty(failedCoCodes))
			{
				if (failedCoCodes.Length == companyCodes.Length)
				{
					_summaryText.AppendLine(
						"All companies failed to backup. Empty backup file (ZIP) has been removed.");
					File.Delete(backupFile);
				}

				result.Success = false;
				result.MessageText = _summaryText.ToString();
			}

			_log.WriteInfo(_sqlMessages.ToString());

			return result;
		}

		private void PersistSummary(string commentText)
		{
			var summaryEntry = _zip.CreateEntry("summary.txt");
			using (var writer = new StreamWriter(summaryEntry.Open()))
			{
				writer.WriteLine(commentText);
				writer.Write(_summaryText);
			}
		}

		/// <summary>
		/// Backs up one repository's database and adds its files to the open ZIP, returning true
		/// only when the SQL backup succeeded. If setting single-user fails, nothing is added and
		/// failureMessage stays null.
		/// </summary>
		private bool AddCompanyToBackup(DataRepository repository, ServiceCoreContext context, string flags, out string failureMessage)
		{
			var result = false;

			var server = repository.SqlServerName;
			var database = repository.SqlDatabaseName;
			var dataPath = repository.Path;
			var commonPath = repository.Common;
			var keys = repository.Keys;
			// A temporary file in the common BackupTemp folder named after the key, for example
			// "C01A.bak".
			var bakFile = Path.Combine(ConfigurationManager.Opera.GetFixedCommonPath("BackupTemp"), keys + ".bak");
			var quotedDatabase = QuoteName(database);

			failureMessage = null;

			_companyDescription = keys;

			SendProgress("Backing up company " + database, "Starting SQL Server backup");

			// =============================================
			// SQL SERVER BACKUP
			// =============================================
			_log.WriteInfo("Setting " + database + " to single-user");
			// Other connections get 3 seconds before their work is rolled back and they are
			// dropped, so the backup can take exclusive access.
			if (RunSqlExclusive(server, "master", "ALTER DATABASE " + quotedDatabase + " SET SINGLE_USER WITH ROLLBACK AFTER 3 SECONDS"))
			{
				_log.WriteInfo("Performing SQL Server backup of " + database);
				var backupResult = RunSqlExclusive(server, "master", "BACKUP DATABASE " + quotedDatabase + " TO DISK ='" + bakFile.Replace("'", "''") + "'");
				_log.WriteInfo("Setting " + database + " to multi-user");
				// Multi-user is restored whether or not the backup worked, so the database is not
				// left single-user.
				RunSqlExclusive(server, "master", "ALTER DATABASE " + quotedDatabase + " SET MULTI_USER");
				if (!backupResult)
				{
					SendProgress("Backing up company " + _companyDescription, "SQL Server backup failed");
					failureMessage = "Unable to perform SQL Server backup of company database";
				}
				else
				{
					SendProgress("Backing up company " + _companyDescription, "SQL Server backup finished");
					// Archive layout per company key: "<key>/d/" holds the .bak, "<key>/x/" the
					// XML files, "<key>/f/" the data folders and "<key>/c/" the common folders.
					_zip.CreateEntryFromFile(bakFile, keys + "/d/" + Path.GetFileName(bakFile));
					// The temporary .bak is removed once it has been copied into the archive.
					File.Delete(bakFile);
					PersistSeqCo(keys);
					PersistDataRepository(repository, keys);
					PersistFiles(flags, dataPath, keys);
					PersistCommonFiles(flags, commonPath, keys);
					result = true;
				}
			}
			else
			{
				_log.WriteWarn("Could not set " + database + " to single-user");
			}

			context.SaveChanges();

			return result;
		}

		/// <summary>
		/// Bracket-quotes an identifier by doubling any ']': "A]B" becomes "[A]]B]", and null
		/// becomes "[]".
		/// </summary>
		private static string QuoteName(string name)
		{
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}

		/// <summary>
		/// The flags are matched by case-sensitive substring, so "PDF,XLS" includes both folders,
		/// and each matching folder under the data path is zipped.
		/// </summary>
		private void PersistFiles(string flags, string dataPath, string keys)
		{
			if (flags.Contains("PDF"))
			{
				ZipFilesRecursively(keys, dataPath, "PDF");
			}

			if (flags.Contains("XLS"))
			{
				ZipFilesRecursively(keys, dataPath, "XLS");
			}

			if (flags.Contains("Reports"))
			{
					ZipFilesRecursively(keys, dataPath, "ReportDefinitions");
			}

			if (flags.Contains("CRM"))
			{
					ZipFilesRecursively(keys, dataPath, "CRM");
			}
		}

		private void PersistCommonFiles(string flags, string commonPath, string keys)
		{
			// One "Common" flag pulls in all of these common-path folders, each going under the
			// key's "c" prefix.
			if (flags.Contains("Common"))
			{
				// further subdivide into the component parts 
				ZipFilesRecursively(keys, commonPath, "BACS", "c");
				ZipFilesRecursively(keys, commonPath, "Export", "c");
				ZipFilesRecursively(keys, commonPath, "Tax", "c");
				ZipFilesRecursively(keys, commonPath, @"Payroll/BACS", "c");
				ZipFilesRecursively(keys, commonPath, @"Payroll/Pensions", "c");
				ZipFilesRecursively(keys, commonPath, @"Payroll/RTI", "c");
				ZipFilesRecursively(keys, commonPath, @"Payroll/XML", "c");
				ZipFilesRecursively(keys, commonPath, @"Payroll/Export", "c");
			}
		}

		private void PersistDataRepository(DataRepository repository, string keys)
		{
			var xml = SerializationTools.ToXml(repository);

			CreateEntryFromString(xml, keys + "/x/dr.xml");
		}


		private void PersistSeqCo(string keys)
		{
			var seqcoParams = new NamedStringsMessage();
			// Formats the system part right-aligned to width 2 with a space, so "01" becomes " 1";
			// character 3 of the key is the company code.
			seqcoParams.AddItem("SystemNumber", $"{int.Parse(keys.Substring(1, 2)),2}");
			seqcoParams.AddItem("CompanyCode", keys.Substring(3, 1));

			var helperHeader = _header.MakeCopy();
			helperHeader.CommandName = "Opera.GetSeqcoForBackup";
			var xml = CommandsManager.CallHelper(helperHeader, seqcoParams, _coreObjects) as NamedStringsMessage;
			// The helper's reply is read from the item named by the company key.
			var xml2 = xml.GetItem(keys);

			CreateEntryFromString(xml2, keys + "/x/co.xml");
		}

		/// <summary>
		/// Writes the text as a single new archive entry.
		/// </summary>
		private void CreateEntryFromString(string contents, string entryName)
		{
			var entry = _zip.CreateEntry(entryName);
			using (var writer = new StreamWriter(entry.Open()))
			{
				writer.WriteLine(contents);
			}
		}

		/// <summary>
		/// Zips every file under sourcePath\subDir. Each entry is named from the key, the prefix
		/// and the path relative to sourcePath, with '/' separators: "D:\Data\PDF\x.pdf" for key
		/// "C01A" becomes "C01A/f/PDF/x.pdf". A null path or a missing folder adds nothing.
		/// </summary>
		private void ZipFilesRecursively(string keys, string sourcePath, string subDir, string zipSubdir = "f")
		{
			if (sourcePath != null && Directory.Exists(Path.Combine(sourcePath, subDir)))
			{
				var files = Directory.GetFiles(Path.Combine(sourcePath, subDir), "*.*", SearchOption.AllDirectories);
				foreach (var file in files)
					_zip.CreateEntryFromFile(file,
						keys + "/" + zipSubdir + file.Replace(sourcePath, string.Empty).Replace('\\', '/'));
			}
		}

		/// <summary>
		/// Reports an ongoing step using the current values of both progress counters.
		/// </summary>
		private void SendProgress(string message1, string message2)
		{
			_messaging.SendProgress(_header, new ProgressMessage
			{
				Ongoing = true,
				MessageText1 = message1,
				Bar1Current = _progressCounter,
				Bar1Max = _progressMax,
				MessageText2 = message2
			}, false);
		}

		/// <summary>
		/// Runs one statement with a one-hour timeout on a connection built from the server name
		/// alone. SQL info messages are collected into _sqlMessages. Any exception is logged and
		/// turned into a false return.
		/// </summary>
		private bool RunSqlExclusive(string serverName, string dbName, string sqlStatement)
		{
			var result = false;
			try
			{
				_log.WriteTrace(sqlStatement);

				// CLEAR POOL FOR DATABASE
				// Clear the pool, this ensures that AFTER 3 SECONDS goes in to action
				var connectionString = SqlTools.MakeConnectionString(serverName, dbName);
				if (dbName != "master")
				{
					using (var bakConnect = new SqlConnection(connectionString))
					{
						SqlConnection.ClearPool(bakConnect);
					}
				}

				connectionString = SqlTools.MakeConnectionString(serverName);
				using (var connection = new SqlConnection(connectionString))
				{
					_sqlMessages.AppendLine("Messages for: " + sqlStatement);
					connection.Open();
					// The handler is attached before the command runs, so messages such as backup
					// progress are captured.
					connection.InfoMessage += SqlProgress;
					var command = new SqlCommand(sqlStatement, connection) { CommandTimeout = 3600 };
					command.ExecuteNonQuery();
					result = true;
				}
			}
			catch (Exception ex)
			{
				_log.WriteError($"Unable to RunSql in Backup ({dbName} on {serverName})", ex);
			}

			return result;
		}

		private void SqlProgress(object sender, SqlInfoMessageEventArgs info)
		{
			_sqlMessages.AppendLine(info.Message);
		}

		private SimpleMessage FailResult(string text)
		{
			return new SimpleMessage {Success = false, MessageText = text};
		}

		/// <summary>
		/// Sets the state and description on each listed repository that exists, skipping missing
		/// ones, and saves them all with one SaveChanges.
		/// </summary>
		static void ChangeRepositoryStatus(int systemNumber, string companyCodes, string newState, string newStateDescription, ServiceCoreContext context)
		{
			foreach (var ch in companyCodes.ToCharArray())
			{
				var composite = $"C{systemNumber:D2}{ch}";
				var repo = context.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaCompany" && dr.Keys == composite);

				if (repo != null)
				{
					repo.State = newState;
					repo.StateDescription = newStateDescription;
				}
			}

			context.SaveChanges();
		}

		public bool IsAvailable()
		{
			return true;
		}
	}
}
