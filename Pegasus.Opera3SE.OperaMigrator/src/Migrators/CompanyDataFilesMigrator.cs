/*
 * Copies one company's files from its source data folder into destination repository, migration
 * and common folders, sending each folder or file to a destination chosen by its kind.
 * PerformMigrate first creates the system and company folders under the repository and migration
 * roots, then copies the root files and each company subfolder. Every step returns a bool and is
 * chained with short-circuiting &&, so the first failure or a cancellation seen through
 * FeedbackHandler stops the remaining work. Each folder this class creates and each file it copies
 * is recorded in MigrationLog, which RollbackChanges uses to delete them again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using Pegasus.Opera3SE.OperaMigrator.Helpers;
using Pegasus.Opera3SE.OperaMigrator.InputParameters;

namespace Pegasus.Opera3SE.OperaMigrator.Migrators
{
    /// <summary>
    /// Core company migrator whose migrate step copies files rather than converting data; the pre-
    /// and post-migrate hooks do no work and always report success.
    /// </summary>
    internal class CompanyDataFilesMigrator : ICoreCompanyMigrator
    {
        public bool CanRunMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            return true;
        }

        /// <summary>
        /// Runs the two phases in order, because the copy methods write into the company folders
        /// that the first phase creates. The second phase is not called if the first fails, and
        /// LogTaskEnd runs either way to close the task.
        /// </summary>
        public bool PerformMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            var processResult = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Copying company files", 2);
            var result = (processResult
                          && CreateDestinationRootFolders(sourceCompany, migratorParameters)
                          && CopySourceRootFolder(sourceCompany, migratorParameters));
            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Builds the company folder tree under the repository root and then under the migration
        /// root. The common root is not prepared here; its payroll subfolders are created on demand
        /// when files are copied into them.
        /// </summary>
        private bool CreateDestinationRootFolders(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            var processResult = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Creating destination folders", 2);
            var result = (processResult
                    && CreateDestinationCompanyFolder(migratorParameters.Destination.OperaRepositoryFilePath, sourceCompany)
                    && CreateDestinationCompanyFolder(migratorParameters.Destination.OperaMigrationFolder, sourceCompany));
            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Creates the system folder before the company folder inside it, so the parent exists
        /// first. If the first creation fails, the second is skipped.
        /// </summary>
        private bool CreateDestinationCompanyFolder(string folderName, SourceCompanyDetails sourceCompany)
        {
            var processResult = !FeedbackHandler.Result.ProcessCancelled;
            var systemFolder = FileHelper.GetOperaSEFileSystemFolder(folderName, sourceCompany.SystemId);
            var operaCompanyFolder = FileHelper.GetOperaSEFileCompanyFolder(folderName, sourceCompany.SystemId, sourceCompany.CompanyId);

            var result = (processResult
                          && CreateFolder(systemFolder)
                          && CreateFolder(operaCompanyFolder));
            return result;
        }

        /// <summary>
        /// Works out the company folder under the repository, migration and common roots, then
        /// copies the root files first and each matching subfolder after them. The task is opened
        /// with subFolders.Length + 1 steps: one for the root files and one per subfolder. For
        /// example, 3 subfolders give 4 steps.
        /// </summary>
        private bool CopySourceRootFolder(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;
            var sourceRootFolder = sourceCompany.DataPath;
            var destinationRepositoryFolder = FileHelper.GetOperaSEFileCompanyFolder(migratorParameters.Destination.OperaRepositoryFilePath, sourceCompany.SystemId, sourceCompany.CompanyId);
            var destinationMigrationFolder = FileHelper.GetOperaSEFileCompanyFolder(migratorParameters.Destination.OperaMigrationFolder, sourceCompany.SystemId, sourceCompany.CompanyId);
            var destinationCommonFolder = FileHelper.GetOperaSEFileCompanyFolder(migratorParameters.Destination.OperaCommonFilePath, sourceCompany.SystemId, sourceCompany.CompanyId);
            // Subfolders are filtered with the same company search pattern that selects root
            // files. GetDirectories returns full paths, so each later comparison is made against
            // the full path string.
            var subFolders = Directory.GetDirectories(sourceRootFolder, FileHelper.GetCompanyFileSearchPath(sourceCompany.CompanyId));

            FeedbackHandler.LogTaskStart($"Copying files from root folder '{sourceRootFolder}'", subFolders.Length + 1);
            result = result && CopyFilesFromRootFolder(sourceCompany, sourceRootFolder, destinationCommonFolder, destinationMigrationFolder);
            // If copying the root files fails, no subfolder is copied and neither warning is
            // logged.
            if (result)
            {
                var spoolFolderFound = false;
                var pdfFolderFound = false;
                foreach (var subFolderName in subFolders)
                {
                    // After a failure, the remaining subfolders are skipped without opening a task
                    // for them.
                    if (result)
                    {
                        FeedbackHandler.LogTaskStart($"Copying '{subFolderName}'");

                        var folderActionDone = false;
                        // The checks are separate ifs rather than else-ifs, so a folder that
                        // equals more than one configured folder is handled by each matching
                        // branch. The comparison ignores case through ToLower.
                        if (subFolderName.ToLower() == sourceCompany.SpoolFileFolder.ToLower())
                        {
                            result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceSpoolFolder(subFolderName, destinationRepositoryFolder, destinationMigrationFolder);
                            spoolFolderFound = true;
                            folderActionDone = true;
                        }
                        if (subFolderName.ToLower() == sourceCompany.PdfFileFolder.ToLower())
                        {
                            result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourcePdfFolder(subFolderName, destinationRepositoryFolder, destinationMigrationFolder);
                            pdfFolderFound = true;
                            folderActionDone = true;
                        }
                        if (subFolderName.ToLower() == sourceCompany.XMLFileFolder.ToLower())
                        {
                            result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceXMLFolder(sourceCompany, subFolderName, destinationCommonFolder, destinationMigrationFolder);
                            folderActionDone = true;
                        }
                        // The sync folder is matched only so that it is left out of the default
                        // copy below; nothing is copied from it.
                        if (subFolderName.ToLower() == sourceCompany.PwxSyncFolder.ToLower())
                        {
                            FeedbackHandler.LogTaskMessage(SeverityTypes.Information, "Folder ignored. 0 file(s) copied.");
                            folderActionDone = true;
                        }
                        if (subFolderName.ToLower() == sourceCompany.CrmEmailFolder.ToLower())
                        {
                            result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceCrmFolder(subFolderName, destinationRepositoryFolder, "Email");
                            folderActionDone = true;
                        }
                        if (subFolderName.ToLower() == sourceCompany.CrmLetterTemplateFolder.ToLower())
                        {
                            result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceCrmFolder(subFolderName, destinationRepositoryFolder, "LetterTemplate");
                            folderActionDone = true;
                        }
                        if (subFolderName.ToLower() == sourceCompany.CrmMailMergeFolder.ToLower())
                        {
                            result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceCrmFolder(subFolderName, destinationRepositoryFolder, "MailMerge");
                            folderActionDone = true;
                        }
                        if (subFolderName.ToLower() == sourceCompany.CrmSpreadsheetFolder.ToLower())
                        {
                            result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceCrmFolder(subFolderName, destinationRepositoryFolder, "Spreadsheet");
                            folderActionDone = true;
                        }
                        // Any subfolder with no configured role is copied whole under the
                        // migration company folder and keeps its own name.
                        if (!folderActionDone)
                        {
                            result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceFolder(subFolderName, destinationMigrationFolder);
                        }

                        FeedbackHandler.LogTaskEnd();
                    }
                }

                // The missing-folder warnings are logged only after a fully successful pass. They
                // do not change the result.
                if (result && !spoolFolderFound)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, "Unable to find Spool folder associated with this company");
                }
                if (result && !pdfFolderFound)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, "Unable to find PDF folder associated with this company");
                }

            }
            FeedbackHandler.LogTaskEnd();

            return result;
        }
        /// <summary>
        /// Copies the folder's contents straight into repository\CRM\&lt;part&gt; without adding
        /// the source folder's name, and includes subfolders. For example, part "Email" sends the
        /// files to &lt;repository company folder&gt;\CRM\Email.
        /// </summary>
        private bool CopySourceCrmFolder(string sourceFolder, string destinationRepositoryFolder, string part)
        {
            var processResult = !FeedbackHandler.Result.ProcessCancelled;
            var destinationSubFolder = Path.Combine(destinationRepositoryFolder, "CRM", part);
            return (processResult && CopySourceFolder(sourceFolder, destinationSubFolder, true, false));
        }
        /// <summary>
        /// Recursively copies a folder. When appendSourceFolderNameToDestination is true, the
        /// target is the parent plus the source's last name segment, so C:\Data\Reports with parent
        /// D:\Mig\C1 becomes D:\Mig\C1\Reports. When it is false, the contents go straight into the
        /// given parent. Each nested folder is always copied with its name appended, which keeps
        /// the source structure below the top level.
        /// </summary>
        private bool CopySourceFolder(string sourceFolder, string destinationParentFolder, bool includeSubFolders = true, bool appendSourceFolderNameToDestination = true)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"Copying folder '{sourceFolder}' to '{destinationParentFolder}'");

            // Files are listed before the destination is created, so a missing source folder
            // throws here instead of returning false.
            var files = Directory.GetFiles(sourceFolder);
            var destinationFolder = appendSourceFolderNameToDestination ? GetCombinedFolder(destinationParentFolder, sourceFolder) : destinationParentFolder;

            result = result && !FeedbackHandler.Result.ProcessCancelled && CreateFolder(destinationFolder);
            result = result && !FeedbackHandler.Result.ProcessCancelled && CopyFilesToFolder(files, destinationFolder);
            if (includeSubFolders)
            {
                var subFolders = Directory.GetDirectories(sourceFolder);
                foreach (var subFolderName in subFolders)
                {
                    result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceFolder(subFolderName, destinationFolder, true, true);
                }
            }
            return result;
        }
        /// <summary>
        /// Copies the company's root files except FoxPro data files, which are skipped by
        /// extension. Pension, RTI and BACS payroll files are sent to their payroll folders under
        /// the common company folder. Every other file goes to the migration company folder.
        /// </summary>
        private bool CopyFilesFromRootFolder(SourceCompanyDetails sourceCompany, string sourceRootFolder, string destinationCommonFolder, string destinationMigrationFolder)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;
            FeedbackHandler.LogTaskStart("Copying files from root");

            //ignore the language DBFs which are not in the migration or repository (common)
            var files = Directory.GetFiles(sourceRootFolder, FileHelper.GetCompanyFileSearchPath(sourceCompany.CompanyId));
            var dataFileTypes = FileHelper.GetFoxproDataFileTypes();
            // Extensions are compared without the dot and in lower case, so "ABC.DBF" is tested as
            // "dbf".
            var destinationFiles = files.Where(f => !dataFileTypes.Contains(Path.GetExtension(f).Replace(".", string.Empty).ToLower())).ToArray();
            foreach (var file in destinationFiles)
            {
                //Check to see if this is a pension or RTI or BACS file that could ultimately go to the common payroll folders
                string payrollFileType = Path.GetExtension(file).ToLower().Replace(".", string.Empty);
                string companyNo = sourceCompany.CompanyId.ToString().ToLower();
                string folderDestination = string.Empty;
                string fileName = Path.GetFileNameWithoutExtension(file).ToLower();
                // The cases are tested in order and the first guard that matches wins. A file that
                // satisfies both the pension and the RTI check therefore goes only to the pension
                // folder. The company number, the lower-cased file name and the extension are each
                // passed to the helper checks.
                switch (fileName)
                {
                    case var pensions when PayrollFileHelper.IsPensionFile(companyNo, pensions, payrollFileType):
                        folderDestination = PayrollFileHelper.GetOperaSEPayrollFolder(destinationCommonFolder, PayrollFileHelper.SEPayrollFolders.Pensions);
                        break;
                    case var rTI when PayrollFileHelper.IsRTIFile(companyNo, rTI, payrollFileType):
                        folderDestination = PayrollFileHelper.GetOperaSEPayrollFolder(destinationCommonFolder, PayrollFileHelper.SEPayrollFolders.RTI);
                        break;
                    case var bACS when PayrollFileHelper.IsBACSFile(companyNo, bACS, payrollFileType):
                        folderDestination = PayrollFileHelper.GetOperaSEPayrollFolder(destinationCommonFolder, PayrollFileHelper.SEPayrollFolders.BACS);
                        break;
                    default:
                        folderDestination = destinationMigrationFolder;
                        break;
                }

                // Do the copy
                if (!string.IsNullOrEmpty(folderDestination))
                {
                    result = result && CreateFolder(folderDestination);
                    result = result && CopyFileToFolder(file, folderDestination);
                }
            }
            if (result)
            {
                // The count is the number of files selected for copying, not how many were sent to
                // each destination.
                FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"{destinationFiles.Length} file(s) copied.");
            }
            FeedbackHandler.LogTaskEnd();

            return result;
        }
        /// <summary>
        /// Creates repository PDF, repository PDF\Spool, and a copy of the spool folder under the
        /// migration folder. PDF files from the spool folder go to the repository Spool folder, and
        /// all its other files go to the migration copy.
        /// </summary>
        private bool CopySourceSpoolFolder(
            string sourceFolder,
            string destinationRepositoryFolder,
            string destinationMigrationFolder)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;
            var destinationPdfFolder = GetRepositoryPdfFolder(destinationRepositoryFolder);
            var destinationSpoolFolder = GetRepositorySpoolFolder(destinationRepositoryFolder);
            var destinationFolder = GetCombinedFolder(destinationMigrationFolder, sourceFolder);

            result = result && CreateFolder(destinationPdfFolder);
            result = result && CreateFolder(destinationSpoolFolder);
            result = result && CreateFolder(destinationFolder);

            if (result)
            {
                var allFiles = Directory.GetFiles(sourceFolder);
                // The non-PDF list is found by removing the exact path strings returned by the
                // *.pdf search. Both lists come from the same folder, so matching paths compare
                // equal.
                var filesForRepository = Directory.GetFiles(sourceFolder, "*.pdf");
                var filesForMigrationFolder = allFiles.Where(f => !filesForRepository.Contains(f)).ToArray();

                result = result && !FeedbackHandler.Result.ProcessCancelled && CopyFilesToFolder(filesForRepository, destinationSpoolFolder);
                result = result && !FeedbackHandler.Result.ProcessCancelled && CopyFilesToFolder(filesForMigrationFolder, destinationFolder);
            }
            // Nested spool subfolders are copied whole under the migration copy of the spool
            // folder, not into the repository.
            if (result)
            {
                var subFolders = Directory.GetDirectories(sourceFolder);
                foreach (var subFolderName in subFolders)
                {
                    result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceFolder(subFolderName, destinationFolder, true, true);
                }
            }
            return result;
        }
        /// <summary>
        /// Copies only the XML folder's own files to the migration folder, because
        /// includeSubFolders is false there. Its subfolders are then placed one by one. The payroll
        /// XML subfolder's contents go straight into the XML payroll folder under the common
        /// company folder. Any other subfolder goes to &lt;migration&gt;\&lt;XML folder
        /// name&gt;\&lt;subfolder name&gt;; for example, ...\XML\Archive becomes
        /// &lt;migration&gt;\XML\Archive.
        /// </summary>
        private bool CopySourceXMLFolder(
            SourceCompanyDetails sourceCompany,
            string sourceFolder,
            string destinationCommonFolder,
            string destinationMigrationFolder)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;
            result = result && CopySourceFolder(sourceFolder, destinationMigrationFolder, false);
            // Subfolders are listed even after a failure, but the && chain stops any further copy.
            var subFolders = Directory.GetDirectories(sourceFolder);
            foreach (var subFolderName in subFolders)
            {
                var folderActionDone = false;
                if (subFolderName.ToLower() == sourceCompany.XMLPayrollFileFolder.ToLower())
                {
                    result = result && !FeedbackHandler.Result.ProcessCancelled && CopyFolderFilesToFolder(subFolderName, PayrollFileHelper.GetOperaSEPayrollFolder(destinationCommonFolder, PayrollFileHelper.SEPayrollFolders.XML));
                    folderActionDone = true;
                }
                if (!folderActionDone)
                {
                    var destinationFolder = Path.Combine(destinationMigrationFolder, Path.GetFileName(sourceCompany.XMLFileFolder), Path.GetFileName(subFolderName));
                    result = result && !FeedbackHandler.Result.ProcessCancelled && CopyFolderFilesToFolder(subFolderName, destinationFolder);
                    folderActionDone = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Copies the PDF folder's own files into a same-named folder under the migration company
        /// folder. Subfolders matching the pattern N*.* are copied inside that migration copy.
        /// Every other subfolder goes to the repository PDF folder and keeps its own name. For
        /// example, an "Invoices" subfolder becomes &lt;repository&gt;\PDF\Invoices.
        /// </summary>
        private bool CopySourcePdfFolder(
            string sourcePdfFolder,
            string destinationRepositoryFolder,
            string destinationMigrationFolder)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;
            var destinationFolder = GetCombinedFolder(destinationMigrationFolder, sourcePdfFolder);

            result = result && CreateFolder(destinationFolder);
            result = result && !FeedbackHandler.Result.ProcessCancelled && CopyFilesToFolder(Directory.GetFiles(sourcePdfFolder), destinationFolder);

            if (result)
            {
                var allFolders = Directory.GetDirectories(sourcePdfFolder);
                var foldersForMigrationFolder = Directory.GetDirectories(sourcePdfFolder, "N*.*");
                // The repository list is the full list minus the exact paths returned by the N*.*
                // search.
                var foldersForRepository = allFolders.Where(f => !foldersForMigrationFolder.Contains(f)).ToArray();
                var destinationRepositorySubFolder = GetRepositoryPdfFolder(destinationRepositoryFolder);

                result = result && CreateFolder(destinationRepositorySubFolder);
                foreach (var sourceRepositorySubFolder in foldersForRepository)
                {
                    result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceFolder(sourceRepositorySubFolder, destinationRepositorySubFolder);
                }

                foreach (var sourceMigrationSubFolder in foldersForMigrationFolder)
                {
                    result = result && !FeedbackHandler.Result.ProcessCancelled && CopySourceFolder(sourceMigrationSubFolder, destinationFolder);
                }
            }
            return result;
        }
        public bool PerformPostMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            return true;
        }

        /// <summary>
        /// Files are removed before folders, so the folders are emptied of migrated files first.
        /// Each call is placed before "&amp;&amp; result", so folder removal still runs when file
        /// removal fails, and the result is false if either fails.
        /// </summary>
        public bool RollbackChanges(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            var result = true;
            result = FileHelper.RemoveMigrationFiles(MigrationLog.CreatedFiles.ToArray()) && result;
            result = FileHelper.RemoveMigrationFolders(MigrationLog.CreatedFolders.ToArray()) && result;

            return result;
        }
        /// <summary>
        /// Returns false only when cancelled or when the helper reports an exception. Any other
        /// outcome, such as a folder that already exists, leaves the result true. Only folders
        /// actually created are added to MigrationLog, so rollback does not remove folders that
        /// existed before the migration.
        /// </summary>
        private bool CreateFolder(string folderName)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;
            if (result)
            {
                switch (FileHelper.CreateFolder(folderName))
                {
                    case FileHelper.PathCreationResultTypes.CreatedSuccessfully:
                        MigrationLog.CreatedFolders.Add(folderName);
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"Created folder '{folderName}'");
                        break;
                    case FileHelper.PathCreationResultTypes.ExceptionOccurred:
                        result = false;
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Keeps only the last name segment of the second path and joins it to the parent, so it
        /// serves for files as well as folders. For example, ("D:\Mig", "C:\Src\a.txt") gives
        /// "D:\Mig\a.txt".
        /// </summary>
        private string GetCombinedFolder(string parentFolder, string subFolder)
        {
            return Path.Combine(parentFolder, Path.GetFileName(subFolder));
        }
        /// <summary>
        /// Copies the files into exactly the given folder without adding the source name, then
        /// recurses into each subfolder under its own name. Nested calls use the default, so every
        /// level is copied.
        /// </summary>
        private bool CopyFolderFilesToFolder(string sourceFolder, string destinationFolder, bool includeSubFolders = true)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;
            var files = Directory.GetFiles(sourceFolder);

            result = result && CreateFolder(destinationFolder);
            result = result && CopyFilesToFolder(files, destinationFolder);

            if (includeSubFolders)
            {
                var subFolders = Directory.GetDirectories(sourceFolder);
                foreach (var subFolderName in subFolders)
                {
                    var subDestinationFolder = Path.Combine(destinationFolder, Path.GetFileName(subFolderName));
                    result = result && CopyFolderFilesToFolder(subFolderName, subDestinationFolder);
                }
            }
            return result;
        }
        /// <summary>
        /// Copies each file into the folder and overwrites any existing file with the same name.
        /// Each copied target is recorded for rollback. After the first failed copy or a
        /// cancellation, the remaining files are skipped. A copy exception is logged as an error
        /// and turns into false instead of being rethrown.
        /// </summary>
        private bool CopyFilesToFolder(string[] sourceFiles, string destinationFolder)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;
            foreach (var fileName in sourceFiles)
            {
                if (result)
                {
                    var destinationFileName = GetCombinedFolder(destinationFolder, fileName);
                    try
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"Copying '{fileName}' to '{destinationFileName}'");
                        File.Copy(fileName, destinationFileName, true);
                        MigrationLog.CreatedFiles.Add(destinationFileName);
                        result = result && !FeedbackHandler.Result.ProcessCancelled;
                    }
                    catch (Exception ex)
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Failed to copy '{fileName}' to '{destinationFileName}'. Reason: {ex.Message}");
                        result = false;
                    }
                }
            }
            if (result)
            {
                // The count logged is the length of the input array. It is logged only when every
                // copy succeeded, so the two numbers agree.
                FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"{sourceFiles.Length} file(s) copied.");
            }
            return result;
        }
        /// <summary>
        /// Single-file form of CopyFilesToFolder with the same overwrite, recording and error
        /// handling.
        /// </summary>
        private bool CopyFileToFolder(string sourceFile, string destinationFolder)
        {
            var result = !FeedbackHandler.Result.ProcessCancelled;

            if (result)
            {
                var destinationFileName = GetCombinedFolder(destinationFolder, sourceFile);
                try
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"Copying '{sourceFile}' to '{destinationFileName}'");
                    File.Copy(sourceFile, destinationFileName, true);
                    MigrationLog.CreatedFiles.Add(destinationFileName);
                    result = result && !FeedbackHandler.Result.ProcessCancelled;
                }
                catch (Exception ex)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Failed to copy '{sourceFile}' to '{destinationFileName}'. Reason: {ex.Message}");
                    result = false;
                }
            }
            return result;
        }
        private string GetRepositoryPdfFolder(string companyRootFolder)
        {
            return Path.Combine(companyRootFolder, "PDF");
        }
        /// <summary>
        /// Gives &lt;company folder&gt;\PDF\Spool, which lies inside the repository PDF folder.
        /// </summary>
        private string GetRepositorySpoolFolder(string companyRootFolder)
        {
            return Path.Combine(GetRepositoryPdfFolder(companyRootFolder), "Spool");
        }
        /// <summary>
        /// Per-instance record of what this migrator created. Nothing here clears it, so entries
        /// build up over every run on the same instance and are all candidates for RollbackChanges.
        /// </summary>
        private MigrationLogClass MigrationLog { get; set; } = new MigrationLogClass();
        private class MigrationLogClass
        {
            public List<string> CreatedFolders { get; set; } = new List<string>();
            public List<string> CreatedFiles { get; set; } = new List<string>();
        }
    }
}
