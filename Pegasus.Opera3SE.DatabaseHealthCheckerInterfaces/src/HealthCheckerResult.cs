/*
 * Holds the outcome of one database health check and saves or loads it as an XML file: the run
 * settings, the source database, the database-level exceptions and the per-table results.
 * SaveToFile builds a DatabaseHealthCheckResults root and writes the run settings with the source
 * database, then the database exceptions, then the tables, in that order; each part writes itself
 * through its own ToXml. LoadFromFile accepts either that full layout or a file whose root is a
 * single table result, and fills this instance. Failures inside the save and load steps are caught
 * and returned as messages in the result structs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    public class HealthCheckerResult
    {
        /// <summary>
        /// Defaults to the time the instance was created; only LoadFromXml replaces it, with the
        /// date read from a file.
        /// </summary>
        public DateTime DateOfHealthCheck { get; private set; } = DateTime.Now;
        public string Modules { get; set; }
        public string Rules { get; set; }
        public bool IsPreMigrationHealthCheck { get; set; }
        public HealthCheckerSourceDatabaseResult SourceDatabase { get; set; } = new HealthCheckerSourceDatabaseResult();
        public List<HealthCheckerTableResult> Tables { get; set; } = new List<HealthCheckerTableResult>();
        public List<HealthCheckerException> DatabaseExceptions { get; set; } = new List<HealthCheckerException>();
        /// <summary>
        /// Computed on every read, never stored. For example, two tables with 3 and 1 errors plus 2
        /// Error-severity database exceptions give 6. The Errors value written to a file is not
        /// read back, so after a load the count is rebuilt from the loaded tables and exceptions.
        /// </summary>
        public int ErrorCount { get { return Tables.Sum(t => t.ErrorCount) + DatabaseExceptions.Count(e => e.Severity == HealthCheckerException.ExceptionSeverityTypes.Error); } }
        /// <summary>
        /// Counted the same way as ErrorCount, from table warnings and Warning-severity exceptions.
        /// </summary>
        public int WarningCount { get { return Tables.Sum(t => t.WarningCount) + DatabaseExceptions.Count(e => e.Severity == HealthCheckerException.ExceptionSeverityTypes.Warning); } }
        public bool ProcessCancelled { get; set; }

        public HealthCheckerSaveToFileResult SaveToFile(string filename)
        {
            var result = new HealthCheckerSaveToFileResult();
            // Set to success up front; only the catch block turns it to false.
            result.FileSavedSuccessfully = true;
            try
            {
                var oDoc = new XmlDocument();
                var oRoot = oDoc.AppendChild(OutputXmlElements.RootTag);
                AppendRootElementsToOutput(oRoot);
                AppendAllDatabaseExceptionsToOutput(oRoot);
                // The output filename is passed to each table's ToXml; how a table uses it is
                // decided in HealthCheckerTableResult.
                AppendAllTablesToOutput(oRoot, filename);

                // Nothing is written until the whole document has been built, so a failure while
                // building the XML leaves the file unwritten.
                oDoc.Save(filename);
            }

            catch (Exception ex)
            {

                result.FileSavedSuccessfully = false;
                result.FileSaveExceptionMessage = "Cannot save health check results to file '" + filename + "'. Reason: " + ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Loads into this instance rather than into a new one. Tables and database exceptions are
        /// appended to the existing lists, so loading into an instance that already has entries
        /// adds to them. A missing file, an unrecognised root or any exception while parsing gives
        /// FileOpenedSuccessfully false with a message.
        /// </summary>
        public HealthCheckerOpenFileResult LoadFromFile(string filename)
        {
            var result = new HealthCheckerOpenFileResult();
            result.FileOpenedSuccessfully = true;
            if (File.Exists(filename))
            {
                try
                {
                    var oDoc = new XmlDocument();
                    oDoc.Load(filename);
                    // Only the document's first child node is checked against the two accepted
                    // root names.
                    var rootNode = oDoc.ChildNodes[0];
                    if (IsHealthCheckResultNode(rootNode))
                    {
                        LoadFromXml(rootNode, filename);
                    }
                    else if (HealthCheckerTableResult.IsTableNode(rootNode))
                    {
                        // A file whose root is a single table result is accepted and added as one
                        // table; every other property keeps its current value.
                        Tables.Add(HealthCheckerTableResult.FromXml(rootNode, filename));
                    }
                    else
                    {
                        result.FileOpenedSuccessfully = false;
                        result.FileOpenExceptionMessage = "Cannot load file '" + filename + "' since the format does not match the expected format of a health check results file";
                    }
                }
                catch (Exception ex)
                {
                    result.FileOpenedSuccessfully = false;
                    result.FileOpenExceptionMessage = "Cannot load file '" + filename + "'. Reason: " + ex.Message;
                }
            }
            else
            {
                result.FileOpenedSuccessfully = false;
                result.FileOpenExceptionMessage = "Cannot load health checker results from file '" + filename + "' since it cannot be found";
            }

            // HealthCheckContents stays null on any failure, so callers must check
            // FileOpenedSuccessfully before using it.
            if (result.FileOpenedSuccessfully)
                result.HealthCheckContents = this;

            return result;
        }

        private bool IsHealthCheckResultNode(XmlNode rootNode)
        {
            return rootNode.Name == OutputXmlElements.RootTag;
        }

        private void AppendRootElementsToOutput(XmlNode rootNode)
        {
            rootNode.AppendChild(OutputXmlElements.DateOfCreationTag, this.DateOfHealthCheck.ToStandardFormattedString());
            rootNode.AppendChild(OutputXmlElements.ModulesTag, this.Modules);
            rootNode.AppendChild(OutputXmlElements.RulesTag, this.Rules);
            rootNode.AppendChild(OutputXmlElements.IsPreMigrationTag, this.IsPreMigrationHealthCheck.ToString());
            // These counts are written for readers of the file only; LoadFromXml does not read
            // them.
            rootNode.AppendChild(OutputXmlElements.ErrorsCountTag, this.ErrorCount.ToString());
            rootNode.AppendChild(OutputXmlElements.WarningCountTag, this.WarningCount.ToString());
            rootNode.AppendChild(OutputXmlElements.CancelledTag, this.ProcessCancelled.ToString());
            // Writes the SourceDatabase element as a child of the root, after the run settings.
            this.SourceDatabase.ToXml(rootNode);
        }

        private void AppendAllDatabaseExceptionsToOutput(XmlNode rootNode)
        {
            var exceptionsRoot = rootNode.AppendChild(OutputXmlElements.DatabaseExceptionsTag);
            this.DatabaseExceptions.ForEach(de => de.ToXml(exceptionsRoot));
        }

        private void AppendAllTablesToOutput(XmlNode rootNode, string rootFilename)
        {
            var tablesRoot = rootNode.AppendChild(OutputXmlElements.TablesTag);
            this.Tables.ForEach(t => t.ToXml(tablesRoot, rootFilename));
        }

        private void LoadFromXml(XmlNode rootNode, string rootFilename)
        {
            // The current DateOfHealthCheck is passed to ToDateTime as its default.
            this.DateOfHealthCheck = rootNode.InnerTextOf(OutputXmlElements.DateOfCreationTag).ToDateTime(this.DateOfHealthCheck);
            this.Modules = rootNode.InnerTextOf(OutputXmlElements.ModulesTag, "Unknown");
            this.Rules = rootNode.InnerTextOf(OutputXmlElements.RulesTag, "Unknown");
            // ToBool is given true as its default here, and false for Cancelled on the next line.
            this.IsPreMigrationHealthCheck = rootNode.InnerTextOf(OutputXmlElements.IsPreMigrationTag).ToBool(true);
            this.ProcessCancelled = rootNode.InnerTextOf(OutputXmlElements.CancelledTag).ToBool(false);
            var databaseExceptions = rootNode.SelectSingleNode(OutputXmlElements.DatabaseExceptionsTag);
            // Looks for the SourceDatabase element under the root; when that element is absent,
            // the source database is marked Unknown.
            this.SourceDatabase = HealthCheckerSourceDatabaseResult.FromXml(rootNode);

            // The DatabaseExceptions and Tables elements are both optional on load; a missing one
            // adds nothing.
            if (databaseExceptions != null)
            {
                foreach (XmlNode healthCheckExceptionNode in databaseExceptions.ChildNodes)
                {
                    this.DatabaseExceptions.Add(HealthCheckerException.FromXml(healthCheckExceptionNode));
                }
            }

            var tableResults = rootNode.SelectSingleNode(OutputXmlElements.TablesTag);
            if (tableResults != null)
            {
                // Enumerating the node walks its child nodes, and each child is read as one table
                // result.
                foreach (XmlNode tableResult in tableResults)
                {
                    this.Tables.Add(HealthCheckerTableResult.FromXml(tableResult, rootFilename));
                }
            }
        }

        private static class OutputXmlElements
        {
            public const string RootTag = "DatabaseHealthCheckResults";
            public const string DateOfCreationTag = "Date";
            public const string ModulesTag = "Modules";
            public const string RulesTag = "Rules";
            public const string IsPreMigrationTag = "PreMigration";
            public const string CompanyCodeTag = "CompanyCode";
            public const string DatabaseTypeTag = "DatabaseType";
            public const string ErrorsCountTag = "Errors";
            public const string WarningCountTag = "Warnings";
            public const string CancelledTag = "Cancelled";
            public const string DatabaseExceptionsTag = "DatabaseExceptions";
            public const string TablesTag = "Tables";
        }
    }
}
