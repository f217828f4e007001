/*
 * Wraps the database name and the class lists collected for it into one database model. The caller
 * builds the table, data query and join class collections beforehand.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;

    using System;
    using System.Collections.Generic;

    internal class DataDictionaryAssistantDatabaseModelMapper
    {
        /// <summary>
        /// The class name is the raw database name plus "DatabaseModel", so "Sales" gives
        /// "SalesDatabaseModel". The same collection instances are stored, not copies, so later
        /// changes by the caller show through.
        /// </summary>
        public DataDictionaryAssistantDatabaseModel BuildModel(string databaseName, Dictionary<string, string> tableClasses, List<string> dataQueryClasses, List<Tuple<string, string, string>> joinClasses)
        {
            return new DataDictionaryAssistantDatabaseModel()
            {
                ClassName = databaseName + "DatabaseModel",
                DatabaseName = databaseName,
                TableClasses = tableClasses,
                DataQueryClasses = dataQueryClasses,
                JoinClasses = joinClasses
            };
        }
    }
}
