/*
 * Describes the jwipr table to the data dictionary. Most of what it reports is fixed: module,
 * caption, table name and availability flags. It also holds a field list that is built lazily and
 * a list of joins that callers supply. Joins are added one at a time through AddJoin after
 * construction. Joins returns the whole list, while ParentJoins and ChildJoins filter that same
 * list by which side of each join this instance sits on. The field list is built once, on the
 * first read of Fields, by InitialiseFieldList. That method adds plain fields inline and takes the
 * two coded fields from helper methods that attach their shortlists. Most members are explicit
 * interface implementations, reachable only through IDataDictionaryTable, but Fields is public.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{

    //   -----------------
    //   ##### INFO  #####
    //   -----------------
    //this is the table for the jwipr file (Work in Progress)
    public class JwiprTableModel : IDataDictionaryTable
    {
        //metadata about the workin progress table

        #region private fields

        //the list of fields in this table
        private List<IDataDictionaryField> _fields;

        //the database this table is part of
        private IDataDictionaryDatabase _database = null;

        //list of joins
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region constructors
        /// <summary>
        /// Stores the parent database reference exactly as given, with no null check. The field
        /// list is not built here and no joins exist yet, so Joins starts empty until AddJoin is
        /// called.
        /// </summary>
        internal JwiprTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Appends with no null or duplicate check, so adding the same join twice makes it appear
        /// twice in Joins and in whichever filtered list matches it. A join shows up in ParentJoins
        /// or ChildJoins only if its ChildTable or ParentTable is this very instance; otherwise it
        /// appears only in Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region interface implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands back the live list itself, so a reference obtained earlier also shows joins
            // added later through AddJoin.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            // The module name and its short code are constants that go together; change both if
            // the table moves module.
            get { return "Job Costing"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "J"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Work in Progress"; }
        }

        /// <summary>
        /// Implemented as a public member rather than explicitly, so it can be read on the class
        /// type as well as through the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                //make the initial list if it doesn't exist
                if (_fields == null)
                    InitialiseFieldList();

                // The first read fills _fields, so every read after that sees the same list.
                // AsReadOnly creates a new wrapper over that list on each call.
                return _fields.AsReadOnly();

            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                // The physical table name, used as is, in lower case.
                return "jwipr";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                // Constant, so this table is always reported as available in XRL.
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                // Constant, so this table is always reported as available in Reporting Services.
                return true;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Parent joins are the joins where this table is the child. For example, a join with
            // ParentTable X and ChildTable this ends up here. The comparison is by reference on
            // the interface, and ToList takes a snapshot, so joins added after the call are not
            // included.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // The mirror of ParentJoins: the joins where this table is the parent. A join that
            // named this table as both parent and child would appear in both lists.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion

        #region initialise functions

        /// <summary>
        /// Replaces _fields with a fresh list. Entries are added in alphabetical order of field
        /// name, and that order is what Fields returns, so a new field should be inserted at its
        /// alphabetical position.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Each descriptor takes the column name, two label texts (identical throughout this
            // table) and a data type.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // Both id and jw_jclinid are typed AutoIncrementingNumber, so this table has two
            // fields of that type.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrementingNumber));
            _fields.Add(new DataDictionaryAssistantField("jw_alloc", "Allocated", "Allocated", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jw_batch", "Batch", "Batch", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_btchser", "Batch/Serial Nos", "Batch/Serial Nos", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("jw_ccode", "Cost Code", "Cost Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_comment", "Comment", "Comment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_confirm", "Cost Confirmed ?", "Cost Confirmed ?", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jw_cstdoc", "Job", "Job", FieldDataTypes.String));
            // Fields that carry a shortlist come from helper methods. The call sits where the
            // field's name falls alphabetically, keeping the list's order intact.
            _fields.Add(Field_jw_csttype());
            _fields.Add(new DataDictionaryAssistantField("jw_cstunit", "Cost/Unit", "Cost/Unit", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_dcline", "Purchase Order Line", "Purchase Order Line", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_docdoc", "SOP Document No.", "SOP Document No.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_frbom", "From BOM", "From BOM", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jw_invdoc", "Invoice Doc", "Invoice Doc", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_jclinid", "JCLINE ID", "JCLINE ID", FieldDataTypes.AutoIncrementingNumber));
            _fields.Add(new DataDictionaryAssistantField("jw_line", "Line Number", "Line Number", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_match", "Match Reference", "Match Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_ohead", "Overhead Value", "Overhead Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_pcode", "Purchase Code", "Purchase Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_period", "Period", "Period", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_phase", "Phase", "Phase", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_placc", "Supplier Account", "Supplier Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_podoc", "POP Doc", "POP Doc", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_profile", "Framework", "Framework", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_ptax", "This Period Tax", "This Period Tax", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jw_qty", "Quantity", "Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_rate", "Cost Rate", "Cost Rate", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_reqdoc", "Requisition Doc.", "Requisition Doc.", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_scode", "Sales Code", "Sales Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_stref", "Stock Reference", "Stock Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_stwh", "Stock Warehouse", "Stock Warehouse", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_subcnt", "Subcontractor", "Subcontractor", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_trdate", "Date", "Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("jw_trf2wg", "Transferred to WG", "Transferred to WG", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jw_trref", "Reference", "Reference", FieldDataTypes.String));
            // Same pattern as jw_csttype: the helper returns a field with its shortlist already
            // attached, and it is added at its alphabetical slot.
            _fields.Add(Field_jw_trtype());
            _fields.Add(new DataDictionaryAssistantField("jw_value", "Value", "Value", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_wgemp", "Payroll Employee", "Payroll Employee", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_wgpay", "Payroll Payment", "Payroll Payment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_wgper", "Payroll Period", "Payroll Period", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_wgrup", "Payroll Group", "Payroll Group", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_wodoc", "Works Order Document", "Works Order Document", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("jw_year", "Year of Transaction", "Year of Transaction", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("jw_ytax", "This Year Tax", "This Year Tax", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
            // The only Binary field in the list.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }

        /// <summary>
        /// Builds the Decimal Cost Type field and attaches its coded values. Each shortlist value
        /// passes a code as a string, an identifier and two label texts. The codes have gaps: costs
        /// use 1 to 7, revenue uses 11 to 13, and write up/off uses 21.
        /// </summary>
        private DataDictionaryAssistantField Field_jw_csttype()
        {
            //add a field...
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("jw_csttype", "Cost Type", "Cost Type", FieldDataTypes.Decimal);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "StockCost", "Stock (Cost)", "Stock (Cost)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "LabourCost", "Labour (Cost)", "Labour (Cost)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Narrative", "Narrative", "Narrative"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "DirectExpenseCost", "Direct Expense (Cost)", "Direct Expense (Cost)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "RechargeExpenseCost", "Recharge Expense (Cost)", "Recharge Expense (Cost)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "ContractorCost", "Contractor (Cost)", "Contractor (Cost)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "OverheadCost", "Overhead (Cost)", "Overhead (Cost)"));
            // The codes jump from 7 to 11 here, so code that reads the shortlist should not assume
            // the codes are contiguous.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "InterimBillingRevenue", "Interim Billing (Revenue)", "Interim Billing (Revenue)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("12", "FinalBillingRevenue", "Final Billing (Revenue)", "Final Billing (Revenue)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("13", "RetentionRevenue", "Retention (Revenue)", "Retention (Revenue)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("21", "WriteUpOff", "Write Up/Off", "Write Up/Off"));

            // Returns the finished field for the caller to add. This helper never touches _fields
            // itself.
            return field;
        }

        /// <summary>
        /// Builds the Decimal Trans Type field with six contiguous codes, 1 to 6, each passed as a
        /// string along with an identifier and two label texts.
        /// </summary>
        private DataDictionaryAssistantField Field_jw_trtype()
        {
            //add a field...
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("jw_trtype", "Trans Type", "Trans Type", FieldDataTypes.Decimal);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "BroughtForward", "Brought Forward", "Brought Forward"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Purchase", "Purchase", "Purchase"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Labour", "Labour", "Labour"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "GeneralCost", "General Cost", "General Cost"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "Invoice", "Invoice", "Invoice"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "Commitment", "Commitment", "Commitment"));

            // The caller, InitialiseFieldList, is what places this field in the list, after
            // jw_trref.
            return field;
        }

        #endregion

    }
}
