/*
 * Runs the company-database update steps that seed demo files and install embedded SQL scripts,
 * reporting each step through one shared progress message. Seeding empties the repository folder
 * recursively, recreates it and extracts a zip found beside the assembly. Script updating reads
 * embedded resources, splits them into batches on GO lines and executes them on a caller-supplied
 * SqlCommand. Every report ends in ReportFeedback, which returns true only while the result's
 * status is Success, and steps chain with success && ..., so a failure or cancellation skips later
 * steps. StartFeedback must precede the first report; StopFeedback follows the last and publishes
 * the logs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;

using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels
{
    public partial class CompanyDatabaseSchemaManager : ICompanyDatabaseSchemaManager, ICoreDatabaseSchemaManager
    {
        private string DatabaseVersionId { get; set; } = "eb521e8e32344355b4ea9f17a315fa7a";
        string _defaultAssemblyLocation = string.Empty;

        /// <summary>
        /// Shared across a run. Handlers invoked by ReportFeedback set Cancel to request
        /// cancellation, and StartFeedback clears it so an earlier run's request does not carry
        /// over.
        /// </summary>
        private CancelEventArgs CancelArgs { get; set; } = new CancelEventArgs();
        /// <summary>
        /// A single instance changed by every Report method and handed to the handlers each time,
        /// so a handler sees the same object changing between calls rather than a fresh message per
        /// step.
        /// </summary>
        private ProgressMessage Feedback { get; set; } = new ProgressMessage();

        /// <summary>
        /// Collects log lines in memory during the run and only publishes them as the inherited
        /// SummaryLog and DetailedLog strings when FinaliseLogs is called.
        /// </summary>
        private class UpdateSchemaResult : UpdateDatabaseSchemaResult
        {
            private List<string> LocalDetailedLog { get; set; } = new List<string>();
            private List<string> LocalSummaryLog { get; set; } = new List<string>();

            /// <summary>
            /// Every line goes to the detailed log. detailLogOnly keeps a line out of the summary,
            /// as RunSqlScript does for per-row script output.
            /// </summary>
            public void AddToLog(string text, bool detailLogOnly = false)
            {
                if (!detailLogOnly)
                {
                    LocalSummaryLog.Add(text);
                }
                LocalDetailedLog.Add(text);
            }

            /// <summary>
            /// Joins each list with CRLF and then empties both, so a second call with no new
            /// entries overwrites both logs with empty strings. StopFeedback calls it once at the
            /// end of a run.
            /// </summary>
            public void FinaliseLogs()
            {
                SummaryLog = string.Join("\r\n", LocalSummaryLog);
                DetailedLog = string.Join("\r\n", LocalDetailedLog);
                LocalDetailedLog.Clear();
                LocalSummaryLog.Clear();
            }
        }

        #region Seed Demodata

        /// <summary>
        /// Runs only when RepositoryFolder is set; with a null or empty folder nothing is touched
        /// and true is returned. The zip path is relative to the directory of AssemblyLocation. As
        /// major stage 9, it sets the minor bar maximum to the repository's current file count plus
        /// one. Example: 3 files at the root and 2 in a subfolder give 5 + 1 = 6. Deletions report
        /// 0 to 4, folder creation and copying report 5, and "Completed" reports 6.
        /// </summary>
        private bool SeedDemodataFiles(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            var success = true;
            var seedingFile = @"SeedingFiles\Company\Repository.zip";

            if (!string.IsNullOrEmpty(RepositoryFolder))
            {
                var assemblyLocation = Path.GetDirectoryName(AssemblyLocation);
                seedingFile = Path.Combine(assemblyLocation, seedingFile);

                // The count is taken before anything is deleted, so it reflects the old contents,
                // not the archive about to be extracted.
                var filesCount = GetTotalFiles(RepositoryFolder) + 1;
                success = ReportMajorProgress("Seeding demodata files", 9, filesCount, result);

                if (File.Exists(seedingFile))
                {
                    success = success && CopySeedingFiles(seedingFile, RepositoryFolder, previewOnly, result);
                }
                else
                {
                    // Assigned rather than chained, because ReportFailure always returns false. A
                    // missing archive therefore fails the stage even after successful progress,
                    // and the Completed report below is skipped.
                    success = ReportFailure($"Cannot find source seeding repository file {seedingFile}", result);
                }

                success = success && ReportMinorProgress("Completed", filesCount, result);
            }

            return success;
        }

        /// <summary>
        /// Counts files through all subdirectories recursively. A missing folder counts as 0, so a
        /// first-time seed gives a minor bar maximum of 1.
        /// </summary>
        private int GetTotalFiles(string folder)
        {
            var result = 0;
            if (Directory.Exists(folder))
            {
                result = Directory.GetFiles(folder).Length;
                var folders = Directory.GetDirectories(folder);

                foreach (var f in folders)
                {
                    result += GetTotalFiles(f);
                }
            }

            return result;
        }

        /// <summary>
        /// sourceFolder receives the zip archive path from SeedDemodataFiles. The destination is
        /// emptied before extraction, and the same counter carries on from deletion into copying so
        /// progress numbers keep rising.
        /// </summary>
        private bool CopySeedingFiles(string sourceFolder, string destinationFolder, bool previewOnly, UpdateSchemaResult result)
        {
            var success = true;

            var fileCounter = 0;

            success = success && DeleteFolderContents(destinationFolder, previewOnly, result, ref fileCounter);
            success = success && CopyFiles(sourceFolder, destinationFolder, previewOnly, result, ref fileCounter);

            return success;
        }

        /// <summary>
        /// In preview mode the pauses still happen and progress is still reported, but no folder is
        /// created and nothing is extracted. The extraction is not inside a try block, so an
        /// exception from it propagates to the caller instead of going through ReportFailure.
        /// </summary>
        private bool CopyFiles(string sourceZipFile, string destinationFolder, bool previewOnly, UpdateSchemaResult result, ref int fileCounter)
        {
            var success = true;

            Thread.Sleep(2000); //Give sql server and OS a chance to release locks!
            // fileCounter is passed by value here, so the folder-creation message shows the count
            // reached after deletion without changing it.
            success = success && CreateIfDoesNotExist(destinationFolder, previewOnly, result, fileCounter);
            Thread.Sleep(2000); //Give sql server and OS a chance to release locks!

            if (success && File.Exists(sourceZipFile))
            {
                ReportMinorProgress($"Copying seeding files", fileCounter, result);

                if (!previewOnly)
                {
                    // ExtractToDirectory throws if a target file already exists. Emptying the
                    // folder beforehand in DeleteFolderContents is what lets a reseed over an
                    // existing repository succeed.
                    ZipFile.ExtractToDirectory(sourceZipFile, destinationFolder);
                }
            }

            return success;
        }

        /// <summary>
        /// Deletes the files first, then recurses into each subfolder and deletes it once emptied,
        /// because Directory.Delete without the recursive flag only removes empty folders. The
        /// folder passed in is itself kept. fileCounter rises by one per file and is shared by ref
        /// with the recursive calls, so numbering stays continuous across the whole tree.
        /// </summary>
        private bool DeleteFolderContents(string folder, bool previewOnly, UpdateSchemaResult result, ref int fileCounter)
        {
            bool success = true;
            if (Directory.Exists(folder))
            {
                var files = Directory.GetFiles(folder);
                foreach (var f in files)
                {
                    // Once success is false, the remaining files are neither reported nor deleted,
                    // but the counter still advances for each of them.
                    success = success && ReportMinorProgress($"Deleting file {Path.GetFileName(f)}", fileCounter, result);
                    fileCounter = fileCounter + 1;

                    // In preview mode each file is only reported and counted.
                    if (!previewOnly && success)
                    {
                        try
                        {
                            File.Delete(f);
                        }
                        catch (Exception e)
                        {
                            success = ReportFailure($"Cannot delete file {f}. Reason: {e.Message}", result);
                        }
                    }
                }

                var folders = Directory.GetDirectories(folder);
                foreach (var f in folders)
                {
                    // A subfolder is deleted only after its contents have been removed, and only
                    // while nothing has failed so far.
                    success = success && DeleteFolderContents(f, previewOnly, result, ref fileCounter);

                    if (!previewOnly && success)
                    {
                        try
                        {
                            Directory.Delete(f);
                        }
                        catch (Exception e)
                        {
                            success = ReportFailure($"Cannot delete folder {f}. Reason: {e.Message}", result);
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Progress is reported whether or not the folder exists. An existing folder is left as it
        /// is, and preview mode only reports. Any exception, including one from a progress handler,
        /// becomes a logged failure and a false return.
        /// </summary>
        private bool CreateIfDoesNotExist(string folder, bool previewOnly, UpdateSchemaResult result, int progressNumber = 0)
        {
            bool success = true;

            try
            {
                success = ReportMinorProgress($"Creating folder {folder}", progressNumber, result);
                if (!previewOnly && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
            catch (Exception e)
            {
                success = ReportFailure($"Cannot create folder {folder}. Reason: {e.Message}", result);
            }

            return success;
        }


        #endregion

        #region Company SqlScripts

        /// <summary>
        /// Installs 38 embedded company scripts in a fixed order, numbering them 0 to 37 for the
        /// minor progress bar; in preview mode only the names are reported. Resource names are
        /// built from this class's namespace, so the scripts must be embedded under
        /// DatabaseScripts.Company.SqlScripts, except the last, which is under
        /// DatabaseScripts.Company.Security. Each script runs without result logging, without text
        /// replacements and split on GO lines. After the first failure or cancellation, the chained
        /// &amp;&amp; skips every later script.
        /// </summary>
        private bool UpdateAllSqlScripts(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            var success = true;

            // The order of these calls is the execution order, so a script that uses an object
            // created by another must stay below it.
            if (previewOnly) { success = success && ReportMinorProgress($"pgfnAllTrim_Company.sql", 0, result); }
            else { success = success && RunSqlScript(command, $"pgfnAllTrim_Company.sql", 0, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgfnAllTrim_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgfnEmpty_Company.sql", 1, result); }
            else { success = success && RunSqlScript(command, $"pgfnEmpty_Company.sql", 1, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgfnEmpty_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgfnFormatQty_Company.sql", 2, result); }
            else { success = success && RunSqlScript(command, $"pgfnFormatQty_Company.sql", 2, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgfnFormatQty_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgfnFormatVal_Company.sql", 3, result); }
            else { success = success && RunSqlScript(command, $"pgfnFormatVal_Company.sql", 3, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgfnFormatVal_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgfnGetItemFromString_Company.sql", 4, result); }
            else { success = success && RunSqlScript(command, $"pgfnGetItemFromString_Company.sql", 4, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgfnGetItemFromString_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgfnGetKeyword_Company.sql", 5, result); }
            else { success = success && RunSqlScript(command, $"pgfnGetKeyword_Company.sql", 5, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgfnGetKeyword_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgfnStockValuationReport_Company.sql", 6, result); }
            else { success = success && RunSqlScript(command, $"pgfnStockValuationReport_Company.sql", 6, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgfnStockValuationReport_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspCheckResource_Company.sql", 7, result); }
            else { success = success && RunSqlScript(command, $"pgspCheckResource_Company.sql", 7, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspCheckResource_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspCreateAuditTrigger_Company.sql", 8, result); }
            else { success = success && RunSqlScript(command, $"pgspCreateAuditTrigger_Company.sql", 8, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspCreateAuditTrigger_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspCreateInsertTrigger_Company.sql", 9, result); }
            else { success = success && RunSqlScript(command, $"pgspCreateInsertTrigger_Company.sql", 9, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspCreateInsertTrigger_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspDropAuditTrigger_Company.sql", 10, result); }
            else { success = success && RunSqlScript(command, $"pgspDropAuditTrigger_Company.sql", 10, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspDropAuditTrigger_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspGetContextInfo_Company.sql", 11, result); }
            else { success = success && RunSqlScript(command, $"pgspGetContextInfo_Company.sql", 11, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspGetContextInfo_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspGetContextSlot_Company.sql", 12, result); }
            else { success = success && RunSqlScript(command, $"pgspGetContextSlot_Company.sql", 12, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspGetContextSlot_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspGetResource_Company.sql", 13, result); }
            else { success = success && RunSqlScript(command, $"pgspGetResource_Company.sql", 13, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspGetResource_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspJXTableIDGet_Company.sql", 14, result); }
            else { success = success && RunSqlScript(command, $"pgspJXTableIDGet_Company.sql", 14, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspJXTableIDGet_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspLock_Company.sql", 15, result); }
            else { success = success && RunSqlScript(command, $"pgspLock_Company.sql", 15, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspLock_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspLockAppLock_Company.sql", 16, result); }
            else { success = success && RunSqlScript(command, $"pgspLockAppLock_Company.sql", 16, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspLockAppLock_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspLockRecord_Company.sql", 17, result); }
            else { success = success && RunSqlScript(command, $"pgspLockRecord_Company.sql", 17, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspLockRecord_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspLockResource_Company.sql", 18, result); }
            else { success = success && RunSqlScript(command, $"pgspLockResource_Company.sql", 18, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspLockResource_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspLockTable_Company.sql", 19, result); }
            else { success = success && RunSqlScript(command, $"pgspLockTable_Company.sql", 19, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspLockTable_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspReIndex_Company.sql", 20, result); }
            else { success = success && RunSqlScript(command, $"pgspReIndex_Company.sql", 20, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspReIndex_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspRelease_Company.sql", 21, result); }
            else { success = success && RunSqlScript(command, $"pgspRelease_Company.sql", 21, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspRelease_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspReleaseResource_Company.sql", 22, result); }
            else { success = success && RunSqlScript(command, $"pgspReleaseResource_Company.sql", 22, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspReleaseResource_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspSetContextInfo_Company.sql", 23, result); }
            else { success = success && RunSqlScript(command, $"pgspSetContextInfo_Company.sql", 23, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspSetContextInfo_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspTableDefinition_Company.sql", 24, result); }
            else { success = success && RunSqlScript(command, $"pgspTableDefinition_Company.sql", 24, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspTableDefinition_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspTableIDGet_Company.sql", 25, result); }
            else { success = success && RunSqlScript(command, $"pgspTableIDGet_Company.sql", 25, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspTableIDGet_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspTableIDReset_Company.sql", 26, result); }
            else { success = success && RunSqlScript(command, $"pgspTableIDReset_Company.sql", 26, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspTableIDReset_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspUnlock_Company.sql", 27, result); }
            else { success = success && RunSqlScript(command, $"pgspUnlock_Company.sql", 27, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspUnlock_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspUnlockAppLock_Company.sql", 28, result); }
            else { success = success && RunSqlScript(command, $"pgspUnlockAppLock_Company.sql", 28, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspUnlockAppLock_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspUnlockRecords_Company.sql", 29, result); }
            else { success = success && RunSqlScript(command, $"pgspUnlockRecords_Company.sql", 29, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspUnlockRecords_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspUse_Company.sql", 30, result); }
            else { success = success && RunSqlScript(command, $"pgspUse_Company.sql", 30, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspUse_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgspUseExclusive_Company.sql", 31, result); }
            else { success = success && RunSqlScript(command, $"pgspUseExclusive_Company.sql", 31, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgspUseExclusive_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgtrAutoUnblock_Company.sql", 32, result); }
            else { success = success && RunSqlScript(command, $"pgtrAutoUnblock_Company.sql", 32, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgtrAutoUnblock_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgvwOperaTables_Company.sql", 33, result); }
            else { success = success && RunSqlScript(command, $"pgvwOperaTables_Company.sql", 33, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgvwOperaTables_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"pgvwSeqPeopl_Company.sql", 34, result); }
            else { success = success && RunSqlScript(command, $"pgvwSeqPeopl_Company.sql", 34, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.pgvwSeqPeopl_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"ServerEditionBOMFunctions_Company.sql", 35, result); }
            else { success = success && RunSqlScript(command, $"ServerEditionBOMFunctions_Company.sql", 35, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.ServerEditionBOMFunctions_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"ServerEditionSystemVatTrawl_Company.sql", 36, result); }
            else { success = success && RunSqlScript(command, $"ServerEditionSystemVatTrawl_Company.sql", 36, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.SqlScripts.ServerEditionSystemVatTrawl_Company.sql", result, false, null, false); }

            if (previewOnly) { success = success && ReportMinorProgress($"UpdateRoleFunctionPermissions.sql", 37, result); }
            else { success = success && RunSqlScript(command, $"UpdateRoleFunctionPermissions.sql", 37, $"{typeof(CompanyDatabaseSchemaManager).Namespace}.DatabaseScripts.Company.Security.UpdateRoleFunctionPermissions.sql", result, false, null, false); }

            return success;
        }

        private bool UpdateAllSqlServerViews(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            var success = true;

            return success;
        }

        private KeyValuePair<string, string>[] GetSqlScriptReplacements(bool previewOnly, bool performPartialUpdate)
        {
            var replacements = new List<KeyValuePair<string, string>>();

            if (previewOnly)
                replacements.Add(new KeyValuePair<string, string>("SET @previewChangesOnly = 0", "SET @previewChangesOnly = 1"));

            if (performPartialUpdate)
                replacements.Add(new KeyValuePair<string, string>("SET @partialUpdate = 0", "SET @partialUpdate = 1"));

            return replacements.ToArray();
        }

        /// <summary>
        /// Loads filePath as a manifest resource from the executing assembly, applies the
        /// replacements, splits the text into batches and executes each on the shared command.
        /// Returns true only after every batch has run. If the progress report returns false
        /// because of an earlier failure or cancellation, nothing runs and false is returned. Any
        /// exception is reported as a failure naming scriptDisplayName. timeout is in seconds, so
        /// the default allows 30 minutes per batch.
        /// </summary>
        private bool RunSqlScript(
            SqlCommand command,
            string scriptDisplayName,
            int scriptNumber,
            string filePath,
            UpdateSchemaResult result,
            bool logResults,
            KeyValuePair<string, string>[] sqlReplacements,
            bool forceSingleBatch = false,
            int timeout = 1800)
        {
            var success = false;

            try
            {
                success = ReportMinorProgress(scriptDisplayName, scriptNumber, result);

                if (success)
                {
                    var scriptContent = string.Empty;
                    // A resource name that matches nothing leaves scriptContent empty, so no batch
                    // executes and the script still ends with success set to true.
                    var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(filePath);
                    if (stream != null)
                    {
                        var reader = new StreamReader(stream);
                        scriptContent = reader.ReadToEnd();
                    }

                    // Replace any values required in the sql script.
                    if (sqlReplacements != null)
                    {
                        // Replacements are applied in array order with case-sensitive text
                        // matching, so a later pair sees the output of the earlier ones.
                        sqlReplacements.ToList().ForEach(s => scriptContent = scriptContent.Replace(s.Key, s.Value));
                    }

                    string[] sqlBatches;
                    // forceSingleBatch sends the whole text as one command, GO lines included.
                    if (forceSingleBatch)
                    {
                        sqlBatches = new string[] { scriptContent };
                    }
                    else
                    {
                        // Only CRLF line endings are recognised. Lines whose trimmed, upper-cased
                        // text is exactly GO become a sentinel token, and the text is then split
                        // on that token. Example: "CREATE A\r\n go \r\nCREATE B" becomes "CREATE
                        // A\r\n<sentinel>\r\nCREATE B", which gives the batches "CREATE A\r\n" and
                        // "\r\nCREATE B". A line such as "GO 2" is not treated as a separator.
                        sqlBatches = scriptContent.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        scriptContent = String.Join("\r\n", sqlBatches.Select(c => c.Trim().ToUpper() == "GO" ? "\t~!£$%^&*()*GO*!~\t" : c));
                        sqlBatches = scriptContent.Split(new string[] { "\t~!£$%^&*()*GO*!~\t" }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    foreach (var b in sqlBatches)
                    {
                        command.CommandText = b;
                        command.CommandTimeout = timeout;

                        if (logResults)
                        {
                            // With logResults the batch must return a scalar; a null one throws
                            // here and is reported as a failure. The text is split on '|', and
                            // each non-empty piece goes to the detailed log only, indented by two
                            // spaces. Example: "Table A ok|Table B ok" adds "  Table A ok" and "
                            // Table B ok".
                            var commandResult = command.ExecuteScalar().ToString();
                            commandResult.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(r => result.AddToLog("  " + r, true));
                        }
                        else
                        {
                            command.ExecuteNonQuery();
                        }
                    }

                    success = true;
                }
            }
            catch (Exception e)
            {
                ReportFailure($"Updating {scriptDisplayName} failed. Reason: {e.Message}", result);
                result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Failure;
            }

            return success;
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Renders a bool as the SQL bit literal text "1" or "0" for use inside SQL strings.
        /// </summary>
        private string ToSqlBit(bool value)
        {
            return value ? "1" : "0";
        }

        /// <summary>
        /// Subscribes the local handler so ProcessFeedback has a target when ReportFeedback invokes
        /// it, and clears any earlier cancel request. It sets the major bar maximum to 9 stages, or
        /// 11 when demo data is seeded; seeding itself reports as stage 9.
        /// </summary>
        private void StartFeedback(bool isDemodataSeeded)
        {
            ProcessFeedback += new FeedbackDelegate(DatabaseSchemaManager_Progress);
            CancelArgs.Cancel = false;
            Feedback.Bar1Max = 9;

            if (isDemodataSeeded)
                Feedback.Bar1Max += 2;
        }

        /// <summary>
        /// Removes the handler added by StartFeedback and publishes the collected logs; call it
        /// once per run. Delegate removal matches on target and method, so the new delegate
        /// instance still matches the one added.
        /// </summary>
        private void StopFeedback(UpdateSchemaResult result)
        {
            ProcessFeedback -= new FeedbackDelegate(DatabaseSchemaManager_Progress);
            result.FinaliseLogs();
        }

        /// <summary>
        /// Starts a new major stage: moves the top bar, resets the minor bar to 0 with the given
        /// maximum and clears the minor text. The stage name is logged upper-cased to both logs,
        /// giving the summary a heading for each stage.
        /// </summary>
        private bool ReportMajorProgress(string stageName, int stageNumber, int totalSubStages, UpdateSchemaResult result)
        {
            Feedback.Bar1Current = stageNumber;
            Feedback.MessageText1 = stageName;
            Feedback.Bar2Current = 0;
            Feedback.MessageText2 = string.Empty;
            Feedback.Bar2Max = totalSubStages;
            Feedback.Ongoing = true;

            result.AddToLog(stageName.ToUpper());

            return ReportFeedback(result);
        }

        /// <summary>
        /// Marks both the message and the result as failed before invoking the handlers. Because
        /// Status is no longer Success, ReportFeedback returns false every time, so callers can
        /// assign the result straight to success.
        /// </summary>
        private bool ReportFailure(string errorMessage, UpdateSchemaResult result)
        {
            Feedback.Success = false;
            Feedback.Ongoing = false;
            Feedback.Failed = true;

            Feedback.MessageText2 = errorMessage;

            result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Failure;
            result.AddToLog("Process failed: " + errorMessage);

            return ReportFeedback(result);
        }

        /// <summary>
        /// Fills the top bar and clears the minor bar and both texts. Returns false if a handler
        /// cancels during this last report or if the status is already not Success.
        /// </summary>
        private bool ReportProcessSuccess(UpdateSchemaResult result)
        {
            Feedback.Bar1Current = Feedback.Bar1Max;

            Feedback.Ongoing = false;
            Feedback.Failed = false;
            Feedback.Success = true;
            Feedback.Bar1Current = Feedback.Bar1Max;
            Feedback.Bar2Current = 0;
            Feedback.Bar2Max = 0;
            Feedback.MessageText1 = string.Empty;
            Feedback.MessageText2 = string.Empty;

            return ReportFeedback(result);
        }

        private bool ReportMinorProgress(string progressMessage, int progressNumber, UpdateSchemaResult result)
        {
            // meessage occurs before the script run
            Feedback.MessageText2 = progressMessage;
            // Only the current value moves; Bar2Max stays as the latest ReportMajorProgress set
            // it.
            Feedback.Bar2Current = progressNumber;
            Feedback.Ongoing = true;

            result.AddToLog(progressMessage);

            return ReportFeedback(result);
        }

        /// <summary>
        /// Hands the shared message to the handlers, then turns a cancel request into a Cancelled
        /// status, but only while the status is still Success, so an earlier failure is never
        /// relabelled as cancelled. The handlers are called a second time with the cancelled
        /// message. The return value is the single signal the chained steps check.
        /// </summary>
        private bool ReportFeedback(UpdateSchemaResult result)
        {
            // Invoke the outgoing feed back message and cancel events.
            // The progress control that runs these update methods can cancel any process - the cancel get set to true.
            ProcessFeedback.Invoke(Feedback, CancelArgs);

            if (CancelArgs.Cancel && result.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success)
            {
                result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Cancelled;

                Feedback.MessageText1 = "Process cancelled";
                Feedback.MessageText2 = "Process cancelled";
                Feedback.Failed = true;
                Feedback.Ongoing = false;
                Feedback.Success = false;

                result.AddToLog("Process cancelled");
                ProcessFeedback.Invoke(Feedback, CancelArgs);
            }

            // After Cancelled or Failure this stays false for every later report, which is what
            // stops the rest of the run.
            return result.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success;
        }

        /// <summary>
        /// Subscribed by StartFeedback and removed by StopFeedback, so ProcessFeedback has at least
        /// this target during a run; it does nothing with the message.
        /// </summary>
        private void DatabaseSchemaManager_Progress(ProgressMessage feedback, CancelEventArgs args)
        {
            // Unused - Progress to the UI via the event
        }

        #endregion
    }
}
