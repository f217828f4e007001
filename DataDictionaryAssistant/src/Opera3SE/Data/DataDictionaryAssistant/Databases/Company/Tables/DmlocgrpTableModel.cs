/*
 * Describes one database table as an IDataDictionaryTable: its name, module, caption, availability
 * flags, a fixed list of six fields and the joins that link it to other tables. The owning
 * database is passed to the internal constructor and returned unchanged through Database. Joins
 * are pushed in one at a time through AddJoin, and ParentJoins and ChildJoins split them by which
 * end of each join is this instance. The field list is not built until Fields is first read.
 */
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmlocgrpTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, which fills it once; every later read reuses
        /// the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join involving this table, whichever end it sits on, in the order AddJoin
        /// received them; List.Add keeps duplicates.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmlocgrpTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Service Management"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Equipment Location G"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmlocgrp"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the first call creates the list, and later calls skip it because
                // _fields is then non-null.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the live list, so callers see it but cannot add to it or remove
                // from it through the wrapper.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get {
                // Compares object references, so only joins whose ChildTable is this exact
                // instance count; a new list is built on each read, giving a snapshot that later
                // AddJoin calls do not change.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get {
                // Mirror of ParentJoins: keeps the joins in which this instance is the parent.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion IDataDictionaryTable implementation

        private void InitialiseFieldList()
        {
            // Each field is created from its column name, two label strings (identical in every
            // entry here) and a FieldDataTypes value, and is added in alphabetical order of column
            // name; state is typed Boolean in this table.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Boolean));
        }
    }
}
