/*
 * Describes one database table for a data dictionary. It exposes fixed metadata (module, short
 * code, caption, table name and two availability flags), a field list built on first use, and
 * joins handed in by the owning assembly through AddJoin. The parent database is taken at
 * construction and returned unchanged by Database. All joins touching the table sit in one list,
 * and ParentJoins and ChildJoins filter it by which side of each join is this exact instance. The
 * field list is built once, on the first read of Fields, and reused after that.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most interface members are implemented explicitly, so callers reach them only through an
    /// IDataDictionaryTable reference. Fields is the exception and is also public on the class.
    /// </summary>
    public class DolineTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, and InitialiseFieldList assigns it. Every later
        /// read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initialiser is always overwritten by the constructor.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty, so Joins, ParentJoins and ChildJoins return empty collections until
        /// AddJoin is called. It holds joins where this table is either the parent or the child.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Only code in the same assembly can create the table. The argument is stored without a
        /// null check, so Database returns whatever was passed in.
        /// </summary>
        internal DolineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Joins are appended in call order with no duplicate check. A join added twice shows up
        /// twice in Joins and in whichever filtered list matches it. A null entry would make
        /// ParentJoins and ChildJoins throw when their filter reads the join's sides.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) => _joins.Add(join);

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy. Joins added after a caller obtained this
        /// collection are therefore visible through it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get => _joins; }

        /// <summary>
        /// This and the following members return constants, so the same values come back on every
        /// call and nothing depends on call order.
        /// </summary>
        string IDataDictionaryTable.Module => "Purchase Order Processing";

        string IDataDictionaryTable.ModuleShortCode => "D";

        string IDataDictionaryTable.Caption => "Order Lines";

        string IDataDictionaryTable.TableName => "doline";

        /// <summary>
        /// Both availability flags are fixed at true for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// The first read triggers the build, so the field list costs nothing until a caller asks
        /// for it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the same list without copying it, and a new wrapper is created
                // on each read.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// A join counts as a parent join when this table is its child. The test compares
        /// references, because == on an interface type cannot be overloaded. ToList takes a
        /// snapshot, so later AddJoin calls do not change a collection already returned. A join
        /// naming this table on both sides appears in both ParentJoins and ChildJoins. A join
        /// naming it on neither side appears only in Joins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// This is the mirror of ParentJoins: it keeps joins whose parent is this instance, again
        /// as a fresh snapshot on every call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Fields are added in alphabetical order of column name, and Fields returns them in that
        /// order. New entries slotted in alphabetically keep the listing consistent. Each field
        /// receives the column name, two text arguments that are identical for every entry here,
        /// and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            // The list is assigned before any field is added. If one constructor call threw
            // partway through, _fields would keep the partial list and later reads of Fields would
            // not rebuild it.
            _fields = new List<IDataDictionaryField>();
            // "datecreated" here and "sq_crdate" further down carry captions that differ only in
            // letter case. The column name, not the caption, is what tells them apart.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField("do_account", "Supplier Account", "Supplier Account", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_cmpltd", "Order Completed", "Order Completed", FieldDataTypes.LogicalField));
            _fields.Add(new DataDictionaryAssistantField("do_cmplti", "Invoice Completed", "Invoice Completed", FieldDataTypes.LogicalField));
            _fields.Add(new DataDictionaryAssistantField("do_cmprefd", "Delivery Ref. Set", "Delivery Ref. Set", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_cmprefi", "Invoice Ref. Set", "Invoice Ref. Set", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_cnref", "Stock Reference", "Stock Reference", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_comment", "Comment for Receipt", "Comment for Receipt", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_commit", "Committed", "Committed", FieldDataTypes.LogicalField));
            _fields.Add(new DataDictionaryAssistantField("do_currcy", "Currency", "Currency", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_cwcode", "Intended Warehouse", "Intended Warehouse", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_dcline", "P/Order Line", "P/Order Line", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_dcref", "Committed P/Order", "Committed P/Order", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_delref", "Delivery Reference", "Delivery Reference", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_desc", "Description", "Description", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_dhref", "Requisition Document", "Requisition Document", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_discp", "Discount Percentage", "Discount Percentage", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_discv", "Discounted Value", "Discounted Value", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_dlline", "Requisition Line", "Requisition Line", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_dplace", "Decimal Places", "Decimal Places", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_duline", "Document Line", "Document Line", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_duref", "Uncommitted Document", "Uncommitted Document", FieldDataTypes.CharacterField));
            // Free-length text columns such as this one use MemoField rather than CharacterField.
            _fields.Add(new DataDictionaryAssistantField("do_extend", "Extended Description", "Extended Description", FieldDataTypes.MemoField));
            _fields.Add(new DataDictionaryAssistantField("do_fundec", "Foreign Unit Decimal", "Foreign Unit Decimal", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_invqty", "Quantity Invoiced", "Quantity Invoiced", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_jccode", "Cost Code", "Cost Code", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_jcstdoc", "Job", "Job", FieldDataTypes.CharacterField));
            // The job line itself is typed as character, while its companion do_jlineid below is a
            // long numeric value.
            _fields.Add(new DataDictionaryAssistantField("do_jline", "Job Line", "Job Line", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_jlineid", "Job Line ID", "Job Line ID", FieldDataTypes.LongNumericField));
            _fields.Add(new DataDictionaryAssistantField("do_job", "Nominal Department", "Nominal Department", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_jphase", "Phase", "Phase", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_ledger", "Ledger Account", "Ledger Account", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_orddso", "Apply Overall Disc.", "Apply Overall Disc.", FieldDataTypes.LogicalField));
            _fields.Add(new DataDictionaryAssistantField("do_origdoc", "Original Document", "Original Document", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_origdte", "Original Doc. Date", "Original Doc. Date", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField("do_origlne", "Original Doc. Line", "Original Doc. Line", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_origsup", "Original Supplier", "Original Supplier", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_price", "Price", "Price", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_project", "Nominal Project", "Nominal Project", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_quodat", "Date Quote Obtained", "Date Quote Obtained", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField("do_quoted", "Quote Obtained", "Quote Obtained", FieldDataTypes.LogicalField));
            _fields.Add(new DataDictionaryAssistantField("do_recdat", "Date Received", "Date Received", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField("do_recqty", "Quantity Received", "Quantity Received", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_recqua", "Quality Received", "Quality Received", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_reqdat", "Date Required", "Date Required", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField("do_reqqty", "Quantity Required", "Quantity Required", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_reqqua", "Quality Required", "Quality Required", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_socust", "S.O. Customer", "S.O. Customer", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_sodoc", "S.O. Document Ref.", "S.O. Document Ref.", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_sorder", "Sales Order No.", "Sales Order No.", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_sorecno", "S.O. Record No.", "S.O. Record No.", FieldDataTypes.NumericField));
            _fields.Add(new DataDictionaryAssistantField("do_suppcde", "Supply Code", "Supply Code", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_supref", "Supplier's Stock Ref", "Supplier's Stock Ref", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("do_value", "Value", "Value", FieldDataTypes.NumericField));
            // Identifier columns use LongNumericField, whereas line numbers and amounts in this
            // table use NumericField.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.LongNumericField));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.DateField));
            // Amendment and creation times are character fields, while their matching dates are
            // DateField. A date and time pair therefore spans two columns of different types.
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.DateField));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.CharacterField));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.MemoField));
            // This is the only BinaryField in the table, and it is the last entry in alphabetical
            // order.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.BinaryField));
        }
    }
}
