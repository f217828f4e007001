/*
 * Builds the data dictionary model of the database named "System". The constructor fills three
 * lists in a fixed order (tables, data queries, then joins), and each child model receives this
 * instance as its parent. Callers then read the contents through IDataDictionaryDatabase. Tables()
 * and Tables(name) are reachable only via that interface, while DataQueries() is also public on
 * the class. None of the lists changes after construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.DataQueries;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb
{
    public class SystemDatabaseModel : IDataDictionaryDatabase
    {
        /// <summary>
        /// The field initializers create these lists before the constructor body runs, so the Set
        /// methods can add to them straight away.
        /// </summary>
        private List<IDataDictionaryTable> _allTables = new List<IDataDictionaryTable>();
        private List<IDataDictionaryDataQuery> _allDataQueries = new List<IDataDictionaryDataQuery>();
        private List<IDataDictionaryJoin> _allJoins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Each Set method adds to its list without clearing it, so calling one again would
        /// register duplicate entries.
        /// </summary>
        internal SystemDatabaseModel()
        {
            SetAllTables();
            SetAllDataQueries();
            SetAllJoins();
        }

        public String Name
        {
            get
            {
                return "System";
            }
        }

        /// <summary>
        /// Insertion order here is the order in which Tables() enumerates the tables. It also
        /// decides which entry GetTable returns if two tables share a name.
        /// </summary>
        private void SetAllTables()
        {
            _allTables.Add(new AddaortTableModel(this));
            _allTables.Add(new AddefldTableModel(this));
            _allTables.Add(new AddegrpTableModel(this));
            _allTables.Add(new AdderptTableModel(this));
            _allTables.Add(new AddrplayTableModel(this));
            _allTables.Add(new AddserviceTableModel(this));
            _allTables.Add(new AddslookTableModel(this));
            _allTables.Add(new BacsbankTableModel(this));
            _allTables.Add(new BacsformatTableModel(this));
            _allTables.Add(new BacsstyleTableModel(this));
            _allTables.Add(new FrwcntryTableModel(this));
            _allTables.Add(new FrwmiscTableModel(this));
            _allTables.Add(new FrwniageTableModel(this));
            _allTables.Add(new FrwnitbTableModel(this));
            _allTables.Add(new FrwnmlTableModel(this));
            _allTables.Add(new FrwnrolTableModel(this));
            _allTables.Add(new FrwpayeTableModel(this));
            _allTables.Add(new FrwpayecTableModel(this));
            _allTables.Add(new FrwpayesTableModel(this));
            _allTables.Add(new FrwspageTableModel(this));
            _allTables.Add(new FrwssmpTableModel(this));
            _allTables.Add(new FrwssptTableModel(this));
            _allTables.Add(new HistfieldsTableModel(this));
            _allTables.Add(new LastverTableModel(this));
            _allTables.Add(new NextidTableModel(this));
            _allTables.Add(new SearchTableModel(this));
            _allTables.Add(new SeqaortTableModel(this));
            _allTables.Add(new SeqcoTableModel(this));
            _allTables.Add(new SeqefldTableModel(this));
            _allTables.Add(new SeqegrpTableModel(this));
            _allTables.Add(new SeqerptTableModel(this));
            _allTables.Add(new SeqerrTableModel(this));
            _allTables.Add(new SeqfavesTableModel(this));
            _allTables.Add(new SeqformsTableModel(this));
            _allTables.Add(new SeqgrpTableModel(this));
            _allTables.Add(new SeqlockTableModel(this));
            _allTables.Add(new SeqmsgdistTableModel(this));
            _allTables.Add(new SeqnavgrpsTableModel(this));
            _allTables.Add(new SeqnotifTableModel(this));
            _allTables.Add(new SeqpeoplTableModel(this));
            _allTables.Add(new SeqpwxnsTableModel(this));
            _allTables.Add(new SeqrepmTableModel(this));
            _allTables.Add(new SeqrplayTableModel(this));
            _allTables.Add(new SeqserviceTableModel(this));
            _allTables.Add(new SeqsysTableModel(this));
            _allTables.Add(new SequrmapTableModel(this));
            _allTables.Add(new SequserTableModel(this));
            _allTables.Add(new SequsrgrpTableModel(this));
        }

        private void SetAllJoins()
        {
        }

        /// <summary>
        /// The two queries registered here name module "System" with short code "Y", which matches
        /// the module granted to the System Processor role.
        /// </summary>
        private void SetAllDataQueries()
        {
            _allDataQueries.Add(new XRLCompaniesDataQueryModel(this));
            _allDataQueries.Add(new XRLUsersDataQueryModel(this));
        }

        /// <summary>
        /// AsReadOnly wraps the list rather than copying it, so callers cannot add or remove tables
        /// but see the same instances.
        /// </summary>
        ReadOnlyCollection<IDataDictionaryTable> IDataDictionaryDatabase.Tables()
        {
            return _allTables.AsReadOnly();
        }

        IDataDictionaryTable IDataDictionaryDatabase.Tables(String tableName)
        {
            return GetTable(tableName);
        }

        /// <summary>
        /// The match uses ordinary string equality, so it is case-sensitive. For example, a
        /// TableName of "Nextid" does not match "nextid". Null is returned when no table matches.
        /// </summary>
        private IDataDictionaryTable GetTable(String tableName)
        {
            return _allTables.FirstOrDefault(t => t.TableName == tableName);
        }

        /// <summary>
        /// Returns a read-only view over the two registered queries, in the order they were added.
        /// </summary>
        public ReadOnlyCollection<IDataDictionaryDataQuery> DataQueries()
        {
            return _allDataQueries.AsReadOnly();
        }
    }
}
