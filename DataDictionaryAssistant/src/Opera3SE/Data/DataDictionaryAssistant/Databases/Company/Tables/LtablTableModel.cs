/*
 * Describes one database table to the data dictionary through IDataDictionaryTable, with fixed
 * metadata, a field list built on first use and joins supplied by internal callers. All joins sit
 * in one list, and ParentJoins and ChildJoins filter it by whether this instance is the child or
 * parent side of each join. Callers should add joins through AddJoin before reading the join
 * properties, since those reflect only what has been added so far.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class LtablTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which fills it once through InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Holds joins in both directions; AddJoin does not check for duplicates, so a join added
        /// twice appears twice in Joins and in the filtered lists.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        private IDataDictionaryDatabase _database = null;

        internal LtablTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Database returns this reference exactly as given.
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region Interface Implementations

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the same list object, not a copy, so joins added later show up through it.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module => "Edition";
        string IDataDictionaryTable.ModuleShortCode => "9";
        string IDataDictionaryTable.Caption => "EDI Lookup Table";
        string IDataDictionaryTable.TableName => "ltabl";
        bool IDataDictionaryTable.IsAvailableInXRL => false;
        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the first read builds the list; later reads reuse it.
                if (_fields == null) InitialiseFieldList();
                // The read-only wrapper stops callers adding fields through it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Joins where this table is the child side, that is, links up to its parents; each
            // call builds a new list, so the result does not track later AddJoin calls.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // The mirror of ParentJoins: joins where this table is the parent side.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion Interface Implementations

        private void InitialiseFieldList()
        {
            // The order of these Add calls sets the order of Fields, twelve entries sorted by
            // column name; each entry passes the column name, the same text twice, then the data
            // type.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Identity));
            _fields.Add(new DataDictionaryAssistantField("lb_desc", "Table Description", "Table Description", FieldDataTypes.NChar));
            _fields.Add(new DataDictionaryAssistantField("lb_table", "Table Name", "Table Name", FieldDataTypes.NChar));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.NChar));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.NChar));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.NChar));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.NChar));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Int));
        }
    }
}
