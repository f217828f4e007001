/*
 * Describes the "lihead" table to the data dictionary through IDataDictionaryTable. Module, short
 * code, caption, table name and the XRL and Reporting Services flags are fixed constants. The
 * owning database is handed in once at construction. Joins are appended through AddJoin into one
 * shared list; ParentJoins and ChildJoins filter that list by whether this table is the join's
 * child or its parent. The column list is not built until Fields is first read, and that build
 * happens once per instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every interface member except Fields is implemented explicitly, so those members are
    /// reachable only through an IDataDictionaryTable reference, not through a LiheadTableModel
    /// variable.
    /// </summary>
    public class LiheadTableModel : IDataDictionaryTable
    {
        #region IDataDictionaryTable

        #region Instance Members

        /// <summary>
        /// Stays null until the first read of Fields, which fills it through InitialiseFieldList;
        /// code inside the class should go through Fields rather than read this directly.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Assigned only in the constructor and never changed afterwards; a null parent passed in
        /// is kept and returned as null by Database.
        /// </summary>
        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created eagerly so that Joins, ParentJoins and ChildJoins can be read before any AddJoin
        /// call and return empty rather than fail.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        /// <summary>
        /// Internal, so only code in the same assembly can construct the table and attach it to a
        /// database; no validation is done on the argument.
        /// </summary>
        internal LiheadTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
           _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no checks, so a duplicate join is listed twice, and a join that names
        /// neither end as this table shows in Joins but in neither ParentJoins nor ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the database reference captured by the constructor, not a copy.
        /// </summary>
        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Hands out the live list typed as a read-only collection, so joins added by later AddJoin
        /// calls are visible through a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Fixed value with no per-instance state; the same string is returned for every instance.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Edition"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            // A string, not a number, so callers compare it as text.
            get { return "9"; }
        }

        string IDataDictionaryTable.Caption
        {
            // Display caption for the table as a whole, separate from the physical TableName
            // below.
            get { return "Headers"; }
        }

        string IDataDictionaryTable.TableName
        {
            // Lower-case physical table name; the field names built in InitialiseFieldList carry
            // the matching "lh_" prefix apart from the first three and the last.
            get { return "lihead"; }
        }

        /// <summary>
        /// Fixed false: this table is reported as unavailable to XRL regardless of its fields or
        /// joins.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        /// <summary>
        /// Likewise fixed false for Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        /// <summary>
        /// Public as well as the interface member, so it can be read directly on the class. The
        /// first read builds the list; later reads reuse it, each returning a fresh read-only
        /// wrapper over the same list.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the null check keeps InitialiseFieldList from running again once the
                // list exists.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Joins in which this table is the child, that is, the links up to its parents. The
            // comparison is by reference on the table object, and ToList takes a snapshot, so
            // joins added afterwards are not in an already returned collection. A join whose
            // ParentTable is another table and whose ChildTable is this one appears here only.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins: joins whose ParentTable is this instance. A join with both
            // ends set to this table would appear in both collections.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Fills the column list in a fixed order that Fields returns unchanged. Each entry passes
        /// the column name, the same caption text twice, and a FieldDataTypes value.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A new list is created here; since this runs only while _fields is null, the list is
            // built once per instance.
            _fields = new List<IDataDictionaryField>();

            // The three leading columns, datecreated, datemodified and id, have no "lh_" prefix
            // and are placed before the prefixed columns.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Int));
            // From here the "lh_" columns follow in alphabetical order of column name; keep that
            // order when inserting a new column, since Fields exposes this order directly.
            _fields.Add(new DataDictionaryAssistantField("lh_account", "Account", "Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_addpc", "Post Code", "Post Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_credate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_credit", "Credit", "Credit", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_custref", "Customer Reference", "Customer Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_date", "Date", "Date", FieldDataTypes.Date));
            // Numeric columns in this table, including counts of days, are declared as Double
            // rather than Int; only id uses Int.
            _fields.Add(new DataDictionaryAssistantField("lh_dcontr", "CI Days", "CI Days", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_delad1", "Delivery Address L1", "Delivery Address L1", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_delad2", "Delivery Address L2", "Delivery Address L2", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_delad3", "Delivery Address L3", "Delivery Address L3", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_delad4", "Delivery Address L4", "Delivery Address L4", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_delad5", "Delivery Address L5", "Delivery Address L5", FieldDataTypes.String));
            // Same caption "Post Code" as lh_addpc, so the caption alone does not tell the two
            // columns apart; the column name does.
            _fields.Add(new DataDictionaryAssistantField("lh_deladpc", "Post Code", "Post Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_deldate", "Delivery Date", "Delivery Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_deliv", "Delivery", "Delivery", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_delt", "Delivery Terms", "Delivery Terms", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_desp", "Despatched Method", "Despatched Method", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_doc", "Document Number", "Document Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_docstat", "Status", "Status", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_due", "Due Date", "Due Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_econtr", "End Contract Inv.", "End Contract Inv.", FieldDataTypes.Date));
            // One of the two Boolean columns, the other being lh_fcmult.
            _fields.Add(new DataDictionaryAssistantField("lh_edi", "EDI Processed Flag", "EDI Processed Flag", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lh_edidate", "EDI Translate Date", "EDI Translate Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_edifile", "EDI Translate File", "EDI Translate File", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_ediref", "EDI Reference", "EDI Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_edistat", "EDI Status Flag", "EDI Status Flag", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_editime", "EDI Translate Time", "EDI Translate Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_editx", "EDI Transaction No.", "EDI Transaction No.", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_edivn", "EDI Trans. Version", "EDI Trans. Version", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_exvat", "Excluding VAT", "Excluding VAT", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_fcdec", "F.Decimal Places", "F.Decimal Places", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_fcmult", "F.Multiply", "F.Multiply", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("lh_fcrate", "F.Exchange Rate", "F.Exchange Rate", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_fcurr", "F.Currency", "F.Currency", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_fcval", "Foreign Value", "Foreign Value", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_fcvat", "F.VAT", "F.VAT", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_ignore", "Ignore", "Ignore", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_invdate", "Invoice Date", "Invoice Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_invoice", "Invoice", "Invoice", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_loc", "Warehouse Code", "Warehouse Code", FieldDataTypes.String));
            // The only column declared as FieldDataTypes.Long.
            _fields.Add(new DataDictionaryAssistantField("lh_memo", "Memo", "Memo", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("lh_mtrn", "Mode of Transport", "Mode of Transport", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_name", "Name", "Name", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_narr1", "Narrative Line 1", "Narrative Line 1", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_narr2", "Narrative Line 2", "Narrative Line 2", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_ntrn", "Nature of Transact.", "Nature of Transact.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_odisc", "Overall Disc.", "Overall Disc.", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_orddate", "Order Date", "Order Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_overval", "Overall Disc. Value", "Overall Disc. Value", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_postacc", "Post Account", "Post Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_priorty", "Priority", "Priority", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_prodate", "Proforma Date", "Proforma Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_proform", "Proforma", "Proforma", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_prtstat", "Prn Status", "Prn Status", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_quodate", "Quotation Date", "Quotation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_quotat", "Quotation", "Quotation", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_region", "Region", "Region", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_revcrn", "Rev.Credit Note", "Rev.Credit Note", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_revdel", "Rev.Delivery Note", "Rev.Delivery Note", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_revinv", "Rev.Invoice", "Rev.Invoice", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_revord", "Rev.Order", "Rev.Order", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_revpro", "Rev.Proforma", "Rev.Proforma", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_revquo", "Rev.Quotation", "Rev.Quotation", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_route", "Route", "Route", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_samnt1", "Sett.1 Disc. Amount", "Sett.1 Disc. Amount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_samnt2", "Sett.2 Disc. Amount", "Sett.2 Disc. Amount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_scontr", "Start Contract Inv.", "Start Contract Inv.", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("lh_sdays1", "S1 Discount Days", "S1 Discount Days", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_sdays2", "S2 Discount Days", "S2 Discount Days", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_sdis1", "Sett1 Discount", "Sett1 Discount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_sdis2", "Sett2 Discount", "Sett2 Discount", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("lh_sorder", "Sales Order", "Sales Order", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_terrtry", "Territory", "Territory", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_unique", "Unique Reference", "Unique Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("lh_vat", "VAT", "VAT", FieldDataTypes.Double));
            // Placed last, after the alphabetical "lh_" block, and the only column declared as
            // FieldDataTypes.Binary.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }
        #endregion
    }
}
