/*
 * Holds data-dictionary metadata for the "audlog" table, which belongs to the System module and
 * has the caption "Audit Log". The owning database is fixed at construction, and joins are added
 * later through AddJoin. The columns are created lazily on the first read of Fields. The join
 * views split one shared list by whether this instance is the parent or the child of each join.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class AudlogTableModel : IDataDictionaryTable
    {

        /**************
         * Properties
         *************/
        private List<IDataDictionaryField> _fields;
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first access creates the list, and later accesses reuse it. Each call wraps
                // that list in a new read-only view, so callers cannot add or remove columns.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }


        /**********
         * Methods
         *********/
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Keeps the parent database reference that the explicit Database property returns
        /// unchanged.
        /// </summary>
        internal AudlogTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Adds the join as given, with no null or duplicate check, so a repeated join is counted
        /// twice by each join view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Adds nineteen columns in name order, none with a shortlist. Most are Char; al_date is a
        /// Date, al_dttime a DateTime and al_recno an Integer, while al_time is stored as Char. The
        /// last four (datecreated, datemodified, id, state) match the tail of the atype column
        /// list.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("al_date", "Change Date", "Change Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("al_dttime", "Date Time", "Date Time", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("al_field", "Field", "Field", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_key1", "Key 1", "Key 1", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_key2", "Key 2", "Key 2", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_module", "Module Id", "Module Id", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_newval", "New Value", "New Value", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_oldval", "Old Value", "Old Value", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_process", "Changing Process", "Changing Process", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_recno", "Record Number", "Record Number", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("al_table", "Table", "Table", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_time", "Change Time", "Change Time", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_type", "Change Type", "Change Type", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_user", "Changing User", "Changing User", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("al_version", "Version Information", "Version Information", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.String));
        }



        /*************************
         * Interface Declarations
         ************************/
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
                // Returns the live backing list, so a join added after this property is read still
                // shows through the reference a caller holds.
                return _joins;
            }
        }

        /// <summary>
        /// Fixed values: module System with short code Y, and the table is offered in both XRL and
        /// Reporting Services.
        /// </summary>
        string IDataDictionaryTable.Module => "System";
        string IDataDictionaryTable.ModuleShortCode => "Y";
        string IDataDictionaryTable.Caption => "Audit Log";
        string IDataDictionaryTable.TableName => "audlog";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        /// <summary>
        /// Picks joins whose ChildTable is this exact instance by reference. A join recorded
        /// against a different AudlogTableModel object is never matched, and a new list is built on
        /// each read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Picks joins where this instance is the ParentTable. A self-join with this on both sides
        /// appears here and in ParentJoins alike.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
    }
}
