/*
 * Describes the company controls table "seqco" of the System module for the data dictionary
 * assistant. Fixed metadata is exposed through explicit interface members, so callers must go
 * through IDataDictionaryTable to read it. The column list is built on the first read of Fields,
 * and three helper methods add the columns that carry coded shortlist values. Joins start empty
 * and are appended by same-assembly code through AddJoin. ParentJoins and ChildJoins then filter
 * that one list by which end of each join is this exact instance, so they return nothing until
 * joins have been added.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Table model whose only mutable state is the lazily built field list and the join list; every
    /// other member returns a constant or the database reference taken in the constructor.
    /// </summary>
    public class SeqcoTableModel : IDataDictionaryTable
    {
        #region Field Collection

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList is the only code that assigns
        /// it, and nothing here resets it.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// The first read builds the list, and later reads reuse it. Each call returns a new
        /// read-only wrapper over the same list rather than a copy, so it always shows the list as
        /// it currently stands.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }

        #endregion

        /// <summary>
        /// Assigned only by the constructor and never changed afterwards; the constructor does not
        /// check it, so a null passed in comes back from Database as null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Explicit interface implementation, so Database can only be reached through an
        /// IDataDictionaryTable reference, not through a SeqcoTableModel variable.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get => _database; }

        /// <summary>
        /// Created eagerly so that Joins, ParentJoins and ChildJoins never see a null list, even
        /// when AddJoin has never been called.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Hands out the live list typed as a read-only collection, so a reference taken earlier
        /// also shows joins appended later by AddJoin.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get => _joins; }

        /// <summary>
        /// Module, short code and caption are constant strings, so every call returns the same
        /// text.
        /// </summary>
        string IDataDictionaryTable.Module { get => "System"; }
        string IDataDictionaryTable.ModuleShortCode { get => "Y"; }
        string IDataDictionaryTable.Caption { get => "Company Controls"; }

        /// <summary>
        /// Physical table name, distinct from the human-readable Caption "Company Controls".
        /// </summary>
        string IDataDictionaryTable.TableName { get => "seqco"; }

        /// <summary>
        /// Constant true, so this table is always offered to XRL regardless of the database it
        /// belongs to.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => true;

        /// <summary>
        /// Constant true, so the table is also always offered to Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// Joins in which this table is the child, i.e. links up to a parent table. The == test on
        /// interface types compares object references, so a join naming a different SeqcoTableModel
        /// instance does not match. ToList takes a snapshot, so joins added afterwards do not
        /// appear in a collection already returned. A self-join whose parent and child are both
        /// this instance appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Mirror of ParentJoins: it keeps the joins whose ParentTable is this same instance, by
        /// reference, and copies them into a new snapshot on every call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #region Constructors

        /// <summary>
        /// Internal, so only code in the same assembly can create the table. Only the database
        /// reference is stored here; fields are built on first use, and joins are added afterwards
        /// through AddJoin.
        /// </summary>
        internal SeqcoTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Structure

        /// <summary>
        /// Builds the 118 column definitions in ascending ordinal order of column name, with the
        /// co_ columns first and the datecreated to sysid system columns last. Fields exposes them
        /// in this order. A new column should take its slot by name to keep that ordering. Calling
        /// this again would replace the list with fresh field objects.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Each field takes the column name, two text arguments and a data type. For every
            // field in this list the two text arguments are identical.
            _fields.Add(new Core.DataDictionaryAssistantField("co_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_advjob", "Advance Nominal Job", "Advance Nominal Job", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_advproj", "Advance Nominal Project", "Advance Nominal Project", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_agent", "Tax Agent", "Tax Agent", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ana", "Company ANA/EDI Ref.", "Company ANA/EDI Ref.", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_apauto", "AP Automation Status", "AP Automation Status", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_apop", "Advanced POP Flag", "Advanced POP Flag", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_arrvssd", "EC Arrivals SD's", "EC Arrivals SD's", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_backdrop", "Desktop Image", "Desktop Image", FieldDataTypes.Character));
            // Columns with a coded value list come from helper methods but still sit in their
            // alphabetical slot, here between co_backdrop and co_bankbal.
            _fields.Add(Field_co_backdrops());
            _fields.Add(new Core.DataDictionaryAssistantField("co_bankbal", "Bank Balance", "Bank Balance", FieldDataTypes.Numeric));
            // co_barc is likewise built by its helper, so its shortlist is attached before it
            // joins the list between co_bankbal and co_bic.
            _fields.Add(Field_co_barc());
            _fields.Add(new Core.DataDictionaryAssistantField("co_bic", "BIC", "BIC", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_bm2jc", "BOM to Costing", "BOM to Costing", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_bm2sop", "BOM to SOP", "BOM to SOP", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_cashb", "Enable Cashbook", "Enable Cashbook", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_code", "Company Id", "Company Id", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_contact", "Contact", "Contact", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_coston", "Cost Centres", "Cost Centres", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_crdtors", "Creditors Balance", "Creditors Balance", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("co_currncy", "Multi Currency", "Multi Currency", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_databasename", "Database Name", "Database Name", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_debtors", "Debtors Balance", "Debtors Balance", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("co_despssd", "EC Despatch SD's", "EC Despatch SD's", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_e1p", "Enabler 1 Command", "Enabler 1 Command", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_e2p", "Enabler 2 Command", "Enabler 2 Command", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_e3p", "Enabler 3 Command", "Enabler 3 Command", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_e4p", "Enabler 4 Command", "Enabler 4 Command", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ean1", "EDI Enabling Prod. 1", "EDI Enabling Prod. 1", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ean2", "EDI Enabling Prod. 2", "EDI Enabling Prod. 2", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ean3", "EDI Enabling Prod. 3", "EDI Enabling Prod. 3", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ean4", "EDI Enabling Prod. 4", "EDI Enabling Prod. 4", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ecgate", "Gateway", "Gateway", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ecrules", "Apply EC VAT rules", "Apply EC VAT rules", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_email", "Company E-Mail Address", "Company E-Mail Address", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_eori", "Econom. Op. Reg. Id.", "Econom. Op. Reg. Id.", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_eori2", "Second EORI", "Second EORI", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_eori3", "Third EORI", "Third EORI", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_eslbran", "ESL Branch Id", "ESL Branch Id", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_eslcont", "ESL Contact", "ESL Contact", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_eslfax", "ESL Fax No.", "ESL Fax No.", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_eslname", "ESL Signatory", "ESL Signatory", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_esltel", "ESL Telephone No.", "ESL Telephone No.", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_extsd", "Extended SD", "Extended SD", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_fa2nl", "FA Linked NL", "FA Linked NL", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_fanlco", "FA - NL Company", "FA - NL Company", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_fax", "Fax Number", "Fax Number", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_iban", "IBAN", "IBAN", FieldDataTypes.Character));
            // co_inbkp comes from its helper between co_iban and co_indessd; all three shortlisted
            // fields are added by the same path.
            _fields.Add(Field_co_inbkp());
            _fields.Add(new Core.DataDictionaryAssistantField("co_indessd", "Include desp. on SD", "Include desp. on SD", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_iossno", "IOSS/OSS Number", "IOSS/OSS Number", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_jc2wg", "Costing/Payroll", "Costing/Payroll", FieldDataTypes.Logical));
            // co_keepnts is typed Numeric although its caption describes a count of months; it
            // takes no shortlist, so any number is accepted here.
            _fields.Add(new Core.DataDictionaryAssistantField("co_keepnts", "Notes Months to Keep", "Notes Months to Keep", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("co_lastesl", "Last ESL Date", "Last ESL Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("co_lastssd", "Last SD Date", "Last SD Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("co_lastvrn", "Last VAT Return Date", "Last VAT Return Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("co_lcalc", "Last Calculate Company Balance", "Last Calculate Company Balance", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("co_lstesl2", "Submit date for Services ESL", "Submit date for Services ESL", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("co_mrn", "Manufacturers Ref.No", "Manufacturers Ref.No", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_mtd", "Making Tax Digital", "Making Tax Digital", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_mtddate", "MTD Effective", "MTD Effective", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("co_name", "Company Name", "Company Name", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_opanl", "Open Period Accounting", "Open Period Accounting", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_opertn", "Operations Path", "Operations Path", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_opst2nl", "Operations II Stock to Nominal", "Operations II Stock to Nominal", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ordrbal", "Sales Order Book", "Sales Order Book", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("co_p11d", "P11D Required", "P11D Required", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_pir2jc", "PIR/Costing", "PIR/Costing", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_pl2fa", "Purchase Ledger To FA", "Purchase Ledger To FA", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_pl2nl", "Purchase Linked NL", "Purchase Linked NL", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_plnlco", "Purch - Nominal Link", "Purch - Nominal Link", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_po2jc", "POP/Costing", "POP/Costing", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_pop2fa", "POP To FA", "POP To FA", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_post", "Post Code", "Post Code", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_regno", "Company Reg. No.", "Company Reg. No.", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_revchrg", "Reverse Charge Indicator", "Reverse Charge Indicator", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_rtupdnl", "Real Time Update of Nominal", "Real Time Update of Nominal", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_salelst", "EC Sales Lists", "EC Sales Lists", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_sdarrdel", "SD Arr Include Delivery Terms", "SD Arr Include Delivery Terms", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_sddespdel", "SD Desp Include Delivery Terms", "SD Desp Include Delivery Terms", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_sepa", "SEPA", "SEPA", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_servername", "Server Name", "Server Name", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_sl2jc", "S/L to Costing", "S/L to Costing", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_sl2nl", "Sales Linked NL", "Sales Linked NL", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_slnlco", "Sales - Nominal Link", "Sales - Nominal Link", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_snrf", "Transmission Ref", "Transmission Ref", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_spm2cst", "SPM/Service to Job Costing", "SPM/Service to Job Costing", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_srv2sop", "Service Management to SOP", "Service Management to SOP", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_srv2stk", "Service Management to Stock", "Service Management to Stock", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_ssdplac", "SD Place of Signing", "SD Place of Signing", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_st2jc", "Stock/Costing", "Stock/Costing", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_st2nl", "Link Stock - Nominal", "Link Stock - Nominal", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_stktake", "Use Stocktake", "Use Stocktake", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_stnlco", "Stock - Nominal Link", "Stock - Nominal Link", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_stockv", "Stock Valuation", "Stock Valuation", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("co_subdir", "Data Path", "Data Path", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_tax", "Tax Description", "Tax Description", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_tel", "Telephone Number", "Telephone Number", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_trace", "Stock Traceability", "Stock Traceability", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_uselc", "Use Landed Costs", "Use Landed Costs", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_usepir", "Use PIR", "Use PIR", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_usepwx", "Use PWX?", "Use PWX?", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_vat", "Sales VAT Reg.Number", "Sales VAT Reg.Number", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_vatbsfr", "VAT Sett. Disc. From", "VAT Sett. Disc. From", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("co_vatcons", "VAT Consolidation", "VAT Consolidation", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_vatsch", "Submission Frequency", "Submission Frequency", FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("co_wg2cb", "Payroll To Cashbook", "Payroll To Cashbook", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_wg2nl", "Payroll Linked NL", "Payroll Linked NL", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_whse", "Stock Warehouses", "Stock Warehouses", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("co_wwwpage", "Company web Site", "Company web Site", FieldDataTypes.Character));
            // Trailing system columns use the Date, Guid and Byte types, which no co_ column uses
            // except Date.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Byte));
            _fields.Add(new Core.DataDictionaryAssistantField("sysid", "System ID", "System ID", FieldDataTypes.Character));
        }

        /// <summary>
        /// Numeric column whose shortlist codes are the strings "0", "1" and "2". A stored value of
        /// 1, for example, matches the code "1" and shows as "Tiled".
        /// </summary>
        private DataDictionaryAssistantField Field_co_backdrops()
        {
            var field = new DataDictionaryAssistantField("co_backdrops", "Desktop Style", "Desktop Style", FieldDataTypes.Numeric);
            // Each shortlist entry passes a stored code, then three text values. Entries are added
            // in code order, which is the order they are attached to the field.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Centred", "Centred", "Centred"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Tiled", "Tiled", "Tiled"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Streched", "Streched", "Streched"));
            return field;
        }

        /// <summary>
        /// Character column with three coded values. Two codes, the empty string and "N", both have
        /// "None" as their last two texts, while "E" stands alone for EAN13.
        /// </summary>
        private DataDictionaryAssistantField Field_co_barc()
        {
            var field = new DataDictionaryAssistantField("co_barc", "Bar Code Validation", "Bar Code Validation", FieldDataTypes.Character);
            // The empty code is registered as its own entry, separate from "N", so either stored
            // value finds a shortlist match.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "none", "None", "None"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "EAN13", "EAN13", "EAN13"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "None", "None", "None"));
            return field;
        }

        /// <summary>
        /// Character column with five coded states, one empty code and four single letters. A
        /// stored "P", for example, matches the entry whose later texts read "Potential Backup".
        /// </summary>
        private DataDictionaryAssistantField Field_co_inbkp()
        {
            var field = new DataDictionaryAssistantField("co_inbkp", "Being Backed Up", "Being Backed Up", FieldDataTypes.Character);
            // The empty-code entry is added first, before the lettered codes B, L, P and W.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Available", "Available", "Available"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "Backup", "Backup", "Backup"));
            // The second argument of each entry is a single word, while the third and fourth
            // arguments carry spaced text. This entry keeps its texts exactly as written,
            // including their first character.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("L", "LinkedCompanyBackup", " Linked Company Backup", " Linked Company Backup"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "PotentialBackup", "Potential Backup", "Potential Backup"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "PWXSubscription", "PWX Subscription", "PWX Subscription"));
            return field;
        }

        #endregion
        #region Joins

        /// <summary>
        /// Appends without checking for duplicates or null. A join added twice shows up twice in
        /// Joins and in the matching ParentJoins or ChildJoins result. A null entry would make
        /// those two filters throw when they read its ChildTable or ParentTable. Because
        /// ParentJoins and ChildJoins match by reference, a join reaches them only if it names this
        /// same instance.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) => _joins.Add(join);

        #endregion

    }
}
