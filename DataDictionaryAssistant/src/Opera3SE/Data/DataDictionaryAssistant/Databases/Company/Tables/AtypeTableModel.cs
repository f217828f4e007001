/*
 * Describes the "atype" table of the Cashbook module as data-dictionary metadata: its columns, the
 * joins registered against it, and fixed module, caption and availability values exposed through
 * IDataDictionaryTable. The owning database comes in through the internal constructor, and joins
 * are pushed in afterwards through AddJoin. The column list is only built on the first read of
 * Fields. ParentJoins and ChildJoins both filter the one join list by which side of each join this
 * instance sits on.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class AtypeTableModel : IDataDictionaryTable
    {

        /**************
         * Properties
         *************/
        private List<IDataDictionaryField> _fields;
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The column list is built once, on the first read, and reused afterwards; each
                // read returns a new read-only wrapper over that same list.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }


        /**********
         * Methods
         *********/
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Stores the parent database, which is later handed back through
        /// IDataDictionaryTable.Database.
        /// </summary>
        internal AtypeTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Appends with no checks, so duplicates and nulls are kept in insertion order; every entry
        /// feeds Joins, ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Columns are added in name order; ay_type is built by its own method because it also
        /// carries a shortlist of allowed values.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("ay_banklst", "Paying In Slip", "Paying In Slip", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("ay_batched", "Batched", "Batched", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("ay_cbtype", "Cashbook Code", "Cashbook Code", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("ay_crdtcrd", "Credit Card", "Credit Card", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("ay_desc", "Description", "Description", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("ay_entry", "Next Entry No.", "Next Entry No.", FieldDataTypes.Char));
            _fields.Add(Field_ay_type());
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.String));
        }
        /// <summary>
        /// Builds ay_type as a Char column whose shortlist allows only the codes P, R and T, added
        /// in that order.
        /// </summary>
        private DataDictionaryAssistantField Field_ay_type()
        {
            var field = new DataDictionaryAssistantField("ay_type", "Type", "Type", FieldDataTypes.Char);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Payment", "Payment", "Payment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "Receipt", "Receipt", "Receipt"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "Transfer", "Transfer", "Transfer"));
            return field;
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
                // Hands out the backing list as a read-only interface rather than a copy, so joins
                // added after this call are still seen through it.
                return _joins;
            }
        }

        string IDataDictionaryTable.Module => "Cashbook";
        string IDataDictionaryTable.ModuleShortCode => "A";
        string IDataDictionaryTable.Caption => "Cashbook Types";
        string IDataDictionaryTable.TableName => "atype";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        /// <summary>
        /// Uses reference comparison: a join whose ChildTable is this instance lands here. A join
        /// with parent X and child this appears here but not in ChildJoins, while a join with this
        /// on both sides appears in both. A new list is built on each read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
    }
}
