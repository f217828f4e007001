/*
 * Answers SAM's server information request in one of two ways, picked by the Filter item. The
 * version filter returns only a shortened server version. Any other value builds a
 * ServerInfoFullReport in BuildReport from the environment, WMI, configuration settings, the
 * database helper, the saved activation and the core log table. It renders that report to an HTML
 * file in the temp folder and replies with a short text summary. Setting and QueryWmi turn
 * failures into fixed values ("" and "Unknown"), so a missing setting or an unanswered query does
 * not stop the report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Commands.Activation;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Server information for SAM. With "Filter" = "ServerVersion" the reply is the server
    /// version (n.nn.nn). Otherwise the full report (machine, databases, licence, saved printers,
    /// recent session logs) is written as an HTML page through ServerInfoReportTemplate, and the
    /// reply holds the summary as "Key:::Value" lines, the last one "ServerInfo Report Path"
    /// naming the page.
    /// </summary>
    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetServerInfo",
                  Description = "Get server information",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetServerInfo : IServerCommand
    {
        private const string KeyValueSeparator = ":::";

        /// <summary>
        /// A fixed name in the temp folder, so each full report replaces the previous one.
        /// </summary>
        private const string ReportFileName = "ServerInfoReport.html";

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage parameters = details as NamedStringsMessage;
            // The attribute admits only NamedStringsMessage details; a missing Filter item counts
            // as empty and so asks for the full report.
            string filter = parameters.GetItem("Filter") ?? string.Empty;

            if (filter == "ServerVersion")
            {
                string serverVersion = Utils.GetServerVersion();
                // Keeps the first seven characters, the n.nn.nn form, e.g. "2.31.00.0015" becomes
                // "2.31.00"; a null, empty or shorter version is returned as it is.
                if (!string.IsNullOrEmpty(serverVersion) && serverVersion.Length > 7)
                {
                    // Remove detail
                    serverVersion = serverVersion.Substring(0, 7);
                }
                return new SimpleMessage { Success = true, MessageText = serverVersion };
            }

            ServerInfoFullReport report = BuildReport(header, coreObjects);

            // Set on the report before it is rendered, and sent back as the last summary line.
            report.ReportPath = Path.Combine(Path.GetTempPath(), ReportFileName);
            // Written as UTF-8 and overwritten on each call; a failure to write propagates out of
            // Execute.
            File.WriteAllText(report.ReportPath, new ServerInfoReportTemplate(report).TransformText(), Encoding.UTF8);

            // Only these machine fields and the licence number go into the reply; databases,
            // printers and sessions appear only in the HTML page.
            var text = new StringBuilder();
            AddLine(text, "Machine", report.MachineDetails.MachineName);
            AddLine(text, "Windows edition", report.MachineDetails.OsVersion);
            AddLine(text, "Microsoft .Net version", report.MachineDetails.MSDotNetVersion);
            AddLine(text, "Opera SE version", report.MachineDetails.InstalledProductVersion);
            AddLine(text, "Processor name", report.MachineDetails.ProcessorName);
            AddLine(text, "Processor count", report.MachineDetails.TotalProcessors);
            AddLine(text, "Total Memory", report.MachineDetails.TotalMemory);
            AddLine(text, "Data folder", report.MachineDetails.FixedDataFolderPath);
            AddLine(text, "Common folder", report.MachineDetails.FixedCommonFolderPath);
            AddLine(text, "Default data folder", report.MachineDetails.DataFolderPath);
            AddLine(text, "Default common folder", report.MachineDetails.CommonFolderPath);
            AddLine(text, "Licence number", report.ActivationDetails.LicenceNumber);
            AddLine(text, "ServerInfo Report Path", report.ReportPath);

            return new SimpleMessage { Success = true, MessageText = text.ToString() };
        }

        /// <summary>
        /// Fills every section of the full report even when its source is empty, so the template
        /// always receives non-null section objects and lists.
        /// </summary>
        private static ServerInfoFullReport BuildReport(CommonRequestHeader header, ICoreObjects coreObjects)
        {
            var report = new ServerInfoFullReport { ReportCreateDateTime = DateTime.Now };

            // Processor name and memory come from WMI. TotalPhysicalMemory is the byte count as
            // WMI reports it, and on a machine with several processors only the first one's name
            // is taken.
            report.MachineDetails = new ServerMachineInfoResults
            {
                MachineName = Environment.MachineName,
                OsVersion = Environment.OSVersion.VersionString,
                MSDotNetVersion = Environment.Version.ToString(),
                InstalledProductVersion = Utils.GetProductVersion(),
                TotalProcessors = Environment.ProcessorCount.ToString(),
                ProcessorName = QueryWmi("SELECT Name FROM Win32_Processor", "Name"),
                TotalMemory = QueryWmi("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem", "TotalPhysicalMemory"),
                DataFolderPath = Setting("Opera.Folders", "Dynamic"),
                CommonFolderPath = Setting("Opera.Folders", "Common"),
                FixedDataFolderPath = Setting("Opera.Folders", "FixedDynamic"),
                FixedCommonFolderPath = Setting("Opera.Folders", "FixedCommon")
            };

            // Databases, as Config.GetDatabaseInfo lists them
            CommonRequestHeader databaseHeader = header.MakeCopy();
            // The header returned by MakeCopy gets the database command's name, so the helper call
            // runs as Config.GetDatabaseInfo itself would run it.
            databaseHeader.CommandName = "Config.GetDatabaseInfo";
            // Any reply that is not a DatabaseInfoMessage, such as a failure message, is replaced
            // by an empty one, so the report still renders.
            report.DatabaseInfoResults = CommandsManager.CallHelper(databaseHeader, new EmptyMessage(), coreObjects) as DatabaseInfoMessage ?? new DatabaseInfoMessage();

            // Licence
            report.ActivationDetails = new ServerInfoFullReportActivationResults();
            Dictionary<string, string> descriptives = ConfigurationManager.GetActivationDescriptives();
            Dictionary<string, bool> flags = ConfigurationManager.GetActivationFlags();
            // With no saved activation, the licence fields keep whatever values the results object
            // starts with.
            if (descriptives != null)
            {
                report.ActivationDetails.LicenceNumber = descriptives.ContainsKey(Descriptives.LicenceNumber) ? descriptives[Descriptives.LicenceNumber] : string.Empty;
                report.ActivationDetails.Version = descriptives.ContainsKey(Descriptives.Version) ? descriptives[Descriptives.Version] : string.Empty;
            }
            if (flags != null)
            {
                // Flag keys starting with "M" count as modules and those starting with "F" as
                // features. Only flags set to true are listed, codes without a caption are
                // dropped, and the captions are joined with ", ".
                report.ActivationDetails.ModuleList = string.Join(", ", flags.Where(f => f.Value && f.Key.StartsWith("M")).Select(f => FlagCaption.GetModuleCaption(f.Key)).Where(c => !string.IsNullOrEmpty(c)));
                report.ActivationDetails.FeatureList = string.Join(", ", flags.Where(f => f.Value && f.Key.StartsWith("F")).Select(f => FlagCaption.GetModuleCaption(f.Key)).Where(c => !string.IsNullOrEmpty(c)));
            }

            // Saved printers, kept as "name|alias" entries separated by commas
            report.PrinterResults = new ServerInfoFullReportPrinterResults { ServerInfoFullReportPrinters = new List<ServerInfoFullReportPrinterResults.ServerInfoFullReportPrinterModel>() };
            // Setting gives "" when nothing is saved or the read fails, so the split below then
            // yields no printers.
            string savedPrinters = Setting("Printers", "SavedPrinters");
            // Each "name|alias" entry is split at its first '|'; an entry without one becomes a
            // name with an empty alias. For example, "Printer A|Invoices,Printer B" gives the
            // pairs (Printer A, Invoices) and (Printer B, "").
            foreach (string printer in savedPrinters.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                report.PrinterResults.ServerInfoFullReportPrinters.Add(new ServerInfoFullReportPrinterResults.ServerInfoFullReportPrinterModel
                {
                    PrinterName = printer.BeforeFirst('|', DelimiterNotFoundOption.ReturnOriginal),
                    PrinterAlias = printer.AfterFirst('|', DelimiterNotFoundOption.ReturnEmptyString)
                });
            }

            // Session logs of the last day, each session's entries together
            report.SessionResults = new ServerInfoFullReportSessionResults { ServerInfoFullReportSessions = new List<ServerInfoFullReportSessionResults.ServerInfoFullReportSessionModel>() };
            using (ServiceCoreContext coreContext = EFManager.GetServiceCoreContext())
            {
                // A null context leaves the session list empty instead of failing.
                if (coreContext != null)
                {
                    // Covers the 24 hours before now, not the calendar day.
                    DateTime fromDate = DateTime.Now.AddDays(-1);
                    // Ordering by session id and then by entry Id keeps each session's entries
                    // together and in Id order.
                    foreach (LogEntry logEntry in coreContext.LogEntries.Where(x => x.Datestamp >= fromDate).OrderBy(x => x.SId).ThenBy(x => x.Id))
                    {
                        report.SessionResults.ServerInfoFullReportSessions.Add(new ServerInfoFullReportSessionResults.ServerInfoFullReportSessionModel
                        {
                            SId = logEntry.SId,
                            Level = logEntry.LogLevel,
                            DateTime = logEntry.Datestamp.ToString("dd/MM/yyyy HH:mm:ss"),
                            MessageText = logEntry.Message,
                            ExceptionDetails = logEntry.Exception
                        });
                    }
                }
            }

            return report;
        }

        private static void AddLine(StringBuilder text, string key, string value)
        {
            text.Append(key).Append(KeyValueSeparator).Append(value ?? string.Empty).Append("\r\n");
        }

        /// <summary>
        /// Reads one configuration item; a null value or an exception both give an empty string, so
        /// callers can use the result without checks.
        /// </summary>
        private static string Setting(string group, string item)
        {
            try
            {
                return ConfigurationManager.GetSetting(group, item) ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;    // not configured yet
            }
        }

        /// <summary>
        /// First value of a WMI query, or "Unknown" where WMI cannot answer.
        /// </summary>
        private static string QueryWmi(string query, string property)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher(query))
                {
                    // Returns the property of the first result only; Convert.ToString turns a null
                    // property into an empty string.
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        return Convert.ToString(item[property]);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached when the query throws or returns no objects.
            return "Unknown";
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }
}
