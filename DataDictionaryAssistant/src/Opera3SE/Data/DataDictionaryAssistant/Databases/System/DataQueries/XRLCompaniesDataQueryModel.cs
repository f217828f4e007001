/*
 * Describes the "XRL companies" data query of the System module as fixed metadata: its names, its
 * caption, its module codes and the SQL Server view behind it. The owning database passes itself
 * in when it builds the query, and the query hands that database back only through the interface.
 */
using System;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.DataQueries
{
    public class XRLCompaniesDataQueryModel : IDataDictionaryDataQuery
    {
        private IDataDictionaryDatabase _database = null;

        public String Name { get; } = "XRL companies";

        public String VerboseName { get; } = "XRLCompanies";

        public String Caption { get; } = "XRL companies";

        public String Module { get; } = "System";

        public String ModuleShortCode { get; } = "Y";

        public Boolean IsSQLServerViewCreated { get; } = true;

        public String SQLServerViewName { get; } = "opera_se_view_xrlcompanies";

        /// <summary>
        /// Internal, so only code in this assembly (such as SystemDatabaseModel) can create it; the
        /// stored parent is returned unchanged and is never checked for null.
        /// </summary>
        internal XRLCompaniesDataQueryModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Explicit implementation, so Database is reachable only through an
        /// IDataDictionaryDataQuery reference.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryDataQuery.Database
        {
            get
            {
                return _database;
            }
        }
    }
}
