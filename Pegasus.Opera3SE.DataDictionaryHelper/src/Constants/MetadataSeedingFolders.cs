namespace Pegasus.Opera3SE.DataDictionaryHelper.Constants
{
    /// <summary>
    /// Paths are relative with backslash separators, so they are combined with a base folder and
    /// assume Windows path rules.
    /// </summary>
    public static class MetadataSeedingFolders
    {
        /// <summary>
        /// Folder considered to be on the repository
        /// </summary>
        public const string Repository = @"Repository";

        /// <summary>
        /// Folder considered to be on the program folder
        /// </summary>
        public const string Common = @"Common";

        /// <summary>
        /// Sub folder for PDF files
        /// </summary>
        public const string RepositoryPdf = @"Repository\PDF";

        /// <summary>
        /// Sub folder for PDF files
        /// </summary>
        public const string CommonPdf = @"Common\PDF";

        /// <summary>
        /// Sub folder for spool files
        /// </summary>
        public const string RepositorySpool = @"Repository\PDF\Spool";

        /// <summary>
        /// Sub folder for spool files
        /// </summary>
        public const string CommonSpool = @"Common\Spool";

        /// <summary>
        /// Sub folder for CRM letter templates
        /// </summary>
        public const string RepositoryCrmLetterTemplate = @"Repository\CRM\LetterTemplate";

        /// <summary>
        /// Sub folder for CRM mail merge
        /// </summary>
        public const string RepositoryCrmMailMerge = @"Repository\CRM\MailMerge";

        /// <summary>
        /// Sub folder for CRM spreadsheets
        /// </summary>
        public const string RepositoryCrmSpreadsheet = @"Repository\CRM\Spreadsheet";

        /// <summary>
        /// Sub folder for CRM emails
        /// </summary>
        public const string RepositoryCrmEmail = @"Repository\CRM\Email";
    }
}
