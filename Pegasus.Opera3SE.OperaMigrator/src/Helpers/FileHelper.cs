/*
 * Path and folder utilities used during migration. The Sys_ and Co_ builders lay out a file area
 * per system and company. The owner helpers read a naming convention in which a company's files
 * and folders start with its one-character id and an underscore, and a space char means no owner.
 * The create, exists and remove helpers report problems through FeedbackHandler instead of
 * throwing, so callers carry on and act on the return values.
 */
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System;
using System.IO;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    public static class FileHelper
    {
        // Types
        public enum PathCreationResultTypes
        {
            CreatedSuccessfully,
            AlreadyExists,
            ExceptionOccurred
        }

        // Methods
        public static string GetOperaSEFileSystemFolder(string rootFolder, int systemId)
        {
            // For example, root "D:\Files" and system 2 give "D:\Files\Sys_2", and company 'A'
            // then adds "Co_A" below that.
            return Path.Combine(rootFolder, $"Sys_{systemId}");
        }

        public static string GetOperaSEFileCompanyFolder(string rootFolder, int systemId, char companyId)
        {
            return Path.Combine(GetOperaSEFileSystemFolder(rootFolder, systemId), $"Co_{companyId}");
        }

        /// <summary>
        /// Example: "A_spool" or "A_ledger.dbf" gives 'A', while "spool" or "AB_x" gives a space.
        /// The extension is dropped before the check, so only the second character of the base name
        /// decides.
        /// </summary>
        public static char GetFileOrFolderOwnerCompany(string folderName)
        {
            char companyId = ' ';
            string baseName = Path.GetFileNameWithoutExtension(folderName);

            if (baseName.Length > 1 && baseName[1] == '_')
            {
                companyId = baseName[0];
            }

            return companyId;
        }

        public static string GetCompanyFileSearchPath(char companyId)
        {
            // Wildcard for the same owner prefix, for example "A_*.*" for company 'A'.
            return $"{companyId}_*.*";
        }

        /// <summary>
        /// Strips the two-character owner prefix from the last path segment and keeps any
        /// extension, so "C:\Data\A_spool" gives "spool". A name of exactly two characters such as
        /// "A_" comes back unchanged.
        /// </summary>
        public static string GetCompanyIndependentFolderName(string folderName)
        {
            string file = Path.GetFileName(folderName);
            string fileNoOwner = file;

            if (FileHelper.GetFileOrFolderOwnerCompany(folderName) != ' ' && (file.Length > 2))
            {
                fileNoOwner = file.Substring(2);
            }

            return fileNoOwner;
        }

        public static string[] GetFoxproDataFileTypes()
        {
            return new string[] { "dbf", "dbx", "dbc", "dcx", "dct", "cdx", "idx", "fpt" };
        }

        public static bool FolderExists(string folder, string areaName, SeverityTypes severityIfFolderIsMissing)
        {
            bool exists = Directory.Exists(folder);

            // Passing Information as the severity turns this into a silent check.
            if (!exists && (severityIfFolderIsMissing != SeverityTypes.Information))
            {
                FeedbackHandler.LogTaskMessage(severityIfFolderIsMissing, $"{areaName} folder '{folder}' cannot be found");
            }

            return exists;
        }

        public static PathCreationResultTypes CreateFolder(string folderName)
        {
            PathCreationResultTypes pathCreationResult = PathCreationResultTypes.CreatedSuccessfully;

            if (Directory.Exists(folderName))
            {
                pathCreationResult = PathCreationResultTypes.AlreadyExists;
            }

            // A file with the same name turns the result into ExceptionOccurred, which also blocks
            // the creation step below.
            if (File.Exists(folderName))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot create folder '{folderName}' since a file already exists with the same name");
                pathCreationResult = PathCreationResultTypes.ExceptionOccurred;
            }

            // Creation is only tried when neither a folder nor a file exists at the path.
            // AlreadyExists is returned as a non-error result.
            if (pathCreationResult == PathCreationResultTypes.CreatedSuccessfully)
            {
                try
                {
                    Directory.CreateDirectory(folderName);
                }
                catch (Exception ex)
                {
                    pathCreationResult = PathCreationResultTypes.ExceptionOccurred;
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot create folder '{folderName}' as an error occurred. Reason: {ex.Message}");
                }
            }

            return pathCreationResult;
        }

        public static bool RemoveMigrationFolders(string[] allFolders)
        {
            bool didRemovalSucceed = true;
            int removedFolderCount = 0;
            
            // Make sure we delete nested folders first by doing things backwards ;)
            for (int i = allFolders.Length - 1; i >= 0; i--)
            {
                try
                {
                    if (Directory.Exists(allFolders[i]))
                    {
                        // Directory.Delete without the recursive flag fails on a folder that still
                        // has contents, which is why children have to be removed before their
                        // parents.
                        Directory.Delete(allFolders[i]);
                    }
                    // Paths that no longer exist still count as removed. A failure is logged as a
                    // warning and the loop goes on with the remaining entries.
                    removedFolderCount++;
                }
                catch (Exception ex)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, $"Cannot remove folder '{allFolders[i]}'. Reason: {ex.Message}");
                }
            }

            FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"{removedFolderCount} folder(s) removed");

            return didRemovalSucceed;
        }

        public static bool RemoveMigrationFiles(string[] allFiles)
        {
            bool didRemovalSucceed = true;
            int removedFileCount = 0;

            // Make sure we delete nested files first by doing things backwards ;)
            for (int i = allFiles.Length - 1; i >= 0; i--)
            {
                try
                {
                    if (File.Exists(allFiles[i]))
                    {
                        File.Delete(allFiles[i]);
                    }
                    // As with folders, a missing file still counts toward the total, and one
                    // failed delete does not stop the others.
                    removedFileCount++;
                }
                catch (Exception ex)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, $"Cannot remove file '{allFiles[i]}'. Reason: {ex.Message}");
                }
            }

            FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"{removedFileCount} file(s) removed");

            return didRemovalSucceed;
        }
    }
}
