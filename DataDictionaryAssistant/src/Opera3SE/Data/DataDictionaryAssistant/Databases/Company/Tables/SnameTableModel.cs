/*
 * Describes one company-database table, sname, to the data dictionary: fixed metadata such as
 * module, caption and table name, a field list built on first use, and the joins that link it to
 * other tables. Joins reach the table only through AddJoin after construction, and they all sit in
 * one list. ParentJoins and ChildJoins split that list by checking which side of each join is this
 * exact instance. The field list is built once by InitialiseFieldList the first time Fields is
 * read, and is reused after that. Two fields carry shortlists of allowed stored values, and each
 * is built by its own helper method.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    /// <summary>
    /// Table model for sname. Except for Fields, every member is an explicit interface
    /// implementation, so those values can be read only through an IDataDictionaryTable reference
    /// and not through a SnameTableModel variable.
    /// </summary>
    public class SnameTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, and the getter uses that null as its "not built
        /// yet" signal. Assigning null here again would make the next read rebuild the list from
        /// scratch.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Set once by the constructor and never changed afterwards. The model keeps whatever
        /// reference the parent passes in.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// A single store for joins in both directions. ParentJoins and ChildJoins work out
        /// direction on each read, so a join has to be added only once to count on both sides.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the table. The caller must then
        /// supply joins through AddJoin, because the constructor starts with an empty join list.
        /// </summary>
        internal SnameTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or direction. Adding the same join twice makes
        /// it show up twice in Joins and in whichever of ParentJoins or ChildJoins matches. A join
        /// whose ParentTable and ChildTable are both other tables is still stored and shows up only
        /// in Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        
        /// <summary>
        /// Returns the database reference given to the constructor.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        
        /// <summary>
        /// Hands back the backing list itself, typed as read-only, not a copy. Joins added later
        /// through AddJoin therefore also appear in a collection a caller obtained earlier. This
        /// differs from ParentJoins and ChildJoins, which return snapshots.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }


        /// <summary>
        /// Constant module name. The same value is returned on every read, whatever the database or
        /// joins.
        /// </summary>
        string IDataDictionaryTable.Module 
        {
            get
            {
                return "Sales Ledger";
            }
        }

        /// <summary>
        /// Constant one-letter module code that goes with Module. If one changes, the other should
        /// be kept in step.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "S";
            }
        }

        /// <summary>
        /// Display caption for the table, separate from the physical TableName below.
        /// </summary>
        string IDataDictionaryTable.Caption 
        {
            get
            {
                return "Accounts (SL)";
            }
        }

        
        /// <summary>
        /// Physical table name. Almost every column name in InitialiseFieldList starts with sn_,
        /// and datecreated, datemodified, id and state are the exceptions.
        /// </summary>
        string IDataDictionaryTable.TableName 
        {
            get
            {
                return "sname";
            }
        }

        
        /// <summary>
        /// Constant true, so this table is always offered for XRL.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        
        /// <summary>
        /// Constant true, so this table is always offered for Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The only public member, so it is reachable without casting to the interface. Each read
        /// wraps the same cached list in a new read-only view, so callers cannot add or remove
        /// fields through it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // First read builds the list, and every later read skips this step because _fields
                // is no longer null.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        
        /// <summary>
        /// Parent joins are the joins in which this table is the child, that is, the links up to
        /// its parent tables. The comparison is by reference to this instance, so a different
        /// object describing the same table would not match. ToList takes a snapshot, so joins
        /// added after this read are not in the returned collection.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Example: if AddJoin received join A with ChildTable set to this table and join B
                // with ParentTable set to this table, this returns only A.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        
        /// <summary>
        /// Mirror of ParentJoins: it keeps the joins where this instance is the parent, so with the
        /// example above it returns only B. A join with this table on both sides would appear in
        /// both collections.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }


        /// <summary>
        /// Builds the complete column list in one pass. The order of the Add calls becomes the
        /// order seen through Fields. Each entry passes the column name, the same caption text
        /// twice, and a FieldDataTypes constant.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A fresh list replaces _fields, so calling this again would discard the earlier field
            // objects rather than add to them.
            _fields = new List<IDataDictionaryField>();

            // The entries that follow are ordered alphabetically by column name, starting with the
            // non-prefixed columns datecreated, datemodified and id.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.FIELD_TYPE_INTEGER));
            _fields.Add(new DataDictionaryAssistantField("sn_account", "Account", "Account", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_acknow", "Acknowledgement", "Acknowledgement", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_adjsvcd", "SD Adj. VAT Code", "SD Adj. VAT Code", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_analsys", "Cust.Analysis", "Cust.Analysis", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_atpycd", "Bank Ref", "Bank Ref", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_bana", "Location ANA Ref.", "Location ANA Ref.", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_bankac", "Bank Account No.", "Bank Account No.", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_banksor", "Bank Sort Code", "Bank Sort Code", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_bic", "BIC", "BIC", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_branch", "Inter-Branch Ind.", "Inter-Branch Ind.", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_cldate", "Cr.Lim. Rev.", "Cr.Lim. Rev.", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("sn_cmgroup", "CM Group", "CM Group", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_contac2", "Ordr.Contact", "Ordr.Contact", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_contact", "Acct.Contact", "Acct.Contact", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_cprfl", "Cust. Profile Code", "Cust. Profile Code", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_crdchck", "Cr. Checked", "Cr. Checked", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("sn_crdcrno", "Comp. Reg. No.", "Comp. Reg. No.", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_crdnotes", "Cr. Rating Notes", "Cr. Rating Notes", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_crdrate", "Rating", "Rating", FieldDataTypes.FIELD_TYPE_NUMERIC));
            _fields.Add(new DataDictionaryAssistantField("sn_crdscor", "Score", "Score", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_crlim", "Credit Limit", "Credit Limit", FieldDataTypes.FIELD_TYPE_NUMERIC));
            _fields.Add(new DataDictionaryAssistantField("sn_ctry", "Country Code", "Country Code", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_currbal", "Current Balance", "Current Balance", FieldDataTypes.FIELD_TYPE_NUMERIC));
            _fields.Add(new DataDictionaryAssistantField("sn_custloc", "Customer Location Cd", "Customer Location Cd", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_custype", "Cust.Type", "Cust.Type", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_delinst", "Delivery Instructs.", "Delivery Instructs.", FieldDataTypes.FIELD_TYPE_MEMO));
            _fields.Add(new DataDictionaryAssistantField("sn_delt", "Delivery Terms", "Delivery Terms", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_desp", "Desp.Method", "Desp.Method", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_dl_date", "Debtors Letter Date", "Debtors Letter Date", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("sn_dl_flag", "Debtors Letter Flag", "Debtors Letter Flag", FieldDataTypes.FIELD_TYPE_NUMERIC));
            _fields.Add(new DataDictionaryAssistantField("sn_dl_pubid", "Link to zpubhist table", "Link to zpubhist table", FieldDataTypes.FIELD_TYPE_NUMERIC));
            _fields.Add(new DataDictionaryAssistantField("sn_dltmail", "E-mail Correspondence", "E-mail Correspondence", FieldDataTypes.FIELD_TYPE_LOGICAL));
            // sn_docmail is typed as INTEGER, while the neighbouring e-mail switches sn_dltmail,
            // sn_emailoa and sn_emailst are LOGICAL, so it must not be treated as a simple on/off
            // flag.
            _fields.Add(new DataDictionaryAssistantField("sn_docmail", "Email Documents", "Email Documents", FieldDataTypes.FIELD_TYPE_INTEGER));
            _fields.Add(new DataDictionaryAssistantField("sn_dormant", "Dormant", "Dormant", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_dwar", "D.Warehouse", "D.Warehouse", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_email", "Customers E-Mail", "Customers E-Mail", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_emailoa", "E-Mail order acknowledgments", "E-Mail order acknowledgments", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_emailst", "E-Mail statements", "E-Mail statements", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_eori", "Econom. Op. Reg. Id.", "Econom. Op. Reg. Id.", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_epasswd", "Gateway password", "Gateway password", FieldDataTypes.FIELD_TYPE_CHAR));
            // Built by a helper rather than inline because this field also carries a shortlist of
            // allowed values. Its place here keeps the alphabetical order.
            _fields.Add(Field_sn_estore());
            _fields.Add(new DataDictionaryAssistantField("sn_extra1", "Extra field 1", "Extra field 1", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_extra2", "Extra field 2", "Extra field 2", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_faxno", "Fax Number", "Fax Number", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_fcreate", "Creation Date", "Creation Date", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("sn_frnvat", "Treat as foreign VAT", "Treat as foreign VAT", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_iban", "IBAN", "IBAN", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_invceac", "Inv. Account", "Inv. Account", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_job", "Nominal Department", "Nominal Department", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_key1", "Key 1 Field", "Key 1 Field", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_key2", "Key 2 Field", "Key 2 Field", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_key3", "Key 3 Field", "Key 3 Field", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_key4", "Key 4 Field", "Key 4 Field", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_lastinv", "Last Invoiced", "Last Invoiced", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("sn_lastrec", "Last Received", "Last Received", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("sn_lupdate", "Last Update Date", "Last Update Date", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("sn_luptime", "Transaction Time", "Transaction Time", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_memo", "Memo", "Memo", FieldDataTypes.FIELD_TYPE_MEMO));
            _fields.Add(new DataDictionaryAssistantField("sn_model", "Model Indicator", "Model Indicator", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_mtrn", "Mode of Transport", "Mode of Transport", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_name", "Name", "Name", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_nextpay", "Next Payment", "Next Payment", FieldDataTypes.FIELD_TYPE_NUMERIC));
            _fields.Add(new DataDictionaryAssistantField("sn_nrthire", "Northern Ireland Ind", "Northern Ireland Ind", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_ntrn", "Nature of Transact.", "Nature of Transact.", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_ordmail", "Sales order E-Mail", "Sales order E-Mail", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_ordrbal", "Order Balance", "Order Balance", FieldDataTypes.FIELD_TYPE_NUMERIC));
            // Also built by a helper for its shortlist. It is added between sn_ordrbal and
            // sn_priorty to keep the alphabetical order.
            _fields.Add(Field_sn_ovravmt());
            _fields.Add(new DataDictionaryAssistantField("sn_priorty", "Priority", "Priority", FieldDataTypes.FIELD_TYPE_NUMERIC));
            _fields.Add(new DataDictionaryAssistantField("sn_project", "Nominal Project", "Nominal Project", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_pstcode", "Post Code", "Post Code", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_rana", "Receipt ANA Ref.", "Receipt ANA Ref.", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_region", "Region", "Region", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_route", "Route", "Route", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_sana", "Sending ANA Ref.", "Sending ANA Ref.", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_sepayee", "SEPA Payee Name", "SEPA Payee Name", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_sepctry", "SEPA Country Code", "SEPA Country Code", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_seppstc", "SEPA Post Code", "SEPA Post Code", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_sepstnm", "Street Name", "Street Name", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_septown", "City/Town", "City/Town", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_sgrp", "PWX sales group", "PWX sales group", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_stmntac", "Stat. Account", "Stat. Account", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_stop", "Stop", "Stop", FieldDataTypes.FIELD_TYPE_LOGICAL));
            _fields.Add(new DataDictionaryAssistantField("sn_teleno", "Telephone Number", "Telephone Number", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_terrtry", "Territory", "Territory", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_tprfl", "Terms Profile Code", "Terms Profile Code", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_trndate", "Transaction Date", "Transaction Date", FieldDataTypes.FIELD_TYPE_DATE));
            _fields.Add(new DataDictionaryAssistantField("sn_trnover", "Turnover", "Turnover", FieldDataTypes.FIELD_TYPE_NUMERIC));
            _fields.Add(new DataDictionaryAssistantField("sn_vendor", "Vendors Reference", "Vendors Reference", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_vrn", "VAT Reg Number", "VAT Reg Number", FieldDataTypes.FIELD_TYPE_CHAR));
            _fields.Add(new DataDictionaryAssistantField("sn_wwwpage", "Customers web page", "Customers web page", FieldDataTypes.FIELD_TYPE_CHAR));
            // The only BLOB-typed field. It is added last and sits outside the sn_ prefix like the
            // three leading columns.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.FIELD_TYPE_BLOB));

        }

        /// <summary>
        /// Builds the sn_estore field and attaches three shortlist entries before returning it.
        /// Each entry passes a stored value, an identifier-style name without spaces, and the same
        /// display text twice.
        /// </summary>
        private DataDictionaryAssistantField Field_sn_estore()
        {
            var f = new DataDictionaryAssistantField("sn_estore", "Gateway flag", "Gateway flag", FieldDataTypes.FIELD_TYPE_CHAR);
            // Entries are added in the order stored value "", then "Y", then "N", and each maps to
            // its own identifier and caption.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NeverActive", "Never active", "Never active"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "CurrentlyActive", "Currently active", "Currently active"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "FormerlyActive", "Formerly active", "Formerly active"));

            // Returned to InitialiseFieldList, which adds it to _fields. This helper is called
            // only from there, so the field is created once per list build.
            return f;
        }


		/// <summary>
		/// Builds the sn_ovravmt field, typed NUMERIC, with three shortlist entries. Their stored
		/// values are passed as the strings "0", "1" and "2", even though the field itself is
		/// numeric.
		/// </summary>
		private DataDictionaryAssistantField Field_sn_ovravmt()
		{
            var f = new DataDictionaryAssistantField("sn_ovravmt", "SD Ovr. Adj. Method", "SD Ovr. Adj. Method", FieldDataTypes.FIELD_TYPE_NUMERIC);
            // Stored value "0" maps to the NoAdjustment identifier. Each entry pairs one digit
            // with one identifier and one caption, and no two entries share a stored value.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement DiscountountVAT Adjustment", "Settlement DiscountountVAT Adjustment"));
            // Last of the three entries, for stored value "2". Adding a new adjustment method
            // means adding another AddShortlistValue call here with a stored value not used above.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));

            // Handed back to InitialiseFieldList, where it takes its place in the ordered field
            // list.
            return f;
        }
	}
}
