/*
 * Describes the "jbline" table for the data dictionary and exposes it only through
 * IDataDictionaryTable. The database is fixed in the constructor, and the module, caption and
 * table name are constants. Joins arrive later through AddJoin and go into one shared list, which
 * ParentJoins and ChildJoins filter by which side of each join this instance sits on. The field
 * list is built lazily on the first Fields read, and two of its integer columns carry shortlists
 * of coded values. ParentJoins and ChildJoins only reflect joins that were added before they are
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so callers reach them only through an
    /// IDataDictionaryTable reference; Fields is the one public member.
    /// </summary>
    public class JblineTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first Fields read, which fills it once; it is never rebuilt after
        /// that.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initializer is always overwritten by the constructor, so this holds whatever
        /// parentDatabase was passed, including null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added, whichever side of the join this table is on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the model; parentDatabase is stored
        /// without any check.
        /// </summary>
        internal JblineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate or membership check is made: adding a join twice lists it twice, and a join
        /// that names neither side as this table shows up in Joins but in neither ParentJoins nor
        /// ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Returns the live list rather than a copy, so joins added later are visible through a
        /// reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        /// <summary>
        /// These values are constants, the same for every instance.
        /// </summary>
        string IDataDictionaryTable.Module => "Job Costing";
        string IDataDictionaryTable.ModuleShortCode => "J";
        string IDataDictionaryTable.Caption => "Batch Details";
        string IDataDictionaryTable.TableName => "jbline";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// AsReadOnly wraps the cached list without copying it, so each read returns a new wrapper
        /// over the same 37 fields.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps joins where this instance is the child, which describe its parent tables. Because
        /// the operands are interface types, == compares references. ToList takes a snapshot, so a
        /// collection returned here does not pick up later AddJoin calls. A join with this table on
        /// both sides appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The mirror of ParentJoins: keeps joins where this instance is the parent, also as a
        /// snapshot.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Adds the fields in alphabetical order of column name, and callers see them in that
        /// order. jb_csttype and jb_trtype come from helper methods because they need shortlist
        /// values attached before they are added.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.GUID));
			_fields.Add(new DataDictionaryAssistantField("jb_batch", "Batch", "Batch", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_ccode", "Cost Code", "Cost Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_comment", "Comment", "Comment", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_cstdoc", "Job", "Job", FieldDataTypes.String));
			_fields.Add(Field_jb_csttype());
			_fields.Add(new DataDictionaryAssistantField("jb_cstunit", "Cost", "Cost", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("jb_desc", "Description", "Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_line", "Line Number", "Line Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_ohead", "Overhead Value", "Overhead Value", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("jb_pcode", "Purchase Code", "Purchase Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_period", "Period", "Period", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("jb_phase", "Phase", "Phase", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_qty", "Quantity", "Quantity", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("jb_rate", "Cost Rate", "Cost Rate", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("jb_scode", "Sales Code", "Sales Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_stref", "Stock Reference", "Stock Reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_stwh", "Stock Warehouse", "Stock Warehouse", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_subcnt", "Subcontractor", "Subcontractor", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_trdate", "Date", "Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("jb_trref", "Reference", "Reference", FieldDataTypes.String));
			_fields.Add(Field_jb_trtype());
			_fields.Add(new DataDictionaryAssistantField("jb_value", "Value", "Value", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("jb_wgemp", "Payroll Employee", "Payroll Employee", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_wgpay", "Payroll Payment", "Payroll Payment", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_wgper", "Payroll Period", "Payroll Period", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("jb_wgrup", "Payroll Group", "Payroll Group", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("jb_year", "Year of Transaction", "Year of Transaction", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
			// "state" is the only column declared as Decimal.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Decimal));
        }

		/// <summary>
		/// Builds the Cost Type field with eleven codes in three groups: 1–7 for costs, 11–13 for
		/// revenue and 21 for write up/off, with gaps between the groups. The codes are passed as
		/// strings even though the field itself is declared Integer. In each entry the last two
		/// arguments repeat the same display text.
		/// </summary>
		private DataDictionaryAssistantField Field_jb_csttype()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("jb_csttype", "Cost Type", "Cost Type", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "StockCost", "Stock (Cost)", "Stock (Cost)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "LabourCost", "Labour (Cost)", "Labour (Cost)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Narrative", "Narrative", "Narrative"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "DirectExpenseCost", "Direct Expense (Cost)", "Direct Expense (Cost)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "RechargeExpenseCost", "Recharge Expense (Cost)", "Recharge Expense (Cost)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "ContractorCost", "Contractor (Cost)", "Contractor (Cost)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "OverheadCost", "Overhead (Cost)", "Overhead (Cost)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "InterimBillingRevenue", "Interim Billing (Revenue)", "Interim Billing (Revenue)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("12", "FinalBillingRevenue", "Final Billing (Revenue)", "Final Billing (Revenue)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("13", "RetentionRevenue", "Retention (Revenue)", "Retention (Revenue)"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("21", "WriteUpOff", "Write Up/Off", "Write Up/Off"));
			return field;
		}

		/// <summary>
		/// Builds the Tran Type field with six consecutive codes, 1 to 6, and the same string-code
		/// pattern as Field_jb_csttype.
		/// </summary>
		private DataDictionaryAssistantField Field_jb_trtype()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("jb_trtype", "Tran Type", "Tran Type", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "BroughtForward", "Brought Forward", "Brought Forward"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Purchase", "Purchase", "Purchase"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Labour", "Labour", "Labour"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "GeneralCost", "General Cost", "General Cost"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "Invoice", "Invoice", "Invoice"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "Commitment", "Commitment", "Commitment"));
			return field;
		}
	}
}
