/*
 * Describes the ctrack table of the company database for the data dictionary assistant: its owning
 * database, module, captions, availability flags, joins and column list. Code in the same assembly
 * creates an instance with its parent database and then attaches joins one at a time through
 * AddJoin. The field list is built only the first time Fields is read. ParentJoins and ChildJoins
 * are both filtered from the one stored join list, according to which side of each join this
 * object sits on. One column, the transaction type, also carries a fixed shortlist of
 * single-letter codes.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using System;
    using System.Linq;

    /// <summary>
    /// Most members are explicit interface implementations, so they can only be reached through an
    /// IDataDictionaryTable reference; Fields is the exception and can also be read on the class
    /// type itself.
    /// </summary>
    public class CtrackTableModel : IDataDictionaryTable
    {
        #region Private Variables

        /// <summary>
        /// Stays null until the first read of Fields, which fills it once; later reads reuse the
        /// same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and never replaced afterwards.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty along with the object, so AddJoin and the join properties work before any
        /// join exists; this one list holds joins in both directions.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Internal, so only code in this assembly builds the model; the database reference is
        /// stored as given, with no null check.
        /// </summary>
        internal CtrackTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in whichever of ParentJoins or ChildJoins matches. A join where neither side
        /// is this object still shows in Joins but in neither filtered list.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Defines which DB the table belongs to
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Returns the stored list itself, typed as read-only, so joins added later through AddJoin
        /// also show up in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        /// <summary>
        /// The module text and its one-letter short code are fixed constants, the same for every
        /// instance.
        /// </summary>
        string IDataDictionaryTable.Module => "Stock Control";

        string IDataDictionaryTable.ModuleShortCode => "C";

        string IDataDictionaryTable.Caption => "Tracking of Items";

        string IDataDictionaryTable.TableName => "ctrack";

        /// <summary>
        /// Both availability flags are constant true, so the table is always reported as available
        /// to XRL and Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the first read creates all 42 fields. After that _fields is non-null
                // and is reused, so the field objects keep their identity across reads.
                if (_fields == null) InitialiseFieldList();
                // A new read-only wrapper is made on each read, but it views the same underlying
                // list rather than a copy.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps the joins whose child side is this object, compared by reference. A fresh list is
        /// built on every read, so the result holds only the joins added up to that moment.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Mirror of ParentJoins: keeps the joins whose parent side is this object. A join linking
        /// the table to itself would appear in both lists.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #endregion Public Properties

        #region Create Fields

        /// <summary>
        /// Creates list of fields
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigning the list first makes the null check in Fields pass from now on. The order
            // of the Add calls below is the order callers see, which is alphabetical by column
            // name.
            _fields = new List<IDataDictionaryField>();
            #region Table Fields

            // Each field gets its column name, the same caption text twice, and a data type from
            // FieldDataTypes.
            _fields.Add(new Core.DataDictionaryAssistantField("ck_account", "Account", "Account", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_cnref", "Stock Reference", "Stock Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_crdnote", "Credit Note Ref.", "Credit Note Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_crline", "RTV Line Number", "RTV Line Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_crref", "RTV Reference", "RTV Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_ctcomnt", "Transaction Comment", "Transaction Comment", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_ctdate", "Transaction Date", "Transaction Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            // One of two AutoIncrement columns here, the other being id.
            _fields.Add(new Core.DataDictionaryAssistantField("ck_ctranid", "Foreign Key To Ctran", "Foreign Key To Ctran", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrement));
            // Built by a helper because this column needs shortlist values attached; the call sits
            // here to keep the alphabetical order between ck_ctranid and ck_cubref.
            _fields.Add(Field_ck_cttype());
            _fields.Add(new Core.DataDictionaryAssistantField("ck_cubref", "Batch Number", "Batch Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_cusref", "Serial Number", "Serial Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_cwref", "Warehouse Reference", "Warehouse Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_czpsplit", "Parent Split ID", "Parent Split ID", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_czsplit", "Split Number", "Split Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_dcline", "POP Line Number", "POP Line Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_dcref", "POP Reference", "POP Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_delivry", "Delivery Note Ref.", "Delivery Note Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_documnt", "S.O.P. Document Ref.", "S.O.P. Document Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_grnref", "GRN Reference", "GRN Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_invoice", "Invoice Ref.", "Invoice Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_jccode", "Costing code ref", "Costing code ref", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_jcstdoc", "Job Costing Document", "Job Costing Document", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_jline", "Costing line ref", "Costing line ref", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_jphase", "Job Costing Phase", "Job Costing Phase", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_lineno", "GRN Line Number", "GRN Line Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_loc", "Bin Number", "Bin Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_path", "Define Position in BOM", "Define Position in BOM", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_pdf", "PDF Image File", "PDF Image File", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            // The quantity, like the line-number and split columns, is typed Numeric rather than
            // Text.
            _fields.Add(new Core.DataDictionaryAssistantField("ck_qty", "Transaction Quantity", "Transaction Quantity", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_referen", "Transaction Ref.", "Transaction Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_sldate", "Sell By Date", "Sell By Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_slotno", "Supplier's Lot No.", "Supplier's Lot No.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_suppsn", "Supplier's Serial No", "Supplier's Serial No", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_useby", "Use By Date", "Use By Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("ck_woref", "Works Order Reference", "Works Order Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            // The remaining columns lack the ck_ prefix and come after the ck_ columns, still in
            // alphabetical order.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrement));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            // Typed Text, not Date, unlike sq_crdate just above.
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
            // The only Boolean column and the last entry, bringing the total to 42 fields.
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));

            #endregion Table Fields
        }

        /// <summary>
        /// Creates the transaction type field with its shortlist values
        /// </summary>
        private Core.DataDictionaryAssistantField Field_ck_cttype()
        {
            // Created with the same four-argument form as the other columns, then given its
            // shortlist before it is returned to the list builder.
            var fld = new Core.DataDictionaryAssistantField("ck_cttype", "Transaction Type", "Transaction Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text);
            // Each entry pairs a single-letter stored code with a name written without spaces and
            // two display texts. The display texts differ from the name only when it has several
            // words, as with N, where NegativeStock becomes Negative stock.
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("A", "Allocation", "Allocation", "Allocation"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("D", "Deallocation", "Deallocation", "Deallocation"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("I", "Issue", "Issue", "Issue"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("J", "Adjustment", "Adjustment", "Adjustment"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("N", "NegativeStock", "Negative stock", "Negative stock"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("O", "Order", "Order", "Order"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("R", "Receipt", "Receipt", "Receipt"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("T", "ReturnToStock", "Return to stock", "Return to stock"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("V", "ReturnToVendor", "Return to vendor", "Return to vendor"));
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("W", "Waste", "Waste", "Waste"));
            // Eleven codes in all, added in alphabetical order of letter, with no letter repeated.
            fld.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("X", "Transfer", "Transfer", "Transfer"));
            // The caller adds the returned field to _fields, so the shortlist is complete before
            // Fields can expose it.
            return fld;
        }

        #endregion Create Fields
    }
}
