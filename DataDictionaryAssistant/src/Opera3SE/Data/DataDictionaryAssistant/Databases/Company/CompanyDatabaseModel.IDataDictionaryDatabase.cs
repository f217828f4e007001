/*
 * Exposes the company database's tables and data queries through IDataDictionaryDatabase, reading
 * from the _allTables and _allDataQueries lists held elsewhere in this partial class.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections.ObjectModel;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

    public partial class CompanyDatabaseModel : IDataDictionaryDatabase
    {
        #region IDataDictionaryDatabase Members

        private void SetAllDataQueries()
        {
        }

        /// <summary>
        /// AsReadOnly wraps the list instead of copying it, so callers see later changes to
        /// _allTables but cannot add or remove tables through this view.
        /// </summary>
        ReadOnlyCollection<IDataDictionaryTable> IDataDictionaryDatabase.Tables() => _allTables.AsReadOnly();

        IDataDictionaryTable IDataDictionaryDatabase.Tables(string tableName)
        {
            return GetTable(tableName);
        }

        private IDataDictionaryTable GetTable(string tableName)
        {
            // Case-sensitive ordinal match that returns the first table with that name, or null
            // when none matches.
            return _allTables.FirstOrDefault(t => t.TableName == tableName);
        }

        #endregion IDataDictionaryDatabase Members

        #region [ Data Queries ]

        public ReadOnlyCollection<IDataDictionaryDataQuery> DataQueries()
        {
            return _allDataQueries.AsReadOnly();
        }

        #endregion [ Data Queries ]

    }
}
