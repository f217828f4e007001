/*
 * Describes the pline table to the data dictionary: its module, caption and table name, two
 * availability flags, its columns and its joins. Columns are built lazily, the first time Fields
 * is read, by InitialiseFieldList; two columns with coded values come from helper methods that
 * attach short lists. Joins are never created here. Other table objects push them in through
 * AddJoin, and Joins, ParentJoins and ChildJoins all read that one shared list. Apart from Fields,
 * which is public, every member is an explicit interface implementation, so callers reach it
 * through IDataDictionaryTable.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Purchase ledger invoice line model
    /// </summary>
    public class PlineTableModel : IDataDictionaryTable
    {
        #region Constructor

        /// <summary>
        /// Initialisation
        /// </summary>
        internal PlineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // The parent is stored as given, with no null check, and is handed back unchanged by
            // the Database property.
            _database = parentDatabase;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Method allowing other table object to add joins to the list of joins of this table
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Appends with no duplicate check, so a join added twice shows up twice in Joins and
            // in whichever filtered view matches it. A join whose ParentTable and ChildTable are
            // both other tables still appears in Joins but in neither ParentJoins nor ChildJoins.
            _joins.Add(join);
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Stays null until the first read of Fields, which calls InitialiseFieldList; every later
        /// read reuses the list built then.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Assigned once by the constructor; nothing else in this class writes it.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Created with the object, so AddJoin works before any property is read. It is the single
        /// store behind Joins, ParentJoins and ChildJoins.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region IDataDictionaryTable

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Returns the live list typed as a read-only collection, so joins added later through
        /// AddJoin also appear in a reference already handed out.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module
        {
            // Module, ModuleShortCode, Caption and TableName are fixed texts with no per-instance
            // state, so every instance reports the same values.
            get { return @"Purchase Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return @"P"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return @"PIR Lines Detail"; }
        }

        string IDataDictionaryTable.TableName
        {
            // The physical table name that the field names built in InitialiseFieldList belong to.
            get { return @"pline"; }
        }

        /// <summary>
        /// Both availability flags are constant true for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// Public rather than an explicit implementation, so it is reachable from a PlineTableModel
        /// reference as well as through the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the list is created only on the first read, and later reads skip
                // this branch because _fields is then non-null.
                if (_fields == null)
                    InitialiseFieldList();

                // Each call makes a new read-only wrapper, but every wrapper views the same
                // underlying list.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps joins in which this table is the child side, that is, joins that lead up to a
        /// parent table. Comparing interface references with == compares object identity. ToList
        /// takes a snapshot, so joins added after the call do not appear in the collection already
        /// returned. Example: a join whose ParentTable is another table and whose ChildTable is
        /// this object lands here and not in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// Mirror of ParentJoins: keeps joins in which this object is the parent side, again as a
        /// snapshot taken at the moment of the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

        #endregion

        #region Private methods

        /// <summary>
        /// Replaces _fields with a fresh list and fills it in a fixed order, by field name apart
        /// from the first three. That order is the order Fields returns.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // The arguments are the column name, two descriptive texts (identical for every field
            // here) and the data type. Only two entries in this list carry short-list values, and
            // both are built by helper methods.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // The id column is the only Integer field apart from pl_jlineid; the other numeric
            // columns use Decimal or Money.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("pl_account", "Supplier's Account", "Supplier's Account", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_ancode", "Analysis Code", "Analysis Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_andesc", "Analysis Description", "Analysis Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_anvat", "VAT Code", "VAT Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_avalue", "Total Analysed Val.", "Total Analysed Val.", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_avat", "Total Analysed VAT", "Total Analysed VAT", FieldDataTypes.Decimal));
            // The pl_box columns and other flag-like columns such as pl_posted and pl_ssdpre are
            // given the Money type here, not Integer or Decimal.
            _fields.Add(new DataDictionaryAssistantField("pl_box1", "Reverse Charge", "Reverse Charge", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_box2", "Acquisition Tax", "Acquisition Tax", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_box4", "Input Tax", "Input Tax", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_box6", "Update box 6 on VAT Return", "Update box 6 on VAT Return", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_box7", "Purchases", "Purchases", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_box9", "EC Acquisitions", "EC Acquisitions", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_cnref", "Our Stock Reference", "Our Stock Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_commod", "Commodity Code", "Commodity Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_ctryorg", "Origin Country Code", "Origin Country Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_dcline", "Purchase Order Line", "Purchase Order Line", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_dcref", "Purchase Order Ref", "Purchase Order Ref", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_delterm", "Delivery Terms", "Delivery Terms", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_desc", "Stock Description", "Stock Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_disc", "Discount", "Discount", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_domrc", "Domestic RC", "Domestic RC", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_facatg", "Fixed Asset Category", "Fixed Asset Category", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_fadesc", "Fixed Asset Description", "Fixed Asset Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_fasset", "Fixed Asset Code", "Fixed Asset Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_fasub", "Fixed Asset Sub Code", "Fixed Asset Sub Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_fcdec", "F.Decimals", "F.Decimals", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_fcm", "F.Mult Ind", "F.Mult Ind", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_fcmval", "Foreign Balance", "Foreign Balance", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_fcrate", "Curr. Exchange Rate", "Curr. Exchange Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_fcurr", "F.Currency", "F.Currency", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_fcval", "Foreign Value", "Foreign Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_fcvat", "Foreign VAT Value", "Foreign VAT Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_grnref", "GRN Ref + Line No.", "GRN Ref + Line No.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_invpri", "Price", "Price", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_invqua", "Quantity", "Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_jccode", "Costing Code", "Costing Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_jcstdoc", "Costing Doc.", "Costing Doc.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_jline", "Costing Line", "Costing Line", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_jlineid", "Costing Budget Line ID", "Costing Budget Line ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("pl_job", "Nominal Department", "Nominal Department", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_jphase", "Costing Phase", "Costing Phase", FieldDataTypes.Text));
            // The invoice line number is declared as Decimal, like pl_dcline for the purchase
            // order line.
            _fields.Add(new DataDictionaryAssistantField("pl_line", "Line No. of Invoice", "Line No. of Invoice", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_mqty", "Matched Quantity", "Matched Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_multnm", "Multiply Mass by Qty", "Multiply Mass by Qty", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_multsu", "Multiply Supp. Units by Qty.", "Multiply Supp. Units by Qty.", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_nacntr", "Cost Centre", "Cost Centre", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_netmass", "Net Mass in Kgs", "Net Mass in Kgs", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_posted", "Posted To Ledger", "Posted To Ledger", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_project", "Nominal Project", "Nominal Project", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_pvaimp", "PVA import", "PVA import", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_ssdfval", "Foreign SD Value", "Foreign SD Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_ssdpost", "Post Process SD", "Post Process SD", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_ssdpre", "Pre Process SD", "Pre Process SD", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_ssdsupp", "SD Include", "SD Include", FieldDataTypes.Money));
            _fields.Add(new DataDictionaryAssistantField("pl_ssdval", "SD Value", "SD Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_suppqty", "Supp. Units", "Supp. Units", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_supref", "Supp's Stock Ref.", "Supp's Stock Ref.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_transac", "Nature of Transact.", "Nature of Transact.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_transpt", "Mode of Transport", "Mode of Transport", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_trref", "Our Reference", "Our Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("pl_trvalue", "Line Value", "Line Value", FieldDataTypes.Decimal));
            // Built by a helper because this column carries a short list of allowed codes. Calling
            // it at this point keeps the column in alphabetical order between pl_trvalue and
            // pl_vatrate.
            _fields.Add(Field_pl_vatctry());
            _fields.Add(new DataDictionaryAssistantField("pl_vatrate", "VAT Rate", "VAT Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_vatset1", "VAT Aft. Sett. Disc. 1", "VAT Aft. Sett. Disc. 1", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pl_vatset2", "VAT Aft. Sett. Disc. 2", "VAT Aft. Sett. Disc. 2", FieldDataTypes.Decimal));
            // Also built by a helper for its short list, and placed between pl_vatset2 and
            // pl_vatval to keep the order.
            _fields.Add(Field_pl_vattype());
            _fields.Add(new DataDictionaryAssistantField("pl_vatval", "VAT Value", "VAT Value", FieldDataTypes.Decimal));
            // The sq_ columns follow the pl_ block, so the creation and amendment details appear
            // after all business columns.
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amended Date", "Amended Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amended Time", "Amended Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amended User", "Amended User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Create Date", "Create Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Create Time", "Create Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Create User", "Create User", FieldDataTypes.Text));
            // The sq_memo comments column is the only field using the Memo type.
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
            // The final entry and the only field using the Filter type.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Filter));
        }

        /// <summary>
        /// Builds a Text field, then adds its allowed values one by one. Each short-list entry
        /// holds the stored code, an identifier-style name and two display texts, so a stored "R"
        /// shows as "Registered EC".
        /// </summary>
        private DataDictionaryAssistantField Field_pl_vatctry() 
        {
            // Special definition for field pl_vatctry
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pl_vatctry", "Ctry VAT Type", "Ctry VAT Type", FieldDataTypes.Text);

            // Entries are kept in the order they are added: H, N, R, U.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "Home", "Home", "Home"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "NonEC", "Non EC", "Non EC"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "RegisteredEC", "Registered EC", "Registered EC"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U", "UnregisteredEC", "Unregistered EC", "Unregistered EC"));

            return field;
        }

        /// <summary>
        /// Same pattern as Field_pl_vatctry with five entries. The codes belong to each field: here
        /// "N" means beyond the scope of VAT, while in pl_vatctry "N" means Non EC, and "R" differs
        /// between the two fields in the same way.
        /// </summary>
        private DataDictionaryAssistantField Field_pl_vattype()
        {
            // Special definition for field pl_vattype
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pl_vattype", "VAT Type Code", "VAT Type Code", FieldDataTypes.Text);

            // Here, too, the entries are kept in the order they are added: P, N, F, R, C.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purchase", "Purchase"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "BeyondScopeOfVAT", "Beyond the Scope of VAT", "Beyond the Scope of VAT"));
            // The display texts contain an en dash rather than a hyphen, so string matches against
            // these captions must use the same character.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "PurchaseUnregisteredSupplier", "Purchase – Unregistered EC Supplier", "Purchase – Unregistered EC Supplier"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "ReverseChargePurchase", "Reverse Charge Purchase for Goods", "Reverse Charge Purchase for Goods"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "ReverseChargeService", "Reverse Charge Service – Non EC", "Reverse Charge Service – Non EC"));

            return field;
        }

        #endregion


    }
}
