/*
 * Maps one row of the jwipr table to an object with typed properties, and lets code copy chosen
 * field values from one record into another. Column attributes bind each property to its column,
 * and Range and OperaRequired attributes carry the limits and messages that validation reads.
 * Computed properties turn the stored decimal and short codes into enum values and display text.
 * CopyRecord starts a fluent request: WithFields and ExceptFields narrow the set of fields to
 * copy, then Into or AsCostingWorkInProgress carries out the copy. The request holds its own field
 * lists, so a request object is set up for a single copy.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Entity for the jwipr table. Each mapped property has a NotMapped twin named after the raw
	/// column, and that twin is marked obsolete as an error, so code that still uses a column-style
	/// name fails to build and points to the readable property. DebuggerDisplay shows the job,
	/// phase, line and description when an instance is inspected.
	/// </summary>
	[Table("jwipr")]
	[DebuggerDisplay("CostingWorkInProgress [JobNumber={JobNumber}, Phase={Phase}, LineNumber={LineNumber}, Description={Description}]")]
	public class CostingWorkInProgress : CoreModelClass
	{
		#region Common Methods, database independent
        /// <summary>
        /// Returns the same literal as the Table attribute and GetDatabaseTableName. If the table
        /// name changes, all three must change together or lookups by name will disagree with the
        /// mapping.
        /// </summary>
        public override String GetTableName()
        {
            return "jwipr";
        }

        /// <summary>
        /// Static form of GetTableName, so callers can get the table name without an instance.
        /// </summary>
        public static String GetDatabaseTableName()
        {
            return "jwipr";
        }

		/// <summary>
		/// Parameterless constructor. It sets no defaults and no id, so strings stay null, numbers
		/// stay 0 and RecordId stays unset until a caller assigns them.
		/// </summary>
		public CostingWorkInProgress()
		{
		}

		/// <summary>
		/// The two flags work on their own: with both false you get only a context-bound empty
		/// object, and with setRecordNewId alone the strings stay null while an id is still
		/// assigned.
		/// </summary>
		public CostingWorkInProgress(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			// Defaults are applied before the id, so SetDefaultValues never overwrites the id that
			// SetNewRecordId assigns.
			if (setDefaultValues)
				SetDefaultValues();
			if (setRecordNewId)
				SetNewRecordId();
		}

        /// <summary>
        /// Sets each mapped string property to an empty string, so none of them is null. Decimal
        /// and bool columns keep their type defaults of 0 and false, and the nullable Date,
        /// DateCreated and DateLastAmendment stay null. Calling this on a loaded record clears its
        /// text fields and resets its status and audit dates.
        /// </summary>
        public void SetDefaultValues()
		{
			JobNumber = "";
			Phase = "";
			LineNumber = "";
			CostCode = "";
			Framework = "";
			SalesCodeId = "";
			PurchaseCode = "";
			BatchNumber = "";
			Description = "";
			Reference = "";
			Comment = "";
			PayrollGroupCode = "";
			PayrollEmployeeReference = "";
			PayrollPaymentCode = "";
			PurchaseAccountCode = "";
			StockReference = "";
			StockWarehouseReference = "";
			SubcontractorCode = "";
			RequisitionDocument = "";
			InvoiceDoc = "";
			SopDocumentNumber = "";
			PopDoc = "";
			MatchReference = "";
			BatchSerialNos = "";
			Memo = "";
			TimeCreated = "";
			UserCreated = "";
			TimeLastAmendment = "";
			UserLastAmendment = "";
			WorksOrderDocument = "";
			// Both audit dates come from the inherited Now(), which is called once for each date.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// 1 is the code that RecordStatusType reads back as Active, so a record with defaults
			// starts out active.
			RecordStatus = 1;
		}

		/// <summary>
		/// Replaces any existing RecordId with the value of the inherited NewId().
		/// AsCostingWorkInProgress does not copy RecordId, so a copy keeps whatever id its own
		/// creation gave it.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		#endregion
		#region Properties
		/// <summary>
		/// The only business column marked OperaRequired. Its DataType value tells that attribute
		/// to treat the value as text. SetDefaultValues leaves it as an empty string, so a caller
		/// must still supply a job.
		/// </summary>
		[Column("jw_cstdoc")]
		[Display(Name = "Job")]
		[OperaRequired(ErrorMessage = "Job must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string JobNumber { get; set; }

		/// <summary>
		/// Obsolete with the error flag set turns any use of this name into a build error.
		/// NotMapped keeps it out of the table mapping. The same pair is repeated for every column
		/// below.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'JobNumber' instead.", true)]
		public virtual string _jw_cstdoc { get; set; }

		[Column("jw_phase")]
		[Display(Name = "Phase")]
		public virtual string Phase { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Phase' instead.", true)]
		public virtual string _jw_phase { get; set; }

		[Column("jw_line")]
		[Display(Name = "Line Number")]
		public virtual string LineNumber { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LineNumber' instead.", true)]
		public virtual string _jw_line { get; set; }

		[Column("jw_ccode")]
		[Display(Name = "Cost Code")]
		public virtual string CostCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CostCode' instead.", true)]
		public virtual string _jw_ccode { get; set; }

		[Column("jw_profile")]
		[Display(Name = "Framework")]
		public virtual string Framework { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Framework' instead.", true)]
		public virtual string _jw_profile { get; set; }

		/// <summary>
		/// Range with typeof(decimal) parses the two bounds as decimals. A validator reading it
		/// accepts values from -99 to 999 inclusive, so 999 passes and 999.01 or 1000 fails.
		/// </summary>
		[Column("jw_rate")]
		[Display(Name = "Cost Rate")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostRate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CostRate' instead.", true)]
		public virtual decimal _jw_rate { get; set; }

		[Column("jw_scode")]
		[Display(Name = "Sales Code")]
		public virtual string SalesCodeId { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SalesCodeId' instead.", true)]
		public virtual string _jw_scode { get; set; }

		[Column("jw_pcode")]
		[Display(Name = "Purchase Code")]
		public virtual string PurchaseCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PurchaseCode' instead.", true)]
		public virtual string _jw_pcode { get; set; }

		[Column("jw_batch")]
		[Display(Name = "Batch")]
		public virtual string BatchNumber { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BatchNumber' instead.", true)]
		public virtual string _jw_batch { get; set; }

		/// <summary>
		/// Stored as a decimal, but only the whole codes listed in CostTypeEnum have a meaning. The
		/// range of -9 to 99 lets through codes such as 8 or 50, which read back as Unknown.
		/// </summary>
		[Column("jw_csttype")]
		[Display(Name = "Cost Type")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostType { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CostType' instead.", true)]
		public virtual decimal _jw_csttype { get; set; }

		[Column("jw_desc")]
		[Display(Name = "Description")]
		public virtual string Description { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _jw_desc { get; set; }

		/// <summary>
		/// Range is 0 to 9, while TransTypeEnum names only codes 1 to 6. A value of 0, the default
		/// after SetDefaultValues, reads as Unknown and shows as empty text.
		/// </summary>
		[Column("jw_trtype")]
		[Display(Name = "Trans Type")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal TransType { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TransType' instead.", true)]
		public virtual decimal _jw_trtype { get; set; }

		/// <summary>
		/// Nullable, so a record can exist with no transaction date. SetDefaultValues does not set
		/// it.
		/// </summary>
		[Column("jw_trdate")]
		[Display(Name = "Date")]
		public virtual DateTime? Date { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Date' instead.", true)]
		public virtual DateTime? _jw_trdate { get; set; }

		[Column("jw_trref")]
		[Display(Name = "Reference")]
		public virtual string Reference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Reference' instead.", true)]
		public virtual string _jw_trref { get; set; }

		[Column("jw_comment")]
		[Display(Name = "Comment")]
		public virtual string Comment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Comment' instead.", true)]
		public virtual string _jw_comment { get; set; }

		/// <summary>
		/// The upper bound has one more digit than the lower one: -999999999 up to 9999999999. The
		/// same pattern shows up in the other money and quantity ranges.
		/// </summary>
		[Column("jw_qty")]
		[Display(Name = "Quantity")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Quantity { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Quantity' instead.", true)]
		public virtual decimal _jw_qty { get; set; }

		/// <summary>
		/// Range runs from -9999999999999 to 99999999999999. Nothing in this class links CostUnit,
		/// Quantity and Value; any such sum is worked out elsewhere.
		/// </summary>
		[Column("jw_cstunit")]
		[Display(Name = "Cost/Unit")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostUnit { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CostUnit' instead.", true)]
		public virtual decimal _jw_cstunit { get; set; }

		/// <summary>
		/// Range is -999999999999 to 9999999999999, the same as OverheadValue.
		/// </summary>
		[Column("jw_value")]
		[Display(Name = "Value")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Value { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Value' instead.", true)]
		public virtual decimal _jw_value { get; set; }

		[Column("jw_ohead")]
		[Display(Name = "Overhead Value")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OverheadValue { get; set; }

		[NotMapped]
		[Obsolete("Use property 'OverheadValue' instead.", true)]
		public virtual decimal _jw_ohead { get; set; }

		/// <summary>
		/// Held as a decimal with range -999 to 9999, so four-digit years pass validation.
		/// </summary>
		[Column("jw_year")]
		[Display(Name = "Year of Transaction")]
		[Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal YearOfTransaction { get; set; }

		[NotMapped]
		[Obsolete("Use property 'YearOfTransaction' instead.", true)]
		public virtual decimal _jw_year { get; set; }

		/// <summary>
		/// Range is -9 to 99, the same as PayrollPeriod and CostType.
		/// </summary>
		[Column("jw_period")]
		[Display(Name = "Period")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Period { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Period' instead.", true)]
		public virtual decimal _jw_period { get; set; }

		[Column("jw_wgrup")]
		[Display(Name = "Payroll Group")]
		public virtual string PayrollGroupCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PayrollGroupCode' instead.", true)]
		public virtual string _jw_wgrup { get; set; }

		/// <summary>
		/// Payroll period, with range -9 to 99. It is separate from Period and is copied as its own
		/// field.
		/// </summary>
		[Column("jw_wgper")]
		[Display(Name = "Payroll Period")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PayrollPeriod { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PayrollPeriod' instead.", true)]
		public virtual decimal _jw_wgper { get; set; }

		[Column("jw_wgemp")]
		[Display(Name = "Payroll Employee")]
		public virtual string PayrollEmployeeReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PayrollEmployeeReference' instead.", true)]
		public virtual string _jw_wgemp { get; set; }

		[Column("jw_wgpay")]
		[Display(Name = "Payroll Payment")]
		public virtual string PayrollPaymentCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PayrollPaymentCode' instead.", true)]
		public virtual string _jw_wgpay { get; set; }

		[Column("jw_placc")]
		[Display(Name = "Supplier Account")]
		public virtual string PurchaseAccountCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
		public virtual string _jw_placc { get; set; }

		[Column("jw_stref")]
		[Display(Name = "Stock Reference")]
		public virtual string StockReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'StockReference' instead.", true)]
		public virtual string _jw_stref { get; set; }

		[Column("jw_stwh")]
		[Display(Name = "Stock Warehouse")]
		public virtual string StockWarehouseReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'StockWarehouseReference' instead.", true)]
		public virtual string _jw_stwh { get; set; }

		[Column("jw_subcnt")]
		[Display(Name = "Subcontractor")]
		public virtual string SubcontractorCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SubcontractorCode' instead.", true)]
		public virtual string _jw_subcnt { get; set; }

		[Column("jw_reqdoc")]
		[Display(Name = "Requisition Doc.")]
		public virtual string RequisitionDocument { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RequisitionDocument' instead.", true)]
		public virtual string _jw_reqdoc { get; set; }

		[Column("jw_invdoc")]
		[Display(Name = "Invoice Doc")]
		public virtual string InvoiceDoc { get; set; }

		[NotMapped]
		[Obsolete("Use property 'InvoiceDoc' instead.", true)]
		public virtual string _jw_invdoc { get; set; }

		[Column("jw_docdoc")]
		[Display(Name = "SOP Document No.")]
		public virtual string SopDocumentNumber { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SopDocumentNumber' instead.", true)]
		public virtual string _jw_docdoc { get; set; }

		[Column("jw_podoc")]
		[Display(Name = "POP Doc")]
		public virtual string PopDoc { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PopDoc' instead.", true)]
		public virtual string _jw_podoc { get; set; }

		[Column("jw_match")]
		[Display(Name = "Match Reference")]
		public virtual string MatchReference { get; set; }

		[NotMapped]
		[Obsolete("Use property 'MatchReference' instead.", true)]
		public virtual string _jw_match { get; set; }

		/// <summary>
		/// Bool columns are not touched by SetDefaultValues, so they start out false.
		/// </summary>
		[Column("jw_confirm")]
		[Display(Name = "Cost Confirmed ?")]
		public virtual bool CostConfirmed { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CostConfirmed' instead.", true)]
		public virtual bool _jw_confirm { get; set; }

		[Column("jw_alloc")]
		[Display(Name = "Allocated")]
		public virtual bool Allocated { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Allocated' instead.", true)]
		public virtual bool _jw_alloc { get; set; }

		[Column("jw_trf2wg")]
		[Display(Name = "Transferred to WG")]
		public virtual bool TransferredToWg { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TransferredToWg' instead.", true)]
		public virtual bool _jw_trf2wg { get; set; }

		[Column("jw_btchser")]
		[Display(Name = "Batch/Serial Nos")]
		public virtual string BatchSerialNos { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BatchSerialNos' instead.", true)]
		public virtual string _jw_btchser { get; set; }

		/// <summary>
		/// Columns that start with sq_ hold memo and audit data, in contrast to the jw_ business
		/// columns. Dates here are nullable, and the times are strings that SetDefaultValues sets
		/// to empty.
		/// </summary>
		[Column("sq_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _sq_memo { get; set; }

		/// <summary>
		/// Nullable and left unset by SetDefaultValues, unlike RecordCreationDate, which always
		/// gets Now(). Into copies it when selected.
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "Date Created")]
		public virtual DateTime? DateCreated { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DateCreated' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

		[Column("sq_crtime")]
		[Display(Name = "Time Created")]
		public virtual string TimeCreated { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TimeCreated' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		[Column("sq_cruser")]
		[Display(Name = "User Created")]
		public virtual string UserCreated { get; set; }

		[NotMapped]
		[Obsolete("Use property 'UserCreated' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		[Column("sq_amdate")]
		[Display(Name = "Date Last Amendment")]
		public virtual DateTime? DateLastAmendment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DateLastAmendment' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }

		[Column("sq_amtime")]
		[Display(Name = "Time Last Amendment")]
		public virtual string TimeLastAmendment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TimeLastAmendment' instead.", true)]
		public virtual string _sq_amtime { get; set; }

		[Column("sq_amuser")]
		[Display(Name = "User Last Amendment")]
		public virtual string UserLastAmendment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'UserLastAmendment' instead.", true)]
		public virtual string _sq_amuser { get; set; }

		/// <summary>
		/// Range is -999999 to 9999999. It is held as a decimal even though it holds a line number.
		/// </summary>
		[Column("jw_dcline")]
		[Display(Name = "Purchase Order Line")]
		[Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PurchaseOrderLineNumber { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PurchaseOrderLineNumber' instead.", true)]
		public virtual decimal _jw_dcline { get; set; }

		[Column("jw_frbom")]
		[Display(Name = "From BOM")]
		public virtual bool FromBom { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FromBom' instead.", true)]
		public virtual bool _jw_frbom { get; set; }

		[Column("jw_wodoc")]
		[Display(Name = "Works Order Document")]
		public virtual string WorksOrderDocument { get; set; }

		[NotMapped]
		[Obsolete("Use property 'WorksOrderDocument' instead.", true)]
		public virtual string _jw_wodoc { get; set; }

		/// <summary>
		/// A non-nullable int, so 0 is its value when nothing is set. SetDefaultValues does not
		/// assign it.
		/// </summary>
		[Column("jw_jclinid")]
		[Display(Name = "JCLINE ID")]
		public virtual int JobDetailId { get; set; }

		[NotMapped]
		[Obsolete("Use property 'JobDetailId' instead.", true)]
		public virtual int _jw_jclinid { get; set; }

		[Column("jw_ptax")]
		[Display(Name = "This Period Tax")]
		public virtual bool ThisPeriodTax { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ThisPeriodTax' instead.", true)]
		public virtual bool _jw_ptax { get; set; }

		[Column("jw_ytax")]
		[Display(Name = "This Year Tax")]
		public virtual bool ThisYearTax { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ThisYearTax' instead.", true)]
		public virtual bool _jw_ytax { get; set; }

		/// <summary>
		/// Record audit dates are outside the Fields enum, so Into never copies them, and a copy
		/// keeps the dates it was created with.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Raw status code that RecordStatusType reads and writes. 1, 2 and 3 have named meanings;
		/// any other value reads as UnknownType.
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
		#endregion
		#region Navigation Properties
		/// <summary>
		/// These navigation properties hang off the foreign-key-like columns above, but nothing in
		/// this class sets or checks them. Into copies none of them, only the scalar columns.
		/// </summary>
		[Display(Name = "Collection of Transactions")]
		public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

		[Display(Name = "Cost Code Rate")]
		public virtual CostingCostCodeRate CostingCostCodeRate { get; set; }

		[Display(Name = "Job Header")]
		public virtual CostingJobHeader CostingJobHeader { get; set; }

		[Display(Name = "Supply Code")]
		public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }

		[Display(Name = "Accounts (PL)")]
		public virtual PurchaseAccount PurchaseAccount { get; set; }

		[Display(Name = "Sales Code")]
		public virtual SalesCode SalesCode { get; set; }

		[Display(Name = "Names (Stk)")]
		public virtual StockItem StockItem { get; set; }

		[Display(Name = "Warehouse")]
		public virtual StockWarehouse StockWarehouse { get; set; }

		[Display(Name = "Subcontractor")]
		public virtual CostingSubcontractor Subcontractor { get; set; }

		[Display(Name = "Employee")]
		public virtual PayrollEmployee PayrollEmployee { get; set; }

		[Display(Name = "Payments & Deductn")]
		public virtual PayrollPaymentsDeductn PayrollPayment { get; set; }

		[Display(Name = "Job Detail")]
		public virtual CostingJobDetail CostingJobDetail { get; set; }

		[Display(Name = "Stock Per Warehouse")]
		public virtual StockPerWarehouse StockPerWarehouse { get; set; }
		#endregion
		#region Computed Properties
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// The check is exact: 1 gives Active, 2 gives Deleted, 3 gives Transaction, and
				// anything else, such as 0 on a fresh object, gives UnknownType.
				if (RecordStatus == 1)
					return RecordStatusTypes.Active;
				else if (RecordStatus == 2)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == 3)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted write a code. Assigning Transaction or UnknownType
				// leaves RecordStatus as it was, so setting RecordStatusType to Transaction on a
				// status-1 record still reads back Active.
				switch (value)
				{
					case RecordStatusTypes.Active:
						RecordStatus = 1;
						break;
					case RecordStatusTypes.Deleted:
						RecordStatus = 2;
						break;
				}
			}
		}

		/// <summary>
		/// Enum view of the decimal CostType column. The codes come in three groups: 1 to 7 are
		/// costs, 11 to 13 are revenue and 21 is a write-up or write-off. Codes between the groups
		/// have no name.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "Cost Type")]
		public CostingWorkInProgresCostTypeEnums CostTypeEnum
		{
			get
			{
				// Compares the decimal with exact whole values, so a stored 2.0 gives LabourCost,
				// while 2.5, 8 or 0 fall through to Unknown.
				if (CostType == 1)
					return CostingWorkInProgresCostTypeEnums.StockCost;
				else if (CostType == 2)
					return CostingWorkInProgresCostTypeEnums.LabourCost;
				else if (CostType == 3)
					return CostingWorkInProgresCostTypeEnums.Narrative;
				else if (CostType == 4)
					return CostingWorkInProgresCostTypeEnums.DirectExpenseCost;
				else if (CostType == 5)
					return CostingWorkInProgresCostTypeEnums.RechargeExpenseCost;
				else if (CostType == 6)
					return CostingWorkInProgresCostTypeEnums.ContractorCost;
				else if (CostType == 7)
					return CostingWorkInProgresCostTypeEnums.OverheadCost;
				else if (CostType == 11)
					return CostingWorkInProgresCostTypeEnums.InterimBillingRevenue;
				else if (CostType == 12)
					return CostingWorkInProgresCostTypeEnums.FinalBillingRevenue;
				else if (CostType == 13)
					return CostingWorkInProgresCostTypeEnums.RetentionRevenue;
				else if (CostType == 21)
					return CostingWorkInProgresCostTypeEnums.WriteUpOff;
				else
					return CostingWorkInProgresCostTypeEnums.Unknown;
			}
			set
			{
				// Each named member writes its code. Unknown has no case, so assigning it leaves
				// CostType unchanged instead of clearing it.
				switch (value)
				{
					case CostingWorkInProgresCostTypeEnums.StockCost:
						CostType = 1;
						break;
					case CostingWorkInProgresCostTypeEnums.LabourCost:
						CostType = 2;
						break;
					case CostingWorkInProgresCostTypeEnums.Narrative:
						CostType = 3;
						break;
					case CostingWorkInProgresCostTypeEnums.DirectExpenseCost:
						CostType = 4;
						break;
					case CostingWorkInProgresCostTypeEnums.RechargeExpenseCost:
						CostType = 5;
						break;
					case CostingWorkInProgresCostTypeEnums.ContractorCost:
						CostType = 6;
						break;
					case CostingWorkInProgresCostTypeEnums.OverheadCost:
						CostType = 7;
						break;
					case CostingWorkInProgresCostTypeEnums.InterimBillingRevenue:
						CostType = 11;
						break;
					case CostingWorkInProgresCostTypeEnums.FinalBillingRevenue:
						CostType = 12;
						break;
					case CostingWorkInProgresCostTypeEnums.RetentionRevenue:
						CostType = 13;
						break;
					case CostingWorkInProgresCostTypeEnums.WriteUpOff:
						CostType = 21;
						break;
				}
			}
		}

		/// <summary>
		/// Reads CostType directly, not through CostTypeEnum, so both chains of checks must be kept
		/// in line when a code is added. Unlike CostTypeEnum, it has no NotMapped attribute.
		/// </summary>
		[Computed]
		[Display(Name = "Cost Type")]
		public virtual string CostTypeDisplayText
		{
			get
			{
				// Works from the same code list as CostTypeEnum. For example, 11 gives "Interim
				// Billing (Revenue)", and an unlisted code gives an empty string rather than null.
				if (CostType == 1)
					return "Stock (Cost)";
				else if (CostType == 2)
					return "Labour (Cost)";
				else if (CostType == 3)
					return "Narrative";
				else if (CostType == 4)
					return "Direct Expense (Cost)";
				else if (CostType == 5)
					return "Recharge Expense (Cost)";
				else if (CostType == 6)
					return "Contractor (Cost)";
				else if (CostType == 7)
					return "Overhead (Cost)";
				else if (CostType == 11)
					return "Interim Billing (Revenue)";
				else if (CostType == 12)
					return "Final Billing (Revenue)";
				else if (CostType == 13)
					return "Retention (Revenue)";
				else if (CostType == 21)
					return "Write Up/Off";
				else
					return "";
			}
		}

		/// <summary>
		/// Enum view of TransType, with named codes 1 to 6. The setter writes only these six, so
		/// assigning Unknown leaves TransType as it is.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "Trans Type")]
		public CostingWorkInProgresTransTypeEnums TransTypeEnum
		{
			get
			{
				// Exact decimal comparison: 5 gives Invoice, and 0, 7, 8, 9 or a fractional value
				// give Unknown.
				if (TransType == 1)
					return CostingWorkInProgresTransTypeEnums.BroughtForward;
				else if (TransType == 2)
					return CostingWorkInProgresTransTypeEnums.Purchase;
				else if (TransType == 3)
					return CostingWorkInProgresTransTypeEnums.Labour;
				else if (TransType == 4)
					return CostingWorkInProgresTransTypeEnums.GeneralCost;
				else if (TransType == 5)
					return CostingWorkInProgresTransTypeEnums.Invoice;
				else if (TransType == 6)
					return CostingWorkInProgresTransTypeEnums.Commitment;
				else
					return CostingWorkInProgresTransTypeEnums.Unknown;
			}
			set
			{
				switch (value)
				{
					case CostingWorkInProgresTransTypeEnums.BroughtForward:
						TransType = 1;
						break;
					case CostingWorkInProgresTransTypeEnums.Purchase:
						TransType = 2;
						break;
					case CostingWorkInProgresTransTypeEnums.Labour:
						TransType = 3;
						break;
					case CostingWorkInProgresTransTypeEnums.GeneralCost:
						TransType = 4;
						break;
					case CostingWorkInProgresTransTypeEnums.Invoice:
						TransType = 5;
						break;
					case CostingWorkInProgresTransTypeEnums.Commitment:
						TransType = 6;
						break;
				}
			}
		}

		/// <summary>
		/// Text for TransType that reads the raw code, as CostTypeDisplayText does. An unlisted
		/// code, including the default 0, gives an empty string.
		/// </summary>
		[Computed]
		[Display(Name = "Trans Type")]
		public virtual string TransTypeDisplayText
		{
			get
			{
				if (TransType == 1)
					return "Brought Forward";
				else if (TransType == 2)
					return "Purchase";
				else if (TransType == 3)
					return "Labour";
				else if (TransType == 4)
					return "General Cost";
				else if (TransType == 5)
					return "Invoice";
				else if (TransType == 6)
					return "Commitment";
				else
					return "";
			}
		}
		#endregion
		#region CloneToModel
		/// <summary>
		/// Starts a copy request from this record. With no filter added, a later Into or
		/// AsCostingWorkInProgress copies every field listed in Fields.
		/// </summary>
		public CostingWorkInProgressCopyRecordRequest CopyRecord()
		{
			return new CostingWorkInProgressCopyRecordRequest(this);
		}

		/// <summary>
		/// Fluent builder that holds the source record and the include and exclude lists. Filters
		/// are set with WithFields and ExceptFields, then the copy runs with Into or
		/// AsCostingWorkInProgress.
		/// </summary>
		public class CostingWorkInProgressCopyRecordRequest
		{
			/// <summary>
			/// Source record. Every copied value is read from here when Into runs, so changes made
			/// to the source before that call are reflected in the copy.
			/// </summary>
			private CostingWorkInProgress ParentEntity { get; set; }
			private CostingWorkInProgress TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty IncludedFields means no include filter, so every field is allowed.
			/// ExcludedFields is checked first and always wins.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public CostingWorkInProgressCopyRecordRequest(CostingWorkInProgress entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// The first field is required, so a call cannot leave the list empty by accident. Each
			/// call replaces the earlier include list: WithFields(Quantity).WithFields(Value) ends
			/// up including only Value.
			/// </summary>
			public CostingWorkInProgressCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// The list is built from the params array, then the required first field is
				// appended. For WithFields(Quantity, Value, Memo) that gives [Value, Memo,
				// Quantity]; order does not matter, because Into only tests membership.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Replaces any earlier exclude list in the same way WithFields does.
			/// ExceptFields(Memo) with no include list copies every field except Memo.
			/// </summary>
			public CostingWorkInProgressCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Writes the selected fields from ParentEntity into the given record and leaves the
			/// other properties of the target as they were. Each member of Fields has exactly one
			/// check below, and a field is copied when it is not excluded and either no include
			/// list is set or the field is on it. For example, WithFields(Quantity,
			/// Value).ExceptFields(Value) copies only Quantity.
			/// </summary>
			public void Into(CostingWorkInProgress template)
			{
				// Every block below follows this pattern: the exclude test comes first, then the
				// include test, so a field on both lists is skipped.
				if (!ExcludedFields.Contains(Fields.Allocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Allocated)))
					template.Allocated = ParentEntity.Allocated;
				if (!ExcludedFields.Contains(Fields.BatchNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchNumber)))
					template.BatchNumber = ParentEntity.BatchNumber;
				if (!ExcludedFields.Contains(Fields.BatchSerialNos) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchSerialNos)))
					template.BatchSerialNos = ParentEntity.BatchSerialNos;
				if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment)))
					template.Comment = ParentEntity.Comment;
				if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode)))
					template.CostCode = ParentEntity.CostCode;
				if (!ExcludedFields.Contains(Fields.CostConfirmed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostConfirmed)))
					template.CostConfirmed = ParentEntity.CostConfirmed;
				if (!ExcludedFields.Contains(Fields.CostRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostRate)))
					template.CostRate = ParentEntity.CostRate;
				if (!ExcludedFields.Contains(Fields.CostType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostType)))
					template.CostType = ParentEntity.CostType;
				if (!ExcludedFields.Contains(Fields.CostUnit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostUnit)))
					template.CostUnit = ParentEntity.CostUnit;
				if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
					template.Date = ParentEntity.Date;
				// DateCreated and DateLastAmendment are the sq_ audit dates and are copied like
				// any other field. RecordCreationDate and RecordLastModifiedDate are not in
				// Fields, so they are never copied.
				if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
					template.DateCreated = ParentEntity.DateCreated;
				if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
					template.DateLastAmendment = ParentEntity.DateLastAmendment;
				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
					template.Description = ParentEntity.Description;
				if (!ExcludedFields.Contains(Fields.Framework) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Framework)))
					template.Framework = ParentEntity.Framework;
				if (!ExcludedFields.Contains(Fields.FromBom) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromBom)))
					template.FromBom = ParentEntity.FromBom;
				if (!ExcludedFields.Contains(Fields.InvoiceDoc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceDoc)))
					template.InvoiceDoc = ParentEntity.InvoiceDoc;
				if (!ExcludedFields.Contains(Fields.JobDetailId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobDetailId)))
					template.JobDetailId = ParentEntity.JobDetailId;
				if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber)))
					template.JobNumber = ParentEntity.JobNumber;
				if (!ExcludedFields.Contains(Fields.LineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNumber)))
					template.LineNumber = ParentEntity.LineNumber;
				if (!ExcludedFields.Contains(Fields.MatchReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MatchReference)))
					template.MatchReference = ParentEntity.MatchReference;
				if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
					template.Memo = ParentEntity.Memo;
				if (!ExcludedFields.Contains(Fields.OverheadValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverheadValue)))
					template.OverheadValue = ParentEntity.OverheadValue;
				if (!ExcludedFields.Contains(Fields.PayrollEmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollEmployeeReference)))
					template.PayrollEmployeeReference = ParentEntity.PayrollEmployeeReference;
				if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
					template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
				if (!ExcludedFields.Contains(Fields.PayrollPaymentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollPaymentCode)))
					template.PayrollPaymentCode = ParentEntity.PayrollPaymentCode;
				if (!ExcludedFields.Contains(Fields.PayrollPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollPeriod)))
					template.PayrollPeriod = ParentEntity.PayrollPeriod;
				if (!ExcludedFields.Contains(Fields.Period) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period)))
					template.Period = ParentEntity.Period;
				if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase)))
					template.Phase = ParentEntity.Phase;
				if (!ExcludedFields.Contains(Fields.PopDoc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PopDoc)))
					template.PopDoc = ParentEntity.PopDoc;
				if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode)))
					template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
				if (!ExcludedFields.Contains(Fields.PurchaseCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseCode)))
					template.PurchaseCode = ParentEntity.PurchaseCode;
				if (!ExcludedFields.Contains(Fields.PurchaseOrderLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderLineNumber)))
					template.PurchaseOrderLineNumber = ParentEntity.PurchaseOrderLineNumber;
				if (!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity)))
					template.Quantity = ParentEntity.Quantity;
				// RecordStatus is copied unless filtered out, so a copy of a status-2 record also
				// has status 2 unless RecordStatus is excluded.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
					template.Reference = ParentEntity.Reference;
				if (!ExcludedFields.Contains(Fields.RequisitionDocument) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RequisitionDocument)))
					template.RequisitionDocument = ParentEntity.RequisitionDocument;
				if (!ExcludedFields.Contains(Fields.SalesCodeId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesCodeId)))
					template.SalesCodeId = ParentEntity.SalesCodeId;
				if (!ExcludedFields.Contains(Fields.SopDocumentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SopDocumentNumber)))
					template.SopDocumentNumber = ParentEntity.SopDocumentNumber;
				if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
					template.StockReference = ParentEntity.StockReference;
				if (!ExcludedFields.Contains(Fields.StockWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockWarehouseReference)))
					template.StockWarehouseReference = ParentEntity.StockWarehouseReference;
				if (!ExcludedFields.Contains(Fields.SubcontractorCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubcontractorCode)))
					template.SubcontractorCode = ParentEntity.SubcontractorCode;
				if (!ExcludedFields.Contains(Fields.ThisPeriodTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodTax)))
					template.ThisPeriodTax = ParentEntity.ThisPeriodTax;
				if (!ExcludedFields.Contains(Fields.ThisYearTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisYearTax)))
					template.ThisYearTax = ParentEntity.ThisYearTax;
				if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
					template.TimeCreated = ParentEntity.TimeCreated;
				if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
					template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
				if (!ExcludedFields.Contains(Fields.TransferredToWg) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransferredToWg)))
					template.TransferredToWg = ParentEntity.TransferredToWg;
				if (!ExcludedFields.Contains(Fields.TransType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransType)))
					template.TransType = ParentEntity.TransType;
				if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
					template.UserCreated = ParentEntity.UserCreated;
				if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment)))
					template.UserLastAmendment = ParentEntity.UserLastAmendment;
				if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value)))
					template.Value = ParentEntity.Value;
				if (!ExcludedFields.Contains(Fields.WorksOrderDocument) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrderDocument)))
					template.WorksOrderDocument = ParentEntity.WorksOrderDocument;
				// The last check. Navigation properties, RecordId and the two record audit dates
				// have no check here, so the target keeps its own values for them.
				if (!ExcludedFields.Contains(Fields.YearOfTransaction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.YearOfTransaction)))
					template.YearOfTransaction = ParentEntity.YearOfTransaction;
			}

			/// <summary>
			/// Creates the target and fills it with Into. When the source has a ParentContext, the
			/// new record comes from that CompanyDatabase. Otherwise it comes from the
			/// parameterless constructor, with no defaults and no id, so any field the filters skip
			/// stays null or 0.
			/// </summary>
			public CostingWorkInProgress AsCostingWorkInProgress()
			{
				// ParentContext is cast with as. If it is set but is not a CompanyDatabase, the
				// cast gives null and the call that follows throws.
				var result = ParentEntity.ParentContext != null
							? (ParentEntity.ParentContext as CompanyDatabase).GetNewCostingWorkInProgress(false, true)
							: new CostingWorkInProgress();

				// Runs the same filtering as a direct Into call, so the include and exclude lists
				// set on this request apply here as well.
				Into(result);

				return result;
			}

		}

		/// <summary>
		/// One member for each copyable property, numbered in alphabetical order from 0 to 51.
		/// Adding a property to the copy means adding a member here and a matching check in Into. A
		/// member with no check is silently ignored.
		/// </summary>
		public enum Fields : int
		{
			Allocated = 0,
			BatchNumber = 1,
			BatchSerialNos = 2,
			Comment = 3,
			CostCode = 4,
			CostConfirmed = 5,
			CostRate = 6,
			CostType = 7,
			CostUnit = 8,
			Date = 9,
			DateCreated = 10,
			DateLastAmendment = 11,
			Description = 12,
			Framework = 13,
			FromBom = 14,
			InvoiceDoc = 15,
			JobDetailId = 16,
			JobNumber = 17,
			LineNumber = 18,
			MatchReference = 19,
			Memo = 20,
			OverheadValue = 21,
			PayrollEmployeeReference = 22,
			PayrollGroupCode = 23,
			PayrollPaymentCode = 24,
			PayrollPeriod = 25,
			Period = 26,
			Phase = 27,
			PopDoc = 28,
			PurchaseAccountCode = 29,
			PurchaseCode = 30,
			PurchaseOrderLineNumber = 31,
			Quantity = 32,
			RecordStatus = 33,
			Reference = 34,
			RequisitionDocument = 35,
			SalesCodeId = 36,
			SopDocumentNumber = 37,
			StockReference = 38,
			StockWarehouseReference = 39,
			SubcontractorCode = 40,
			ThisPeriodTax = 41,
			ThisYearTax = 42,
			TimeCreated = 43,
			TimeLastAmendment = 44,
			TransferredToWg = 45,
			TransType = 46,
			UserCreated = 47,
			UserLastAmendment = 48,
			Value = 49,
			WorksOrderDocument = 50,
			YearOfTransaction = 51
		}
		#endregion
	}
}
