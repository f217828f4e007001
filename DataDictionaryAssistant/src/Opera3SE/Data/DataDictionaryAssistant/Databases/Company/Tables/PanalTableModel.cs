/*
 * Describes one company-database table to a data dictionary. Fixed text and flag properties
 * describe the table, and a field list is built once on first read of Fields. Joins are handed in
 * through AddJoin by the code that owns the table. ParentJoins and ChildJoins both filter that
 * single join list by which side of each join this instance sits on. Apart from the public Fields,
 * every member implements IDataDictionaryTable explicitly, so callers reach it only through an
 * interface reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class PanalTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and every
        /// later read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set by the constructor and returned unchanged by the Database property.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// One list holds every join this table takes part in, on either side. Entries are never
        /// checked for duplicates, so a join added twice is reported twice by Joins, ParentJoins
        /// and ChildJoins.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Can be called only from within its assembly (or a friend assembly). It just records the
        /// parent database; fields are built later, on first use.
        /// </summary>
        internal PanalTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no checks. A null join is stored as is, and ParentJoins or ChildJoins would
        /// then throw when their filter reads a table from it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list itself, typed as a read-only collection, so a reference kept
            // by a caller also shows joins added later through AddJoin.
            get { return _joins; }
        }

        /// <summary>
        /// Module, ModuleShortCode, Caption and TableName each return a fixed string and do not
        /// depend on any state of the instance.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Purchase Ledger";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "P";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Analysis";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "panal";
            }
        }
        
        /// <summary>
        /// Both availability flags are constant true for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Public as well as the interface member, so it can be read without casting. Each read
        /// returns a fresh read-only wrapper over the same underlying list, so the wrapper cannot
        /// be used to add or remove fields.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check makes the build lazy: constructing the table costs nothing, and
                // the first caller to read Fields pays for building about seventy field objects.
                if (_fields == null)
                    InitialiseFieldList();
                
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps the joins whose ChildTable is this very instance, i.e. the links from this
            // table up to a parent. ToList takes a snapshot, so unlike Joins the returned
            // collection does not change when AddJoin is called afterwards.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins: keeps joins whose ParentTable is this instance, also copied
            // into a snapshot at the moment of the call.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Adds the columns in alphabetical order of column name: datecreated, datemodified and id
        /// first, then the pa_ columns, with state last. A new column keeps that order when it is
        /// inserted at its sorted place. The two label strings are identical for every column added
        /// here.
        /// </summary>
        private void InitialiseFieldList()
        {
            // The list is assigned before it is filled, so from here on Fields sees a non-null
            // list and never calls this method again.
            this._fields = new List<IDataDictionaryField>();
			this._fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.DateTime));
			this._fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.DateTime));
			this._fields.Add(new DataDictionaryAssistantField("id","Unique ID","Unique ID",FieldDataTypes.Integer));
			this._fields.Add(new DataDictionaryAssistantField("pa_account","Account","Account",FieldDataTypes.Char));
			// Columns with a fixed set of allowed values come from the Field_ helper methods
			// below, which return the field with its shortlist already attached. Columns built
			// inline here carry no shortlist.
			this._fields.Add(Field_pa_adjsv());
			this._fields.Add(Field_pa_advance());
			this._fields.Add(new DataDictionaryAssistantField("pa_ancode","Analysis Code","Analysis Code",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_anvat","VAT Code","VAT Code",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_box1","Reverse Charge","Reverse Charge",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_box2","Acquisition Tax","Acquisition Tax",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_box4","Input Tax","Input Tax",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_box6","Update box 6 on VAT Return","Update box 6 on VAT Return",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_box7","Inputs","Inputs",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_box9","EC Acquisitions","EC Acquisitions",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_commod","Commodity Code","Commodity Code",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_cost","Cost Value","Cost Value",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_country","Ctry of Supply","Ctry of Supply",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_crdate","Creation Date","Creation Date",FieldDataTypes.DateTime));
			this._fields.Add(new DataDictionaryAssistantField("pa_ctryorg","Origin Country Code","Origin Country Code",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_daccnt","Supply A/c No.","Supply A/c No.",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_delterm","Delivery Terms","Delivery Terms",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_domrc","Domestic RC","Domestic RC",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_facatg","Fixed Assets Category","Fixed Assets Category",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_fadesc","Fixed Assets Description","Fixed Assets Description",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_fasset","Fixed Asset Code","Fixed Asset Code",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_fasub","Fixed Sub Asset Code","Fixed Sub Asset Code",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_fccost","Foreign Cost","Foreign Cost",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_fcdec","F.Decimals","F.Decimals",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_fcurr","F.Currency","F.Currency",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_fcval","Foreign Value","Foreign Value",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_fcvat","Foreign VAT","Foreign VAT",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_interbr","Inter Branch ?","Inter Branch ?",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_jccode","Cost Code","Cost Code",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_jcstdoc","Job","Job",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_jline","Job Line","Job Line",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_job","Nominal Department","Nominal Department",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_jphase","Phase","Phase",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_netmass","Net Mass in Kgs","Net Mass in Kgs",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_nrthire","Northern Ireland Ind","Northern Ireland Ind",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_project","Nominal Project","Nominal Project",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_pvaimp","PVA import","PVA import",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_qty","Quantity","Quantity",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_regctry","VAT Reg Country Pref","VAT Reg Country Pref",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_regvat","Vat Reg","Vat Reg",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_sentvat","Transferred to VAT","Transferred to VAT",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_setdisc","Max Settlement Disc","Max Settlement Disc",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_ssdfval","Foreign SD Value","Foreign SD Value",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_ssdpost","Post Process SD","Post Process SD",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_ssdpre","Pre Process SD","Pre Process SD",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_ssdsupp","SD Include","SD Include",FieldDataTypes.Boolean));
			this._fields.Add(new DataDictionaryAssistantField("pa_ssdval","SD Value","SD Value",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_supanal","Supp.Analysis Code","Supp.Analysis Code",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_suppqty","Supp. Units","Supp. Units",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_suptype","Supp.Type","Supp.Type",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_taxdate","Tax Point","Tax Point",FieldDataTypes.DateTime));
			this._fields.Add(new DataDictionaryAssistantField("pa_transac","Nature of Transact.","Nature of Transact.",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_transpt","Mode of Transport","Mode of Transport",FieldDataTypes.Char));
			this._fields.Add(new DataDictionaryAssistantField("pa_trdate","Transaction Date","Transaction Date",FieldDataTypes.DateTime));
			this._fields.Add(new DataDictionaryAssistantField("pa_trref","Reference","Reference",FieldDataTypes.Char));
			// pa_trtype, pa_vatctry and pa_vattype are also built by helpers, so changing their
			// allowed values is done in those methods, not in this list.
			this._fields.Add(Field_pa_trtype());
			this._fields.Add(new DataDictionaryAssistantField("pa_trvalue","Value","Value",FieldDataTypes.Double));
			this._fields.Add(Field_pa_vatctry());
			this._fields.Add(new DataDictionaryAssistantField("pa_vatrate","VAT Rate","VAT Rate",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_vatset1","VAT Aft. Sett. Disc. 1","VAT Aft. Sett. Disc. 1",FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("pa_vatset2","VAT Aft. Sett. Disc. 2","VAT Aft. Sett. Disc. 2",FieldDataTypes.Double));
			this._fields.Add(Field_pa_vattype());
			this._fields.Add(new DataDictionaryAssistantField("pa_vatval","VAT Value","VAT Value",FieldDataTypes.Double));
			// The only column typed FieldDataTypes.State; every other column uses DateTime,
			// Integer, Char, Boolean or Double.
			this._fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.State));
        }
        
        /// <summary>
        /// The column is typed Double, yet its shortlist codes are the strings "0", "1" and "2". In
        /// each shortlist entry the first argument is the column value it matches, followed by an
        /// identifier-style name and two display labels.
        /// </summary>
        private DataDictionaryAssistantField Field_pa_adjsv()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pa_adjsv", "Sett. Disc. VAT Adj.", "Sett. Disc. VAT Adj.", FieldDataTypes.Double);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement Discount VAT Adjustment", "Settlement Discount VAT Adjustment"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));
            return field;
        }
        
        private DataDictionaryAssistantField Field_pa_advance()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pa_advance", "Advanced", "Advanced", FieldDataTypes.Char);
			// The blank value and "N" are listed as two separate entries that both display as No.
			// This gives a column left empty the same label as an explicit N, and their identifier
			// names differ only in case ("no" versus "No").
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return field;
        }
        
        private DataDictionaryAssistantField Field_pa_trtype()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pa_trtype", "Type", "Type", FieldDataTypes.Char);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));
            return field;
        }
        
        private DataDictionaryAssistantField Field_pa_vatctry()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pa_vatctry", "VAT Country Type", "VAT Country Type", FieldDataTypes.Char);
			// Four country types, keyed by single letters H, N, R and U; each entry's identifier
			// name drops the spaces of its label, e.g. "Non EC" becomes NonEC.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "Home", "Home", "Home"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "NonEC", "Non EC", "Non EC"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "RegisteredEC", "Registered EC", "Registered EC"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U", "UnregisteredEC", "Unregistered EC", "Unregistered EC"));
            return field;
        }
        
        private DataDictionaryAssistantField Field_pa_vattype()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pa_vattype", "VAT Code Type", "VAT Code Type", FieldDataTypes.Char);
			// Five VAT code types keyed P, N, F, R and C. The codes are added in this order rather
			// than alphabetically, and N here means beyond the scope of VAT, not No as it does for
			// pa_advance.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purchase", "Purchase"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "BeyondScopeOfVAT", "Beyond the Scope of VAT", "Beyond the Scope of VAT"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "PurchaseUnregisteredSupplier", "Purchase – Unregistered EC Supplier", "Purchase – Unregistered EC Supplier"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "ReverseChargePurchase", "Reverse Charge Purchase for Goods", "Reverse Charge Purchase for Goods"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "ReverseChargeService", "Reverse Charge Service – Non EC", "Reverse Charge Service – Non EC"));
            return field;
        }
    }
}
