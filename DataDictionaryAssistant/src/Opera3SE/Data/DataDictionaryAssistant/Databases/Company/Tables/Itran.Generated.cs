/*
 * Describes the "itran" table to a data dictionary. It reports fixed metadata: module, short code,
 * caption, table name and two availability flags. It also holds the joins this table takes part in
 * and its column definitions. Joins arrive through AddJoin after construction. ParentJoins and
 * ChildJoins split them by which side of the join this instance is on. The field list is built
 * only on the first read of Fields, and one of its entries, the status column, carries a shortlist
 * of coded values built by a helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Only Fields is public. Every other member is an explicit interface implementation, so
    /// callers reach them only through an IDataDictionaryTable reference.
    /// </summary>
    public class ItranTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, which then fills it once. After that nothing
        /// in this class adds to or removes from it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The database passed to the constructor, returned unchanged by Database.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created with the instance so AddJoin and the join filters never meet a null list. It
        /// holds joins in both directions, whether this table is the parent or the child.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the model. The parent is stored
        /// without a null check, so a null parent reaches callers of Database as null.
        /// </summary>
        internal ItranTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates. A join added twice shows up twice in Joins and
        /// in whichever of ParentJoins and ChildJoins matches it. A join whose parent and child are
        /// both this table shows up in both.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Gives back the parent database captured by the constructor.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the backing list itself, typed as a read-only collection. It is not a copy, so
        /// joins added later by AddJoin appear in a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// A constant module name. Every instance reports the same value.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Invoicing/SOP"; }
        }

        /// <summary>
        /// A constant one-letter code, returned as a string.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "I"; }
        }

        /// <summary>
        /// A constant display caption.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "Transactions"; }
        }

        /// <summary>
        /// The table name used to identify this table. The field names built below belong to it.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "itran"; }
        }

        /// <summary>
        /// A constant true. No instance can report itself as unavailable here.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        /// <summary>
        /// Also a constant true, independent of the flag above.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// Builds the field list on first use, then returns it. Each call returns a new read-only
        /// wrapper over the same list, so the order seen is the order of the Add calls in
        /// InitialiseFieldList.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the first read, when the list is still null, pays for building it. Later
                // reads reuse it.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the list rather than copying it. Callers cannot add or remove
                // fields through the result.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Picks the joins where this table is the child, meaning the joins that lead to its parent
        /// tables. The comparison is between interface references, so it matches only this exact
        /// instance. ToList takes a snapshot, so joins added afterwards are not in a result already
        /// returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// The mirror of ParentJoins. It keeps the joins where this instance is the parent and also
        /// returns a snapshot taken at the time of the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Replaces _fields with a new list and adds 113 entries, one per Add call. Most entries
        /// pass a column name, two identical label strings and a data type. The status column is
        /// built separately because it carries shortlist values.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // The column name comes first. The same text is passed twice for the two label
            // arguments.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // The table's own unique ID is typed Autoincrement.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Autoincrement));
            // Several linking columns here and below also use the Autoincrement type, not just the
            // table's own id. These include it_jlineid, it_jwiprid, it_plineid, it_servitm and
            // it_servper.
            _fields.Add(new DataDictionaryAssistantField("it_activid", "Originating Activity Record", "Originating Activity Record", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("it_anal", "Analysis Code", "Analysis Code", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_bscost", "Batch Serial Cost", "Batch Serial Cost", FieldDataTypes.Double));
            // One of only two columns typed MemoString. The other is it_memo. Every other text
            // column uses CodeString.
            _fields.Add(new DataDictionaryAssistantField("it_btchser", "Batch/Serial Nos", "Batch/Serial Nos", FieldDataTypes.MemoString));
            _fields.Add(new DataDictionaryAssistantField("it_cntorig", "Origin Country", "Origin Country", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_comcode", "Commodity Code", "Commodity Code", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_cost", "Cost Price", "Cost Price", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_cwcode", "Line Warehouse", "Line Warehouse", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_date", "Date", "Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_delad", "Supp Name", "Supp Name", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_delad1", "Supp Address 1", "Supp Address 1", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_delad2", "Supp Address 2", "Supp Address 2", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_delad3", "Supp Address 3", "Supp Address 3", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_delad4", "Supp Address 4", "Supp Address 4", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_deladpc", "Supp Post Code", "Supp Post Code", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_delt", "Delivery Terms", "Delivery Terms", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_delware", "Intended Warehouse", "Intended Warehouse", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_desc", "Description", "Description", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_disc", "Disc.", "Disc.", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_discval", "Disc. Amount", "Disc. Amount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_doc", "Document", "Document", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_dteallc", "Date Allocated", "Date Allocated", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_dtedelv", "Date Delivered", "Date Delivered", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_dteinv", "Date Invoiced", "Date Invoiced", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_dtepick", "Date Picked SOP", "Date Picked SOP", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_due", "Due Date", "Due Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_exdate", "Extra Date", "Extra Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_exref", "Extra Reference", "Extra Reference", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_exvat", "Goods Value", "Goods Value", FieldDataTypes.Double));
            // Declared as Double even though it is labelled as a count of decimal places. The same
            // goes for it_fundec and it_pfundec.
            _fields.Add(new DataDictionaryAssistantField("it_fcdec", "F.Decimal Places", "F.Decimal Places", FieldDataTypes.Double));
            // The first of the Bool columns. The others include it_fromjc, it_massut, it_multsu,
            // it_odisc, it_sdisc and the order-raising flags.
            _fields.Add(new DataDictionaryAssistantField("it_fcmult", "F.Multiply", "F.Multiply", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_fcrate", "F.Rate", "F.Rate", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_fcurr", "F.Currency", "F.Currency", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_fromjc", "From Costing", "From Costing", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_fundec", "Foreign Unit Decimal", "Foreign Unit Decimal", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_jccode", "Cost Code", "Cost Code", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_jcstdoc", "Job", "Job", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_jline", "Job Line", "Job Line", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_jlineid", "Job Line ID", "Job Line ID", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("it_job", "Nominal Department", "Nominal Department", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_jphase", "Phase", "Phase", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_jwiprid", "Revenue Line ID", "Revenue Line ID", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("it_lc", "Unit LC for SOP detail line", "Unit LC for SOP detail line", FieldDataTypes.Double));
            // Line numbers are typed Double, as are it_poline, it_uline and it_recno below.
            _fields.Add(new DataDictionaryAssistantField("it_lineno", "Line no", "Line no", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_lineval", "Line Value", "Line Value", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_mark", "Mark", "Mark", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_massut", "Net Mass = Multiply", "Net Mass = Multiply", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_memo", "Memo", "Memo", FieldDataTypes.MemoString));
            _fields.Add(new DataDictionaryAssistantField("it_mtrn", "Mode of Transport", "Mode of Transport", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_multsu", "Multiply Supp. Units by Qty.", "Multiply Supp. Units by Qty.", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_narr1", "Supp del instruction 1", "Supp del instruction 1", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_narr2", "Supp del instruction 2", "Supp del instruction 2", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_ntmass", "Net Mass Per Unit", "Net Mass Per Unit", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_ntrn", "Nature of Transact.", "Nature of Transact.", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_numdelv", "Delivery Note", "Delivery Note", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_numinv", "Invoice Number", "Invoice Number", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_odisc", "Overall Disc", "Overall Disc", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_overall", "Overall Disc. Amount", "Overall Disc. Amount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_pacc", "Supplier Account", "Supplier Account", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_pdisc", "Purchase Discount", "Purchase Discount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_pfcrate", "Purchase F.Rate", "Purchase F.Rate", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_pfcurr", "Purchase F.Currency", "Purchase F.Currency", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_pfundec", "Supp Foreign Dec.", "Supp Foreign Dec.", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_pjcode", "Purchase Cost Code", "Purchase Cost Code", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_pjline", "Purchase Job Line", "Purchase Job Line", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_plineid", "Purchase Job Line ID", "Purchase Job Line ID", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("it_pochg", "P.O. Changed", "P.O. Changed", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_poline", "P/Order Line Number", "P/Order Line Number", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_ponow", "Raise P.O. Now", "Raise P.O. Now", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_porder", "Purchase Orders", "Purchase Orders", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_poref", "P/Order Reference", "P/Order Reference", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_pprice", "Purchase Price", "Purchase Price", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_pprod", "Supp Product Number", "Supp Product Number", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_pqty", "Qty Made/Received", "Qty Made/Received", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_price", "Item Price", "Item Price", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_priorty", "Priority", "Priority", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_project", "Nominal Project", "Nominal Project", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_qtyallc", "Quantity Alloc.", "Quantity Alloc.", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_qtydelv", "Quantity Delivrd", "Quantity Delivrd", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_qtyinv", "Quantity Invcd", "Quantity Invcd", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_qtyorig", "Original Quantity", "Original Quantity", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_qtyover", "Quantity Over", "Quantity Over", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_qtypick", "Quantity Picked SOP", "Quantity Picked SOP", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_quan", "Line Quantity", "Line Quantity", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_rcvat", "Reverse Charged VAT Value", "Reverse Charged VAT Value", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_recno", "Record Number", "Record Number", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_sdisc", "Sett. Disc", "Sett. Disc", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_servitm", "Original Serv Contract Item", "Original Serv Contract Item", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("it_servper", "Original Serv Contract Period", "Original Serv Contract Period", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("it_sett1", "Sett.1 Disc.", "Sett.1 Disc.", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_sett2", "Sett.2 Disc.", "Sett.2 Disc.", FieldDataTypes.Double));
            // Added through the helper so the column keeps its place in the list between it_sett2
            // and it_stock.
            _fields.Add(Field_it_status());
            _fields.Add(new DataDictionaryAssistantField("it_stock", "Stock Reference", "Stock Reference", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_supunit", "Supp. Units", "Supp. Units", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_taxpoin", "Tax Point Date", "Tax Point Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("it_uline", "Uncommitted Line", "Uncommitted Line", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_uorder", "Uncommitted Order", "Uncommitted Order", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_uqalloc", "Unique Allocation Identifier", "Unique Allocation Identifier", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_vat", "VAT Code", "VAT Code", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_vatpct", "VAT Rate", "VAT Rate", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_vattyp", "VAT Code Type", "VAT Code Type", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("it_vatval", "VAT Amount", "VAT Amount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("it_wochg", "Works Order Changed", "Works Order Changed", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_wonow", "Raise W.O. Now", "Raise W.O. Now", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_worder", "Works Orders", "Works Orders", FieldDataTypes.Bool));
            _fields.Add(new DataDictionaryAssistantField("it_woref", "W/Order Reference", "W/Order Reference", FieldDataTypes.CodeString));
            // Edit date, time and user columns. The time is stored as a CodeString, not a Date.
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Edit date", "Edit date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Edit time", "Edit time", FieldDataTypes.CodeString));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "editor", "editor", FieldDataTypes.CodeString));
            // The only column given the FieldDataTypes.Null type.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Null));

        }

        /// <summary>
        /// Creates the it_status field as a CodeString and attaches four shortlist values: A, D, E
        /// and X. Each value takes a one-letter stored code followed by three identical label
        /// strings. Because InitialiseFieldList runs only once per instance, this helper also runs
        /// only once per instance.
        /// </summary>
        private DataDictionaryAssistantField Field_it_status()
        {
            DataDictionaryAssistantField newField = null;
            newField = new DataDictionaryAssistantField("it_status", "Status", "Status", FieldDataTypes.CodeString);
            // Shortlist values are attached one at a time in the order A, D, E, X. That is the
            // order they are passed to AddShortlistValue.
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "OrderLine", "OrderLine", "OrderLine"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Deleted", "Deleted", "Deleted"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "Edited", "Edited", "Edited"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("X", "Actioned", "Actioned", "Actioned"));
            // Returns the field with all four shortlist values attached, ready to be added to
            // _fields.
            return newField;
        }
    }
}
