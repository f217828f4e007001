/*
 * Maps one row of the wesspt table, holding an employee reference, a sickness date, a
 * qualifying-day indicator, a daily rate and pay details, and adds helpers for creating, copying
 * and reading those rows. A new record is prepared through the three-argument constructor, which
 * sets the parent context, then optional defaults, then an optional new id. Copying runs through a
 * fluent request: CopyRecord, then optionally WithFields or ExceptFields, then Into or
 * AsPayrollSspEmpDailyDetail. Computed properties turn the stored short status and single-letter
 * indicator into enums and display text. The underscore-named twins only turn old column-name
 * usage into compile errors.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The table name here must stay identical to the string returned by GetDatabaseTableName,
	/// because the attribute drives the column mapping while the method serves code that asks the
	/// instance or the type for its table.
	/// </summary>
	[Table("wesspt")]
	public class PayrollSspEmpDailyDetail : CoreModelClass
	{
		#region DefaultsAndCopyFunctions
		/// <summary>
		/// Delegates to the static method so instance and static callers read one shared constant.
		/// </summary>
		public override string GetTableName()
		{
			return GetDatabaseTableName();
		}
		/// <summary>
		/// Static so callers can get the table name without creating an entity.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "wesspt";
		}
		/// <summary>
		/// Leaves every property at its CLR default: strings null, dates unset and RecordStatus 0,
		/// which RecordStatusType reports as UnknownType.
		/// </summary>
		public PayrollSspEmpDailyDetail() { }
		/// <summary>
		/// Sets ParentContext first so later steps and AsPayrollSspEmpDailyDetail can reach the
		/// owning CompanyDatabase; defaults are applied before the id, and passing false for both
		/// gives an empty entity attached to the context.
		/// </summary>
		public PayrollSspEmpDailyDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			if (setDefaultValues)
				SetDefaultValues();
			if (setRecordNewId)
				SetNewRecordId();
		}
		/// <summary>
		/// Gives every text column an empty string instead of null, stamps both record dates with
		/// the same Now() source, and sets RecordStatus to 1, which RecordStatusType reads as
		/// Active. Nullable dates, decimals, flags and ParentId are left untouched.
		/// </summary>
		public void SetDefaultValues()
		{
			EmployeeReference = "";
			PayrollGroupCode = "";
			QualifyingIndicator = "";
			Comment = "";
			CreationTime = "";
			CreationUser = "";
			AmendmentTime = "";
			AmendmentUser = "";
			Memo = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}
		/// <summary>
		/// Overwrites any existing RecordId, so calling it on a loaded record gives that object a
		/// new identity.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		/// <summary>
		/// Returns a fresh request bound to this record; nothing is copied until Into or
		/// AsPayrollSspEmpDailyDetail runs.
		/// </summary>
		public PayrollSspEmpDailyDetailCopyRecordRequest CopyRecord()
		{
			return new PayrollSspEmpDailyDetailCopyRecordRequest(this);
		}
		/// <summary>
		/// Builds a field-filtered copy. Exclusion always wins over inclusion, and an empty include
		/// list means every field in Fields.
		/// </summary>
		public class PayrollSspEmpDailyDetailCopyRecordRequest
		{
			/// <summary>
			/// The source record. Its values are read when Into runs, not when the request is
			/// built, so edits made in between are carried over.
			/// </summary>
			private PayrollSspEmpDailyDetail ParentEntity { get; set; }
			private PayrollSspEmpDailyDetail TemplateSalesAccount { get; set; }
			/// <summary>
			/// Starts empty, which Into treats as include everything.
			/// </summary>
			private List<PayrollSspEmpDailyDetail.Fields> IncludedFields { get; set; } = new List<PayrollSspEmpDailyDetail.Fields>();
			private List<PayrollSspEmpDailyDetail.Fields> ExcludedFields { get; set; } = new List<PayrollSspEmpDailyDetail.Fields>();
			public PayrollSspEmpDailyDetailCopyRecordRequest(PayrollSspEmpDailyDetail entity)
			{
				ParentEntity = entity;
			}
			/// <summary>
			/// Replaces any earlier include list instead of adding to it. The required first
			/// argument guarantees the list is never empty after this call. For example,
			/// WithFields(Memo, Comment) yields the list [Comment, Memo].
			/// </summary>
			public PayrollSspEmpDailyDetailCopyRecordRequest WithFields(PayrollSspEmpDailyDetail.Fields field, params PayrollSspEmpDailyDetail.Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}
			/// <summary>
			/// Also replaces the previous exclude list. Combined with WithFields(Memo, Comment), a
			/// call to ExceptFields(Comment) leaves Memo as the only field copied.
			/// </summary>
			public PayrollSspEmpDailyDetailCopyRecordRequest ExceptFields(PayrollSspEmpDailyDetail.Fields field, params PayrollSspEmpDailyDetail.Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}
			/// <summary>
			/// Copies into an existing target, so fields that are filtered out keep the target's
			/// current values. Only members of the Fields enum are considered, so RecordId,
			/// RecordCreationDate, RecordLastModifiedDate and the navigation properties are never
			/// copied.
			/// </summary>
			public void Into(PayrollSspEmpDailyDetail template)
			{
				// Each block applies the same test: the field is skipped if it is excluded, and
				// otherwise copied when the include list is empty or names that field.
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.AmendmentDate)))
					template.AmendmentDate = ParentEntity.AmendmentDate;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.AmendmentTime)))
					template.AmendmentTime = ParentEntity.AmendmentTime;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.AmendmentUser)))
					template.AmendmentUser = ParentEntity.AmendmentUser;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.Comment)))
					template.Comment = ParentEntity.Comment;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.Committed) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.Committed)))
					template.Committed = ParentEntity.Committed;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.CreationDate)))
					template.CreationDate = ParentEntity.CreationDate;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.CreationTime)))
					template.CreationTime = ParentEntity.CreationTime;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.CreationUser)))
					template.CreationUser = ParentEntity.CreationUser;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.EmployeeReference)))
					template.EmployeeReference = ParentEntity.EmployeeReference;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.Memo)))
					template.Memo = ParentEntity.Memo;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.ParentId) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.ParentId)))
					template.ParentId = ParentEntity.ParentId;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.PayDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.PayDate)))
					template.PayDate = ParentEntity.PayDate;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.PayPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.PayPeriod)))
					template.PayPeriod = ParentEntity.PayPeriod;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.PayrollGroupCode)))
					template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.QualifyingDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.QualifyingDays)))
					template.QualifyingDays = ParentEntity.QualifyingDays;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.QualifyingIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.QualifyingIndicator)))
					template.QualifyingIndicator = ParentEntity.QualifyingIndicator;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.SicknessDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.SicknessDate)))
					template.SicknessDate = ParentEntity.SicknessDate;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.SspDailyRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.SspDailyRate)))
					template.SspDailyRate = ParentEntity.SspDailyRate;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.WeeksPropPaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.WeeksPropPaid)))
					template.WeeksPropPaid = ParentEntity.WeeksPropPaid;
				if (!ExcludedFields.Contains(PayrollSspEmpDailyDetail.Fields.WithholdSsp) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollSspEmpDailyDetail.Fields.WithholdSsp)))
					template.WithholdSsp = ParentEntity.WithholdSsp;
			}
			/// <summary>
			/// Creates the target through the parent context when one is set, so the copy is
			/// attached the same way other new records from that context are. Without a context it
			/// gets a bare instance with no defaults and no new id.
			/// </summary>
			public PayrollSspEmpDailyDetail AsPayrollSspEmpDailyDetail()
			{
				// The cast requires ParentContext to be a CompanyDatabase; any other context type
				// throws an InvalidCastException here.
				PayrollSspEmpDailyDetail template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollSspEmpDailyDetail(false, true) : new PayrollSspEmpDailyDetail();
				// Copied fields overwrite whatever the new instance started with, while fields
				// outside Fields keep the values the new instance was given.
				Into(template);
				return template;
			}
		}
		/// <summary>
		/// Lists exactly the properties the copy request can transfer; a new column only becomes
		/// copyable once it is added both here and in Into.
		/// </summary>
		public enum Fields
		{
			AmendmentDate,
			AmendmentTime,
			AmendmentUser,
			Comment,
			Committed,
			CreationDate,
			CreationTime,
			CreationUser,
			EmployeeReference,
			Memo,
			ParentId,
			PayDate,
			PayPeriod,
			PayrollGroupCode,
			QualifyingDays,
			QualifyingIndicator,
			RecordStatus,
			SicknessDate,
			SspDailyRate,
			WeeksPropPaid,
			WithholdSsp,
		}
		#endregion
		#region Basic Fields

		//Property: EmployeeReference - COLUMN NAME: wi_ref - Text
		[Column("wi_ref")]
		[Display(Name="Employee Reference")]
		[OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		virtual public string EmployeeReference { get; set; }
		/// <summary>
		/// Each NotMapped, error-level Obsolete twin makes any use of the raw column name fail at
		/// compile time and points to the mapped property, without adding a column of its own.
		/// </summary>
		[NotMapped, Obsolete("Use property 'EmployeeReference' instead.",true)]
		virtual public string _wi_ref { get; set; }


		//Property: PayrollGroupCode - COLUMN NAME: wi_group - Text
		[Column("wi_group")]
		[Display(Name="Group Code")]
		virtual public string PayrollGroupCode { get; set; }
		[NotMapped, Obsolete("Use property 'PayrollGroupCode' instead.",true)]
		virtual public string _wi_group { get; set; }


		//Property: ParentId - COLUMN NAME: wi_parntid - Integer
		[Column("wi_parntid")]
		[Display(Name="Parent ID")]
		virtual public int ParentId { get; set; }
		[NotMapped, Obsolete("Use property 'ParentId' instead.",true)]
		virtual public int _wi_parntid { get; set; }


		//Property: SicknessDate - COLUMN NAME: wi_sspdt - Date
		[Column("wi_sspdt")]
		[Display(Name="Sickness Date")]
		virtual public DateTime? SicknessDate { get; set; }
		[NotMapped, Obsolete("Use property 'SicknessDate' instead.",true)]
		virtual public DateTime? _wi_sspdt { get; set; }


		//Property: QualifyingIndicator - COLUMN NAME: wi_sspqual - Text
		[Column("wi_sspqual")]
		[Display(Name="Qualifying Ind.")]
		virtual public string QualifyingIndicator { get; set; }
		[NotMapped, Obsolete("Use property 'QualifyingIndicator' instead.",true)]
		virtual public string _wi_sspqual { get; set; }


		//Property: SspDailyRate - COLUMN NAME: wi_ssprate - Decimal
		[Column("wi_ssprate")]
		[Display(Name="SSP Daily Rate")]
		[Range(typeof(Decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
		virtual public decimal SspDailyRate { get; set; }
		/// <summary>
		/// SspDailyRate is limited by its Range attribute to values from -9999999 to 99999999. That
		/// limit applies only when data-annotation validation runs, not on assignment.
		/// </summary>
		[NotMapped, Obsolete("Use property 'SspDailyRate' instead.",true)]
		virtual public decimal _wi_ssprate { get; set; }


		//Property: PayDate - COLUMN NAME: wi_ssppydt - Date
		[Column("wi_ssppydt")]
		[Display(Name="Pay Date")]
		virtual public DateTime? PayDate { get; set; }
		[NotMapped, Obsolete("Use property 'PayDate' instead.",true)]
		virtual public DateTime? _wi_ssppydt { get; set; }


		//Property: PayPeriod - COLUMN NAME: wi_ssppypd - Decimal
		[Column("wi_ssppypd")]
		[Display(Name="Pay Period")]
		[Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		virtual public decimal PayPeriod { get; set; }
		/// <summary>
		/// PayPeriod accepts only -9 to 99 under validation, so a value such as 100 fails with the
		/// shared out-of-range message.
		/// </summary>
		[NotMapped, Obsolete("Use property 'PayPeriod' instead.",true)]
		virtual public decimal _wi_ssppypd { get; set; }


		//Property: WithholdSsp - COLUMN NAME: wi_sspwthl - Integer
		[Column("wi_sspwthl")]
		[Display(Name="Withhold SSP")]
		virtual public bool WithholdSsp { get; set; }
		[NotMapped, Obsolete("Use property 'WithholdSsp' instead.",true)]
		virtual public bool _wi_sspwthl { get; set; }


		//Property: Committed - COLUMN NAME: wi_sspcomm - Integer
		[Column("wi_sspcomm")]
		[Display(Name="Committed")]
		virtual public bool Committed { get; set; }
		[NotMapped, Obsolete("Use property 'Committed' instead.",true)]
		virtual public bool _wi_sspcomm { get; set; }


		//Property: WeeksPropPaid - COLUMN NAME: wi_sspwks - Decimal
		[Column("wi_sspwks")]
		[Display(Name="Weeks Prop. Paid")]
		[Range(typeof(Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		virtual public decimal WeeksPropPaid { get; set; }
		[NotMapped, Obsolete("Use property 'WeeksPropPaid' instead.",true)]
		virtual public decimal _wi_sspwks { get; set; }


		//Property: QualifyingDays - COLUMN NAME: wi_qdays - Decimal
		[Column("wi_qdays")]
		[Display(Name="Qualifying Days")]
		[Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		virtual public decimal QualifyingDays { get; set; }
		/// <summary>
		/// QualifyingDays is the only decimal whose range starts at 0, so under validation it
		/// accepts 0 through 9 and rejects negatives.
		/// </summary>
		[NotMapped, Obsolete("Use property 'QualifyingDays' instead.",true)]
		virtual public decimal _wi_qdays { get; set; }


		//Property: Comment - COLUMN NAME: wi_sspcmnt - Text
		[Column("wi_sspcmnt")]
		[Display(Name="Comment")]
		virtual public string Comment { get; set; }
		[NotMapped, Obsolete("Use property 'Comment' instead.",true)]
		virtual public string _wi_sspcmnt { get; set; }


		//Property: CreationDate - COLUMN NAME: sq_crdate - Date
		[Column("sq_crdate")]
		[Display(Name="Creation Date")]
		virtual public DateTime? CreationDate { get; set; }
		[NotMapped, Obsolete("Use property 'CreationDate' instead.",true)]
		virtual public DateTime? _sq_crdate { get; set; }


		//Property: CreationTime - COLUMN NAME: sq_crtime - Text
		[Column("sq_crtime")]
		[Display(Name="Creation Time")]
		virtual public string CreationTime { get; set; }
		[NotMapped, Obsolete("Use property 'CreationTime' instead.",true)]
		virtual public string _sq_crtime { get; set; }


		//Property: CreationUser - COLUMN NAME: sq_cruser - Text
		[Column("sq_cruser")]
		[Display(Name="Creation User")]
		virtual public string CreationUser { get; set; }
		[NotMapped, Obsolete("Use property 'CreationUser' instead.",true)]
		virtual public string _sq_cruser { get; set; }


		//Property: AmendmentDate - COLUMN NAME: sq_amdate - Date
		[Column("sq_amdate")]
		[Display(Name="Amendment Date")]
		virtual public DateTime? AmendmentDate { get; set; }
		[NotMapped, Obsolete("Use property 'AmendmentDate' instead.",true)]
		virtual public DateTime? _sq_amdate { get; set; }


		//Property: AmendmentTime - COLUMN NAME: sq_amtime - Text
		[Column("sq_amtime")]
		[Display(Name="Amendment Time")]
		virtual public string AmendmentTime { get; set; }
		[NotMapped, Obsolete("Use property 'AmendmentTime' instead.",true)]
		virtual public string _sq_amtime { get; set; }


		//Property: AmendmentUser - COLUMN NAME: sq_amuser - Text
		[Column("sq_amuser")]
		[Display(Name="Amendment User")]
		virtual public string AmendmentUser { get; set; }
		[NotMapped, Obsolete("Use property 'AmendmentUser' instead.",true)]
		virtual public string _sq_amuser { get; set; }


		//Property: Memo - COLUMN NAME: wi_memo - Text
		[Column("wi_memo")]
		[Display(Name="Memo")]
		virtual public string Memo { get; set; }
		[NotMapped, Obsolete("Use property 'Memo' instead.",true)]
		virtual public string _wi_memo { get; set; }


		//Property: RecordCreationDate - COLUMN NAME: datecreated - Date
		[Column("datecreated")]
		[Display(Name="Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		virtual public DateTime RecordCreationDate { get; set; }
		/// <summary>
		/// RecordCreationDate, RecordLastModifiedDate and RecordStatus carry OperaRequired and are
		/// non-nullable. SetDefaultValues fills all three, but the parameterless constructor leaves
		/// them at their defaults.
		/// </summary>
		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.",true)]
		virtual public DateTime _datecreated { get; set; }


		//Property: RecordLastModifiedDate - COLUMN NAME: datemodified - Date
		[Column("datemodified")]
		[Display(Name="Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		virtual public DateTime RecordLastModifiedDate { get; set; }
		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.",true)]
		virtual public DateTime _datemodified { get; set; }


		//Property: RecordStatus - COLUMN NAME: state - Integer
		[Column("state")]
		[Display(Name="State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		virtual public short RecordStatus { get; set; }
		[NotMapped, Obsolete("Use property 'RecordStatus' instead.",true)]
		virtual public short _state { get; set; }
		#endregion
		#region Relationships

		/// <summary>
		/// Neither navigation property appears in Fields, so copy requests never carry related
		/// records across.
		/// </summary>
		[Display(Name="Absence Record")]
		virtual public PersonnelAbsenceRecord PersonnelAbsenceRecord { get; set; }


		[Display(Name="Employee")]
		virtual public PayrollEmployee Employee { get; set; }
		#endregion
		#region Calculated Fields

		/// <summary>
		/// Marked NotMapped, so it is worked out from RecordStatus on every read and is never
		/// stored.
		/// </summary>
		[NotMapped]
		[Computed]
		public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
		{
			get
			{
				// The codes 1, 2 and 3 are the stored values for Active, Deleted and Transaction,
				// and the setter reuses the first two.
				short _state_Active = 1;
				short _state_Deleted = 2;
				short _state_Transaction = 3;
				// Any other stored value, such as 0 on an entity built with the parameterless
				// constructor, comes back as UnknownType.
				if (RecordStatus == _state_Active)
					return RecordStatusTypes.Active;
				else if (RecordStatus == _state_Deleted)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == _state_Transaction)
					return RecordStatusTypes.Transaction;
				else return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted write a code. Assigning Transaction or UnknownType leaves
			// RecordStatus as it was.
			set
			{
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
		#endregion
		#region EnumFields
		/// <summary>
		/// Gives a typed view of the single-letter QualifyingIndicator column.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name="Qualifying Ind.")]
		public PayrollSspEmpDailyDetailQualifyingIndicatorEnums QualifyingIndicatorEnum
		{
			get
			{
				// Matching is exact and case-sensitive, so "a", a padded "A " or the empty default
				// from SetDefaultValues all return Unknown.
				if (QualifyingIndicator == "A")
					return PayrollSspEmpDailyDetailQualifyingIndicatorEnums.NonPIWDay;
				else if (QualifyingIndicator == "N")
					return PayrollSspEmpDailyDetailQualifyingIndicatorEnums.NonQualifyingDay;
				else if (QualifyingIndicator == "P")
					return PayrollSspEmpDailyDetailQualifyingIndicatorEnums.PaymentCalculatedOrPaid;
				else if (QualifyingIndicator == "S")
					return PayrollSspEmpDailyDetailQualifyingIndicatorEnums.QualifyingDay;
				else if (QualifyingIndicator == "W")
					return PayrollSspEmpDailyDetailQualifyingIndicatorEnums.WaitingDay;
				else if (QualifyingIndicator == "X")
					return PayrollSspEmpDailyDetailQualifyingIndicatorEnums.XDay;
				else
					return PayrollSspEmpDailyDetailQualifyingIndicatorEnums.Unknown;
			}
			set
			{
				// Assigning Unknown matches no case and leaves the stored letter as it was.
				switch (value)
				{
					case PayrollSspEmpDailyDetailQualifyingIndicatorEnums.NonPIWDay:
						QualifyingIndicator = "A";
						break;
					case PayrollSspEmpDailyDetailQualifyingIndicatorEnums.NonQualifyingDay:
						QualifyingIndicator = "N";
						break;
					case PayrollSspEmpDailyDetailQualifyingIndicatorEnums.PaymentCalculatedOrPaid:
						QualifyingIndicator = "P";
						break;
					case PayrollSspEmpDailyDetailQualifyingIndicatorEnums.QualifyingDay:
						QualifyingIndicator = "S";
						break;
					case PayrollSspEmpDailyDetailQualifyingIndicatorEnums.WaitingDay:
						QualifyingIndicator = "W";
						break;
					case PayrollSspEmpDailyDetailQualifyingIndicatorEnums.XDay:
						QualifyingIndicator = "X";
						break;
				}
			}
		}

		/// <summary>
		/// Uses the same letter codes as QualifyingIndicatorEnum to produce the label text, so a
		/// new code has to be added to all three switches.
		/// </summary>
		[Display(Name="Qualifying Ind.")]
		[Computed]
		virtual public string QualifyingIndicatorDisplayText
		{
			get
			{
				// Unrecognised or empty codes give an empty string rather than null, so callers
				// can bind the result directly.
				if (QualifyingIndicator == "A")
					return "Non PIW Day";
				else if (QualifyingIndicator == "N")
					return "Non-Qualifying Day";
				else if (QualifyingIndicator == "P")
					return "Payment Calculationulated or Paid";
				else if (QualifyingIndicator == "S")
					return "Qualifying Day";
				else if (QualifyingIndicator == "W")
					return "Waiting Day";
				else if (QualifyingIndicator == "X")
					return "X Day";
				else
					return "";
			}
		}

		#endregion
	}
}
