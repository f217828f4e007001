/*
 * Holds and checks the source side of a migration: the Opera root folder, the root system folder,
 * an optional system id and the companies to move. Validate resolves OperaSystemPath. When an id
 * above zero is given, it confirms the id in systems.ini and builds a sibling "System{id}" folder;
 * otherwise it falls back to the root system folder. SourceCompanyDetails later opens the system
 * database through GetSystemDatabaseConnectionString with that resolved path, so Validate must run
 * first.
 */
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System;
using System.Linq;
using System.IO;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.OperaMigrator.InputParameters
{
    public class SourceMigrateParameters
    {
        // Methods
        public void SetSource(string rootOperaPath, string rootSystemPath, int systemId, params char[] companyIds)
        {
            this.OperaRootPath = rootOperaPath;
            this.OperaRootSystemPath = rootSystemPath;
            this.OperaSystemId = systemId;
            // The company ids come from a params array, so SetSource with no ids stores an empty
            // array, which Validate reports as an error.
            this.SourceCompanies = companyIds;
        }

        internal bool Validate()
        {
            bool success = true;

            if (string.IsNullOrEmpty(OperaRootPath))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "No source Opera root path has been specified");
                success = false;
            }
            else if (!Directory.Exists(this.OperaRootPath))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find Opera root path '{this.OperaRootPath}'");
                success = false;
            }

            if (string.IsNullOrEmpty(this.OperaRootSystemPath))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "No source Opera system path has been specified");
                success = false;
            }
            else if (!Directory.Exists(this.OperaRootSystemPath))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find root Opera system path '{this.OperaRootSystemPath}'");
                success = false;
            }
            else
            {
                string systemFile = Path.Combine(this.OperaRootSystemPath, "systems.ini");

                if (this.OperaSystemId > 0)
                {
                    if (!File.Exists(systemFile))
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find systems definition file {systemFile}");
                        success = false;
                    }
                    else
                    {
                        bool foundSystemId = false;

                        // Only lines containing "=" are considered, so section headers and blank
                        // lines are skipped.
                        var definitionRecords = File.ReadAllLines(systemFile).Where(f => f.Contains("=")).ToArray();
                        foreach (var definitionRecord in definitionRecords)
                        {
                            var definitionRecordParts = definitionRecord.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                            // A line "3=Main" splits into "3" and "Main" and matches system id 3.
                            // A line "3=" leaves one part once empty entries are removed, so it
                            // does not count.
                            foundSystemId = foundSystemId || (definitionRecordParts.Length > 1 && definitionRecordParts[0].Trim() == this.OperaSystemId.ToString());
                        }
                        if (foundSystemId)
                        {
                            // Construct the system path from the root path
                            string tempPath = this.OperaRootSystemPath;
                            // The trailing backslash makes the first GetDirectoryName drop only
                            // that separator, so the pair climbs one folder. "C:\Opera\System"
                            // becomes "C:\Opera\System\", then "C:\Opera\System", then "C:\Opera",
                            // which gives "C:\Opera\System3" for id 3.
                            if (!tempPath.EndsWith(@"\"))
                            {
                                tempPath += @"\";
                            }
                            string rootPath = Path.GetDirectoryName(Path.GetDirectoryName(tempPath));
                            this.OperaSystemPath = Path.Combine(rootPath, $"System{this.OperaSystemId}");
                        }
                        else
                        {
                            FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find Opera system {this.OperaSystemId}");
                            success = false;
                        }
                    }
                }
                else
                {
                    // With no id above zero, the root system folder itself is the source system.
                    this.OperaSystemPath = this.OperaRootSystemPath;
                }

                // Validate the Opera source system
                success = success && this.ValidateSystemPath(this.OperaRootSystemPath);

                if (this.OperaRootSystemPath != this.OperaSystemPath)
                {
                    // The resolved system folder is checked as well when it differs. The &&
                    // short-circuit skips these path checks once an earlier error has been found.
                    success = success && this.ValidateSystemPath(this.OperaSystemPath);
                }
            }

            if (this.SourceCompanies.Length == 0)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "No companies have been specified to be migrated");
                success = false;
            }
            else if (this.SourceCompanies.Distinct().Count() != this.SourceCompanies.Length)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Source companies must be unique");
                success = false;
            }

            return success;
        }

        /// <summary>
        /// A system folder passes when it exists and holds seqco.dbf. The file check is skipped
        /// when the folder is missing.
        /// </summary>
        private bool ValidateSystemPath (string systemPath)
        {
            bool success = true;

            if (success && !Directory.Exists(systemPath))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find Opera system path {systemPath}");
                success = false;
            }

            if (success && !File.Exists(this.GetOperaSeqCoFilename(systemPath)))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find system file '{this.GetOperaSeqCoFilename(systemPath)}'");
                success = false;
            }

            return success;
        }

        internal string GetSystemDatabaseConnectionString(string systemPath)
        {
            OleDbConnectionStringBuilder connBuilder;

            connBuilder = new OleDbConnectionStringBuilder();
            connBuilder.Provider = "vfpoledb";
            connBuilder.DataSource = systemPath;
            // A general collating sequence is set on the vfpoledb connection that
            // SourceCompanyDetails opens against OperaSystemPath to read seqco.
            connBuilder["Collating Sequence"] = "general";
            connBuilder.Add("deleted", "false");
            return connBuilder.ConnectionString;
        }

        internal string GetOperaSeqCoFilename(string systemPath)
        {
            return Path.Combine(systemPath, "seqco.dbf");
        }

        // Properties
        internal int OperaSystemId { get; private set; }
        internal char[] SourceCompanies { get; private set; }
        internal string OperaRootPath { get; private set; } = string.Empty;
        internal string OperaRootSystemPath { get; private set; } = string.Empty;
        internal string OperaSystemPath { get; private set; } = string.Empty;
    }
}
