/*
 * Describes the Sales Ledger analysis table, named "sanal", of a company database for a data
 * dictionary. It exposes fixed table facts (module, short code, caption, name, two availability
 * flags), a field list built on first read, and the joins added during setup. AddJoin fills one
 * join list; Joins returns that list as it is, while ParentJoins and ChildJoins filter it by
 * whether this instance is the join's child or its parent table. Most fields are built inline, but
 * the five that have a fixed set of allowed values come from helper methods that attach those
 * values as shortlist entries.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Apart from Fields, every interface member is implemented explicitly, so it can only be
    /// reached through an IDataDictionaryTable reference and not through a SanalTableModel
    /// variable.
    /// </summary>
    public class SanalTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then creates and fills it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Assigned only by the constructor and returned unchanged by Database.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions; each entry is sorted into ParentJoins or ChildJoins at
        /// read time by comparing its ends with this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the table; the parent database is
        /// stored as given, with no null check.
        /// </summary>
        internal SanalTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        #region "Setup"

        /// <summary>
        /// No duplicate check is made, so adding the same join twice makes it appear twice in
        /// Joins, ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region "IDataDictionaryTable interface"

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }
        /// <summary>
        /// Returns the backing list itself rather than a copy, so joins added later through AddJoin
        /// also appear in a collection a caller already holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }
        /// <summary>
        /// Constant for every instance, as are ModuleShortCode, Caption and TableName below.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Sales Ledger";
            }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "S";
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
                return "sanal";
            }
        }
        /// <summary>
        /// Always true here, so the table is always reported as available.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Always true, like IsAvailableInXRL.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Field descriptions are built once and reused; each read wraps the same list in a new
        /// read-only view, so callers can't add or remove fields through it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // On the first read _fields is null, so the list is built with its 68 entries;
                // later reads skip this and return the same field objects.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Joins where this table is the child, that is, links up to parent tables. The cast to
        /// object makes == a reference comparison, so only this exact instance matches and not
        /// another object that is merely equal. Each read builds a new list, so later AddJoin calls
        /// don't change a result already taken.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return (from j in _joins where (object)j.ChildTable == this select j).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// The mirror of ParentJoins: joins where this instance is the parent, again matched by
        /// reference and returned as a new snapshot list.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return (from j in _joins where (object)j.ParentTable == this select j).ToList().AsReadOnly();
            }
        }

        #endregion

        #region "Fields initialisation"
        /// <summary>
        /// The order of the adds is the order callers see in Fields: the two audit dates and id
        /// come first, the sa_ columns follow alphabetically, and state comes last.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A fresh list is created here; this runs only while _fields is null, so it never
            // replaces a list already handed out.
            _fields = new List<IDataDictionaryField>();

            // Each inline field takes its column name, two identical text values and a data type;
            // these fields have no shortlist values.
            _fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Date));
            // The only AutoInc field in the list.
            _fields.Add(new DataDictionaryAssistantField("id","Unique ID","Unique ID",FieldDataTypes.AutoInc));
            _fields.Add(new DataDictionaryAssistantField("sa_account","Account","Account",FieldDataTypes.AlphaNumeric));
// Helper-built fields are added at their alphabetical place, so the order of the list doesn't
// depend on how a field was built.
_fields.Add(Field_sa_adjsv());
_fields.Add(Field_sa_advance());
            _fields.Add(new DataDictionaryAssistantField("sa_ancode","Analysis Code","Analysis Code",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_anvat","VAT Code","VAT Code",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_box1","Output tax","Output tax",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_box6","Outputs","Outputs",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_box8","EC supplies value","EC supplies value",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_commod","Commodity Code","Commodity Code",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_cost","Cost Value","Cost Value",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_country","Destination Country","Destination Country",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_crdate","Creation Date","Creation Date",FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sa_ctryorg","Origin Country Code","Origin Country Code",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_cusanal","Cust.Analysis","Cust.Analysis",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_custype","Cust.Type","Cust.Type",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_daccnt","Delivery Account","Delivery Account",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_delterm","Delivery Terms","Delivery Terms",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_desc","Description","Description",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_discost","Discarded Costs","Discarded Costs",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_domrc","Domestic RC","Domestic RC",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_eslproc","Process Item ESL","Process Item ESL",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_eslsupp","ESL Include","ESL Include",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_esltrig","Triang Item ESL","Triang Item ESL",FieldDataTypes.Boolean));
            // The only Memo field, kept apart from the short AlphaNumeric description held in
            // sa_desc.
            _fields.Add(new DataDictionaryAssistantField("sa_exten","Extended Description","Extended Description",FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("sa_fccost","Foreign Cost","Foreign Cost",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_fcdec","F.Decimals","F.Decimals",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_fcurr","F.Currency","F.Currency",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_fcval","Foreign Value","Foreign Value",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_fcvat","Foreign VAT","Foreign VAT",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_interbr","Inter Branch ?","Inter Branch ?",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_jccode","Cost Code","Cost Code",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_jcstdoc","Job","Job",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_jline","Job Line","Job Line",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_job","Nominal Department","Nominal Department",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_jphase","Phase","Phase",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_netmass","Net Mass in Kgs.","Net Mass in Kgs.",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_nrthire","Northern Ireland Ind","Northern Ireland Ind",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_product","Product Code","Product Code",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_project","Nominal Project","Nominal Project",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_qty","Quantity","Quantity",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_regctry","VAT Reg Country Pref","VAT Reg Country Pref",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_region","Region","Region",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_regvat","VAT Reg","VAT Reg",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_sentvat","Transferred to VAT","Transferred to VAT",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_serv","Reverse Chrg Services VAT code","Reverse Chrg Services VAT code",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_setdisc","Max Settlement Disc","Max Settlement Disc",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_ssdfval","Foreign SD value","Foreign SD value",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_ssdpost","Post Process SD","Post Process SD",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_ssdpre","Pre Process SD","Pre Process SD",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_ssdsupp","SD Include","SD Include",FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sa_ssdval","SD value","SD value",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_suppqty","Supp. Units","Supp. Units",FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("sa_taxdate","Tax Point","Tax Point",FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sa_terr","Territory","Territory",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_transac","Nature of Transact.","Nature of Transact.",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_transpt","Mode of Transport","Mode of Transport",FieldDataTypes.AlphaNumeric));
            _fields.Add(new DataDictionaryAssistantField("sa_trdate","Transaction Date","Transaction Date",FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sa_trref","Reference","Reference",FieldDataTypes.AlphaNumeric));
_fields.Add(Field_sa_trtype());
            _fields.Add(new DataDictionaryAssistantField("sa_trvalue","Value","Value",FieldDataTypes.Numeric));
_fields.Add(Field_sa_vatctry());
            _fields.Add(new DataDictionaryAssistantField("sa_vatrate","VAT Rate","VAT Rate",FieldDataTypes.Numeric));
_fields.Add(Field_sa_vattype());
            _fields.Add(new DataDictionaryAssistantField("sa_vatval","VAT Value","VAT Value",FieldDataTypes.Numeric));
            // The only Binary field and the last entry, which breaks the alphabetical run of sa_
            // columns.
            _fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.Binary));
        }

        /// <summary>
        /// Although the field is Numeric, its shortlist codes are strings "0", "1" and "2". Each
        /// shortlist entry takes the stored code, a name with no spaces and two display texts,
        /// which are the same here.
        /// </summary>
        private DataDictionaryAssistantField Field_sa_adjsv() {
			DataDictionaryAssistantField d = new DataDictionaryAssistantField("sa_adjsv","Sett. Disc. VAT Adj.","Sett. Disc. VAT Adj.",FieldDataTypes.Numeric);
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0","NoAdjustment","No Adjustment","No Adjustment"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1","SettDiscVATAdjustment","Settlement DiscountountVAT Adjustment","Settlement DiscountountVAT Adjustment"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2","GeneralVATAdjustment","General VAT Adjustment","General VAT Adjustment"));
			return d;
		}

        /// <summary>
        /// Both the empty code and "N" map to the display text No, so a blank value and an explicit
        /// N read the same. Their names differ only in case, "no" and "No", which keeps each
        /// entry's name distinct.
        /// </summary>
        private DataDictionaryAssistantField Field_sa_advance() {
			DataDictionaryAssistantField d = new DataDictionaryAssistantField("sa_advance","Advanced","Advanced",FieldDataTypes.AlphaNumeric);
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("","no","No","No"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N","No","No","No"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y","Yes","Yes","Yes"));
			return d;
		}

        private DataDictionaryAssistantField Field_sa_trtype() {
			DataDictionaryAssistantField d = new DataDictionaryAssistantField("sa_trtype","Type","Type",FieldDataTypes.AlphaNumeric);
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I","Invoice","Invoice","Invoice"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C","CreditNote","Cr.Note","Cr.Note"));
			return d;
		}

        /// <summary>
        /// Four codes sort the VAT country into home, registered EC, unregistered EC and non-EC.
        /// </summary>
        private DataDictionaryAssistantField Field_sa_vatctry() {
			DataDictionaryAssistantField d = new DataDictionaryAssistantField("sa_vatctry","VAT Country Type","VAT Country Type",FieldDataTypes.AlphaNumeric);
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H","Home","Home","Home"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R","RegisteredEC","Registered EC","Registered EC"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U","UnregisteredEC","Unregistered EC","Unregistered EC"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N","NonEC","Non EC","Non EC"));
			return d;
		}

        /// <summary>
        /// Four codes: S for ordinary sales, N for beyond the scope of VAT, U for sales to
        /// unregistered EC customers and V for reverse charge sales of goods.
        /// </summary>
        private DataDictionaryAssistantField Field_sa_vattype() {
			DataDictionaryAssistantField d = new DataDictionaryAssistantField("sa_vattype","VAT Code Type","VAT Code Type",FieldDataTypes.AlphaNumeric);
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S","Sale","Sale","Sale"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N","BeyondScopeOfVAT","Beyond the Scope of VAT","Beyond the Scope of VAT"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U","SalesUnregisteredCustomer","Sales – Unregistered EC Customer","Sales – Unregistered EC Customer"));
			d.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("V","ReverseChargeSales","Reverse Charge Sales for Goods","Reverse Charge Sales for Goods"));
			return d;
		}

        #endregion
    }
}
