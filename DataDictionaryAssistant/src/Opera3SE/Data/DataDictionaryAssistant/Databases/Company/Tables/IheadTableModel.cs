/*
 * Describes the "ihead" table for a data dictionary as fixed metadata: a field list, a set of
 * joins, and constant module, caption and availability values. The field list is built lazily on
 * the first read of Fields, and four of its fields get lists of stored codes from dedicated helper
 * methods. Joins are not defined here; code in the same assembly registers them through AddJoin,
 * and ParentJoins and ChildJoins both filter that single list by which end of each join is this
 * instance. The owning database is fixed at construction and only exposed back through the
 * interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Invoicing/SOP
    /// </summary>
    public class IheadTableModel : IDataDictionaryTable
    {
        #region Constructors

        /// <summary>
        /// Internal, so only code in the same assembly can create the model; the database passed in
        /// is stored as is, without a null check, and is what the Database property later returns.
        /// </summary>
        internal IheadTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Stays null until Fields is first read, which is how the getter knows the list has not
        /// been built yet.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created eagerly, unlike the field list, so AddJoin can be called straight after
        /// construction; it holds joins in which this table is either the parent or the child.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Methods

        /// <summary>
        /// No duplicate check: adding the same join twice makes it appear twice in Joins and in
        /// whichever of ParentJoins or ChildJoins it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Replaces any existing list with a new one, and the order of the Add calls is the order
        /// callers see through Fields. Entries are kept in ascending order of their first argument,
        /// from datecreated through sq_user to state, so a new column should be inserted at its
        /// sorted position to keep that ordering.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // In each plain entry the two text arguments after the name are identical; only the
            // name and the FieldDataTypes value differ in kind between entries.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.FieldTypeInteger));
            _fields.Add(new DataDictionaryAssistantField("ih_account", "Account", "Account", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_addpc", "Post Code", "Post Code", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_analsys", "Analysis/Cost Centre", "Analysis/Cost Centre", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_cauth", "CC Authorise No.", "CC Authorise No.", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_ccard", "Credit Card No.", "Credit Card No.", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_cname", "CC Name", "CC Name", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_contid", "Contact ID", "Contact ID", FieldDataTypes.FieldTypeInteger));
            _fields.Add(new DataDictionaryAssistantField("ih_credate", "Credit Note Date", "Credit Note Date", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_credit", "Credit", "Credit", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_custref", "Customer Reference", "Customer Reference", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_date", "Date", "Date", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_dcontr", "CI Days", "CI Days", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_delad1", "Delivery Address L1", "Delivery Address L1", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_delad2", "Delivery Address L2", "Delivery Address L2", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_delad3", "Delivery Address L3", "Delivery Address L3", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_delad4", "Delivery Address L4", "Delivery Address L4", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_delad5", "Delivery Address L5", "Delivery Address L5", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_deladpc", "Del. Post Code", "Del. Post Code", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_deldate", "Delivery Date", "Delivery Date", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_deliv", "Delivery", "Delivery", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_delt", "Delivery Terms", "Delivery Terms", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_desp", "Despatched Method", "Despatched Method", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_doc", "Document Number", "Document Number", FieldDataTypes.FieldTypeChar));
            // Fields that carry a shortlist of codes are built by helper methods, but are still
            // added at their sorted position among the plain fields.
            _fields.Add(Field_ih_docstat());
            _fields.Add(new DataDictionaryAssistantField("ih_due", "Due Date", "Due Date", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_ebridge", "Gateway Document", "Gateway Document", FieldDataTypes.FieldTypeBoolean));
            _fields.Add(new DataDictionaryAssistantField("ih_econtr", "End Contract Inv.", "End Contract Inv.", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_edi", "EDI Processed Flag", "EDI Processed Flag", FieldDataTypes.FieldTypeBoolean));
            _fields.Add(new DataDictionaryAssistantField("ih_editx", "EDI Transaction No.", "EDI Transaction No.", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_edivn", "EDI Trans. Version", "EDI Trans. Version", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_expiry", "CC Expiry MM/YY", "CC Expiry MM/YY", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_exvat", "Excluding VAT", "Excluding VAT", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_fcdec", "F.Decimal Places", "F.Decimal Places", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_fcmult", "F.Multiply", "F.Multiply", FieldDataTypes.FieldTypeBoolean));
            _fields.Add(new DataDictionaryAssistantField("ih_fcrate", "F.Exchange Rate", "F.Exchange Rate", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_fcurr", "F.Currency", "F.Currency", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_fcval", "Foreign Value", "Foreign Value", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_fcvat", "F.VAT", "F.VAT", FieldDataTypes.FieldTypeChar));
            // The shortlisted field for ih_ignore is inserted here, between ih_fcvat and
            // ih_invdate, to keep the alphabetical run intact.
            _fields.Add(Field_ih_ignore());
            _fields.Add(new DataDictionaryAssistantField("ih_invdate", "Invoice Date", "Invoice Date", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_invoice", "Invoice", "Invoice", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_job", "Nominal Department", "Nominal Department", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_loc", "Warehouse Code", "Warehouse Code", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_memo", "Memo", "Memo", FieldDataTypes.FieldTypeText));
            _fields.Add(new DataDictionaryAssistantField("ih_mtrn", "Mode of Transport", "Mode of Transport", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_name", "Name", "Name", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_narr1", "Narrative Line 1", "Narrative Line 1", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_narr2", "Narrative Line 2", "Narrative Line 2", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_ntrn", "Nature of Transact.", "Nature of Transact.", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_odisc", "Overall Disc.", "Overall Disc.", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_orddate", "Order Date", "Order Date", FieldDataTypes.FieldTypeDate));
            // ih_origin is the only shortlisted field typed as decimal; its helper supplies digit
            // codes rather than letters.
            _fields.Add(Field_ih_origin());
            _fields.Add(new DataDictionaryAssistantField("ih_overval", "Overall Disc. Value", "Overall Disc. Value", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_ownerid", "Owner ID", "Owner ID", FieldDataTypes.FieldTypeInteger));
            _fields.Add(new DataDictionaryAssistantField("ih_postacc", "Post Account", "Post Account", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_priorty", "Priority", "Priority", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_prodate", "Proforma Date", "Proforma Date", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_proform", "Proforma", "Proforma", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_project", "Nominal Project", "Nominal Project", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_prospec", "Prospect Document", "Prospect Document", FieldDataTypes.FieldTypeBoolean));
            // ih_prtstat follows ih_prospec because "prt" sorts after "pro".
            _fields.Add(Field_ih_prtstat());
            _fields.Add(new DataDictionaryAssistantField("ih_quodate", "Quotation Date", "Quotation Date", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_quotat", "Quotation", "Quotation", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_raised", "Raised By", "Raised By", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_region", "Region", "Region", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_revchrg", "Reverse Charge", "Reverse Charge", FieldDataTypes.FieldTypeBoolean));
            _fields.Add(new DataDictionaryAssistantField("ih_revcrn", "Rev.Credit Note", "Rev.Credit Note", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_revdel", "Rev.Delivery Note", "Rev.Delivery Note", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_revinv", "Rev.Invoice", "Rev.Invoice", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_revord", "Rev.Order", "Rev.Order", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_revpro", "Rev.Proforma", "Rev.Proforma", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_revquo", "Rev.Quotation", "Rev.Quotation", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_route", "Route", "Route", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_said", "Sales App ID", "Sales App ID", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_samnt1", "Sett.1 Disc. Amount", "Sett.1 Disc. Amount", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_samnt2", "Sett.2 Disc. Amount", "Sett.2 Disc. Amount", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_scontr", "Start Contract Inv.", "Start Contract Inv.", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_sdays1", "S1 Discount Days", "S1 Discount Days", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_sdays2", "S2 Discount Days", "S2 Discount Days", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_sdis1", "Sett1 Discount", "Sett1 Discount", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_sdis2", "Sett2 Discount", "Sett2 Discount", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_sorder", "Sales Order", "Sales Order", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_sprojid", "Sales Opportunity", "Sales Opportunity", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_status", "SPM Document Status", "SPM Document Status", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_taxpoin", "Tax Point Date", "Tax Point Date", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_terrtry", "Territory", "Territory", FieldDataTypes.FieldTypeChar));
            _fields.Add(new DataDictionaryAssistantField("ih_validto", "Document Valid Until", "Document Valid Until", FieldDataTypes.FieldTypeDate));
            _fields.Add(new DataDictionaryAssistantField("ih_vat", "VAT", "VAT", FieldDataTypes.FieldTypeDecimal));
            _fields.Add(new DataDictionaryAssistantField("ih_vatonly", "VAT Only", "VAT Only", FieldDataTypes.FieldTypeBoolean));
            _fields.Add(new DataDictionaryAssistantField("sq_user", "Soft Lock User ID", "Soft Lock User ID", FieldDataTypes.FieldTypeChar));
            // The last two entries are not prefixed ih_, like the first three, and they still take
            // part in the sort.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.FieldTypeMemo));
        }

        /// <summary>
        /// Builds the status field and then attaches seven shortlist values in a fixed order, each
        /// pairing a one-letter stored code with a name and two labels; for example a stored "I"
        /// corresponds to the entry named Invoice. Each call returns a new field object, so calling
        /// it again does not add values to the field already in the list.
        /// </summary>
        DataDictionaryAssistantField Field_ih_docstat()
        {
            var ret = new DataDictionaryAssistantField("ih_docstat", "Status", "Status", FieldDataTypes.FieldTypeChar);
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U", "Document", "Document", "Document"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Q", "Quote", "Quote", "Quote"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Proforma", "proforma", "proforma"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "Order", "Order", "Order"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "DeliveryNote", "Delivery Note", "Delivery Note"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Credit Note", "Credit Note"));
            return ret;
        }

        /// <summary>
        /// Attaches ten code entries to the Frequency field. Two of them carry the display text
        /// "No", so a label cannot be mapped back to a single code; lookups should go from the
        /// stored code to its entry, never in the other direction.
        /// </summary>
        DataDictionaryAssistantField Field_ih_ignore()
        {
            var ret = new DataDictionaryAssistantField("ih_ignore", "Frequency", "Frequency", FieldDataTypes.FieldTypeChar);
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Annually", "Annually", "Annually"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Daily", "Daily", "Daily"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "Enable", "Enable", "Enable"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "HalfYearly", "Half yearly", "Half yearly"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Q", "Quarterly", "Quarterly", "Quarterly"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return ret;
        }

        /// <summary>
        /// The codes are the text digits "0" to "5" although the field is typed decimal, so a
        /// stored numeric value has to be compared by its text form; a stored 2, for instance,
        /// corresponds to the "2" entry named JobCosting and labelled Job Costing.
        /// </summary>
        DataDictionaryAssistantField Field_ih_origin()
        {
            var ret = new DataDictionaryAssistantField("ih_origin", "Document origin", "Document origin", FieldDataTypes.FieldTypeDecimal);
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "InvoicingSOP", "Invoicing/Sales Order Processing", "Invoicing/Sales Order Processing"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "External", "External", "External"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "JobCosting", "Job Costing", "Job Costing"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "CRMWorksheets", "CRM Worksheets", "CRM Worksheets"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "CRMContractPeriods", "CRM Contract Periods", "CRM Contract Periods"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "SalesApp", "Sales App", "Sales App"));
            return ret;
        }


        /// <summary>
        /// Three print-state codes: E, N and P, for Edited, Not Printed and Printed.
        /// </summary>
        DataDictionaryAssistantField Field_ih_prtstat()
        {
            var ret = new DataDictionaryAssistantField("ih_prtstat", "Prn Status", "Prn Status", FieldDataTypes.FieldTypeChar);
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "Edited", "Edited", "Edited"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "NotPrinted", "Not Printed", "Not Printed"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Printed", "Printed", "Printed"));
            return ret;
        }



        #endregion

        #region IDataDictionaryTable Implementatons




        /// <summary>
        /// Explicit interface implementation, so this and the other explicit members below can only
        /// be reached through an IDataDictionaryTable reference, not through IheadTableModel
        /// directly.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the join list object itself rather than a copy, so a reference obtained earlier
        /// also shows joins added later through AddJoin.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module, ModuleShortCode, Caption and TableName are constant strings; TableName gives the
        /// table whose columns the field list describes.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Invoicing/SOP"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "I"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Headers"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "ihead"; }
        }

        /// <summary>
        /// Both availability flags are hard-coded to true for this table, with no dependence on the
        /// database or on the registered joins.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        #endregion

        #region IDataDictionaryTable Members


        /// <summary>
        /// Unlike the other members, Fields is public, so it is reachable on the class as well as
        /// through the interface. Each read returns a new read-only wrapper over the same
        /// underlying list, so the list is built only once per instance.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check is the only guard: after the first read _fields is non-null, so
                // later reads skip InitialiseFieldList and return the existing entries.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Selects the joins in which this instance is the child, meaning the joins that lead to
        /// its parents. Comparison is by reference, since == on the interface type does not call an
        /// overloaded operator. ToList takes a snapshot, so unlike Joins the result does not change
        /// when AddJoin is called later. A join whose parent and child are both this table appears
        /// here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins: selects the joins in which this instance is the parent, again
            // a reference comparison and a snapshot list. For example, with three registered joins
            // of which two name this table as parent, this returns those two and ParentJoins
            // returns the one left over.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion
    }
}
