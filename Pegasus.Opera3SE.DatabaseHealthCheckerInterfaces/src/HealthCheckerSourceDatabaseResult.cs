/*
 * Records which database a health check ran against, either a Foxpro folder and company code or a
 * SQL Server name and database, along with an Opera database type, and writes or reads it as a
 * SourceDatabase element. The two Set methods are the public way to fill in the details; each sets
 * SourceDatabaseType together with its matching pair of values. ToXml writes only the pair that
 * matches the type. FromXml chooses the Set method from the saved type, and marks both types
 * Unknown when the element is missing.
 */
using System.Xml;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    public class HealthCheckerSourceDatabaseResult
    {
        public enum SourceDatabaseTypes
        {
            Foxpro, SqlServer, Unknown
        };

        public OperaDatabaseTypes OperaDatabaseType { get; set; }

        public void SetFoxproDatabaseDetails(string folder, string companyLetter)
        {
            // Does not clear SqlServerName or SqlServerDatabase; ToXml skips them only because the
            // type is now Foxpro.
            SourceDatabaseType = SourceDatabaseTypes.Foxpro;
            FoxproDatabaseFolder = folder;
            FoxproCompanyCode = companyLetter;
        }

        public void SetSqlServerDatabaseDetails(string serverName, string databaseName)
        {
            SourceDatabaseType = SourceDatabaseTypes.SqlServer;
            SqlServerName = serverName;
            SqlServerDatabase = databaseName;
        }

        /// <summary>
        /// A new instance reads Foxpro here, the first enum member, until a Set method or FromXml
        /// changes it.
        /// </summary>
        public SourceDatabaseTypes SourceDatabaseType { get; private set; }

        public string FoxproDatabaseFolder { get; private set; }
        public string FoxproCompanyCode { get; private set; }
        public string SqlServerName { get; private set; }
        public string SqlServerDatabase { get; private set; }

        internal XmlNode ToXml(XmlNode parent)
        {
            var dbRoot = parent.AppendChild(OutputXMLElements.RootTag);
            dbRoot.AppendChild(OutputXMLElements.DatabaseTypeTag, SourceDatabaseType.ToString());
            dbRoot.AppendChild(OutputXMLElements.OperaDatabaseTypeTag, OperaDatabaseType.ToString());

            // Any type other than Foxpro, Unknown included, takes the else branch and writes the
            // SQL Server pair.
            if (SourceDatabaseType == SourceDatabaseTypes.Foxpro)
            {
                dbRoot.AppendChild(OutputXMLElements.FoxproDatabaseFolderTag, FoxproDatabaseFolder);
                dbRoot.AppendChild(OutputXMLElements.FoxproCompanyCodeTag, FoxproCompanyCode); 
            }
            else
            {
                dbRoot.AppendChild(OutputXMLElements.SqlServerNameTag, SqlServerName);
                dbRoot.AppendChild(OutputXMLElements.SqlServerDatabaseTag, SqlServerDatabase);
            }
            return dbRoot;
        }

        internal static HealthCheckerSourceDatabaseResult FromXml(XmlNode rootNode)
        {
            var result = new HealthCheckerSourceDatabaseResult();
            var dbRootTag = rootNode.SelectSingleNode(OutputXMLElements.RootTag);
            if (dbRootTag != null)
            {
                // Unknown is given both as the default text and as the default enum value.
                result.OperaDatabaseType = dbRootTag.InnerTextOf(OutputXMLElements.OperaDatabaseTypeTag, "Unknown").ToEnumValue(OperaDatabaseTypes.Unknown);
                var dbType = dbRootTag.InnerTextOf(OutputXMLElements.DatabaseTypeTag, "Unknown").ToEnumValue(SourceDatabaseTypes.Unknown);
                // The three checks are independent of each other; for Unknown, the saved folder or
                // server fields are not read back.
                if (dbType == SourceDatabaseTypes.Foxpro)
                {
                    result.SetFoxproDatabaseDetails(dbRootTag.InnerTextOf(OutputXMLElements.FoxproDatabaseFolderTag), dbRootTag.InnerTextOf(OutputXMLElements.FoxproCompanyCodeTag));
                }
                if (dbType == SourceDatabaseTypes.SqlServer)
                {
                    result.SetSqlServerDatabaseDetails(dbRootTag.InnerTextOf(OutputXMLElements.SqlServerNameTag), dbRootTag.InnerTextOf(OutputXMLElements.SqlServerDatabaseTag));
                }
                if (dbType == SourceDatabaseTypes.Unknown)
                {
                    result.SourceDatabaseType = SourceDatabaseTypes.Unknown;
                }
            }
            else
            {
                // Both types are set to Unknown explicitly, because SourceDatabaseType would
                // otherwise keep its Foxpro default.
                result.SourceDatabaseType = SourceDatabaseTypes.Unknown;
                result.OperaDatabaseType = OperaDatabaseTypes.Unknown;

            }
            return result;
        }

        private static class OutputXMLElements
        {
            public const string RootTag = "SourceDatabase";
            public const string OperaDatabaseTypeTag = "OperaDatabaseType";
            public const string DatabaseTypeTag = "DatabaseType";
            public const string FoxproDatabaseFolderTag = "DatabaseFolder";
            public const string FoxproCompanyCodeTag = "CompanyCode";
            public const string SqlServerNameTag = "SQLServer";
            public const string SqlServerDatabaseTag = "Database";

        }
    }
}
