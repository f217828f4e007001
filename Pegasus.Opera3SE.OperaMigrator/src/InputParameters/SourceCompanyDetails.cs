/*
 * Looks up one source company in the seqco table of the Opera system database and records where
 * its data lives and how to connect to it. A blank server name in the company record means a
 * Foxpro database in a folder under the Opera root. Otherwise the company uses a SQL Server
 * database reached with integrated security. The folder properties build company-prefixed
 * subfolders of DataPath, so they only make sense after SetCompanyDetails has found the record.
 */
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;

namespace Pegasus.Opera3SE.OperaMigrator.InputParameters
{
    internal class SourceCompanyDetails
    {
        // Types
        internal enum DatabaseTypes
        {
            Foxpro,
            SqlServer
        }

        // Methods
        public bool SetCompanyDetails(char companyId, MigrateParameters parameters)
        {
            bool success = true;

            FeedbackHandler.LogTaskStart("Getting source company details from Seqco");

            try
            {
                this.CompanyId = companyId;
                this.SystemId = parameters.Source.OperaSystemId;

                using (OleDbConnection conn = new OleDbConnection(parameters.Source.GetSystemDatabaseConnectionString(parameters.Source.OperaSystemPath)))
                {
                    conn.Open();

                    string[] selectFields =
                    {
                        "co_code",
                        "co_subdir",
                        "co_servername",
                        "co_databasename"
                    };

                    // The ? placeholder is positional in OLE DB, so the name given to the
                    // parameter below plays no part in matching. Deleted() excludes records marked
                    // as deleted in the Foxpro table.
                    OleDbCommand cm = new OleDbCommand($"Select {selectFields[0]}, {selectFields[1]}, {selectFields[2]}, {selectFields[3]} from seqco where {selectFields[0]} = ? and not Deleted()", conn);
                    cm.Parameters.AddWithValue("@companyId", this.CompanyId.ToString());
                    OleDbDataReader sr = cm.ExecuteReader();

                    // If several records match, each one overwrites the previous values, so the
                    // last record read is kept.
                    while (sr.Read())
                    {
                        this.CompanyRecordExists = true;

                        // co_subdir is relative to the Opera root: root "C:\Opera" and
                        // subdirectory "Data\A" give "C:\Opera\Data\A". The Trim applies to the
                        // combined path.
                        this.DataPath = Path.Combine (parameters.Source.OperaRootPath, sr[selectFields[1]].ToString()).Trim();
                        if (string.IsNullOrEmpty(sr[selectFields[2]].ToString().Trim()))
                        {
                            this.DatabaseType = DatabaseTypes.Foxpro;
                            this.ConnectionString = GetFoxproConnectionString(this.DataPath);
                            // A Foxpro company needs a database container named after its id, for
                            // example "comp_A.dbc" for company 'A'.
                            if (!File.Exists(Path.Combine(this.DataPath, $"comp_{companyId}.dbc")))
                            {
                                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find database in path '{this.DataPath}'");
                                success = false;
                            }
                        }
                        else
                        {
                            this.DatabaseType = DatabaseTypes.SqlServer;
                            this.SqlServerName = sr[selectFields[2]].ToString();
                            this.SqlServerDatabase = sr[selectFields[3]].ToString();
                            this.ConnectionString = GetSqlServerConnectionString(sr);
                        }
                    }

                    sr.Close();

                    if (!this.CompanyRecordExists)
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot find source company '{companyId.ToString()}' in system '{parameters.Source.OperaSystemId}'");
                        success = false;
                    }
                }
            }
            catch (Exception ex)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Cannot get the company details. Reason: {ex.Message}");
                success = false;
            }

            FeedbackHandler.LogTaskEnd();

            return success;
        }

        private string GetFoxproConnectionString(string dataPath)
        {
            OleDbConnectionStringBuilder connBuilder;

            connBuilder = new OleDbConnectionStringBuilder();
            connBuilder.Provider = "vfpoledb";
            connBuilder.DataSource = dataPath;
            connBuilder.Add("deleted", "false");
            return connBuilder.ConnectionString;
        }

        private string GetSqlServerConnectionString(OleDbDataReader companyRecord)
        {
            // Server and database come from the same record, trimmed, and the connection uses
            // integrated security instead of a user name and password.
            SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder
            {
                DataSource = companyRecord["co_servername"].ToString().Trim(),
                InitialCatalog = companyRecord["co_databasename"].ToString().Trim(),
                IntegratedSecurity = true
            };

            return connBuilder.ConnectionString;
        }

        // Properties
        public SourceCompanyDetails.DatabaseTypes DatabaseType { get; private set; }
        public char CompanyId { get; private set; }
        /// <summary>
        /// Can be set from outside, but SetCompanyDetails overwrites it with the source system id.
        /// </summary>
        public int SystemId { get; set; }
        public string DataPath { get; private set; }
        public string SqlServerName { get; set; }
        public string SqlServerDatabase { get; set; }

        /// <summary>
        /// With DataPath "C:\Opera\Data\A" and company 'A' this gives "C:\Opera\Data\A\A_spool".
        /// The other folders follow the same prefix pattern, which
        /// FileHelper.GetFileOrFolderOwnerCompany reads back as company 'A'.
        /// </summary>
        public string SpoolFileFolder
        {
            get { return Path.Combine(this.DataPath, $"{this.CompanyId}_spool"); }
        }

        public string PdfFileFolder
        {
            get { return Path.Combine(this.DataPath, $"{this.CompanyId}_pdf"); }
        }

        public string XMLFileFolder
        {
            get { return Path.Combine(this.DataPath, $"{this.CompanyId}_xml"); }
        }

        public string XMLPayrollFileFolder
        {
            // Nested inside the XML folder rather than directly under DataPath, giving
            // "...\A_xml\Payroll".
            get { return Path.Combine(this.XMLFileFolder, "Payroll"); }
        }

        public string PwxSyncFolder
        {
            get { return Path.Combine(this.DataPath, $"{this.CompanyId}_sync"); }
        }

        public string CrmEmailFolder
        {
            get { return Path.Combine(this.DataPath, $"{this.CompanyId}_email"); }
        }

        public string CrmLetterTemplateFolder
        {
            get { return Path.Combine(this.DataPath, $"{this.CompanyId}_lettertemplate"); }
        }

        public string CrmMailMergeFolder
        {
            get { return Path.Combine(this.DataPath, $"{this.CompanyId}_mailmerge"); }
        }

        public string CrmSpreadsheetFolder
        {
            get { return Path.Combine(this.DataPath, $"{this.CompanyId}_spreadsheet"); }
        }

        public string ConnectionString { get; private set; }
        /// <summary>
        /// Set only when seqco returned at least one row, so it stays false after a failed or empty
        /// lookup.
        /// </summary>
        public bool CompanyRecordExists { get; private set; }
    }
}
