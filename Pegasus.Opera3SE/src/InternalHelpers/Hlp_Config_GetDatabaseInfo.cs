/*
 * Builds a DatabaseInfoMessage that lists the SQL Server databases the service knows about, one
 * item per database. The first item describes the database behind the service core context itself.
 * Each DataRepositories entry then adds an item: Keys "S" marks the system database, and any other
 * key encodes a system number and company code, which are matched against seqco rows read up front
 * to find the company name. Server details come from one SERVERPROPERTY query, which is reused
 * when a repository is on the core context's server and rerun over a direct connection when it is
 * not. An error for one repository is logged and only that repository is left out; any other error
 * is logged and the items gathered so far are returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalHelpers
{

    [Export(typeof(IServerHelper)),
    ServerHelper(Name = "Config.GetDatabaseInfo",
    Description = "Does work for Config.GetDatabaseInfo command")]
    public class Hlp_Config_GetDatabaseInfo : IServerHelper
    {
        /// <summary>
        /// Exceptions raised inside are caught and logged, so the caller gets a message back,
        /// possibly holding only some of the items.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new DatabaseInfoMessage();

            try
            {
                var storedKeys = "S";
                var companyDb = string.Empty;

                var systemSettings = ConfigurationManager.GetSettings("Opera.System");
                var seqCoCodesNames = new List<SeqCoCompanySystemModel>();

                var dataSet = SelectFromSystemDatabase("SELECT co_code, co_name, sysid FROM seqco ORDER BY sysid, co_code", coreObjects);

                // If seqco cannot be read, the query helper has already logged it, and the
                // databases are still listed, without company names.
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
                {
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        var newModelItem = new SeqCoCompanySystemModel();
                        // Field<string> yields null for DBNull but throws for a non-string column,
                        // which ends the whole listing through the outer catch.
                        newModelItem.CompanyCode = row.Field<string>("co_code");
                        newModelItem.CompanyName = row.Field<string>("co_name");
                        newModelItem.SystemCode = row.Field<string>("sysid");
                        seqCoCodesNames.Add(newModelItem);
                    }
                }

                using (var coreContext = EFManager.GetServiceCoreContext())
                {
                    // VersionName keeps the part of @@VERSION before its first hyphen, dropping
                    // the hyphen and the one character in front of it.
                    const string fullQuery = "select SERVERPROPERTY('ServerName') AS [ServerInstanceName], SERVERPROPERTY('Edition') AS [Edition], SERVERPROPERTY('ProductVersion') AS [ProductVersion], Left(@@Version, Charindex('-', @@version) - 2) As VersionName;";

                    // SqlQuery maps columns to SqlQueryDbInfoModel properties by name, so the
                    // aliases in fullQuery must match those property names.
                    var queryResult = coreContext.Database.SqlQuery<SqlQueryDbInfoModel>(fullQuery).FirstOrDefault();
                    var currentServerName = queryResult.ServerInstanceName;
                    var currentCompanyDb = coreContext.Database.Connection.Database;
                    var versionName = queryResult.VersionName;
                    var productVersion = queryResult.ProductVersion;
                    var edition = queryResult.Edition;

                    // Empty company, name, system and system-code fields mark this first item as
                    // the core service database; its state is the fixed text "Open".
                    result.AddItem(string.Empty, string.Empty, string.Empty, string.Empty, currentServerName, currentCompanyDb, versionName, productVersion, edition, "Open", string.Empty);

                    foreach (var dataRepositoryItem in coreContext.DataRepositories)
                    {
                        // This try covers one repository, so an unreachable server, malformed Keys
                        // or a missing system setting loses only that item and the loop goes on.
                        try
                        {
                        if (dataRepositoryItem.Keys == storedKeys)
                        {

                            companyDb = dataRepositoryItem.SqlDatabaseName;
                            // The system repository takes its display name from the Opera.System
                            // setting keyed "0".
                            var systemName = systemSettings["0"];

                            // This is an ordinal string comparison with
                            // SERVERPROPERTY('ServerName'), so any difference in spelling or case
                            // sends the query to that server over a new connection instead of
                            // reusing the values above.
                            if (dataRepositoryItem.SqlServerName == currentServerName)
                            {
                                result.AddItem(string.Empty, string.Empty, systemName, storedKeys, currentServerName, companyDb, versionName, productVersion, edition, dataRepositoryItem.State, string.Empty);
                            }
                            else
                            {
                                // The query runs directly on dataRepositoryItem.SqlServerName.
                                using (var conn = new SqlConnection(SqlTools.MakeConnectionString(dataRepositoryItem.SqlServerName)))
                                {
                                    conn.Open();
                                    // CommandTimeout is in seconds, which allows the remote query
                                    // up to an hour.
                                    var command = new SqlCommand(fullQuery, conn) { CommandTimeout = 3600 };

                                    using (IDataReader reader = command.ExecuteReader())
                                    {
                                        // If the remote query returns no row, no item is added for
                                        // this repository.
                                        if (reader.Read())
                                        {
                                            result.AddItem(string.Empty, string.Empty, systemName, storedKeys, reader.GetString(reader.GetOrdinal("ServerInstanceName")), companyDb, reader.GetString(reader.GetOrdinal("VersionName")), reader.GetString(reader.GetOrdinal("ProductVersion")), reader.GetString(reader.GetOrdinal("Edition")), dataRepositoryItem.State, string.Empty);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            // Keys is "C", a two-digit system number and the company code; for
                            // "C03A" the company code is the last character "A" and the system
                            // code is "03".
                            var companyCode = dataRepositoryItem.Keys.Substring(dataRepositoryItem.Keys.Length - 1);
                            var systemCode = dataRepositoryItem.Keys.Substring(1, 2);
                            var systemInt = int.Parse(systemCode);
                            // Rebuilds the space-padded sysid form for the seqco lookup: 3 becomes
                            // " 3", while 12 stays "12".
                            var systemCodeForSeqLookUp = systemInt < 10 ? $" {systemInt}" : systemInt.ToString();

                            // When no seqco row matches both the code and the system, the company
                            // name is null and the item is still added.
                            var companyName = seqCoCodesNames.Where(x => x.CompanyCode == companyCode && x.SystemCode == systemCodeForSeqLookUp).Select(x => x.CompanyName).FirstOrDefault();
                            // Indexing throws for a system number with no setting; that
                            // repository is then logged and skipped.
                            var systemName = systemSettings[systemInt.ToString()];

                            if (dataRepositoryItem.SqlServerName == currentServerName)
                            {
                                // Company items carry the system code as parsed, such as "03", and
                                // the repository's StateDescription, which the system item leaves
                                // empty.
                                result.AddItem(companyCode, companyName, systemName, systemCode, currentServerName, dataRepositoryItem.SqlDatabaseName, versionName, productVersion, edition, dataRepositoryItem.State, dataRepositoryItem.StateDescription);
                            }
                            else
                            {

                                using (var conn = new SqlConnection(SqlTools.MakeConnectionString(dataRepositoryItem.SqlServerName)))
                                {
                                    conn.Open();
                                    var command = new SqlCommand(fullQuery, conn) { CommandTimeout = 3600 };

                                    using (IDataReader reader = command.ExecuteReader())
                                    {
                                        if (reader.Read())
                                        {
                                            string serverInstanceName = reader.GetString(reader.GetOrdinal("ServerInstanceName"));
                                            string db_edition = reader.GetString(reader.GetOrdinal("Edition"));
                                            string productVer = reader.GetString(reader.GetOrdinal("ProductVersion"));
                                            string db_version = reader.GetString(reader.GetOrdinal("VersionName"));

                                            result.AddItem(companyCode, companyName, systemName, systemCode, serverInstanceName, dataRepositoryItem.SqlDatabaseName, db_version, productVer, db_edition, dataRepositoryItem.State, dataRepositoryItem.StateDescription);
                                        }
                                    }
                                }
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            coreObjects.Logging.WriteError(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError(ex.Message);
            }

            return result;
        }


        /// <summary>
        /// Target of the EF SqlQuery; each property receives the fullQuery column of the same name.
        /// </summary>
        public class SqlQueryDbInfoModel
        {
            public string ServerInstanceName { get; set; }
            public string Edition { get; set; }
            public string ProductVersion { get; set; }
            public string VersionName { get; set; }
        }

        public class SeqCoCompanySystemModel
        {
            public string CompanyCode { get; set; }
            public string SystemCode { get; set; }
            public string CompanyName { get; set; }
        }

        /// <summary>
        /// Returns null when the connection string cannot be obtained; a failure during Fill is
        /// logged and the DataSet created before it is returned, possibly with no tables.
        /// </summary>
        private DataSet SelectFromSystemDatabase(string statement, ICoreObjects coreObjects)
        {
            DataSet result = null;

            try
            {
                var connectionString = coreObjects.Databases.GetOperaSystemConnectionString();

                result = new DataSet();

                using (var conn = new SqlDataAdapter(statement, connectionString))
                {
                    conn.Fill(result);
                }

            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError("Unable to run SQL statement (" + statement + ")", ex);
            }

            return result;
        }
    }
}
