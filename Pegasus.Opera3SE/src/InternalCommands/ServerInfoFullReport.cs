using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Container class for holding all of the server information full report results based upon the 
    /// actual command results and individual class instances.
    /// </summary>
    public class ServerInfoFullReport
    {
        /// <summary>
        /// None of these properties is initialised, so each stays null until the report is filled
        /// in.
        /// </summary>
        public DateTime ReportCreateDateTime { get; set; }
        public DatabaseInfoMessage DatabaseInfoResults { get; set; }
        /// <summary>
        /// The list inside SessionResults and PrinterResults also starts null, so code reading them
        /// must allow for that.
        /// </summary>
        public ServerInfoFullReportSessionResults SessionResults { get; set; }
        public ServerInfoFullReportPrinterResults PrinterResults { get; set; }
        public ServerMachineInfoResults MachineDetails { get; set; }
        public ServerInfoFullReportActivationResults ActivationDetails { get; set; }
        /// <summary>
        /// No default; null until a path is assigned.
        /// </summary>
        public string ReportPath { get; set; }
    }

    /// <summary>
    /// Container class for each session within a list.
    /// </summary>
    public class ServerInfoFullReportSessionResults
    {
        /// <summary>
        /// Subclass defining each session.
        /// </summary>
        public class ServerInfoFullReportSessionModel
        {
            public string SId { get; set; }
            public string Level { get; set; }
            /// <summary>
            /// Held as a string, so the date format is whatever the code filling the model used.
            /// </summary>
            public string DateTime { get; set; }
            public string MessageText { get; set; }
            public string ExceptionDetails { get; set; }
        }

        // Main container class for a list of session results.
        public List<ServerInfoFullReportSessionModel> ServerInfoFullReportSessions { get; set; }
    }

    /// <summary>
    /// Container class for each printer within a list.
    /// </summary>
    public class ServerInfoFullReportPrinterResults
    {
        /// <summary>
        /// Sub class defining each printer.
        /// </summary>
        public class ServerInfoFullReportPrinterModel
        {
            public string PrinterName { get; set; }
            public string PrinterAlias { get; set; }
        }

        // Main container class for a list of printer results.
        public List<ServerInfoFullReportPrinterModel> ServerInfoFullReportPrinters { get; set; }
    }

    /// <summary>
    /// Container class for the server machine details.
    /// </summary>
    public class ServerMachineInfoResults
    {
        public string MachineName { get; set; }
        public string OsVersion { get; set; }
        public string MSDotNetVersion { get; set; }
        public string InstalledProductVersion { get; set; }
        /// <summary>
        /// Memory, processor count and version values are stored as display text, not numbers.
        /// </summary>
        public string TotalMemory { get; set; }
        public string ProcessorName { get; set; }
        public string TotalProcessors { get; set; }
        /// <summary>
        /// Registry-derived values are plain strings and may be empty when an entry is absent.
        /// </summary>
        public string RegistryClientTarget { get; set; }
        public string RegistryCoreSqlServer { get; set; }
        public string RegistryCoreSqlDatabase { get; set; }
        public string DataFolderPath { get; set; }
        public string CommonFolderPath { get; set; }
        public string FixedDataFolderPath { get; set; }
        public string FixedCommonFolderPath { get; set; }

    }

    /// <summary>
    /// Licence details for the report. Unlike the other result types, every field starts as an
    /// empty string rather than null.
    /// </summary>
    public class ServerInfoFullReportActivationResults
    {
        public string LicenceNumber { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        public string ModuleList { get; set; } = string.Empty;
        public string FeatureList { get; set; } = string.Empty;
    }
}
