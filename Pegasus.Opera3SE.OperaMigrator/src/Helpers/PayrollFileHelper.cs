/*
 * Builds paths of payroll subfolders, either under a company folder or under a given root, and
 * sorts payroll files into pension, RTI or BACS files by name and extension. Each SEPayrollFolders
 * value maps to a folder of the same name below a Payroll folder. The file checks compare exactly
 * and case-sensitively, so they expect the name without extension and the extension without its
 * dot, in the case used here.
 */
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    static class PayrollFileHelper
    {
        public enum SEPayrollFolders
        {
            Pensions,
            RTI,
            XML,
            Export,
            BACS
        }

        /// <summary>
        /// Starts from FileHelper.GetOperaSEFileCompanyFolder for the system and company and
        /// appends Payroll and the subfolder, for example &lt;company folder&gt;\Payroll\RTI. An
        /// undefined enum value leaves the name empty, and Path.Combine then returns just the
        /// Payroll folder.
        /// </summary>
        public static string GetOperaSEPayrollFolder(string rootFolder, int systemId, char companyId, SEPayrollFolders payrollFolder)
        {
            string result = FileHelper.GetOperaSEFileCompanyFolder(rootFolder, systemId, companyId);
            string folderName = string.Empty;
            switch (payrollFolder)
            {
                case SEPayrollFolders.BACS:
                    folderName = "BACS";
                    break;
                case SEPayrollFolders.Export:
                    folderName = "Export";
                    break;
                case SEPayrollFolders.Pensions:
                    folderName = "Pensions";
                    break;
                case SEPayrollFolders.RTI:
                    folderName = "RTI";
                    break;
                case SEPayrollFolders.XML:
                    folderName = "XML";
                    break;
            }
            result = Path.Combine(result, "Payroll", folderName);
            return result;
        }
        
        /// <summary>
        /// Same mapping with no company folder, placed directly under rootFolder.
        /// </summary>
        public static string GetOperaSEPayrollFolder(string rootFolder, SEPayrollFolders payrollFolder)
        {
            string folderName = string.Empty;
            switch (payrollFolder)
            {
                case SEPayrollFolders.BACS:
                    folderName = "BACS";
                    break;
                case SEPayrollFolders.Export:
                    folderName = "Export";
                    break;
                case SEPayrollFolders.Pensions:
                    folderName = "Pensions";
                    break;
                case SEPayrollFolders.RTI:
                    folderName = "RTI";
                    break;
                case SEPayrollFolders.XML:
                    folderName = "XML";
                    break;
            }
            return Path.Combine(rootFolder, "Payroll", folderName);
        }

        /// <summary>
        /// True only for csv files whose name starts with the company id, an underscore, one of the
        /// four prefixes and another underscore; company A with A_penrol_1 and csv matches.
        /// </summary>
        public static bool IsPensionFile(string companyId, string filename, string extension)
        {
            string[] pensionFiles = new string[] { "penrol", "pcontrib", "pcontrel", "pcontrib_now" };
            return (extension == "csv" && pensionFiles.Any(p => filename.StartsWith(companyId + "_" + p + "_")));
        }

        /// <summary>
        /// Any file with extension rti counts whatever its name; bak files count only when named
        /// with the company id and an fps, eps or nvr prefix followed by an underscore.
        /// </summary>
        public static bool IsRTIFile(string companyId, string filename, string extension)
        {
            string[] rtiPrefixes = new string[] { "fps", "eps", "nvr" };
            return (extension == "rti" || (extension == "bak" && rtiPrefixes.Any(p => filename.StartsWith(companyId + "_" + p + "_"))));
        }

        /// <summary>
        /// Only the name is compared, and it must equal the company id followed by _wgbacs exactly;
        /// the extension is not checked.
        /// </summary>
        public static bool IsBACSFile(string companyId, string filename, string extension)
        {
            return (filename == companyId + "_wgbacs");
        }
    }
}
