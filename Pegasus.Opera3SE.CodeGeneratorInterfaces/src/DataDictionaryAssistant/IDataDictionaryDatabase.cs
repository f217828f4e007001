/*
 * Describes one database in the dictionary, listing its tables and data queries and finding a
 * single table by name.
 */
using System.Collections.ObjectModel;

namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryDatabase
    {
        string Name { get; }

        ReadOnlyCollection<IDataDictionaryTable> Tables();
        /// <summary>
        /// Overload of Tables that looks up one table by name instead of returning the whole
        /// collection.
        /// </summary>
        IDataDictionaryTable Tables(string tableName);

        ReadOnlyCollection<IDataDictionaryDataQuery> DataQueries();
    }
}
