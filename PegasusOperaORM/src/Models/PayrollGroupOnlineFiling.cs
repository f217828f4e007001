/*
 * Maps one row of the "wgonf" table onto an entity that holds a payroll group's online filing
 * state: a status, date, time and period for each submission kind, plus a late-PAYE reason code
 * and prior-year FPS details. The constructor that takes a context can fill defaults through
 * SetDefaultValues and assign a fresh RecordId through SetNewRecordId; the two steps are
 * independent. CopyRecord starts a fluent request in which WithFields and ExceptFields pick
 * members of Fields, and Into or AsPayrollGroupOnlineFiling then copies the chosen properties onto
 * another instance. The computed properties keep no state of their own: they read and write the
 * stored state and late-reason columns on each access.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using DelegateDecompiler;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// The table name here must match the literal returned by both GetTableName and
	/// GetDatabaseTableName, so a rename has to change all three places.
	/// </summary>
	[Table("wgonf")]
	[DebuggerDisplay("PayrollGroupOnlineFiling [PayrollGroupCode={PayrollGroupCode}]")]
	public class PayrollGroupOnlineFiling : CoreModelClass
	{
		public override string GetTableName()
		{
			return "wgonf";
		}

		public static string GetDatabaseTableName()
		{
			return "wgonf";
		}

		/// <summary>
		/// Each member names one copyable property, and Into tests every member by hand, so a new
		/// copyable column needs both a member here and a matching line in Into. RecordId,
		/// RecordCreationDate and RecordLastModifiedDate have no member, so a copy never carries
		/// them and the target keeps its own values.
		/// </summary>
		public enum Fields 
		{
			EasDate,
			EasPeriod,
			EasStatus,
			EasTime,
			FirstFpsDate,
			FirstFpsStatus,
			FirstFpsTime,
			FpsDate,
			FpsPeriod,
			FpsStatus,
			FpsTime,
			LatePayeReason,
			NvrDate,
			NvrPeriod,
			NvrStatus,
			NvrTime,
			PayrollGroupCode,
			PriorYearFpsDate,
			PriorYearFpsTaxYear,
			PriorYearFpsTime,
			RecordStatus,
		}

		// Default Constructor
		public PayrollGroupOnlineFiling () : base()
		{
		}

		/// <summary>
		/// This constructor is used to setup defaults to prepare the record for editing
		/// within a form.
		/// </summary>
		public PayrollGroupOnlineFiling (CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// The flags act independently: passing false for setDefaultValues and true for
			// setRecordNewId gives a record with a new id whose strings stay null and whose
			// decimals stay 0.
			ParentContext = parentContext;
			if (setDefaultValues) SetDefaultValues();			
			if (setRecordNewId) SetNewRecordId();		
		}
		
		/// <summary>
		/// To be used with property GetDefaultValues() as an extended method to support updateonsave
		/// </summary>
		public void SetDefaultValues ()
		{
			// Strings start as "" rather than null because the late-reason getters call Trim on
			// LatePayeReason; with this default they read the value as blank and report
			// NotApplicable. Decimal statuses and periods keep 0, and the nullable dates stay
			// null.
			PayrollGroupCode = "";
			FirstFpsTime = "";
			FpsTime = "";
			EasTime = "";
			NvrTime = "";
			LatePayeReason = "";
			PriorYearFpsTaxYear = "";
			PriorYearFpsTime = "";
			// Both audit dates get the same base-class Now() source, and neither date is copied by
			// Into.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// A value of 1 reads back as RecordStatusTypes.Active through RecordStatusType.
			RecordStatus = 1;			
		}		
		
		/// <summary>
		/// To be used with property GetRecordKeys() as an extended method to support updateonsave
		/// </summary>		
		public void SetNewRecordId ()
		{
			// The id comes from the base class's NewId, and this is the only place in this class
			// that assigns RecordId.
			RecordId = NewId();
		}

		
		/// <summary>
		/// Only the source is captured here; nothing is copied until Into or
		/// AsPayrollGroupOnlineFiling is called on the returned request, so later changes to this
		/// entity before that call are still picked up.
		/// </summary>
		public PayrollGroupOnlineFilingCopyRecordRequest CopyRecord()
		{
			return new PayrollGroupOnlineFilingCopyRecordRequest(this);
		}
			
		public class PayrollGroupOnlineFilingCopyRecordRequest
		{  
			/// <summary>
			/// Source record whose current property values are read at copy time.
			/// </summary>
			private PayrollGroupOnlineFiling ParentEntity { get; set; }
			private PayrollGroupOnlineFiling TemplateSalesAccount { get; set; }
			/// <summary>
			/// Both lists start empty, and an empty inclusion list means "copy every field" in
			/// Into.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
			
			public PayrollGroupOnlineFilingCopyRecordRequest(PayrollGroupOnlineFiling entity)
			{
				ParentEntity = entity;
			}
			
			/// <summary>
			/// Each call replaces the earlier inclusion list instead of adding to it. For example,
			/// WithFields(FpsDate, FpsTime) yields the list [FpsTime, FpsDate]; order is irrelevant
			/// because Into only uses Contains. The required first parameter guarantees the list is
			/// never empty after a call.
			/// </summary>
			public PayrollGroupOnlineFilingCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}
			
			/// <summary>
			/// This works like WithFields and also replaces any earlier exclusion list. Exclusion
			/// wins in Into: a field that is both included and excluded is not copied.
			/// </summary>
			public PayrollGroupOnlineFilingCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Each line copies one property when it is not excluded and either no inclusion list
			/// was given or the field is listed. Example: WithFields(FpsStatus,
			/// EasStatus).ExceptFields(EasStatus) copies FpsStatus alone. Properties that are not
			/// copied keep whatever the target already holds, and the copy is plain property
			/// assignment.
			/// </summary>
			public void Into(PayrollGroupOnlineFiling template)
			{
				// The checks follow the alphabetical order of the Fields enum, not the column
				// order of the class, which makes it easier to see that a field is missing.
				if (!ExcludedFields.Contains(Fields.EasDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EasDate))) template.EasDate = ParentEntity.EasDate;
				if (!ExcludedFields.Contains(Fields.EasPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EasPeriod))) template.EasPeriod = ParentEntity.EasPeriod;
				if (!ExcludedFields.Contains(Fields.EasStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EasStatus))) template.EasStatus = ParentEntity.EasStatus;
				if (!ExcludedFields.Contains(Fields.EasTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EasTime))) template.EasTime = ParentEntity.EasTime;
				if (!ExcludedFields.Contains(Fields.FirstFpsDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FirstFpsDate))) template.FirstFpsDate = ParentEntity.FirstFpsDate;
				if (!ExcludedFields.Contains(Fields.FirstFpsStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FirstFpsStatus))) template.FirstFpsStatus = ParentEntity.FirstFpsStatus;
				if (!ExcludedFields.Contains(Fields.FirstFpsTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FirstFpsTime))) template.FirstFpsTime = ParentEntity.FirstFpsTime;
				if (!ExcludedFields.Contains(Fields.FpsDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FpsDate))) template.FpsDate = ParentEntity.FpsDate;
				if (!ExcludedFields.Contains(Fields.FpsPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FpsPeriod))) template.FpsPeriod = ParentEntity.FpsPeriod;
				if (!ExcludedFields.Contains(Fields.FpsStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FpsStatus))) template.FpsStatus = ParentEntity.FpsStatus;
				if (!ExcludedFields.Contains(Fields.FpsTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FpsTime))) template.FpsTime = ParentEntity.FpsTime;
				if (!ExcludedFields.Contains(Fields.LatePayeReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LatePayeReason))) template.LatePayeReason = ParentEntity.LatePayeReason;
				if (!ExcludedFields.Contains(Fields.NvrDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NvrDate))) template.NvrDate = ParentEntity.NvrDate;
				if (!ExcludedFields.Contains(Fields.NvrPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NvrPeriod))) template.NvrPeriod = ParentEntity.NvrPeriod;
				if (!ExcludedFields.Contains(Fields.NvrStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NvrStatus))) template.NvrStatus = ParentEntity.NvrStatus;
				if (!ExcludedFields.Contains(Fields.NvrTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NvrTime))) template.NvrTime = ParentEntity.NvrTime;
				// The group code is copied like any other field, so the target ends up with the
				// same group code unless PayrollGroupCode is excluded or left out of an inclusion
				// list.
				if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode))) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
				if (!ExcludedFields.Contains(Fields.PriorYearFpsDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriorYearFpsDate))) template.PriorYearFpsDate = ParentEntity.PriorYearFpsDate;
				if (!ExcludedFields.Contains(Fields.PriorYearFpsTaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriorYearFpsTaxYear))) template.PriorYearFpsTaxYear = ParentEntity.PriorYearFpsTaxYear;
				if (!ExcludedFields.Contains(Fields.PriorYearFpsTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriorYearFpsTime))) template.PriorYearFpsTime = ParentEntity.PriorYearFpsTime;
				// The raw state value is copied, so the target's RecordStatusType follows the
				// source's.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
			}

			/// <summary>
			/// Builds a new target and copies the selected fields into it in a single step.
			/// </summary>
			public PayrollGroupOnlineFiling AsPayrollGroupOnlineFiling()
			{
				// When the source has a parent context, the target comes from that context's
				// GetNewPayrollGroupOnlineFiling with false and true. Otherwise the parameterless
				// constructor runs, which sets neither defaults nor an id. On that path any field
				// the copy skips keeps its type default, such as a null string.
				var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollGroupOnlineFiling(false, true) : new PayrollGroupOnlineFiling();
				Into(entity);
				return entity;
			}
		}		
		
		/// <summary>
		/// Each mapped property is paired with a NotMapped property named after its raw column and
		/// marked Obsolete with error set to true, so code that uses the raw column name fails to
		/// compile and points to the mapped name instead.
		/// </summary>
		[Column("wgo_group")]
		[Display(Name = "Group Code")]
		public virtual System.String PayrollGroupCode {get; set;} // Payroll group code
		[NotMapped]
		[Obsolete("Use property 'PayrollGroupCode' instead.", true)]
		public virtual System.String _wgo_group {get; set;}
		
		/// <summary>
		/// The Range check applies only when DataAnnotations validation runs; the setter accepts
		/// any decimal. For example, 100 or -10 can be stored but fails validation, while -9 and 99
		/// pass.
		/// </summary>
		[Column("wgo_fpsst")]
		[Display(Name = "FPS Status")]
		[Range (typeof (System.Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual System.Decimal FpsStatus {get; set;} // Last FPS status
		[NotMapped]
		[Obsolete("Use property 'FpsStatus' instead.", true)]
		public virtual System.Decimal _wgo_fpsst {get; set;}
		
		/// <summary>
		/// Dates are stored as nullable DateTime and the matching times as separate strings, so a
		/// date and its time are read and written independently.
		/// </summary>
		[Column("wgo_1fpsd")]
		[Display(Name = "1st FPS Date")]
		public virtual System.DateTime? FirstFpsDate {get; set;} // FPS date
		[NotMapped]
		[Obsolete("Use property 'FirstFpsDate' instead.", true)]
		public virtual System.DateTime? _wgo_1fpsd {get; set;}
		
		[Column("wgo_1fpst")]
		[Display(Name = "1st FPS Time")]
		public virtual System.String FirstFpsTime {get; set;} // FPS time
		[NotMapped]
		[Obsolete("Use property 'FirstFpsTime' instead.", true)]
		public virtual System.String _wgo_1fpst {get; set;}
		
		[Column("wgo_fpsd")]
		[Display(Name = "FPS Date")]
		public virtual System.DateTime? FpsDate {get; set;} // FPS date
		[NotMapped]
		[Obsolete("Use property 'FpsDate' instead.", true)]
		public virtual System.DateTime? _wgo_fpsd {get; set;}
		
		[Column("wgo_fpst")]
		[Display(Name = "FPS Time")]
		public virtual System.String FpsTime {get; set;} // FPS time
		[NotMapped]
		[Obsolete("Use property 'FpsTime' instead.", true)]
		public virtual System.String _wgo_fpst {get; set;}
		
		/// <summary>
		/// Periods share the same -9 to 99 validation range as the statuses.
		/// </summary>
		[Column("wgo_fpsp")]
		[Display(Name = "FPS Period")]
		[Range (typeof (System.Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual System.Decimal FpsPeriod {get; set;} // FPS period
		[NotMapped]
		[Obsolete("Use property 'FpsPeriod' instead.", true)]
		public virtual System.Decimal _wgo_fpsp {get; set;}
		
		[Column("wgo_1fpsst")]
		[Display(Name = "1st FPS Status")]
		[Range (typeof (System.Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual System.Decimal FirstFpsStatus {get; set;} // 1st FPS status
		[NotMapped]
		[Obsolete("Use property 'FirstFpsStatus' instead.", true)]
		public virtual System.Decimal _wgo_1fpsst {get; set;}
		
		[Column("wgo_easst")]
		[Display(Name = "EAS Status")]
		[Range (typeof (System.Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual System.Decimal EasStatus {get; set;} // EAS submission status
		[NotMapped]
		[Obsolete("Use property 'EasStatus' instead.", true)]
		public virtual System.Decimal _wgo_easst {get; set;}
		
		[Column("wgo_easd")]
		[Display(Name = "EAS Date")]
		public virtual System.DateTime? EasDate {get; set;} // EAS submission date
		[NotMapped]
		[Obsolete("Use property 'EasDate' instead.", true)]
		public virtual System.DateTime? _wgo_easd {get; set;}
		
		[Column("wgo_east")]
		[Display(Name = "EAS Time")]
		public virtual System.String EasTime {get; set;} // EAS submission time
		[NotMapped]
		[Obsolete("Use property 'EasTime' instead.", true)]
		public virtual System.String _wgo_east {get; set;}
		
		[Column("wgo_easp")]
		[Display(Name = "EAS Period")]
		[Range (typeof (System.Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual System.Decimal EasPeriod {get; set;} // EAS period
		[NotMapped]
		[Obsolete("Use property 'EasPeriod' instead.", true)]
		public virtual System.Decimal _wgo_easp {get; set;}
		
		[Column("wgo_nvrst")]
		[Display(Name = "NVR Status")]
		[Range (typeof (System.Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual System.Decimal NvrStatus {get; set;} // NVR submission status
		[NotMapped]
		[Obsolete("Use property 'NvrStatus' instead.", true)]
		public virtual System.Decimal _wgo_nvrst {get; set;}
		
		[Column("wgo_nvrd")]
		[Display(Name = "NVR Date")]
		public virtual System.DateTime? NvrDate {get; set;} // NVR submission date
		[NotMapped]
		[Obsolete("Use property 'NvrDate' instead.", true)]
		public virtual System.DateTime? _wgo_nvrd {get; set;}
		
		[Column("wgo_nvrt")]
		[Display(Name = "NVR Time")]
		public virtual System.String NvrTime {get; set;} // NVR submission time
		[NotMapped]
		[Obsolete("Use property 'NvrTime' instead.", true)]
		public virtual System.String _wgo_nvrt {get; set;}
		
		[Column("wgo_nvrp")]
		[Display(Name = "NVR Period")]
		[Range (typeof (System.Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual System.Decimal NvrPeriod {get; set;} // NVR period
		[NotMapped]
		[Obsolete("Use property 'NvrPeriod' instead.", true)]
		public virtual System.Decimal _wgo_nvrp {get; set;}
		
		/// <summary>
		/// The stored value is a single-letter code, or blank, that the two computed late-reason
		/// properties translate.
		/// </summary>
		[Column("wgo_latersn")]
		[Display(Name = "Late PAYE Reason")]
		public virtual System.String LatePayeReason {get; set;} // Reason for being late
		[NotMapped]
		[Obsolete("Use property 'LatePayeReason' instead.", true)]
		public virtual System.String _wgo_latersn {get; set;}
		
		/// <summary>
		/// The tax year is held as a string, not a number, and SetDefaultValues starts it as "".
		/// </summary>
		[Column("wgo_prfpsy")]
		[Display(Name = "Prior year FPS tax year")]
		public virtual System.String PriorYearFpsTaxYear {get; set;} // Prior year FPS tax year
		[NotMapped]
		[Obsolete("Use property 'PriorYearFpsTaxYear' instead.", true)]
		public virtual System.String _wgo_prfpsy {get; set;}
		
		[Column("wgo_prfpsd")]
		[Display(Name = "Prior year FPS date")]
		public virtual System.DateTime? PriorYearFpsDate {get; set;} // Last FPS date
		[NotMapped]
		[Obsolete("Use property 'PriorYearFpsDate' instead.", true)]
		public virtual System.DateTime? _wgo_prfpsd {get; set;}
		
		[Column("wgo_prfpst")]
		[Display(Name = "Prior year FPS time")]
		public virtual System.String PriorYearFpsTime {get; set;} // Last FPS time
		[NotMapped]
		[Obsolete("Use property 'PriorYearFpsTime' instead.", true)]
		public virtual System.String _wgo_prfpst {get; set;}
		
		/// <summary>
		/// The required-date check depends on a value being set; SetDefaultValues supplies one, but
		/// the parameterless constructor does not.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired (ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordCreationDate {get; set;}
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual System.DateTime _datecreated {get; set;}
		
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired (ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordLastModifiedDate {get; set;}
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual System.DateTime _datemodified {get; set;}
		
		/// <summary>
		/// This holds the raw small-integer state that RecordStatusType translates to and from.
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired (ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual System.Int16 RecordStatus {get; set;} // Accountancy Cloud data field
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual System.Int16 _state {get; set;}
		
		/// <summary>
		/// This property is used to deal with the raw data stored within the state field.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			// The getter maps 1 to Active, 2 to Deleted and 3 to Transaction; any other value,
			// such as 0 on a record built without defaults, reads as UnknownType.
			get
			{
				var valueActive = (short)1;
				var valueDeleted = (short)2;
				var valueTransaction = (short)3;
				
				if (RecordStatus == valueActive)
					return RecordStatusTypes.Active;
				else if (RecordStatus == valueDeleted)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == valueTransaction)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			set
			{				
				// Only Active and Deleted write a value. Assigning Transaction or UnknownType
				// leaves RecordStatus unchanged, so reading back returns the earlier status.
				switch(value)
				{
					case RecordStatusTypes.Active:
						RecordStatus = (short)1;
						break;
					case RecordStatusTypes.Deleted:
						RecordStatus = (short)2;
						break;
				}			
			}
		}


		/// <summary>
		/// The stored code is trimmed before it is compared, and the comparison is case-sensitive.
		/// For example, " G " gives "Reasonable excuse", but "g" matches no branch and returns "".
		/// A blank code returns " Not Applicable", including its leading space.
		/// </summary>
		[Computed]
        [Display(Name = "Late PAYE Reason")]
        public virtual string LatePayeReasonDisplayText
        {
            get
            {
                if (this.LatePayeReason.Trim() == "")
                    return " Not Applicable";
                else if (this.LatePayeReason.Trim() == "A")
                    return "Notional payment (to expat)";
                else if (this.LatePayeReason.Trim() == "B")
                    return "Notional payment (security)";
                else if (this.LatePayeReason.Trim() == "C")
                    return "Notional payment (other)";
                else if (this.LatePayeReason.Trim() == "D")
                    return "Paym Class 1 NIC but P11D/P9D tax";
                else if (this.LatePayeReason.Trim() == "E")
                    return "No req. for ded. work. Sheet";
                else if (this.LatePayeReason.Trim() == "F")
                    return "Impractical to report on the day";
                else if (this.LatePayeReason.Trim() == "G")
                    return "Reasonable excuse";
                else if (this.LatePayeReason.Trim() == "H")
                    return "Correction to earlier submission";
                else
                    return "";
            }
        }



		
		/// <summary>
		/// This follows the same branches as LatePayeReasonDisplayText but returns enum members,
		/// and any unlisted code maps to Unknown. A maintainer adding a reason code should update
		/// both getters and the setter together.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "Late PAYE Reason")]
		public PayrollGroupOnlineFilingLatePayeReasonEnums LatePayeReasonEnum
		{
			get
			{
				if (this.LatePayeReason.Trim() == "")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.NotApplicable;
				else if (this.LatePayeReason.Trim() == "A")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.NotionalPaymentToExpat;
				else if (this.LatePayeReason.Trim() == "B")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.NotionalPaymentSecurity;
				else if (this.LatePayeReason.Trim() == "C")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.NotionalPaymentOther;
				else if (this.LatePayeReason.Trim() == "D")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.PaymClass1NICButP11DP9DTax;
				else if (this.LatePayeReason.Trim() == "E")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.NoReqForDedWorkSheet;
				else if (this.LatePayeReason.Trim() == "F")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.ImpracticalToReportOnTheDay;
				else if (this.LatePayeReason.Trim() == "G")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.ReasonableExcuse;
				else if (this.LatePayeReason.Trim() == "H")
					return PayrollGroupOnlineFilingLatePayeReasonEnums.CorrectionToEarlierSubmission;
				else
					return PayrollGroupOnlineFilingLatePayeReasonEnums.Unknown;
			}
			// Each reason writes its single-letter code, so the getter reads it back unchanged.
			// For example, setting ReasonableExcuse stores "G", which reads as ReasonableExcuse.
			// Unknown has no case, so assigning it leaves LatePayeReason as it was.
			set
			{
				switch (value)
				{
					// NotApplicable stores "", which both getters treat as the blank case.
					case PayrollGroupOnlineFilingLatePayeReasonEnums.NotApplicable:
						this.LatePayeReason = "";
						break;
					case PayrollGroupOnlineFilingLatePayeReasonEnums.NotionalPaymentToExpat:
						this.LatePayeReason = "A";
						break;
					case PayrollGroupOnlineFilingLatePayeReasonEnums.NotionalPaymentSecurity:
						this.LatePayeReason = "B";
						break;
					case PayrollGroupOnlineFilingLatePayeReasonEnums.NotionalPaymentOther:
						this.LatePayeReason = "C";
						break;
					case PayrollGroupOnlineFilingLatePayeReasonEnums.PaymClass1NICButP11DP9DTax:
						this.LatePayeReason = "D";
						break;
					case PayrollGroupOnlineFilingLatePayeReasonEnums.NoReqForDedWorkSheet:
						this.LatePayeReason = "E";
						break;
					case PayrollGroupOnlineFilingLatePayeReasonEnums.ImpracticalToReportOnTheDay:
						this.LatePayeReason = "F";
						break;
					case PayrollGroupOnlineFilingLatePayeReasonEnums.ReasonableExcuse:
						this.LatePayeReason = "G";
						break;
					case PayrollGroupOnlineFilingLatePayeReasonEnums.CorrectionToEarlierSubmission:
						this.LatePayeReason = "H";
						break;
				}
			}
		}

		
	}
}
