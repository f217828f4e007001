/*
 * Maps one row of the nclndd table to an entity: a calendar period identified by year and period
 * number, with optional start and end dates, a description, audit fields and six decimal
 * period-status codes, all checked by validation attributes. Each status code is exposed again
 * through a computed enum property and a display-text property. Both translate the codes 0, 1 and
 * 2, and any other stored value reads as unknown or as empty text. Copying goes through a nested
 * request object: CopyRecord binds the source row, WithFields and ExceptFields narrow the columns,
 * and Into or AsNominalCalendarDetail writes the chosen values onto a target record.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	using Pegasus.Opera3SE.Data.OperaORM.Core;
	using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
	using DelegateDecompiler;



	/// <summary>
	/// Table: nclndd
	///  N/C Calendar
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.Table("nclndd")]
	[DebuggerDisplay("NominalCalendarDetail [Year={Year}, PeriodNumber={PeriodNumber}, PeriodDescription={PeriodDescription}]")]
	public class NominalCalendarDetail : CoreModelClass
	{
		/// <summary>
		/// Returns the same literal as the static GetDatabaseTableName and the Table attribute on
		/// the class, so a change to the table name must be made in all three places at once.
		/// </summary>
		public override string GetTableName()
		{
			return "nclndd"; 
		}
		/// <summary>
		/// Static twin of GetTableName, usable when no instance exists; it must keep returning the
		/// same string as the instance override.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "nclndd"; 
		}

		/// <summary>
		/// Leaves ParentContext null and every string property null. A record built this way is
		/// therefore copied by AsNominalCalendarDetail through the plain constructor, not through a
		/// context.
		/// </summary>
		public NominalCalendarDetail()
		{
		}
		
		/// <summary>
		/// The context is stored before the two optional steps run, so it is already set if
		/// SetNewRecordId needs it. With both flags false the result matches the parameterless
		/// constructor except that ParentContext is set.
		/// </summary>
		public NominalCalendarDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			if(setDefaultValues) SetDefaultValues();
			if(setRecordNewId) SetNewRecordId();
		}

		/// <summary>
		/// Gives every string column a non-null empty value and stamps both record dates with
		/// Now(). The nullable date columns (period start and end, creation and amendment dates)
		/// stay null, and the numeric period and status fields stay at 0.
		/// </summary>
		public void SetDefaultValues()
		{
		   this.PeriodDescription = "";
		   this.Memo = "";
		   this.CreationTime = "";
		   this.CreationUser = "";
		   this.AmendmentTime = "";
		   this.AmendmentUser = "";
		   // Both timestamps come from separate Now() calls, so they can differ slightly if Now()
		   // reads the clock each time. Both must hold a value, because the OperaRequired
		   // attributes on these two properties demand a date.
		   this.RecordCreationDate = Now();
		   this.RecordLastModifiedDate = Now();
		   // Stores the raw code 1. RecordStatusType then reports whichever RecordStatusTypes
		   // member has that short value, or UnknownType if none does.
		   this.RecordStatus = 1;
		}
		
		/// <summary>
		/// Overwrites any RecordId the record already has, so calling this on a loaded row gives it
		/// a fresh identity.
		/// </summary>
		public void SetNewRecordId()
		{
		   this.RecordId = NewId();
		}
		
		/// <summary>
		/// Copies nothing by itself. It only returns a request bound to this record, and values
		/// move when Into or AsNominalCalendarDetail is called on that request.
		/// </summary>
		public NominalCalendarDetail.NominalCalendarDetailCopyRecordRequest CopyRecord()
		{
			return new NominalCalendarDetail.NominalCalendarDetailCopyRecordRequest(this);
		}
	  
		#region relationships


		#endregion


		#region properties


		#region Year

		/// <summary>
		/// The Range attribute parses its bounds as decimal, so a value such as 2024.5 passes
		/// validation. Values below -999 or above 9999 fail with the shared error message.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_year")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Year")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999","9999",ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Year { get; set; }

/// <summary>
/// The Obsolete attribute's second argument is true, so any code that reads or writes this alias
/// fails to compile. NotMapped keeps it out of the table mapping, and the same pattern repeats for
/// every underscore-named alias below.
/// </summary>
[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'Year' instead.", true)]
		public virtual decimal _ncd_year { get; set; }

		#endregion

		#region PeriodNumber

		/// <summary>
		/// Range is -9 to 99 inclusive, so a period number of 100 or -10 fails validation while 0
		/// and negative values down to -9 pass.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_period")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Period No.")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9","99",ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumber { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'PeriodNumber' instead.", true)]
		public virtual decimal _ncd_period { get; set; }

		#endregion

		#region PeriodStartDate

		/// <summary>
		/// Nullable, so a period may have no start date. SetDefaultValues leaves it null, and Into
		/// copies null through unchanged.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_stdate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Period Start Date")]
		public virtual DateTime? PeriodStartDate { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'PeriodStartDate' instead.", true)]
		public virtual DateTime? _ncd_stdate { get; set; }

		#endregion

		#region PeriodEndDate

		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_endate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Period End Date")]
		public virtual DateTime? PeriodEndDate { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'PeriodEndDate' instead.", true)]
		public virtual DateTime? _ncd_endate { get; set; }

		#endregion

		#region PeriodDescription

		/// <summary>
		/// SetDefaultValues sets this to an empty string, so records built with defaults never hold
		/// null here, but the parameterless constructor leaves it null.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_desc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Period Description")]
		public virtual string PeriodDescription { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'PeriodDescription' instead.", true)]
		public virtual string _ncd_desc { get; set; }

		#endregion

		#region NominalLedgerPeriodStatus

		/// <summary>
		/// Validation accepts 0 to 9, but NominalLedgerPeriodStatusEnum and
		/// NominalLedgerPeriodStatusDisplayText recognise only 0, 1 and 2. A stored 5 passes
		/// validation yet reads as Unknown and as empty text.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_nlstat")]
		[System.ComponentModel.DataAnnotations.Display(Name = "NL Period Status")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0","9",ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NominalLedgerPeriodStatus { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'NominalLedgerPeriodStatus' instead.", true)]
		public virtual decimal _ncd_nlstat { get; set; }

		#endregion

		#region SalesLedgerPeriodStatus

		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_slstat")]
		[System.ComponentModel.DataAnnotations.Display(Name = "SL Period Status")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0","9",ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SalesLedgerPeriodStatus { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'SalesLedgerPeriodStatus' instead.", true)]
		public virtual decimal _ncd_slstat { get; set; }

		#endregion

		#region PurchaseLedgerPeriodStatus

		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_plstat")]
		[System.ComponentModel.DataAnnotations.Display(Name = "PL Period Status")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0","9",ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PurchaseLedgerPeriodStatus { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'PurchaseLedgerPeriodStatus' instead.", true)]
		public virtual decimal _ncd_plstat { get; set; }

		#endregion

		#region StockPeriodStatus

		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_ststat")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Period Status")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0","9",ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal StockPeriodStatus { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'StockPeriodStatus' instead.", true)]
		public virtual decimal _ncd_ststat { get; set; }

		#endregion

		#region PayrollPeriodStatus

		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_wgstat")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Payroll Period Status")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0","9",ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PayrollPeriodStatus { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'PayrollPeriodStatus' instead.", true)]
		public virtual decimal _ncd_wgstat { get; set; }

		#endregion

		#region Memo

		/// <summary>
		/// A free-text column with no length or range check here. SetDefaultValues starts it as an
		/// empty string.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_memo")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Memo")]
		public virtual string Memo { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _ncd_memo { get; set; }

		#endregion

		#region CreationDate

		/// <summary>
		/// The creation date and time live in separate columns: a nullable date here and a string
		/// time in CreationTime. Nothing in this class keeps the two in step.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

		#endregion

		#region CreationTime

		/// <summary>
		/// Held as a string, not a time type, so any format rule is left to the code that fills it.
		/// SetDefaultValues starts it empty.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Creation Time")]
		public virtual string CreationTime { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		#endregion

		#region CreationUser

		[System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Creation User")]
		public virtual string CreationUser { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		#endregion

		#region AmendmentDate

		[System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Amendment Date")]
		public virtual DateTime? AmendmentDate { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'AmendmentDate' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }

		#endregion

		#region AmendmentTime

		[System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Amendment Time")]
		public virtual string AmendmentTime { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'AmendmentTime' instead.", true)]
		public virtual string _sq_amtime { get; set; }

		#endregion

		#region AmendmentUser

		[System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Amendment User")]
		public virtual string AmendmentUser { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'AmendmentUser' instead.", true)]
		public virtual string _sq_amuser { get; set; }

		#endregion

		#region FaPeriodStatus

		[System.ComponentModel.DataAnnotations.Schema.Column("ncd_fastat")]
		[System.ComponentModel.DataAnnotations.Display(Name = "FA Period Status")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0","9",ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal FaPeriodStatus { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'FaPeriodStatus' instead.", true)]
		public virtual decimal _ncd_fastat { get; set; }

		#endregion

		#region RecordCreationDate

		/// <summary>
		/// Not nullable. OperaRequired with DateType marks it as required, and SetDefaultValues is
		/// the only code here that sets it. This date and RecordLastModifiedDate have no Fields
		/// member, so Into never copies either of them.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		#endregion

		#region RecordLastModifiedDate

		[System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		#endregion

		#region RecordStatus

		/// <summary>
		/// Raw short code behind RecordStatusType. It is the only Record* column that appears in
		/// the Fields enum, so it is the only one Into can copy.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("state")]
		[System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    [Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
 
		#endregion

		#region RecordStatusType

		/// <summary>
		/// A computed view over RecordStatus. It has no storage of its own, and NotMapped keeps it
		/// out of the table mapping.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Casts each enum member to short once, so the comparisons below compare like with
                // like against the short column.
                short z = (short)RecordStatusTypes.Active;
                short y = (short)RecordStatusTypes.Deleted;
                short x = (short)RecordStatusTypes.Transaction;
                if (RecordStatus == z) return RecordStatusTypes.Active;
                else if (RecordStatus == y) return RecordStatusTypes.Deleted;
                else if (RecordStatus == x) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write to RecordStatus. Assigning Transaction or UnknownType
            // leaves the stored code as it was, so reading the property back can return a
            // different value than the one assigned.
            set
            {
                // Switch with no default: any unlisted enum value falls through silently, without
                // an exception.
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = (short)RecordStatusTypes.Active; break;
					case RecordStatusTypes.Deleted: RecordStatus = (short)RecordStatusTypes.Deleted; break;
                }
            }
        }

		#endregion


		#region NominalLedgerPeriodStatusEnum

		/// <summary>
		/// Translates the decimal NominalLedgerPeriodStatus column: 0 is Open, 1 is Blocked, 2 is
		/// Closed, and anything else reads as Unknown.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "NL Period Status")]
        public NominalNlCalendarDetailNominalLedgerPeriodStatusEnums NominalLedgerPeriodStatusEnum
        {
            get
            {
            // Decimal equality ignores scale, so a stored 2.00 matches 2 and returns Closed. A
            // fractional value such as 1.5 matches none of the branches and falls through to
            // Unknown.
            if (this.NominalLedgerPeriodStatus == 0) return NominalNlCalendarDetailNominalLedgerPeriodStatusEnums.Open;
            else if (this.NominalLedgerPeriodStatus == 1) return NominalNlCalendarDetailNominalLedgerPeriodStatusEnums.Blocked;
            else if (this.NominalLedgerPeriodStatus == 2) return NominalNlCalendarDetailNominalLedgerPeriodStatusEnums.Closed;
                else return NominalNlCalendarDetailNominalLedgerPeriodStatusEnums.Unknown;
            }
            // Only Open, Blocked and Closed write a code. Assigning Unknown leaves the column
            // untouched, so a stored 7 still reads as Unknown afterwards.
            set
            {
                switch (value)
                {
                    case NominalNlCalendarDetailNominalLedgerPeriodStatusEnums.Open: NominalLedgerPeriodStatus = 0; break;
                    case NominalNlCalendarDetailNominalLedgerPeriodStatusEnums.Blocked: NominalLedgerPeriodStatus = 1; break;
                    case NominalNlCalendarDetailNominalLedgerPeriodStatusEnums.Closed: NominalLedgerPeriodStatus = 2; break;
                }
            }
        }
		
		/// <summary>
		/// Read-only text version of the same mapping, with no setter. Codes outside 0, 1 and 2
		/// give an empty string instead of a word.
		/// </summary>
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "NL Period Status")]
        public virtual string NominalLedgerPeriodStatusDisplayText
        {
            get
            {
                // These words must stay in line with the enum mapping above. For example, a code
                // of 1 gives Blocked in both places.
                if (this.NominalLedgerPeriodStatus == 0) return "Open";
                else if (this.NominalLedgerPeriodStatus == 1) return "Blocked";
                else if (this.NominalLedgerPeriodStatus == 2) return "Closed";
				else return "";
            }
        }
		#endregion


		#region SalesLedgerPeriodStatusEnum

		/// <summary>
		/// Same 0, 1, 2 mapping as the nominal ledger enum, applied to SalesLedgerPeriodStatus. A
		/// value such as 3 reads as Unknown, and assigning Unknown leaves the column unchanged.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "SL Period Status")]
        public NominalNlCalendarDetailSalesLedgerPeriodStatusEnums SalesLedgerPeriodStatusEnum
        {
            get
            {
            if (this.SalesLedgerPeriodStatus == 0) return NominalNlCalendarDetailSalesLedgerPeriodStatusEnums.Open;
            else if (this.SalesLedgerPeriodStatus == 1) return NominalNlCalendarDetailSalesLedgerPeriodStatusEnums.Blocked;
            else if (this.SalesLedgerPeriodStatus == 2) return NominalNlCalendarDetailSalesLedgerPeriodStatusEnums.Closed;
                else return NominalNlCalendarDetailSalesLedgerPeriodStatusEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case NominalNlCalendarDetailSalesLedgerPeriodStatusEnums.Open: SalesLedgerPeriodStatus = 0; break;
                    case NominalNlCalendarDetailSalesLedgerPeriodStatusEnums.Blocked: SalesLedgerPeriodStatus = 1; break;
                    case NominalNlCalendarDetailSalesLedgerPeriodStatusEnums.Closed: SalesLedgerPeriodStatus = 2; break;
                }
            }
        }
		
		/// <summary>
		/// Text for SalesLedgerPeriodStatus. It returns Open, Blocked or Closed for 0, 1 or 2, and
		/// an empty string for any other stored value.
		/// </summary>
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "SL Period Status")]
        public virtual string SalesLedgerPeriodStatusDisplayText
        {
            get
            {
                if (this.SalesLedgerPeriodStatus == 0) return "Open";
                else if (this.SalesLedgerPeriodStatus == 1) return "Blocked";
                else if (this.SalesLedgerPeriodStatus == 2) return "Closed";
				else return "";
            }
        }
		#endregion


		#region PurchaseLedgerPeriodStatusEnum

		/// <summary>
		/// Applies the same three-code mapping to PurchaseLedgerPeriodStatus. The getter and setter
		/// follow the same rules as the other status enums, including the fall-through to Unknown.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "PL Period Status")]
        public NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums PurchaseLedgerPeriodStatusEnum
        {
            get
            {
            if (this.PurchaseLedgerPeriodStatus == 0) return NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums.Open;
            else if (this.PurchaseLedgerPeriodStatus == 1) return NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums.Blocked;
            else if (this.PurchaseLedgerPeriodStatus == 2) return NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums.Closed;
                else return NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums.Open: PurchaseLedgerPeriodStatus = 0; break;
                    case NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums.Blocked: PurchaseLedgerPeriodStatus = 1; break;
                    case NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums.Closed: PurchaseLedgerPeriodStatus = 2; break;
                }
            }
        }
		
		/// <summary>
		/// Text for PurchaseLedgerPeriodStatus. It returns an empty string for every code other
		/// than 0, 1 and 2.
		/// </summary>
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "PL Period Status")]
        public virtual string PurchaseLedgerPeriodStatusDisplayText
        {
            get
            {
                if (this.PurchaseLedgerPeriodStatus == 0) return "Open";
                else if (this.PurchaseLedgerPeriodStatus == 1) return "Blocked";
                else if (this.PurchaseLedgerPeriodStatus == 2) return "Closed";
				else return "";
            }
        }
		#endregion


		#region StockPeriodStatusEnum

		/// <summary>
		/// Applies the three-code mapping to StockPeriodStatus. A stored 9 is valid under its Range
		/// attribute but still reads as Unknown here.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Period Status")]
        public NominalNlCalendarDetailStockPeriodStatusEnums StockPeriodStatusEnum
        {
            get
            {
            if (this.StockPeriodStatus == 0) return NominalNlCalendarDetailStockPeriodStatusEnums.Open;
            else if (this.StockPeriodStatus == 1) return NominalNlCalendarDetailStockPeriodStatusEnums.Blocked;
            else if (this.StockPeriodStatus == 2) return NominalNlCalendarDetailStockPeriodStatusEnums.Closed;
                else return NominalNlCalendarDetailStockPeriodStatusEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case NominalNlCalendarDetailStockPeriodStatusEnums.Open: StockPeriodStatus = 0; break;
                    case NominalNlCalendarDetailStockPeriodStatusEnums.Blocked: StockPeriodStatus = 1; break;
                    case NominalNlCalendarDetailStockPeriodStatusEnums.Closed: StockPeriodStatus = 2; break;
                }
            }
        }
		
		/// <summary>
		/// Text for StockPeriodStatus. It returns Open, Blocked or Closed for 0, 1 or 2, and an
		/// empty string otherwise.
		/// </summary>
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock Period Status")]
        public virtual string StockPeriodStatusDisplayText
        {
            get
            {
                if (this.StockPeriodStatus == 0) return "Open";
                else if (this.StockPeriodStatus == 1) return "Blocked";
                else if (this.StockPeriodStatus == 2) return "Closed";
				else return "";
            }
        }
		#endregion


		#region PayrollPeriodStatusEnum

		/// <summary>
		/// Applies the three-code mapping to PayrollPeriodStatus. Setting Unknown writes nothing,
		/// so the existing code survives.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "Payroll Period Status")]
        public NominalNlCalendarDetailPayrollPeriodStatusEnums PayrollPeriodStatusEnum
        {
            get
            {
            if (this.PayrollPeriodStatus == 0) return NominalNlCalendarDetailPayrollPeriodStatusEnums.Open;
            else if (this.PayrollPeriodStatus == 1) return NominalNlCalendarDetailPayrollPeriodStatusEnums.Blocked;
            else if (this.PayrollPeriodStatus == 2) return NominalNlCalendarDetailPayrollPeriodStatusEnums.Closed;
                else return NominalNlCalendarDetailPayrollPeriodStatusEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case NominalNlCalendarDetailPayrollPeriodStatusEnums.Open: PayrollPeriodStatus = 0; break;
                    case NominalNlCalendarDetailPayrollPeriodStatusEnums.Blocked: PayrollPeriodStatus = 1; break;
                    case NominalNlCalendarDetailPayrollPeriodStatusEnums.Closed: PayrollPeriodStatus = 2; break;
                }
            }
        }
		
		/// <summary>
		/// Text for PayrollPeriodStatus. Values outside 0 to 2 give an empty string.
		/// </summary>
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "Payroll Period Status")]
        public virtual string PayrollPeriodStatusDisplayText
        {
            get
            {
                if (this.PayrollPeriodStatus == 0) return "Open";
                else if (this.PayrollPeriodStatus == 1) return "Blocked";
                else if (this.PayrollPeriodStatus == 2) return "Closed";
				else return "";
            }
        }
		#endregion


		#region FaPeriodStatusEnum

		/// <summary>
		/// Applies the three-code mapping to FaPeriodStatus, with the same fall-through to Unknown
		/// for any other value.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "FA Period Status")]
        public NominalNlCalendarDetailFaPeriodStatusEnums FaPeriodStatusEnum
        {
            get
            {
            if (this.FaPeriodStatus == 0) return NominalNlCalendarDetailFaPeriodStatusEnums.Open;
            else if (this.FaPeriodStatus == 1) return NominalNlCalendarDetailFaPeriodStatusEnums.Blocked;
            else if (this.FaPeriodStatus == 2) return NominalNlCalendarDetailFaPeriodStatusEnums.Closed;
                else return NominalNlCalendarDetailFaPeriodStatusEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case NominalNlCalendarDetailFaPeriodStatusEnums.Open: FaPeriodStatus = 0; break;
                    case NominalNlCalendarDetailFaPeriodStatusEnums.Blocked: FaPeriodStatus = 1; break;
                    case NominalNlCalendarDetailFaPeriodStatusEnums.Closed: FaPeriodStatus = 2; break;
                }
            }
        }
		
		/// <summary>
		/// Text for FaPeriodStatus. It returns an empty string for any value outside 0 to 2.
		/// </summary>
		[Computed]
		[System.ComponentModel.DataAnnotations.Display(Name = "FA Period Status")]
        public virtual string FaPeriodStatusDisplayText
        {
            get
            {
                if (this.FaPeriodStatus == 0) return "Open";
                else if (this.FaPeriodStatus == 1) return "Blocked";
                else if (this.FaPeriodStatus == 2) return "Closed";
				else return "";
            }
        }
		#endregion

		#endregion //PROPERTIES

		/// <summary>
		/// Lists the 19 columns the copy request can select, in alphabetical order. RecordId,
		/// RecordCreationDate and RecordLastModifiedDate are not listed, so they can never be
		/// copied. A new mapped property needs both a member here and a matching line in Into
		/// before it can be copied.
		/// </summary>
		public enum Fields
		{
		    AmendmentDate
		    , AmendmentTime
		    , AmendmentUser
		    , CreationDate
		    , CreationTime
		    , CreationUser
		    , FaPeriodStatus
		    , Memo
		    , NominalLedgerPeriodStatus
		    , PayrollPeriodStatus
		    , PeriodDescription
		    , PeriodEndDate
		    , PeriodNumber
		    , PeriodStartDate
		    , PurchaseLedgerPeriodStatus
		    , RecordStatus
		    , SalesLedgerPeriodStatus
		    , StockPeriodStatus
		    , Year
		}

	  /// <summary>
      /// Encapsulates the required steps to create a copy of this row into the passed entity name. The destination can be filtered by passing a list of fields to be included or excluded. 
      /// </summary>
      public class NominalCalendarDetailCopyRecordRequest
      {
         /// <summary>
         /// An empty list means no inclusion filter, so every listed field is eligible. Once
         /// WithFields has run, only the fields it named remain eligible.
         /// </summary>
         private List<NominalCalendarDetail.Fields> IncludedFields { get; set; } = new List<NominalCalendarDetail.Fields>();
         private List<NominalCalendarDetail.Fields> ExcludedFields { get; set; } = new List<NominalCalendarDetail.Fields>();
         /// <summary>
         /// The source record whose values are read, fixed by the constructor. Its ParentContext
         /// also decides how AsNominalCalendarDetail builds the target.
         /// </summary>
         private NominalCalendarDetail ParentEntity { get; set; }
         private NominalCalendarDetail TemplateSalesAccount { get; set; }

         /// <summary>
         /// Keeps a reference to the live source record, not a snapshot. Changes made to the source
         /// before Into runs are therefore the values that get copied.
         /// </summary>
         public NominalCalendarDetailCopyRecordRequest(NominalCalendarDetail entity)
         {
            ParentEntity = entity;
         }
		 
         /// <summary>
         /// The first parameter is required, so at least one field is always named. Each call
         /// replaces the previous inclusion list instead of adding to it: WithFields(Year) followed
         /// by WithFields(Memo) leaves only Memo.
         /// </summary>
         public NominalCalendarDetail.NominalCalendarDetailCopyRecordRequest WithFields(NominalCalendarDetail.Fields field, params NominalCalendarDetail.Fields[] fields)
         {
            // Order does not matter because Into checks membership only. The appended first
            // argument ends up last, and duplicates are harmless.
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);
            return this;
         }

         /// <summary>
         /// Also replaces any earlier exclusion list rather than extending it. Exclusion wins over
         /// inclusion: WithFields(Year, PeriodNumber).ExceptFields(PeriodNumber) copies only Year.
         /// </summary>
         public NominalCalendarDetail.NominalCalendarDetailCopyRecordRequest ExceptFields(NominalCalendarDetail.Fields field, params NominalCalendarDetail.Fields[] fields)
         {
            ExcludedFields = fields.ToList();
            ExcludedFields.Add(field);
            return this;
         }

         /// <summary>
         /// Each line tests the exclusion list first, then copies if no inclusion list exists or
         /// the field is in it. The copied values are strings, decimals, a short and DateTime?
         /// values, so the target shares no mutable state with the source. A null template throws
         /// at the first assignment that runs, and if every field is filtered out nothing is
         /// touched at all.
         /// </summary>
         public void Into(NominalCalendarDetail template)
         {  
			// The pattern is the same on every line: skip if excluded; otherwise copy when
			// IncludedFields is empty or contains the field.
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.FaPeriodStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.FaPeriodStatus))) template.FaPeriodStatus = ParentEntity.FaPeriodStatus;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.Memo))) template.Memo = ParentEntity.Memo;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.NominalLedgerPeriodStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.NominalLedgerPeriodStatus))) template.NominalLedgerPeriodStatus = ParentEntity.NominalLedgerPeriodStatus;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.PayrollPeriodStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.PayrollPeriodStatus))) template.PayrollPeriodStatus = ParentEntity.PayrollPeriodStatus;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.PeriodDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.PeriodDescription))) template.PeriodDescription = ParentEntity.PeriodDescription;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.PeriodEndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.PeriodEndDate))) template.PeriodEndDate = ParentEntity.PeriodEndDate;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.PeriodNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.PeriodNumber))) template.PeriodNumber = ParentEntity.PeriodNumber;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.PeriodStartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.PeriodStartDate))) template.PeriodStartDate = ParentEntity.PeriodStartDate;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.PurchaseLedgerPeriodStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.PurchaseLedgerPeriodStatus))) template.PurchaseLedgerPeriodStatus = ParentEntity.PurchaseLedgerPeriodStatus;
			// Copies the raw short code, not RecordStatusType, so a Transaction status or an
			// unknown code carries over exactly.
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.SalesLedgerPeriodStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.SalesLedgerPeriodStatus))) template.SalesLedgerPeriodStatus = ParentEntity.SalesLedgerPeriodStatus;
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.StockPeriodStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.StockPeriodStatus))) template.StockPeriodStatus = ParentEntity.StockPeriodStatus;
			// The last of the 19 checks. The target's RecordId and record dates are never written
			// here, so a copy keeps whatever identity and timestamps the target already had.
			if(!ExcludedFields.Contains(NominalCalendarDetail.Fields.Year) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalCalendarDetail.Fields.Year))) template.Year = ParentEntity.Year;

		 }
			
		 /// <summary>
		 /// Builds a fresh target and fills it through Into, so the same field filters apply.
		 /// </summary>
		 public NominalCalendarDetail AsNominalCalendarDetail()
         {
			NominalCalendarDetail template;
			// With a context, the new record comes from the context's own factory. The cast throws
			// InvalidCastException if ParentContext is some other type. Without a context, the
			// bare constructor is used, which leaves strings not covered by the copy as null and
			// gives no new record ID.
			if(ParentEntity.ParentContext != null) template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalCalendarDetail(false, true); 
			else template = new NominalCalendarDetail();
            // The target is fully built before any values arrive. A field filtered out therefore
            // keeps whatever value the target was created with, and that value differs between the
            // two construction paths.
            Into(template);
            return template;
         }
	  }
	}

}
