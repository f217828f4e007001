/*
 * Describes the lelem table to the data dictionary: fixed metadata such as caption, module and
 * reporting flags, a lazily built list of twelve field definitions, and the joins the table takes
 * part in. The owning database is set at construction. Joins are pushed in afterwards through
 * AddJoin, so Joins, ParentJoins and ChildJoins only reflect joins added before they are read.
 * Both join views filter the one shared list by which side of each join this instance occupies.
 */
#pragma warning disable CS1591
#pragma warning disable IDE1006

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;
using static Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class LelemTableModel
        : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;

        // IDataDictionaryTable implementation

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal LelemTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Joins are appended without any duplicate check, so adding the same join twice makes it
        /// appear twice in Joins and in the parent or child view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        string IDataDictionaryTable.Module => "Edition";
        string IDataDictionaryTable.ModuleShortCode => "9";
        string IDataDictionaryTable.Caption => "EDI Field Elements";
        string IDataDictionaryTable.TableName => "lelem";
        bool IDataDictionaryTable.IsAvailableInXRL => false;
        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                // AsReadOnly wraps the cached list rather than copying it, so callers get a view
                // they cannot modify.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Compares by reference against this instance, so a join counts as a parent join when this
        /// table is its child side. Each read builds a new snapshot list.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", Memo));
            _fields.Add(new DataDictionaryAssistantField("le_desc", "Field Description", "Field Description", Character));
            _fields.Add(new DataDictionaryAssistantField("le_dps", "Field Decimal Places", "Field Decimal Places", Numeric));
            _fields.Add(new DataDictionaryAssistantField("le_field", "Field Name", "Field Name", Character));
            _fields.Add(new DataDictionaryAssistantField("le_length", "Field Length", "Field Length", Numeric));
            _fields.Add(new DataDictionaryAssistantField("le_mancon", "Field Mandatory", "Field Mandatory", Character));
            _fields.Add(new DataDictionaryAssistantField("le_memo", "Field Uses Memo?", "Field Uses Memo?", Character));
            _fields.Add(new DataDictionaryAssistantField("le_type", "Field Type", "Field Type", Character));
            _fields.Add(new DataDictionaryAssistantField("le_valid", "Field Validation", "Field Validation", Character));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", Blob));
        }
    }
}
