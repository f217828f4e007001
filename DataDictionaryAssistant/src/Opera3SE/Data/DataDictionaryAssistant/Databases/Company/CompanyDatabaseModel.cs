/*
 * Describes a database named Company for the data dictionary interface, filling its tables, data
 * queries and joins once when constructed.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company
{
    using System.Collections.Generic;
    using CodeGeneratorInterfaces.DataDictionaryAssistant;

    public partial class CompanyDatabaseModel : IDataDictionaryDatabase
    {
        private List<IDataDictionaryTable> _allTables = new List<IDataDictionaryTable>();
        private List<IDataDictionaryDataQuery> _allDataQueries = new List<IDataDictionaryDataQuery>();
        private List<IDataDictionaryJoin> _allJoins = new List<IDataDictionaryJoin>();

        internal CompanyDatabaseModel ()
	    {
            // Field initializers run before this body, so all three lists already exist when these
            // setup calls run.
            SetAllTables();
            SetAllDataQueries();
            SetAllJoins();
	    }

        public string Name
        {
            get { return "Company"; }
        }
    }
}
