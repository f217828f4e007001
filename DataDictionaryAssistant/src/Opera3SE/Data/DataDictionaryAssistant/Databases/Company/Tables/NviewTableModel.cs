/*
 * Describes the nominal ledger's "nview" table to the data dictionary assistant. Its fixed names,
 * module and availability flags are constants returned through explicit interface members. Its
 * column list is built lazily on the first read of Fields. Joins are registered from outside
 * through AddJoin into one shared list, which the ParentJoins and ChildJoins properties filter by
 * which end of each join is this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NviewTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, so the fourteen field objects are created once
        /// and then reused.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every registered join whichever side this table is on. The parent and child views
        /// are derived from it on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal NviewTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Nothing is checked here, so a duplicate or unrelated join is kept. An unrelated join
        /// shows up in Joins but in neither filtered view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Nominal Ledger";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "N";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Nominal View";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "nview";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return false;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return false;
            }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the list only on the first read. Later reads wrap the same list again, so
                // callers always see the same column order.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Picks joins where this table is the child side, by reference comparison. Each
                // call builds a new list, so later AddJoin calls don't change a result already
                // returned.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The reverse of ParentJoins: keeps joins whose parent side is this table. A join
                // with this table on both sides would appear in both views.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // Resets the list before filling it, so the fourteen columns below are added in
            // exactly this order.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Ole));
            _fields.Add(new DataDictionaryAssistantField("nv_code", "View Code", "View Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nv_default", "Default View", "Default View", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("nv_lvl1", "Level 1 View", "Level 1 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nv_lvl2", "Level 2 View", "Level 2 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nv_lvl3", "Level 3 View", "Level 3 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nv_lvl4", "Level 4 View", "Level 4 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nv_lvl5", "Level 5 View", "Level 5 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nv_lvl6", "Level 6 View", "Level 6 View", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nv_name", "View Name", "View Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("nv_sysview", "System View", "System View", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }
    }
}
