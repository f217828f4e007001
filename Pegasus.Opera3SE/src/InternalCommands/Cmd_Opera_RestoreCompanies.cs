/*
 * Restores one or more Opera companies of a system from a backup zip. Execute resolves the zip
 * under Backup/Sys_N, reads the company codes from its summary.txt and locks every company. For
 * each company in turn it restores the SQL Server database from the archived .bak, updates seqco
 * from the archived co.xml and unpacks the company's data and common folders. It then runs the
 * post-restore uplift over all of them. Per-call state lives in fields set by Execute (header,
 * logging, the open archive, progress counters), and SQL Server info messages gather in
 * _sqlMessages, which is logged at the end.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
    Name = "Opera.RestoreCompanies",
    Description = "Restore one or more Opera Company databases",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "Opera,Core",
    AllowRunModes = "*",
    AllowDetailTypes = "NamedStringsMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]

    internal sealed class Cmd_Opera_RestoreCompanies : IServerCommand
    {
        private ICoreLogging _log;
        private ICoreInternalMessaging _messaging;
        private ICoreObjects _coreObjects;
        private CommonRequestHeader _header;
        /// <summary>
        /// These set the progress bar's maximum and position. With companies "AB" the maximum is 3;
        /// the counter reaches 1 and 2 as each company starts and 3 at completion.
        /// </summary>
        private int _progressMax;
        private int _progressCounter;
        /// <summary>
        /// This is the archive Execute opened. ReadEntry, RestoreCompanyFromBackup and
        /// UnzipFilesRecursively read from it, so they only work inside Execute's using block.
        /// </summary>
        private ZipArchive _zip;
        /// <summary>
        /// Holds the key of the company being restored, for use in progress text.
        /// </summary>
        private string _companyDescription;

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage ret = new SimpleMessage();
            ret.Success = true;

            NamedStringsMessage request = details as NamedStringsMessage;

            _log = coreObjects.Logging;
            _messaging = coreObjects.InternalMessaging;
            _header = header;
            _coreObjects = coreObjects;

            // TargetSystemId takes precedence, and one of the two items must be present and
            // numeric.
            int systemNumber = int.Parse(request.GetItem("TargetSystemId") ?? request.GetItem("SystemNumber"));

            string settingsPath = ConfigurationManager.Opera.GetFixedDataPath();
            string backupPath = Path.Combine(settingsPath, "Backup", string.Format("Sys_{0}", systemNumber));
            string backupFilename = request.GetItem("BackupFile");
            // BackupFile is a file name inside the system's backup folder, not a full path.
            string backupFile = Path.Combine(backupPath, backupFilename);

            _progressCounter = 0;

            Utils.SafeCreateDirectory(backupPath);

            // IsInsideFolder rejects names such as "..\other.zip" that resolve outside
            // Backup/Sys_N. Such a name, or a file that does not exist, gives the "is missing"
            // failure.
            if (IsInsideFolder(backupFile, backupPath) && File.Exists(backupFile))
            {
                // The using disposes the archive through zip, while _zip shares the same instance
                // with the helper methods.
                using (ZipArchive zip = _zip = ZipFile.Open(backupFile, ZipArchiveMode.Read))
                {
                    string summary = ReadSummary();
                    // For example, a summary of "[A,B,C]" gives "ABC", and each character is
                    // treated as one company code.
                    string companyCodes = GetCompaniesFromSummary(summary);

                    // The extra step covers the completion phase that follows the per-company
                    // restores.
                    _progressMax = companyCodes.Length + 1;

                    using (ServiceCoreContext serviceCoreContext = EFManager.GetServiceCoreContext())
                    {
                        // All companies are locked before any is touched. If any lock fails,
                        // RestorePreChecks has already released them all and nothing is restored.
                        SimpleMessage preChecks = RestorePreChecks(systemNumber, companyCodes);
                        if (preChecks.Success)
                        {
                            try
                            {
                            foreach (char companyCode in companyCodes.ToCharArray())
                            {
                                // After the first failure the remaining companies are skipped, but
                                // the loop runs to the end and the completion step and post
                                // actions below still run.
                                if (ret.Success)
                                {
                                    string compositeKey = $"C{systemNumber:D2}{companyCode}";
                                    _progressCounter++;

                                    DataRepository dataRepository = serviceCoreContext.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaCompany" && dr.Keys == compositeKey);

                                    if (dataRepository == null)
                                    {
                                        ret = FailResult("Company does not exist");
                                    }
                                    else
                                    { 
                                        bool companyReply = RestoreCompanyFromBackup(dataRepository, serviceCoreContext);
                                        if (!companyReply)
                                        {
                                            ret = FailResult("Restore failed for company");
                                        }
                                    }
                                }
                            }

                            _progressCounter++;
                            SendProgress("Completing restore", null);
                            RestorePostActions(systemNumber, companyCodes, header, coreObjects);
                            }
                            catch
                            {
                                // On an exception every company in the list is unlocked, whether
                                // or not its lock was taken, and the exception is then rethrown to
                                // the caller.
                                foreach (char companyCode in companyCodes.ToCharArray())
                                {
                                    _ = _coreObjects.Databases.UnlockCompany($"C{systemNumber:D2}{companyCode}");
                                }
                                throw;
                            }
                        }
                        else
                        {
                            ret = FailResult("Could not lock companies before restoring");
                        }
                    }
                }
            }
            else
            {
                ret = FailResult($"Backup file {backupFilename} is missing");
            }

            // The SQL Server messages gathered across all companies are logged once here. The text
            // is empty when no statement ran.
            _log.WriteInfo(_sqlMessages.ToString());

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

        /// <summary>
        /// Locks each company key with a 1000 ms wait and reason "Restore", stopping at the first
        /// failure. The first refused lock ends the loop early.
        /// </summary>
        private SimpleMessage RestorePreChecks(int systemNumber, string companyCodes)
        {
            using (ServiceCoreContext serviceCoreContext = EFManager.GetServiceCoreContext())
            {
                SendProgress("Preparing for restore", null);

                bool ret = true;
                foreach (char companyCode in companyCodes.ToCharArray())
                {
                    SimpleMessage isLocked = _coreObjects.Databases.LockCompany($"C{systemNumber:D2}{companyCode}", 1000, "Restore");
                    ret &= isLocked.Success;
                    if (!ret)
                    {
                        break;
                    }
                }

                if (!ret)
                {
                    // On failure every company in the list is unlocked, including those never
                    // reached, so the caller sees all or none locked.
                    foreach (char companyCode in companyCodes.ToCharArray())
                    {
                        _ = _coreObjects.Databases.UnlockCompany($"C{systemNumber:D2}{companyCode}");
                    }
                }

                return new SimpleMessage() { Success = ret };
            }
        }

        /// <summary>
        /// Runs the configuration manager's uplift over the whole company list once the per-company
        /// restores are done.
        /// </summary>
        private void RestorePostActions(int systemNumber, string companyCodes, CommonRequestHeader header, ICoreObjects coreObjects)
        {
            ConfigurationManager.Opera.UpliftRestoredDatabases(systemNumber, companyCodes, header, coreObjects);
        }

        /// <summary>
        /// Keeps the text between the first '[' and the next ']' and drops the commas, so
        /// "Companies [A,B]" gives "AB". If the brackets are absent the result is empty, and the
        /// restore loop has no companies.
        /// </summary>
        private string GetCompaniesFromSummary(string summary)
        {
            return summary.AfterFirst('[', DelimiterNotFoundOption.ReturnEmptyString).BeforeFirst(']', DelimiterNotFoundOption.ReturnEmptyString).Replace(",", string.Empty);
        }

        private string ReadSummary()
        {
            return ReadEntry("summary.txt");
        }

        /// <summary>
        /// Reads a whole archive entry as text. ZipArchive.GetEntry returns null for an absent
        /// name, so a missing entry surfaces as an exception here.
        /// </summary>
        private string ReadEntry(string entryName)
        {
            string ret;
            using (StreamReader reader = new StreamReader(_zip.GetEntry(entryName).Open()))
            {
                ret = reader.ReadToEnd();
            }
            return ret;
        }

        /// <summary>
        /// Each statement that RunSqlExclusive runs is added here with the server's info messages,
        /// across every company in the call.
        /// </summary>
        private StringBuilder _sqlMessages = new StringBuilder();
        private StringBuilder _summaryText = new StringBuilder();

        /// <summary>
        /// Restores one company. It sets the database to single-user, extracts the archived .bak to
        /// the BackupTemp folder and restores it over the existing database onto that database's
        /// current files. It then returns the database to multi-user and, on success, restores
        /// seqco and the company's files. It returns false if single-user mode or the restore
        /// fails.
        /// </summary>
        private bool RestoreCompanyFromBackup(DataRepository repository, ServiceCoreContext context)
        {
            bool ret = false;

            string sqlServer = repository.SqlServerName;
            string databaseName = repository.SqlDatabaseName;
            string dataPath = repository.Path;
            string commonPath = repository.Common;
            string keys = repository.Keys;

            // For keys "C03A" the temp file is BackupTemp\C03A.bak, and the archive entry read is
            // "C03A/d/C03A.bak".
            string tempPathForSql = Path.Combine(ConfigurationManager.Opera.GetFixedCommonPath("BackupTemp"), keys + ".bak");

            _companyDescription = keys;

            SendProgress($"Restoring company {databaseName}", "Starting SQL Server restore");

            // Set database to SINGLE_USER
            _log.WriteInfo($"Setting {databaseName} to single-user");
            // ROLLBACK AFTER 3 SECONDS gives other sessions three seconds before their open
            // transactions are rolled back and they are disconnected. If this statement fails,
            // nothing else is attempted for the company.
            bool result = RunSqlExclusive(sqlServer, "master", $"ALTER DATABASE [{EscapeIdentifier(databaseName)}] SET SINGLE_USER WITH ROLLBACK AFTER 3 SECONDS");
            if (result)
            {
                ZipArchiveEntry tempFile = _zip.GetEntry($"{keys}/d/{Path.GetFileName(tempPathForSql)}");
                // A leftover temp file is removed first, because ExtractToFile without overwrite
                // throws when the target already exists.
                if (File.Exists(tempPathForSql))
                {
                    File.Delete(tempPathForSql);
                }
                tempFile.ExtractToFile(tempPathForSql);

                // The MOVE clauses make SQL Server write the restored files over the live
                // database's data and log files rather than the paths recorded in the backup.
                Dictionary<string, string> dataMdf = GetMdfLdfLocations(sqlServer, tempPathForSql, databaseName);
                string dataMdfLine = string.Empty;
                foreach (KeyValuePair<string, string> kvp in dataMdf)
                {
                    dataMdfLine += $",MOVE '{EscapeLiteral(kvp.Key)}' TO '{EscapeLiteral(kvp.Value)}'";
                }

                _log.WriteInfo($"Performing SQL Server restore for {databaseName}");
                // REPLACE lets the backup overwrite the existing database, and RECOVERY brings it
                // back online straight after the restore.
                bool restoreSql = RunSqlExclusive(sqlServer, "master", $"RESTORE DATABASE [{EscapeIdentifier(databaseName)}] FROM DISK ='{EscapeLiteral(tempPathForSql)}' WITH RECOVERY,REPLACE" + dataMdfLine);

                // The temp copy is removed whether the restore succeeded or not.
                File.Delete(tempPathForSql);

                _log.WriteInfo($"Setting {databaseName} to multi-user");
                // Multi-user mode is restored even after a failed restore, and the result of this
                // statement is not checked.
                RunSqlExclusive(sqlServer, "master", $"ALTER DATABASE [{EscapeIdentifier(databaseName)}] SET MULTI_USER");

                if (restoreSql)
                {
                    SendProgress($"Restoring company {_companyDescription}", "SQL Server restore finished");

                    RestoreSeqCo(keys);
                    RestoreFiles(dataPath, keys);
                    RestoreCommonFiles(commonPath, keys);

                    ret = true;
                }
                else
                {
                    SendProgress($"Restoring company {_companyDescription}", "SQL Server restore failed");
                    ret = false;
                }
            }
            else
            {
                _log.WriteWarn($"Could not set {databaseName} to single-user");
            }

            context.SaveChanges();

            return ret;
        }

        /// <summary>
        /// Maps each logical file in the backup to a physical file of the live database. Backup
        /// files of type D go to the current ROWS file and type L to the current LOG file. For
        /// example, Co_Data (D) and Co_Log (L), with the live database on X.mdf and X.ldf, give
        /// Co_Data to X.mdf and Co_Log to X.ldf. Other backup file types get no MOVE.
        /// </summary>
        private Dictionary<string, string> GetMdfLdfLocations(string sqlServer, string tempTarget, string dbName)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();

            string sqlTemplate = $"RESTORE FILELISTONLY FROM DISK='{EscapeLiteral(tempTarget)}'";
            string existingFiles = $"SELECT smf.name as name, physical_name, type_desc FROM sys.master_files smf inner join sys.databases sdb on smf.database_id=sdb.database_id where sdb.name='{EscapeLiteral(dbName)}'";

            Dictionary<string, string> oldLogicalPhysical = new Dictionary<string, string>();

            using (SqlDataReader reader = GetSqlDataReader(sqlServer, "master", sqlTemplate))
            {
                // The reader is null when GetSqlDataReader caught an error, and the loop then adds
                // nothing.
                while (reader != null && reader.Read())
                {
                    oldLogicalPhysical.Add((string)reader["LogicalName"], (string)reader["Type"]);
                }
            }

            string newMdfPath = null;
            string newLdfPath = null;
            using (SqlDataReader reader = GetSqlDataReader(sqlServer, "master", existingFiles))
            {
                while (reader != null && reader.Read())
                {
                    // If the database has several data files, the last ROWS row read decides the
                    // target path.
                    if ((string)reader["type_desc"] == "ROWS")
                    {
                        newMdfPath = (string)reader["physical_name"];
                    }
                    if ((string)reader["type_desc"] == "LOG")
                    {
                        newLdfPath = (string)reader["physical_name"];
                    }
                }
            }

            foreach (KeyValuePair<string, string> kvp in oldLogicalPhysical)
            {
                if (kvp.Value == "D")
                {
                    ret.Add(kvp.Key, newMdfPath);
                }
                
                if (kvp.Value == "L")
                {
                    ret.Add(kvp.Key, newLdfPath);
                }
            }

            return ret;
        }

        /// <summary>
        /// Restores the company data folders PDF, XLS, ReportDefinitions and CRM from the archive's
        /// keys/f/ branch into the repository's data path.
        /// </summary>
        private void RestoreFiles(string dataPath, string keys)
        {
            UnzipFilesRecursively(keys, dataPath, "PDF", "f");
            UnzipFilesRecursively(keys, dataPath, "XLS", "f");
            UnzipFilesRecursively(keys, dataPath, "ReportDefinitions", "f");
            UnzipFilesRecursively(keys, dataPath, "CRM", "f");
        }

        /// <summary>
        /// Restores the common folders, including the Payroll subfolders, from the archive's
        /// keys/c/ branch into the repository's common path.
        /// </summary>
        private void RestoreCommonFiles(string commonPath, string keys)
        {
            UnzipFilesRecursively(keys, commonPath, "BACS", "c");
            UnzipFilesRecursively(keys, commonPath, "Export", "c");
            UnzipFilesRecursively(keys, commonPath, "Tax", "c");
            UnzipFilesRecursively(keys, commonPath, "Payroll/BACS", "c");
            UnzipFilesRecursively(keys, commonPath, "Payroll/Pensions", "c");
            UnzipFilesRecursively(keys, commonPath, "Payroll/RTI", "c");
            UnzipFilesRecursively(keys, commonPath, "Payroll/XML", "c");
            UnzipFilesRecursively(keys, commonPath, "Payroll/Export", "c");
        }

        private void RestoreSeqCo(string keys)
        {
            NamedStringsMessage details = new NamedStringsMessage();
            // The {0,2} format pads with a space, not a zero, so key "C03A" gives " 3" while
            // system 12 stays "12". The company code is the fourth character.
            details.AddItem("SystemNumber", string.Format("{0,2}", int.Parse(keys.Substring(1, 2))));
            details.AddItem("CompanyCode", keys.Substring(3, 1));
            string co_xml = ReadEntry($"{keys}/x/co.xml");
            details.AddItem("CompanyInfo", co_xml);

            // Call child
            CommonRequestHeader header = _header.MakeCopy();
            // The header is copied so the child command runs under its own name without changing
            // _header, which later progress messages still use. The child's reply is ignored.
            header.CommandName = "Opera.UpdateSeqcoFromBackup";

            CommandsManager.CallHelper(header, details, _coreObjects);
        }

        /// <summary>
        /// Extracts every archive entry under keys/zipSubdir/subDir/ into targetPath, keeping the
        /// path below keys/zipSubdir/. For example, with keys C03A and subDir PDF,
        /// "C03A/f/PDF/Inv/a.pdf" goes to targetPath\PDF\Inv\a.pdf. A null targetPath skips the
        /// folder entirely.
        /// </summary>
        private void UnzipFilesRecursively(string keys, string targetPath, string subDir, string zipSubdir = "f")
        {
            if (targetPath != null)
            {
                Utils.SafeCreateDirectory(Path.Combine(targetPath, subDir));

                string zipContentPath = $"{keys}/{zipSubdir}/{subDir}/";
                IEnumerable<ZipArchiveEntry> files = _zip.Entries.Where(en => en.FullName.StartsWith(zipContentPath));
                foreach (ZipArchiveEntry file in files)
                {
                    string fileTarget = Path.Combine(targetPath, file.FullName.Replace($"{keys}/{zipSubdir}/", string.Empty));
                    // Entries whose resolved target falls outside targetPath, for example through
                    // "..", are skipped.
                    if (!IsInsideFolder(fileTarget, targetPath))
                    {
                        continue;
                    }
                    Utils.SafeCreateDirectory(fileTarget, true);
                    // Any existing file is removed so that ExtractToFile, which will not
                    // overwrite, can write it. File.Delete does nothing when the file is absent.
                    File.Delete(fileTarget);
                    file.ExtractToFile(fileTarget);
                }
            }
        }

        /// <summary>
        /// Sends an ongoing update with the current bar position. Unlike the final result message,
        /// it is sent whatever the run mode.
        /// </summary>
        private void SendProgress(string message1, string message2)
        {
            _messaging.SendProgress(_header, new ProgressMessage()
            {
                Ongoing = true,
                MessageText1 = message1,
                Bar1Current = _progressCounter,
                Bar1Max = _progressMax,
                MessageText2 = message2
            });
        }  

        /// <summary>
        /// Runs one statement and returns true only if it completed without an exception. Errors
        /// are logged, not thrown. The statement text and any info messages raised while it runs
        /// are added to _sqlMessages. The timeout is one hour.
        /// </summary>
        private bool RunSqlExclusive(string serverName, string dbName, string sqlStatement)
        {
            bool ret = false;
            try
            {
                _log.WriteTrace(sqlStatement);
                string connStr = SqlTools.MakeConnectionString(serverName, dbName);

                if (dbName != "master")
                {
                    using (SqlConnection cnx = new SqlConnection(connStr))
                    {
                        // Clear Connection Pool
                        SqlConnection.ClearPool(cnx);
                    }
                }

                // The command runs over a connection built from the server name alone, so the
                // target database has to be named inside the statement itself.
                connStr = SqlTools.MakeConnectionString(serverName);

                using (SqlConnection cnx = new SqlConnection(connStr))
                {
                    _sqlMessages.AppendLine($"Messages for: {sqlStatement}");
                    cnx.Open();

                    // The handler is attached before execution, so progress and completion
                    // messages raised during RESTORE are captured.
                    cnx.InfoMessage += new SqlInfoMessageEventHandler(SqlProgress);
                    SqlCommand cmd = new SqlCommand(sqlStatement, cnx) { CommandTimeout = 3600 };
                    cmd.ExecuteNonQuery();
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                _log.WriteError($"Unable to RunSql in Restore ({dbName} on {serverName})", ex);
            }

            return ret;
        }

        /// <summary>
        /// Returns a reader over the statement's results, or null if opening or executing fails
        /// (logged). Callers treat null as no rows.
        /// </summary>
        private SqlDataReader GetSqlDataReader(string serverName, string dbName, string sqlStatement)
        {
            SqlDataReader ret = null;

            try
            {
                _log.WriteTrace(sqlStatement);
                string connStr = SqlTools.MakeConnectionString(serverName, dbName);

                connStr = SqlTools.MakeConnectionString(serverName);

                SqlConnection cnx = new SqlConnection(connStr);
                cnx.Open();

                SqlCommand cmd = new SqlCommand(sqlStatement, cnx) { CommandTimeout = 3600 };
                ret = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                _log.WriteError($"Unable to GetSqlDataReader in Restore ({dbName} on {serverName})", ex);
            }

            return ret;
        }

        private void SqlProgress(object sender, SqlInfoMessageEventArgs info)
        {
            _sqlMessages.AppendLine(info.Message);
        }

        /// <summary>
        /// Compares fully resolved paths case-insensitively against the folder plus exactly one
        /// trailing separator. The separator stops Sys_10\x.zip counting as inside Sys_1, and the
        /// folder itself is not counted as inside.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Doubles ] so the value can sit inside [...] in T-SQL: a]b becomes [a]]b]. A null value
        /// passes through as null.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value?.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal: it's becomes 'it''s'.
        /// A null value passes through as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        private SimpleMessage FailResult(string text)
        {
            return new SimpleMessage() { Success = false, MessageText = text };
        }

        private static void ChangeRepositoryStatus(int systemNumber, string companyCodes, string newState, string newStateDescription, ServiceCoreContext context)
        {
            foreach (char companyCode in companyCodes.ToCharArray())
            {
                string compositeKey = $"C{systemNumber:D2}{companyCode}";

                DataRepository dataRepository = context.DataRepositories.FirstOrDefault(dr => dr.Purpose == "OperaCompany" && dr.Keys == compositeKey);
                if (dataRepository != null)
                {
                    dataRepository.State = newState;
                    dataRepository.StateDescription = newStateDescription;
                }
            }

            context.SaveChanges();
        }

        public bool IsAvailable() => true;
    }

}
