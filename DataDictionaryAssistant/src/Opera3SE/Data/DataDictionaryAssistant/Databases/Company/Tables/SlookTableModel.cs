/*
 * Describes the Sales Ledger "slook" lookup table to the data dictionary: its caption, its
 * availability flags, its fields and its joins. The field list is built on the first read of
 * Fields and reused after that. The lk_type field carries a shortlist of single-letter values, one
 * per kind of lookup, so several kinds of lookup share one table. Joins are registered after
 * construction through AddJoin, and the parent and child join views filter that single list by
 * which side of each join this table is on.
 */
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class SlookTableModel : IDataDictionaryTable
    {
        #region Private Members

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private readonly IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered for this table, whether it is the parent or the child side;
        /// ParentJoins and ChildJoins each filter this one list.
        /// </summary>
        private readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with no joins; Joins stays empty until the owning code calls AddJoin.
        /// </summary>
        internal SlookTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Nothing checks for duplicates, so adding the same join twice makes it appear twice in
        /// Joins and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        #endregion

        /// <summary>
        /// Exposes the live list, so joins added later show up without any rebuild.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
 
        string IDataDictionaryTable.Module => "Sales Ledger";

        string IDataDictionaryTable.ModuleShortCode => "S";

        string IDataDictionaryTable.Caption => "Lookups";

        string IDataDictionaryTable.TableName => "slook";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // The read-only wrapper stops callers from adding to the cached list through this
                // property.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Joins where this table is the child side lead up to a parent. The check compares
                // references, and each read builds a new list, so the result is a snapshot.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // This is the mirror of ParentJoins: it keeps joins where this table is the parent
                // side.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #region Field Initialisation

        /// <summary>
        /// Fields are exposed in the order they are added here; lk_type is built by its own method
        /// because it needs its shortlist attached.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("lk_code", "Code", "Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lk_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lk_resv", "Reserved code indicator", "Reserved code indicator", FieldDataTypes.Logical));
            _fields.Add(Field_lk_type());
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
        }

        private DataDictionaryAssistantField Field_lk_type()
        {
            // Each shortlist entry pairs one letter with names for a lookup kind; for example, a
            // row whose lk_type is "T" belongs to the Territory entry.
            var field = new DataDictionaryAssistantField("lk_type", "Type", "Type", FieldDataTypes.String);

            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "CMActionType", "CM Action Type", "CM Action Type"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CMGroup", "CM Group", "CM Group"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "DespatchMethod", "Despatch Method", "Despatch Method"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("G", "Region", "Region", "Region"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "CMOutcomeType", "CM Outcome Type", "CM Outcome Type"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "DeliveryRoute", "Delivery Route", "Delivery Route"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "Territory", "Territory", "Territory"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "CustomerType", "Customer Type", "Customer Type"));

            return field;
        }

        #endregion
    }
}
