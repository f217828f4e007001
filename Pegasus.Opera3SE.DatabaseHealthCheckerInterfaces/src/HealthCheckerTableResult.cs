namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using ExtensionMethods;

    /// <summary>
    /// Result value object containing all the high level information (and exceptions) for a
    /// particular table as returned after a health check.
    /// </summary>
    public class HealthCheckerTableResult
    {
        #region Constants
        /// <summary>
        /// Sentinel meaning no count has been stored, so the getters count the exceptions instead.
        /// Zero can't serve here, because a stored count of zero must stay zero even when the list
        /// holds entries.
        /// </summary>
        private const int CountNotSet = -1;
        /// <summary>
        /// Above this many exceptions the list goes to a separate file. The main file then keeps
        /// only this many, for example the first 1000 of 2500.
        /// </summary>
        private const int RestrictedExceptionCount = 1000;

        #region OUTPUT XML ELEMENT
        /// <summary>
        /// These element names are the file format that FromXml reads back, so renaming any of them
        /// stops older result files from loading.
        /// </summary>
        private static class OutputXmlElements
        {
            public const string RootTag = "Table";
            public const string TableNameTag = "Name";
            public const string TableCaptionTag = "Caption";
            public const string DoesTableExistTag = "Exists";
            public const string ErrorCountTag = "Errors";
            public const string WarningCountTag = "Warnings";
            public const string ExceptionsTag = "Exceptions";
            public const string FullExceptionListFilenameTag = "ExceptionsFile";
        }
        #endregion
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>
        /// The name of the table.
        /// </value>
        public string TableName { get; set; }

        /// <summary>
        /// Gets or sets the caption of the table.
        /// </summary>
        /// <value>
        /// The caption of the table.
        /// </value>
        public string TableCaption { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the table exists.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the table exists; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// Some tables are only available with certain versions of Opera.
        /// </remarks>
        public bool DoesTableExist { get; set; } = true;

        /// <summary>
        /// Gets or sets the error count.
        /// </summary>
        /// <value>
        /// The error count.
        /// </value>
        public int ErrorCount
        {
            get
            {
                // If we have not set an error count then calculate it otherwise return what has been given.
                if (_errorCount == CountNotSet)
                {
                    // Counted on every read while unset, so the cost grows with the list size.
                    // Changes to Exceptions show up here until a count is set.
                    return Exceptions.Count(e => e.Severity == HealthCheckerException.ExceptionSeverityTypes.Error);
                }

                return _errorCount;
            }

            // Once set, the getter returns this value even if Exceptions changes afterwards.
            // FromXml sets it from the file, and a missing or unparsable value there gives
            // CountNotSet, which brings back live counting.
            internal set
            {
                _errorCount = value;
            }
        }

        /// <summary>
        /// Backing store for the error count.
        /// </summary>
        private int _errorCount = CountNotSet;

        /// <summary>
        /// Gets or sets the warning count.
        /// </summary>
        /// <value>
        /// The warning count.
        /// </value>
        public int WarningCount
        {
            get
            {
                // If we have not set a warning count then calculate it otherwise return what has been given.
                if (_warningCount == CountNotSet)
                {
                    return Exceptions.Count(e => e.Severity == HealthCheckerException.ExceptionSeverityTypes.Warning);
                }

                return _warningCount;
            }

            internal set
            {
                _warningCount = value;
            }
        }

        /// <summary>
        /// Backing store for the warning count.
        /// </summary>
        private int _warningCount = CountNotSet;

        /// <summary>
        /// Gets the list of health check exceptions for the <see cref="TableName"/>.
        /// </summary>
        /// <value>
        /// The list of health check exceptions for the <see cref="TableName"/>.
        /// </value>
        public List<HealthCheckerException> Exceptions { get; set; } = new List<HealthCheckerException>();

        #endregion

        #region Interface

        /// <summary>
        /// Appends a Table element under parent. rootFilename is only used when the list is over
        /// the limit, and it then needs a directory part for Path.Combine to work.
        /// </summary>
        internal XmlNode ToXml(XmlNode parent, string rootFilename = "")
        {
            var rootNode = parent.AppendChild(OutputXmlElements.RootTag);

            // As I've found customers using MS Excel 2007 to open these files I have 
            // had to add an option to save the exception list to its own file for 
            // particularly large lists.
            if (Exceptions.Count > RestrictedExceptionCount)
            {
                // The extension file sits beside the main file and takes the table name as a
                // suffix. For example, C:\out\Results.xml with table SL gives
                // C:\out\Results_SL.xml. Two tables with the same name would write to the same
                // file.
                var extensionFilename = Path.Combine(Path.GetDirectoryName(rootFilename),
                                                     Path.GetFileNameWithoutExtension(rootFilename) + $"_{TableName}" + Path.GetExtension(rootFilename));

                // The main file gets the full error and warning counts but only the first
                // RestrictedExceptionCount exceptions, plus the name of the extension file.
                AppendTableDetailsToXml(rootNode, extensionFilename, true);

                var extensionFileDocument = new XmlDocument();
                // This root name must stay equal to OutputXmlElements.RootTag, because FromXml
                // looks for "Table//Exceptions" in the extension file.
                var extensionRootNode = extensionFileDocument.AppendChild("Table");
                // The extension file holds the complete list and no filename of its own, so
                // reading it never leads on to a further file.
                AppendTableDetailsToXml(extensionRootNode, string.Empty, false);

                // Saved while the main document is still being built. If this throws, the main
                // node has already been appended to the parent.
                extensionFileDocument.Save(extensionFilename);
            }
            else
            {
                AppendTableDetailsToXml(rootNode, string.Empty, false);
            }

            return rootNode;
        }

        /// <summary>
        /// Helper method which adds the current table's values to an existing <paramref name="rootNode"/>.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="extensionFilename">The filename of the extension file (if there is one).</param>
        /// <param name="isRestrictedExceptionList">if set to <c>true</c> Restrict the exceptions written to the exception tag.</param>
        private void AppendTableDetailsToXml(XmlNode rootNode, string extensionFilename, bool isRestrictedExceptionList)
        {
            rootNode.AppendChild(OutputXmlElements.TableNameTag, TableName);
            rootNode.AppendChild(OutputXmlElements.TableCaptionTag, TableCaption);
            // bool.ToString writes "True" or "False", and bool.TryParse in FromXml accepts both.
            rootNode.AppendChild(OutputXmlElements.DoesTableExistTag, DoesTableExist.ToString());
            // Written from the getters, so this is either the stored count or the live count from
            // the full list. It is never the count of the shortened list.
            rootNode.AppendChild(OutputXmlElements.ErrorCountTag, ErrorCount.ToString());
            rootNode.AppendChild(OutputXmlElements.WarningCountTag, WarningCount.ToString());

            if (!string.IsNullOrEmpty(extensionFilename))
            {
                // Only the file name is stored, without its directory. FromXml rebuilds the path
                // from the directory of the main file, so both files must be moved together.
                rootNode.AppendChild(OutputXmlElements.FullExceptionListFilenameTag, Path.GetFileName(extensionFilename));
            }

            var exceptionsNode = rootNode.AppendChild(OutputXmlElements.ExceptionsTag);
            if (isRestrictedExceptionList)
            {
                // Take stops early when the list is shorter than the limit. Only the first entries
                // in list order are kept.
                Exceptions.Take(RestrictedExceptionCount).ToList().ForEach(e => e.ToXml(exceptionsNode));
            }
            else
            {
                Exceptions.ForEach(e => e.ToXml(exceptionsNode));
            }
        }

        /// <summary>
        /// Reconstructs a instance of <see cref="HealthCheckerTableResult"/>
        /// from the XML information previously saved to file.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="rootFilename">The root filename.</param>
        /// <returns>A reconstructed instance of <see cref="HealthCheckerTableResult"/>.</returns>
        internal static HealthCheckerTableResult FromXml(XmlNode rootNode, string rootFilename)
        {
            var checkResult = new HealthCheckerTableResult();

            // A missing element gives "Unknown". An element that is present but empty gives an
            // empty string.
            checkResult.TableName = rootNode.InnerTextOf(OutputXmlElements.TableNameTag, "Unknown");
            checkResult.TableCaption = rootNode.InnerTextOf(OutputXmlElements.TableCaptionTag, "Unknown");
            // If the element is missing or unparsable, the result reads as not existing, even
            // though a new instance defaults to true.
            checkResult.DoesTableExist = rootNode.InnerTextOf(OutputXmlElements.DoesTableExistTag).
                                                  ToBool(false);
            checkResult.ErrorCount = rootNode.InnerTextOf(OutputXmlElements.ErrorCountTag).
                                                  ToInt(CountNotSet);
            checkResult.WarningCount = rootNode.InnerTextOf(OutputXmlElements.WarningCountTag).
                                                  ToInt(CountNotSet);

            // Empty when the table fit in the main file.
            var extensionFilename = rootNode.InnerTextOf(OutputXmlElements.FullExceptionListFilenameTag);
            if (!string.IsNullOrEmpty(extensionFilename))
            {
                extensionFilename = Path.Combine(Path.GetDirectoryName(rootFilename), extensionFilename);
            }

            XmlNode exceptionsNode = null;
            // If the extension file is missing, reading falls back to the shortened list in the
            // main file, so the list can be shorter than Errors plus Warnings.
            if (!string.IsNullOrEmpty(extensionFilename) &&
                File.Exists(extensionFilename))
            {
                // There is an extension file so load it instead of looking in the current file.
                var extensionFileDocument = new XmlDocument();
                extensionFileDocument.Load(extensionFilename);
                // The descendant axis finds Exceptions anywhere below the root Table element. The
                // extension file's root has that element as a direct child.
                exceptionsNode = extensionFileDocument.SelectSingleNode("Table//" + OutputXmlElements.ExceptionsTag);
            }

            if (exceptionsNode == null)
            {
                exceptionsNode = rootNode.SelectSingleNode(OutputXmlElements.ExceptionsTag);
            }

            if (exceptionsNode != null)
            {
                // Every child node is passed on, including comments or whitespace nodes if the
                // document was loaded keeping them.
                foreach (XmlNode childNode in exceptionsNode.ChildNodes)
                {
                    checkResult.Exceptions.Add(HealthCheckerException.FromXml(childNode));
                }
            }

            return checkResult;
        }

        /// <summary>
        /// Checks if the given <see cref="XmlNode"/> is for a <see cref="HealthCheckerTableResult"/>.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <returns></returns>
        internal static bool IsTableNode(XmlNode rootNode)
        {
            // Checks the element name only. The namespace is not compared.
            return rootNode.Name == OutputXmlElements.RootTag;
        }
        #endregion
    }
}
