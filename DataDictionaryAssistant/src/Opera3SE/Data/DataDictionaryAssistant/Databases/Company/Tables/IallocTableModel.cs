/*
 * Describes the "ialloc" table of the company database for the data dictionary as an
 * IDataDictionaryTable. Fixed metadata such as module, caption and table name comes from constant
 * getters. The column list is built lazily the first time Fields is read. The owning database is
 * supplied at construction, and joins are pushed in afterwards through AddJoin. ParentJoins and
 * ChildJoins are derived from that one join list by comparing each join's ends with this instance,
 * so they reflect every join added up to the moment they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;



namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class IallocTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
        /// reads reuse it.
        /// </summary>
        private List<IDataDictionaryField> _fields = null;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join touching this table, whether as parent or child end; AddJoin appends
        /// without checking for duplicates, so a join added twice appears twice in every join view.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The database reference is stored as given and returned unchanged by Database.
        /// </summary>
        internal IallocTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the live list typed as read-only, so joins added later through AddJoin also show
        /// up in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module { get { return "Invoicing/SOP"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "I"; } }

        string IDataDictionaryTable.Caption { get { return "Allocations"; } }
        string IDataDictionaryTable.TableName { get { return "ialloc"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }


        /// <summary>
        /// Public, unlike the other members, so it can be read from the concrete type as well as
        /// through the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                // AsReadOnly wraps the same list, so callers cannot add or remove fields, and each
                // read returns a new wrapper over that one list.
                return _fields.AsReadOnly();
            }
        }


        /// <summary>
        /// Picks joins where this instance is the child end, by reference comparison, and copies
        /// them into a new list on each read, so joins added afterwards are not seen in an earlier
        /// result. Example: a join whose ParentTable is another table and whose ChildTable is this
        /// one appears here and not in ChildJoins; a join with this table on both ends appears in
        /// both.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        { get { return _joins.Where((j)=>j.ChildTable==this).ToList().AsReadOnly(); } }
        
            
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        { get { return _joins.Where((j) => j.ParentTable == this).ToList().AsReadOnly(); } }


        
        /// <summary>
        /// Builds 32 fields in alphabetical order of column name, each from a column name, two
        /// identical labels and a FieldDataTypes value; it is reached only from the Fields getter
        /// while _fields is null.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A fresh list is assigned first, so a repeated call would replace the earlier fields
            // rather than append to them.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("it_account", "Account", "Account", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_allodis", "Allocation Quantity", "Allocation Quantity", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_anal", "Analysis Code", "Analysis Code", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_bin", "Bin Location", "Bin Location", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_cost", "Cost Price", "Cost Price", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_cwcode", "Warehouse Code", "Warehouse Code", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_date", "Date", "Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_desc", "Description", "Description", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_doc", "Document Number", "Document Number", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_dteallc", "Date Allocated", "Date Allocated", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_dtepick", "Date Picked", "Date Picked", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_due", "Due Date", "Due Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_gash", "Work Field", "Work Field", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_orddate", "Order Date", "Order Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_porder", "Purchase Order", "Purchase Order", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("it_pqty", "Qty Made/Received", "Qty Made/Received", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_priorty", "Priority", "Priority", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_qtyallc", "Quantity Allocated", "Quantity Allocated", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_qtyedit", "Quantity Edit Saved", "Quantity Edit Saved", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_qtyorig", "Original Quantity", "Original Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_qtypick", "Quantity Picked", "Quantity Picked", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_quan", "Line Quantity", "Line Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_recno", "Record Number", "Record Number", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("it_route", "Route", "Route", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_sorder", "Sales Order Number", "Sales Order Number", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_stock", "Stock Reference", "Stock Reference", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_uqalloc", "Unique Allocation Identifier", "Unique Allocation Identifier", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("it_worder", "Works Order", "Works Order", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));

        }
    }
}
