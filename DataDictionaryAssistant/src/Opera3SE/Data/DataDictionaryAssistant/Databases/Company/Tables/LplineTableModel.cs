/*
 * Describes the "lpline" table ("Order Lines") for a data dictionary. It returns fixed metadata:
 * module, short code, caption, table name and two availability flags. It also exposes a join list
 * that other code in the assembly fills through AddJoin, and ParentJoins and ChildJoins split that
 * list by which side of each join this table is on. The field list is built once, on the first
 * read of Fields, and reused after that. The parent database is set by the constructor and no
 * member changes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members implement IDataDictionaryTable explicitly, so only Fields can be called without
    /// casting to the interface.
    /// </summary>
    public class LplineTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, which fills it through InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Assigned once by the constructor and returned by Database without being checked for
        /// null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered for this table, whichever side of the join the table is on.
        /// The reference is readonly but the contents grow with each AddJoin call.
        /// </summary>
        private readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Internal, so only code in this assembly can create the model. parentDatabase is stored
        /// as given.
        /// </summary>
        internal LplineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Appends without checking for duplicates. If the same join is added twice, it appears
        /// twice in Joins and in whichever filtered view matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
        /// <summary>
        /// Returns the list itself behind a read-only interface, so joins added later show up in a
        /// collection that was returned earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            get { return "Edition"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "9"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return "Order Lines"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return "lpline"; }
        }
        /// <summary>
        /// Both availability flags are constant false for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first call builds the field list and later calls reuse it. AsReadOnly
                // creates a new wrapper on each call, but every wrapper sits over the same list.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Selects joins in which this table is the child, meaning the joins that lead to its
        /// parents. The comparison is on interface-typed references, so it is reference equality.
        /// ToList takes a snapshot, so a later AddJoin does not change a collection that has
        /// already been returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == (IDataDictionaryTable)this).ToList().AsReadOnly(); }
        }
        /// <summary>
        /// Mirror of ParentJoins: selects joins in which this table is the parent. A join whose
        /// parent and child are both this table appears in both lists.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == (IDataDictionaryTable)this).ToList().AsReadOnly(); }
        }
        /// <summary>
        /// Adds 53 fields in alphabetical order of column name, and Fields keeps that order. Each
        /// field gets its column name, then the same text twice, then its data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("ll_account", "Supplier Account", "Supplier Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_cmpltd", "Order Completed", "Order Completed", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("ll_cmplti", "Invoice Completed", "Invoice Completed", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("ll_cmprefd", "Delivery Ref. Set", "Delivery Ref. Set", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_cmprefi", "Invoice Ref. Set", "Invoice Ref. Set", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_cnref", "Stock Reference", "Stock Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_comment", "Comment for Receipt", "Comment for Receipt", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_commit", "Committed", "Committed", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("ll_currcy", "Currency", "Currency", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_cwcode", "Intended Warehouse", "Intended Warehouse", FieldDataTypes.String));
            // Line numbers such as ll_dcline, ll_dlline and ll_duline are typed Decimal. ll_jline
            // is typed String, so code that reads these fields must not assume one type for all
            // line references.
            _fields.Add(new DataDictionaryAssistantField("ll_dcline", "P/Order Line", "P/Order Line", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_dcref", "Committed P/Order", "Committed P/Order", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_delref", "Delivery Reference", "Delivery Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_dhref", "Requisition Document", "Requisition Document", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_discp", "Discount Percentage", "Discount Percentage", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_discv", "Discounted Value", "Discounted Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_dlline", "Requisition Line", "Requisition Line", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_dplace", "Decimal Places", "Decimal Places", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_duline", "Document Line", "Document Line", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_duref", "Uncommitted Document", "Uncommitted Document", FieldDataTypes.String));
            // ll_extend is one of two Memo fields; sq_memo is the other.
            _fields.Add(new DataDictionaryAssistantField("ll_extend", "Extended Description", "Extended Description", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("ll_invqty", "Quantity Invoiced", "Quantity Invoiced", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_jccode", "Cost Code", "Cost Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_jcstdoc", "Job", "Job", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_jline", "Job Line", "Job Line", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_jphase", "Phase", "Phase", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_ledger", "Ledger Account", "Ledger Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_orddso", "Apply Overall Disc.", "Apply Overall Disc.", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("ll_price", "Price", "Price", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_quodat", "Date Quote Obtained", "Date Quote Obtained", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("ll_quoted", "Quote Obtained", "Quote Obtained", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("ll_recdat", "Date Received", "Date Received", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("ll_recqty", "Quantity Received", "Quantity Received", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_recqua", "Quality Received", "Quality Received", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_reqdat", "Date Required", "Date Required", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("ll_reqqty", "Quantity Required", "Quantity Required", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("ll_reqqua", "Quality Required", "Quality Required", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_suppcde", "Supply Code", "Supply Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_supref", "Supplier's Stock Ref", "Supplier's Stock Ref", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_unique", "EDI Unique Ident", "EDI Unique Ident", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ll_value", "Value", "Value", FieldDataTypes.Decimal));
            // The sq_ columns record amendment and creation details. The dates are typed Date, but
            // the times are typed String.
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
            // state is the only field typed Blob.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
        }
    }
}
