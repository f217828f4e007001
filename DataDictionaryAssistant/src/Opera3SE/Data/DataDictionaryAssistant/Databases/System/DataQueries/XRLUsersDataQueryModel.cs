/*
 * Describes the "XRL users" data query of the System module as constant metadata, including the
 * SQL Server view it maps to. Its parent database is fixed at construction and can be read back
 * only through the interface.
 */
using System;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.DataQueries
{
    public class XRLUsersDataQueryModel : IDataDictionaryDataQuery
    {
        private IDataDictionaryDatabase _database = null;

        public String Name { get; } = "XRL users";

        public String VerboseName { get; } = "XRLUsers";

        public String Caption { get; } = "XRL users";

        public String Module { get; } = "System";

        public String ModuleShortCode { get; } = "Y";

        public Boolean IsSQLServerViewCreated { get; } = true;

        public String SQLServerViewName { get; } = "opera_se_view_xrlusers";

        /// <summary>
        /// The parent is stored as given, with no null check, and the query has no way to change it
        /// afterwards.
        /// </summary>
        internal XRLUsersDataQueryModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Explicitly implemented, so callers holding the concrete class type cannot see Database.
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
