/*
 * Maps one row of the wenrol table, which holds an employee's pension auto-enrolment state, to an
 * Entity Framework entity built on CoreModelClass. Each column is a virtual property. Each coded
 * decimal column (category, status, postponement and opt-out settings) also gets an enum property
 * that converts in both directions and a display-text property that turns the stored number into a
 * label. A new record is set up through the constructor flags, which call SetDefaultValues and
 * SetNewRecordId on a record already tied to its CompanyDatabase. CopyRecord starts a fluent
 * request whose WithFields and ExceptFields lists decide which values Into or
 * AsPayrollEmpAutoEnrol copy to another record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// The table name given here must match the strings returned by GetTableName and
	/// GetDatabaseTableName. The three are separate literals, so renaming the table means changing
	/// all three. The debugger shows only EmployeeReference for an instance.
	/// </summary>
	[Table("wenrol")]
	[DebuggerDisplay("PayrollEmpAutoEnrol [EmployeeReference={EmployeeReference}]")]
	public class PayrollEmpAutoEnrol : CoreModelClass
	{
		/// <summary>
		/// Instance override reached through the CoreModelClass base, so code holding a record by
		/// its base type can ask it for its table. It returns the same literal as the static
		/// GetDatabaseTableName below.
		/// </summary>
		public override string GetTableName()
		{
			return "wenrol";
		}

		/// <summary>
		/// Static counterpart for callers that have no instance at hand; it returns the same
		/// literal as the Table attribute and GetTableName.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "wenrol";
		}

		/// <summary>
		/// Leaves every property at its CLR default: strings null, decimals 0, booleans false,
		/// nullable dates null, the two row dates DateTime.MinValue, RecordStatus 0, and no
		/// ParentContext. AsPayrollEmpAutoEnrol falls back to this constructor when the source
		/// record has no context.
		/// </summary>
		public PayrollEmpAutoEnrol()
		{
		}

		/// <summary>
		/// Ties the record to its owning CompanyDatabase and optionally prepares it as a new row.
		/// The two flags are independent. Passing (false, true) gives a record with a fresh
		/// RecordId but CLR-default column values. Passing (true, false) gives defaulted columns
		/// with RecordId left as it was.
		/// </summary>
		public PayrollEmpAutoEnrol(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// ParentContext is assigned before either helper runs, so it is already set when they
			// execute. Later calls such as CopyRecord().AsPayrollEmpAutoEnrol read it to decide
			// how the copy is created.
			this.ParentContext = parentContext;

			// Without this step the code columns stay at 0. For CategoryThisPeriod that reads back
			// as Unknown from the enum property and as an empty display text, since 0 is not one
			// of its codes.
			if( setDefaultValues )
				this.SetDefaultValues();

			// When false, RecordId keeps whatever value it already had on this object.
			if ( setRecordNewId )
				this.SetNewRecordId();
		}

		/// <summary>
		/// Puts a new record into a starting state: text columns become empty strings rather than
		/// null, each coded decimal column except OptOutMethod becomes 1, and the identity and
		/// row-date columns are filled. Columns not named here keep their CLR defaults. So every
		/// nullable date stays null, every boolean stays false, CreationDate and AmendmentDate stay
		/// null, and OptOutMethod stays 0, which maps to ApplySettingFromScheme. Calling it on a
		/// loaded record overwrites all the listed columns, EmployeeReference included.
		/// </summary>
		public void SetDefaultValues()
		{
			// The empty string is only a starting value. EmployeeReference carries OperaRequired,
			// and whether an empty string passes that check is decided by the attribute's own
			// code.
			this.EmployeeReference = "";
			this.PayrollGroupCode = "";
			// Code 1 is the first mapped value of both category lookups, so a fresh record reads
			// as None for last and this period alike.
			this.CategoryLastperiod = 1;
			this.CategoryThisPeriod = 1;
			// Status code 1 maps to the None member, while code 0 maps to the lowercase none
			// member. Both display as "None", so after defaults only the stored number
			// distinguishes them.
			this.StatusLastperiod = 1;
			this.StatusThisPeriod = 1;
			// For PostponementType and PostponeNoteType, code 1 is the NA member, shown as "Not
			// Applicable".
			this.PostponementType = 1;
			this.PostponeNoteType = 1;
			// Memo and the audit text columns start as empty strings, so code reading a defaulted
			// record need not check them for null. A record built with the parameterless
			// constructor has null there instead.
			this.Memo = "";
			this.CreationTime = "";
			this.CreationUser = "";
			this.AmendmentTime = "";
			this.AmendmentUser = "";
			// OptOutReferenceNumber starts empty. OptOutMethod is not set in this method and keeps
			// its CLR default of 0.
			this.OptOutReferenceNumber = "";
			// Both pension period status columns start at 1, like the other coded columns.
			this.CurrPensionPeriodStat = 1;
			this.PreviousPensionPeriodStat = 1;
			// PwxUniqueId takes its value from the base class's GetPwxGuid.
			this.PwxUniqueId = GetPwxGuid();
			// The two row dates are filled by two separate calls to the base class's Now(). Both
			// are non-nullable and OperaRequired, so a record that skips this method carries
			// DateTime.MinValue in both.
			this.RecordCreationDate = this.Now();
			this.RecordLastModifiedDate = this.Now();
			// RecordStatus 1 reads as Active through RecordStatusType. A record that skips this
			// method has 0, which RecordStatusType reports as UnknownType.
			this.RecordStatus = (short)1;

		}

		/// <summary>
		/// Assigns a new key from the base class's NewId. The copy request never touches RecordId,
		/// so a copy keeps whatever key its target record already had.
		/// </summary>
		public void SetNewRecordId()
		{
			this.RecordId = NewId();
		}

		/// <summary>
		/// Starts a copy request with this record as the source. Nothing is copied until Into or
		/// AsPayrollEmpAutoEnrol is called, so the source values are read at that moment, not when
		/// CopyRecord is called.
		/// </summary>
		public PayrollEmpAutoEnrolCopyRecordRequest CopyRecord()
		{
			return new PayrollEmpAutoEnrolCopyRecordRequest(this);
		}

		/// <summary>
		/// Employees Reference(Links to EMPLOYEE)
		/// </summary>
		[Column("wae_ref")]
		[Display( Name = "Employee Ref." )]
		[OperaRequired(ErrorMessage="Employee Ref. must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
		public virtual System.String EmployeeReference { get; set; }

		/// <summary>
		/// Each underscore property carries the raw column name with Obsolete set to error, so any
		/// use of it fails to compile. NotMapped keeps Entity Framework from treating it as a
		/// second column. The same pair pattern repeats for every column below; the property with
		/// the Column attribute is the one that holds data.
		/// </summary>
		[Obsolete("Use property 'EmployeeReference' instead.", true)]
		[NotMapped] public virtual System.String _wae_ref { get; set; }


		/// <summary>
		/// Payroll Group(Links to SCHEME_PAY)
		/// </summary>
		[Column("wae_group")]
		[Display( Name = "Group Code" )]
		public virtual System.String PayrollGroupCode { get; set; }

		[Obsolete("Use property 'PayrollGroupCode' instead.", true)]
		[NotMapped] public virtual System.String _wae_group { get; set; }


		/// <summary>
		/// Category in the last pay run
		/// 1-None;2-EJ(Eligible Job.);3-NEJ(Non-Eligible Job.);4-EW(Eligible Workers);5-Not Applicable
		/// </summary>
		[Column("wae_lcat")]
		[Display( Name = "Category LP" )]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal CategoryLastperiod { get; set; }

		/// <summary>
		/// CategoryLastperiod above passes its Range check for anything from -9 to 99, including
		/// fractions such as 2.5, but only the whole values 1 to 5 have a meaning. Any other value
		/// reads back as Unknown from CategoryLastperiodEnum and as an empty string from its
		/// display text.
		/// </summary>
		[Obsolete("Use property 'CategoryLastperiod' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_lcat { get; set; }


		/// <summary>
		/// Category in the current pay run
		/// 1-None;2-EJ(Eligible Job.);3-NEJ(Non-Eligible Job.);4-EW(Eligible Workers);5-Not Applicable
		/// </summary>
		[Column("wae_ccat")]
		[Display( Name = "Category TP" )]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal CategoryThisPeriod { get; set; }

		[Obsolete("Use property 'CategoryThisPeriod' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_ccat { get; set; }


		/// <summary>
		/// Override Category in the current pay run
		/// </summary>
		[Column("wae_ovrcat")]
		[Display( Name = "Override Cat. TP" )]
		public virtual System.Boolean OverrideCategoryThisPeriod { get; set; }

		/// <summary>
		/// OverrideCategoryThisPeriod above is a plain boolean. Nothing in this class changes
		/// CategoryThisPeriod or its enum when the flag is set.
		/// </summary>
		[Obsolete("Use property 'OverrideCategoryThisPeriod' instead.", true)]
		[NotMapped] public virtual System.Boolean _wae_ovrcat { get; set; }


		/// <summary>
		/// Status the last pay run
		/// 0-None;1-none;															
		/// 2-Auto-Enrolled;3-Postponed;4-Opted-In;5-Opted-Out;6-Joined;			
		/// 7-Ceased;8-Already in QS;9-DB/Hybrid;10-Not Applicable;					
		/// 11-Immed. Assess;12-Cycl. Assess;13-Re-Enrolled
		/// </summary>
		[Column("wae_lstat")]
		[Display( Name = "Status LP" )]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal StatusLastperiod { get; set; }

		/// <summary>
		/// StatusLastperiod above is validated to -9 to 99. Only the fourteen whole codes 0 to 13
		/// map to enum members, and 0 and 1 are distinct codes even though both display as None.
		/// </summary>
		[Obsolete("Use property 'StatusLastperiod' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_lstat { get; set; }


		/// <summary>
		/// Status the current pay run
		/// 0-None;1-none;															
		/// 2-Auto-Enrolled;3-Postponed;4-Opted-In;5-Opted-Out;6-Joined;			
		/// 7-Ceased;8-Already in QS;9-DB/Hybrid;10-Not Applicable;					
		/// 11-Immed. Assess;12-Cycl. Assess;13-Re-Enrolled
		/// </summary>
		[Column("wae_cstat")]
		[Display( Name = "Status TP" )]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal StatusThisPeriod { get; set; }

		[Obsolete("Use property 'StatusThisPeriod' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_cstat { get; set; }


		/// <summary>
		/// Postponement Type
		/// 1-Not Applicable;2-Staging;3-Starter;4-EJ
		/// </summary>
		[Column("wae_pptyp")]
		[Display( Name = "Postponement Type" )]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal PostponementType { get; set; }

		[Obsolete("Use property 'PostponementType' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_pptyp { get; set; }


		/// <summary>
		/// Postponement End Date
		/// </summary>
		[Column("wae_ppedt")]
		[Display( Name = "Postponement End Date" )]
		public virtual System.DateTime? PostponementEndDate { get; set; }

		/// <summary>
		/// The date columns from PostponementEndDate downward are nullable DateTime values that
		/// SetDefaultValues leaves null. This class never orders or cross-checks them, so for
		/// example an end date earlier than a start date is not rejected here.
		/// </summary>
		[Obsolete("Use property 'PostponementEndDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_ppedt { get; set; }


		/// <summary>
		/// Join Date
		/// </summary>
		[Column("wae_jndt")]
		[Display( Name = "Join Date" )]
		public virtual System.DateTime? JoinDate { get; set; }

		[Obsolete("Use property 'JoinDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_jndt { get; set; }


		/// <summary>
		/// Date of Ceased
		/// </summary>
		[Column("wae_cesdt")]
		[Display( Name = "Ceased Date" )]
		public virtual System.DateTime? CeasedDate { get; set; }

		[Obsolete("Use property 'CeasedDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_cesdt { get; set; }


		/// <summary>
		/// First pay period end date of PRP
		/// </summary>
		[Column("wae_prpsdt")]
		[Display( Name = "PRP Start Date" )]
		public virtual System.DateTime? PrpStartDate { get; set; }

		[Obsolete("Use property 'PrpStartDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_prpsdt { get; set; }


		/// <summary>
		/// Last pay period end date of PRP
		/// </summary>
		[Column("wae_prpedt")]
		[Display( Name = "PRP End Date" )]
		public virtual System.DateTime? PrpEndDate { get; set; }

		/// <summary>
		/// PrpStartDate and PrpEndDate are independent columns. This class does not check that the
		/// start falls on or before the end.
		/// </summary>
		[Obsolete("Use property 'PrpEndDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_prpedt { get; set; }


		/// <summary>
		/// First EJ date in the last pay run
		/// </summary>
		[Column("wae_lejfdt")]
		[Display( Name = "First EJ Date LP" )]
		public virtual System.DateTime? FirstEjDateLastperiod { get; set; }

		[Obsolete("Use property 'FirstEjDateLastperiod' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_lejfdt { get; set; }


		/// <summary>
		/// First EJ date in the current pay run
		/// </summary>
		[Column("wae_cejfdt")]
		[Display( Name = "First EJ Date CP" )]
		public virtual System.DateTime? FirstEjDateCp { get; set; }

		/// <summary>
		/// The EJ, NEJ and EW dates come in last-period and this-period pairs, like the category
		/// and status columns. This class never moves a this-period value into its last-period
		/// partner.
		/// </summary>
		[Obsolete("Use property 'FirstEjDateCp' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_cejfdt { get; set; }


		/// <summary>
		/// In some cases, the employee might move to a non-eligibility category from e EJ, who may subsequently become re-eligible.
		/// PWX will populate this field when this hs happened.
		/// date EJ category re-gained in the last pay run
		/// </summary>
		[Column("wae_lejrdt")]
		[Display( Name = "Date EJ Regained LP" )]
		public virtual System.DateTime? DateEjRegainedLastperiod { get; set; }

		[Obsolete("Use property 'DateEjRegainedLastperiod' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_lejrdt { get; set; }


		/// <summary>
		/// In some cases, the employee might move to a non-eligibility category from e EJ, who may subsequently become re-eligible.
		/// PWX will populate this field when this hs happened.
		/// Date EJ category re-gained in the current pay run.
		/// </summary>
		[Column("wae_cejrdt")]
		[Display( Name = "Date EJ Regained TP" )]
		public virtual System.DateTime? DateEjRegainedThisPeriod { get; set; }

		[Obsolete("Use property 'DateEjRegainedThisPeriod' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_cejrdt { get; set; }


		/// <summary>
		/// First NEJ date in the last pay run
		/// </summary>
		[Column("wae_lnefdt")]
		[Display( Name = "First NEJ Date LP" )]
		public virtual System.DateTime? FirstNejDateLastperiod { get; set; }

		[Obsolete("Use property 'FirstNejDateLastperiod' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_lnefdt { get; set; }


		/// <summary>
		/// First NEJ date in the current pay run
		/// </summary>
		[Column("wae_cnefdt")]
		[Display( Name = "First NEJ Date TP" )]
		public virtual System.DateTime? FirstNejDateThisPeriod { get; set; }

		[Obsolete("Use property 'FirstNejDateThisPeriod' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_cnefdt { get; set; }


		/// <summary>
		/// First EW date in the last pay run
		/// </summary>
		[Column("wae_lewfdt")]
		[Display( Name = "First EW Date LP" )]
		public virtual System.DateTime? FirstEwDateLastperiod { get; set; }

		[Obsolete("Use property 'FirstEwDateLastperiod' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_lewfdt { get; set; }


		/// <summary>
		/// First EW date in the current pay run
		/// </summary>
		[Column("wae_cewfdt")]
		[Display( Name = "First EW Date TP" )]
		public virtual System.DateTime? FirstEwDateThisPeriod { get; set; }

		[Obsolete("Use property 'FirstEwDateThisPeriod' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_cewfdt { get; set; }


		/// <summary>
		/// Opt-In Notification Date
		/// </summary>
		[Column("wae_opidt")]
		[Display( Name = "Opt-In Note. Date" )]
		public virtual System.DateTime? OptInNoteDate { get; set; }

		[Obsolete("Use property 'OptInNoteDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_opidt { get; set; }


		/// <summary>
		/// Opt-In Enrolment Date
		/// </summary>
		[Column("wae_oedt")]
		[Display( Name = "Opt-In Enrol Date" )]
		public virtual System.DateTime? OptInEnrolDate { get; set; }

		[Obsolete("Use property 'OptInEnrolDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_oedt { get; set; }


		/// <summary>
		/// Auto Enrolment Date
		/// </summary>
		[Column("wae_aedt")]
		[Display( Name = "Auto-Enrol Date" )]
		public virtual System.DateTime? AutoEnrolDate { get; set; }

		[Obsolete("Use property 'AutoEnrolDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_aedt { get; set; }


		/// <summary>
		/// Commencement of Contribution Date
		/// </summary>
		[Column("wae_ccdt")]
		[Display( Name = "Comm. Contrib. Date" )]
		public virtual System.DateTime? CommContribDate { get; set; }

		[Obsolete("Use property 'CommContribDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_ccdt { get; set; }


		/// <summary>
		/// AE Information Date
		/// </summary>
		[Column("wae_aeidt")]
		[Display( Name = "AE Info. Date" )]
		public virtual System.DateTime? AeInfoDate { get; set; }

		[Obsolete("Use property 'AeInfoDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_aeidt { get; set; }


		/// <summary>
		/// Contribution Information Date
		/// </summary>
		[Column("wae_coidt")]
		[Display( Name = "Cont. Info. Date" )]
		public virtual System.DateTime? ContInfoDate { get; set; }

		[Obsolete("Use property 'ContInfoDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_coidt { get; set; }


		/// <summary>
		/// Opt-In Information Date
		/// </summary>
		[Column("wae_oidt")]
		[Display( Name = "Opt-In Info. Date" )]
		public virtual System.DateTime? OptInInfoDate { get; set; }

		[Obsolete("Use property 'OptInInfoDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_oidt { get; set; }


		/// <summary>
		/// Join Information Date
		/// </summary>
		[Column("wae_jnidt")]
		[Display( Name = "Join Info. Date" )]
		public virtual System.DateTime? JoinInfoDate { get; set; }

		[Obsolete("Use property 'JoinInfoDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_jnidt { get; set; }


		/// <summary>
		/// QS Information Date
		/// </summary>
		[Column("wae_qsidt")]
		[Display( Name = "QS Info. Date" )]
		public virtual System.DateTime? QsInfoDate { get; set; }

		[Obsolete("Use property 'QsInfoDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_qsidt { get; set; }


		/// <summary>
		/// Active Member Date
		/// </summary>
		[Column("wae_ambdt")]
		[Display( Name = "Act. Memb. Date" )]
		public virtual System.DateTime? ActMembDate { get; set; }

		[Obsolete("Use property 'ActMembDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_ambdt { get; set; }


		/// <summary>
		/// Postponement notification type
		/// 1-Not Applicable;2-Gen.A;3 Gen.B;4-Tail.JH;5-Tail.EW;6-Single Notice
		/// </summary>
		[Column("wae_pnotyp")]
		[Display( Name = "Postpone. Note Type" )]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal PostponeNoteType { get; set; }

		/// <summary>
		/// PostponeNoteType above shares the -9 to 99 range. Only its codes 1 to 6 have enum
		/// members and labels.
		/// </summary>
		[Obsolete("Use property 'PostponeNoteType' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_pnotyp { get; set; }


		/// <summary>
		/// Notification Delivered Date
		/// </summary>
		[Column("wae_pnodt")]
		[Display( Name = "Postpone. Del. Date" )]
		public virtual System.DateTime? PostponeDelDate { get; set; }

		[Obsolete("Use property 'PostponeDelDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_pnodt { get; set; }


		/// <summary>
		/// Opt-Out Period Start Date
		/// </summary>
		[Column("wae_oposdt")]
		[Display( Name = "Opt-Out Period Start" )]
		public virtual System.DateTime? OptOutPeriodStart { get; set; }

		[Obsolete("Use property 'OptOutPeriodStart' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_oposdt { get; set; }


		/// <summary>
		/// Opt-Out Period End Date
		/// </summary>
		[Column("wae_opoedt")]
		[Display( Name = "Opt-Out Period End" )]
		public virtual System.DateTime? OptOutPeriodEnd { get; set; }

		[Obsolete("Use property 'OptOutPeriodEnd' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_opoedt { get; set; }


		/// <summary>
		/// Opt-Out Notification Date
		/// </summary>
		[Column("wae_opodt")]
		[Display( Name = "Opt-Out Note. Date" )]
		public virtual System.DateTime? OptOutNoteDate { get; set; }

		[Obsolete("Use property 'OptOutNoteDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_opodt { get; set; }


		/// <summary>
		/// Invalid Opt-Out Notification
		/// </summary>
		[Column("wae_opoinv")]
		[Display( Name = "Invalid Opt-Out Note." )]
		public virtual System.Boolean InvalidOptOutNote { get; set; }

		/// <summary>
		/// InvalidOptOutNote and OverrideAeEarn above are plain flags that default to false. No
		/// property in this class derives anything from them.
		/// </summary>
		[Obsolete("Use property 'InvalidOptOutNote' instead.", true)]
		[NotMapped] public virtual System.Boolean _wae_opoinv { get; set; }


		/// <summary>
		/// Override the AE earnings floor in NAPA
		/// </summary>
		[Column("wae_ovrarn")]
		[Display( Name = "Override AE Earn" )]
		public virtual System.Boolean OverrideAeEarn { get; set; }

		[Obsolete("Use property 'OverrideAeEarn' instead.", true)]
		[NotMapped] public virtual System.Boolean _wae_ovrarn { get; set; }


		/// <summary>
		/// Note
		/// </summary>
		[Column("wae_memo")]
		[Display( Name = "Memo" )]
		public virtual System.String Memo { get; set; }

		[Obsolete("Use property 'Memo' instead.", true)]
		[NotMapped] public virtual System.String _wae_memo { get; set; }


		/// <summary>
		/// Creation Date (SQL MASTER RECORD)
		/// </summary>
		[Column("sq_crdate")]
		[Display( Name = "Creation Date" )]
		public virtual System.DateTime? CreationDate { get; set; }

		/// <summary>
		/// CreationDate and AmendmentDate are nullable dates kept apart from their time and user
		/// columns, which are text. SetDefaultValues empties the text columns but leaves both dates
		/// null, and nothing in this class refreshes any of the six when the record changes.
		/// </summary>
		[Obsolete("Use property 'CreationDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _sq_crdate { get; set; }


		/// <summary>
		/// Creation Time (SQL MASTER RECORD)
		/// </summary>
		[Column("sq_crtime")]
		[Display( Name = "Creation Time" )]
		public virtual System.String CreationTime { get; set; }

		[Obsolete("Use property 'CreationTime' instead.", true)]
		[NotMapped] public virtual System.String _sq_crtime { get; set; }


		/// <summary>
		/// Creation User (SQL MASTER RECORD)
		/// </summary>
		[Column("sq_cruser")]
		[Display( Name = "Creation User" )]
		public virtual System.String CreationUser { get; set; }

		[Obsolete("Use property 'CreationUser' instead.", true)]
		[NotMapped] public virtual System.String _sq_cruser { get; set; }


		/// <summary>
		/// Amendment Date (SQL MASTER RECORD)
		/// </summary>
		[Column("sq_amdate")]
		[Display( Name = "Amendment Date" )]
		public virtual System.DateTime? AmendmentDate { get; set; }

		[Obsolete("Use property 'AmendmentDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _sq_amdate { get; set; }


		/// <summary>
		/// Amendment Time (SQL MASTER RECORD)
		/// </summary>
		[Column("sq_amtime")]
		[Display( Name = "Amendment Time" )]
		public virtual System.String AmendmentTime { get; set; }

		[Obsolete("Use property 'AmendmentTime' instead.", true)]
		[NotMapped] public virtual System.String _sq_amtime { get; set; }


		/// <summary>
		/// Amendment User (SQL MASTER RECORD)
		/// </summary>
		[Column("sq_amuser")]
		[Display( Name = "Amendment User" )]
		public virtual System.String AmendmentUser { get; set; }

		[Obsolete("Use property 'AmendmentUser' instead.", true)]
		[NotMapped] public virtual System.String _sq_amuser { get; set; }


		/// <summary>
		/// How the employee opted out
		/// 0-Apply setting from Scheme;1-Opted-out with the employer;2-Opted-out directly with pen. provide
		/// </summary>
		[Column("wae_opmthd")]
		[Display( Name = "Opt Out Method" )]
		[Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal OptOutMethod { get; set; }

		/// <summary>
		/// OptOutMethod above has a narrower Range of 0 to 9. Unlike the other coded columns, its
		/// first code is 0, so the CLR default already selects ApplySettingFromScheme.
		/// </summary>
		[Obsolete("Use property 'OptOutMethod' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_opmthd { get; set; }


		/// <summary>
		/// Reference No. from NOW Pension
		/// </summary>
		[Column("wae_oporef")]
		[Display( Name = "Opt Out Ref. No." )]
		public virtual System.String OptOutReferenceNumber { get; set; }

		[Obsolete("Use property 'OptOutReferenceNumber' instead.", true)]
		[NotMapped] public virtual System.String _wae_oporef { get; set; }


		/// <summary>
		/// current period pension status
		/// </summary>
		[Column("wae_cpstat")]
		[Display( Name = "Curr. Pen. Prd. Stat." )]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal CurrPensionPeriodStat { get; set; }

		/// <summary>
		/// CurrPensionPeriodStat and PreviousPensionPeriodStat have no enum or label mapping in
		/// this class; only the -9 to 99 Range check limits them.
		/// </summary>
		[Obsolete("Use property 'CurrPensionPeriodStat' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_cpstat { get; set; }


		/// <summary>
		/// previous period pension status
		/// </summary>
		[Column("wae_ppstat")]
		[Display( Name = "Prev. Pen. Prd. Stat." )]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual System.Decimal PreviousPensionPeriodStat { get; set; }

		[Obsolete("Use property 'PreviousPensionPeriodStat' instead.", true)]
		[NotMapped] public virtual System.Decimal _wae_ppstat { get; set; }


		/// <summary>
		/// Re-Enrolment date
		/// </summary>
		[Column("wae_raedt")]
		[Display( Name = "Re-Enrol Date" )]
		public virtual System.DateTime? ReEnrolDate { get; set; }

		[Obsolete("Use property 'ReEnrolDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_raedt { get; set; }


		/// <summary>
		/// Re-Enrolment Information Date
		/// </summary>
		[Column("wae_reidt")]
		[Display( Name = "Re-Enrol Info. Dt." )]
		public virtual System.DateTime? ReEnrolInfoDt { get; set; }

		[Obsolete("Use property 'ReEnrolInfoDt' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_reidt { get; set; }


		/// <summary>
		/// Cyclical Reassessment Date
		/// </summary>
		[Column("wae_cycdt")]
		[Display( Name = "Cycl. Assess Date" )]
		public virtual System.DateTime? CyclAssessDate { get; set; }

		[Obsolete("Use property 'CyclAssessDate' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_cycdt { get; set; }


		/// <summary>
		/// If the employee were in notice period
		/// </summary>
		[Column("wae_ntcprd")]
		[Display( Name = "In Notice Period" )]
		public virtual System.Boolean InNoticePeriod { get; set; }

		[Obsolete("Use property 'InNoticePeriod' instead.", true)]
		[NotMapped] public virtual System.Boolean _wae_ntcprd { get; set; }


		/// <summary>
		/// Date of Notice Withdrawn
		/// </summary>
		[Column("wae_nwddt")]
		[Display( Name = "Notice Withdrawn Dt." )]
		public virtual System.DateTime? NoticeWithdrawnDt { get; set; }

		[Obsolete("Use property 'NoticeWithdrawnDt' instead.", true)]
		[NotMapped] public virtual System.DateTime? _wae_nwddt { get; set; }


		/// <summary>
		/// PWX-UniqueID
		/// </summary>
		[Column("pwxid")]
		[Display( Name = "PWX Unique ID" )]
		public virtual System.String PwxUniqueId { get; set; }

		/// <summary>
		/// PwxUniqueId is plain text with no length or format check in this class.
		/// </summary>
		[Obsolete("Use property 'PwxUniqueId' instead.", true)]
		[NotMapped] public virtual System.String _pwxid { get; set; }


		/// <summary>
		/// Row created date in database (Automatically maintained by database)
		/// </summary>
		[Column("datecreated")]
		[Display( Name = "Date created" )]
		[OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// RecordCreationDate and RecordLastModifiedDate are described as maintained by the
		/// database, yet SetDefaultValues also fills them from Now(), so an in-memory record has
		/// values before it is saved. Neither appears in the Fields enum, so the copy request never
		/// copies them.
		/// </summary>
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		[NotMapped] public virtual System.DateTime _datecreated { get; set; }


		/// <summary>
		/// Row modified date in database (Automatically maintained by database)
		/// </summary>
		[Column("datemodified")]
		[Display( Name = "Date modified" )]
		[OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordLastModifiedDate { get; set; }

		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		[NotMapped] public virtual System.DateTime _datemodified { get; set; }


		/// <summary>
		/// Soft Delete (1 = Active, 2 = Deleted, 3 = Transaction)
		/// </summary>
		[Column("state")]
		[Display( Name = "State" )]
		[OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual System.Int16 RecordStatus { get; set; }

		/// <summary>
		/// RecordStatus is the raw soft-delete code. RecordStatusType below reads and writes this
		/// same column.
		/// </summary>
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		[NotMapped] public virtual System.Int16 _state { get; set; }




		/// <summary>
		/// Record Status Type (1 = Active, 2 = Deleted, 3 = Transaction, else Unknown)
		/// </summary>
		[NotMapped]
		[ComputedAttribute]
		public RecordStatusTypes RecordStatusType
		{
		// Maps the stored code by exact comparison, so only 1, 2 and 3 produce a named state. 0
		// (the CLR default) or any other short reads as UnknownType. Example: a record built with
		// the parameterless constructor has RecordStatus 0, so this returns UnknownType until
		// SetDefaultValues writes 1.
		get
		{
			// The local constants repeat the codes that the setter writes as literals, so a change
			// to a code has to be made in both places.
			const System.Int16 ActiveRecordStatus = 1;
			const System.Int16 DeleteRecordStatus = 2;
			const System.Int16 TransactionRecordStatus = 3;
			if(RecordStatus == ActiveRecordStatus )
				return RecordStatusTypes.Active;
			else if(RecordStatus == DeleteRecordStatus )
				return RecordStatusTypes.Deleted;
			else if(RecordStatus == TransactionRecordStatus )
				return RecordStatusTypes.Transaction;
			else
				return RecordStatusTypes.UnknownType;
		}
		// Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
		// matches no case, so the column keeps its previous value. Storing code 3 therefore means
		// writing RecordStatus directly.
		set
		{
			switch(value)
			{
				case RecordStatusTypes.Active:
					RecordStatus = 1;
					break;
				case RecordStatusTypes.Deleted:
					RecordStatus = 2;
					break;
			}	
		}}

		/// <summary>
		/// Navigation to the payroll option record. It is virtual so Entity Framework can override
		/// it in a proxy. It has no ForeignKey attribute, so its relationship comes from convention
		/// or fluent configuration.
		/// </summary>
		[Display( Name = "Option" )]
		public virtual PayrollOption PayrollOption { get; set; }


		/// <summary>
		/// Navigation to the employee record. EmployeeReference holds a reference as text, and this
		/// class does not keep the two in step when either is assigned.
		/// </summary>
		[Display( Name = "Employee" )]
		public virtual PayrollEmployee Employee { get; set; }




		/// <summary>
		/// Enum property for 'CategoryLastperiod'. Category in the last pay run
		/// 1-None;2-EJ(Eligible Job.);3-NEJ(Non-Eligible Job.);4-EW(Eligible Workers);5-Not Applicable
		/// </summary>
		[NotMapped]
		[ComputedAttribute]
		[Display( Name = "Category LP" )]
		public PayrollEmpAutoEnrolCategoryLastperiodEnums CategoryLastperiodEnum
		{
			// Compares the decimal column with each whole code in turn. A fraction such as 2.5, a
			// negative value, or 0 falls through to Unknown. Example: CategoryLastperiod = 4
			// returns EW.
			get
			{
				if (this.CategoryLastperiod == 1 )
					return PayrollEmpAutoEnrolCategoryLastperiodEnums.None;
				else if (this.CategoryLastperiod == 2 )
					return PayrollEmpAutoEnrolCategoryLastperiodEnums.EJ;
				else if (this.CategoryLastperiod == 3 )
					return PayrollEmpAutoEnrolCategoryLastperiodEnums.NEJ;
				else if (this.CategoryLastperiod == 4 )
					return PayrollEmpAutoEnrolCategoryLastperiodEnums.EW;
				else if (this.CategoryLastperiod == 5 )
					return PayrollEmpAutoEnrolCategoryLastperiodEnums.NA;
				else 
					return PayrollEmpAutoEnrolCategoryLastperiodEnums.Unknown;
			}
			// Unknown matches no case, so assigning it leaves CategoryLastperiod unchanged, and
			// reading back then still gives the previous member, not Unknown. Every other member
			// writes its code, so enum and column round-trip for codes 1 to 5.
			set
			{
				switch(value)
				{
					case PayrollEmpAutoEnrolCategoryLastperiodEnums.None:
						this.CategoryLastperiod = 1;
						break;
					case PayrollEmpAutoEnrolCategoryLastperiodEnums.EJ:
						this.CategoryLastperiod = 2;
						break;
					case PayrollEmpAutoEnrolCategoryLastperiodEnums.NEJ:
						this.CategoryLastperiod = 3;
						break;
					case PayrollEmpAutoEnrolCategoryLastperiodEnums.EW:
						this.CategoryLastperiod = 4;
						break;
					case PayrollEmpAutoEnrolCategoryLastperiodEnums.NA:
						this.CategoryLastperiod = 5;
						break;
				}	
			}
		}

		/// <summary>
		/// Label lookup for the same codes, for places where text is shown. Unmapped values give an
		/// empty string rather than "Unknown". ComputedAttribute marks the getter so its body can
		/// be translated into a query expression, letting the label be used inside LINQ-to-Entities
		/// queries.
		/// </summary>
		[DelegateDecompiler.ComputedAttribute]
		[Display( Name = "Category LP" )]
		public virtual string CategoryLastperiodDisplayText
		{
			get
			{
				// Code 5 is shown as "Not Applicable" although its enum member is NA. The labels
				// and the enum mapping are separate lists, so adding a code means updating both.
				if (this.CategoryLastperiod == 1 )
					return "None";
				else if (this.CategoryLastperiod == 2 )
					return "EJ";
				else if (this.CategoryLastperiod == 3 )
					return "NEJ";
				else if (this.CategoryLastperiod == 4 )
					return "EW";
				else if (this.CategoryLastperiod == 5 )
					return "Not Applicable";
				else 
					return "";
			}
		}


		/// <summary>
		/// Enum property for 'CategoryThisPeriod'. Category in the current pay run
		/// 1-None;2-EJ(Eligible Job.);3-NEJ(Non-Eligible Job.);4-EW(Eligible Workers);5-Not Applicable
		/// </summary>
		[NotMapped]
		[ComputedAttribute]
		[Display( Name = "Category TP" )]
		public PayrollEmpAutoEnrolCategoryThisPeriodEnums CategoryThisPeriodEnum
		{
			// Same mapping as CategoryLastperiodEnum, but over CategoryThisPeriod. The two enum
			// types are distinct, so a value of one cannot be assigned to the other without a cast
			// or a trip through the numeric code.
			get
			{
				if (this.CategoryThisPeriod == 1 )
					return PayrollEmpAutoEnrolCategoryThisPeriodEnums.None;
				else if (this.CategoryThisPeriod == 2 )
					return PayrollEmpAutoEnrolCategoryThisPeriodEnums.EJ;
				else if (this.CategoryThisPeriod == 3 )
					return PayrollEmpAutoEnrolCategoryThisPeriodEnums.NEJ;
				else if (this.CategoryThisPeriod == 4 )
					return PayrollEmpAutoEnrolCategoryThisPeriodEnums.EW;
				else if (this.CategoryThisPeriod == 5 )
					return PayrollEmpAutoEnrolCategoryThisPeriodEnums.NA;
				else 
					return PayrollEmpAutoEnrolCategoryThisPeriodEnums.Unknown;
			}
			// As in the last-period setter, Unknown is ignored and the column keeps its value.
			set
			{
				switch(value)
				{
					case PayrollEmpAutoEnrolCategoryThisPeriodEnums.None:
						this.CategoryThisPeriod = 1;
						break;
					case PayrollEmpAutoEnrolCategoryThisPeriodEnums.EJ:
						this.CategoryThisPeriod = 2;
						break;
					case PayrollEmpAutoEnrolCategoryThisPeriodEnums.NEJ:
						this.CategoryThisPeriod = 3;
						break;
					case PayrollEmpAutoEnrolCategoryThisPeriodEnums.EW:
						this.CategoryThisPeriod = 4;
						break;
					case PayrollEmpAutoEnrolCategoryThisPeriodEnums.NA:
						this.CategoryThisPeriod = 5;
						break;
				}	
			}
		}

		/// <summary>
		/// Gives the same labels as CategoryLastperiodDisplayText for the same code, with an empty
		/// string for anything outside 1 to 5.
		/// </summary>
		[DelegateDecompiler.ComputedAttribute]
		[Display( Name = "Category TP" )]
		public virtual string CategoryThisPeriodDisplayText
		{
			get
			{
				if (this.CategoryThisPeriod == 1 )
					return "None";
				else if (this.CategoryThisPeriod == 2 )
					return "EJ";
				else if (this.CategoryThisPeriod == 3 )
					return "NEJ";
				else if (this.CategoryThisPeriod == 4 )
					return "EW";
				else if (this.CategoryThisPeriod == 5 )
					return "Not Applicable";
				else 
					return "";
			}
		}


		/// <summary>
		/// Enum property for 'StatusLastperiod'. Status the last pay run
		/// 0-None;1-none;															
		/// 2-Auto-Enrolled;3-Postponed;4-Opted-In;5-Opted-Out;6-Joined;			
		/// 7-Ceased;8-Already in QS;9-DB/Hybrid;10-Not Applicable;					
		/// 11-Immed. Assess;12-Cycl. Assess;13-Re-Enrolled
		/// </summary>
		[NotMapped]
		[ComputedAttribute]
		[Display( Name = "Status LP" )]
		public PayrollEmpAutoEnrolStatusLastperiodEnums StatusLastperiodEnum
		{
			// Codes 0 and 1 map to two members that differ only in case, none and None.
			// SetDefaultValues writes 1, so none appears only when 0 is stored or assigned.
			// Example: StatusLastperiod = 5 returns OptedOut, while 14 returns Unknown.
			get
			{
				if (this.StatusLastperiod == 0 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.none;
				else if (this.StatusLastperiod == 1 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.None;
				else if (this.StatusLastperiod == 2 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.AutoEnrolled;
				else if (this.StatusLastperiod == 3 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.Postponed;
				else if (this.StatusLastperiod == 4 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.OptedIn;
				else if (this.StatusLastperiod == 5 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.OptedOut;
				else if (this.StatusLastperiod == 6 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.Joined;
				else if (this.StatusLastperiod == 7 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.Ceased;
				else if (this.StatusLastperiod == 8 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.AlreadyInQs;
				else if (this.StatusLastperiod == 9 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.DbHybrid;
				else if (this.StatusLastperiod == 10 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.NA;
				else if (this.StatusLastperiod == 11 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.ImmedAssess;
				else if (this.StatusLastperiod == 12 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.CyclAssess;
				else if (this.StatusLastperiod == 13 )
					return PayrollEmpAutoEnrolStatusLastperiodEnums.ReEnrolled;
				else 
					return PayrollEmpAutoEnrolStatusLastperiodEnums.Unknown;
			}
			// Writes codes 0 to 13 for the fourteen named members. Unknown is ignored, leaving the
			// column unchanged.
			set
			{
				switch(value)
				{
					case PayrollEmpAutoEnrolStatusLastperiodEnums.none:
						this.StatusLastperiod = 0;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.None:
						this.StatusLastperiod = 1;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.AutoEnrolled:
						this.StatusLastperiod = 2;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.Postponed:
						this.StatusLastperiod = 3;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.OptedIn:
						this.StatusLastperiod = 4;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.OptedOut:
						this.StatusLastperiod = 5;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.Joined:
						this.StatusLastperiod = 6;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.Ceased:
						this.StatusLastperiod = 7;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.AlreadyInQs:
						this.StatusLastperiod = 8;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.DbHybrid:
						this.StatusLastperiod = 9;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.NA:
						this.StatusLastperiod = 10;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.ImmedAssess:
						this.StatusLastperiod = 11;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.CyclAssess:
						this.StatusLastperiod = 12;
						break;
					case PayrollEmpAutoEnrolStatusLastperiodEnums.ReEnrolled:
						this.StatusLastperiod = 13;
						break;
				}	
			}
		}

		/// <summary>
		/// Both 0 and 1 return "None", so this text cannot tell the two codes apart. The enum
		/// property or the raw column keeps the difference.
		/// </summary>
		[DelegateDecompiler.ComputedAttribute]
		[Display( Name = "Status LP" )]
		public virtual string StatusLastperiodDisplayText
		{
			get
			{
				if (this.StatusLastperiod == 0 )
					return "None";
				else if (this.StatusLastperiod == 1 )
					return "None";
				else if (this.StatusLastperiod == 2 )
					return "Auto-Enrolled";
				else if (this.StatusLastperiod == 3 )
					return "Postponed";
				else if (this.StatusLastperiod == 4 )
					return "Opted-In";
				else if (this.StatusLastperiod == 5 )
					return "Opted-Out";
				else if (this.StatusLastperiod == 6 )
					return "Joined";
				else if (this.StatusLastperiod == 7 )
					return "Ceased";
				else if (this.StatusLastperiod == 8 )
					return "Already in QS";
				else if (this.StatusLastperiod == 9 )
					return "DB/Hybrid";
				else if (this.StatusLastperiod == 10 )
					return "Not Applicable";
				else if (this.StatusLastperiod == 11 )
					return "Immed. Assess";
				else if (this.StatusLastperiod == 12 )
					return "Cycl. Assess";
				else if (this.StatusLastperiod == 13 )
					return "Re-Enrolled";
				else 
					return "";
			}
		}


		/// <summary>
		/// Enum property for 'StatusThisPeriod'. Status the current pay run
		/// 0-None;1-none;															
		/// 2-Auto-Enrolled;3-Postponed;4-Opted-In;5-Opted-Out;6-Joined;			
		/// 7-Ceased;8-Already in QS;9-DB/Hybrid;10-Not Applicable;					
		/// 11-Immed. Assess;12-Cycl. Assess;13-Re-Enrolled
		/// </summary>
		[NotMapped]
		[ComputedAttribute]
		[Display( Name = "Status TP" )]
		public PayrollEmpAutoEnrolStatusThisPeriodEnums StatusThisPeriodEnum
		{
			// Mirrors StatusLastperiodEnum over StatusThisPeriod, using its own enum type.
			get
			{
				if (this.StatusThisPeriod == 0 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.none;
				else if (this.StatusThisPeriod == 1 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.None;
				else if (this.StatusThisPeriod == 2 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.AutoEnrolled;
				else if (this.StatusThisPeriod == 3 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.Postponed;
				else if (this.StatusThisPeriod == 4 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.OptedIn;
				else if (this.StatusThisPeriod == 5 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.OptedOut;
				else if (this.StatusThisPeriod == 6 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.Joined;
				else if (this.StatusThisPeriod == 7 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.Ceased;
				else if (this.StatusThisPeriod == 8 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.AlreadyInQs;
				else if (this.StatusThisPeriod == 9 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.DbHybrid;
				else if (this.StatusThisPeriod == 10 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.NA;
				else if (this.StatusThisPeriod == 11 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.ImmedAssess;
				else if (this.StatusThisPeriod == 12 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.CyclAssess;
				else if (this.StatusThisPeriod == 13 )
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.ReEnrolled;
				else 
					return PayrollEmpAutoEnrolStatusThisPeriodEnums.Unknown;
			}
			// Unknown matches no case, so the column keeps its previous value.
			set
			{
				switch(value)
				{
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.none:
						this.StatusThisPeriod = 0;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.None:
						this.StatusThisPeriod = 1;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.AutoEnrolled:
						this.StatusThisPeriod = 2;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.Postponed:
						this.StatusThisPeriod = 3;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.OptedIn:
						this.StatusThisPeriod = 4;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.OptedOut:
						this.StatusThisPeriod = 5;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.Joined:
						this.StatusThisPeriod = 6;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.Ceased:
						this.StatusThisPeriod = 7;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.AlreadyInQs:
						this.StatusThisPeriod = 8;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.DbHybrid:
						this.StatusThisPeriod = 9;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.NA:
						this.StatusThisPeriod = 10;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.ImmedAssess:
						this.StatusThisPeriod = 11;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.CyclAssess:
						this.StatusThisPeriod = 12;
						break;
					case PayrollEmpAutoEnrolStatusThisPeriodEnums.ReEnrolled:
						this.StatusThisPeriod = 13;
						break;
				}	
			}
		}

		/// <summary>
		/// Gives the same labels as StatusLastperiodDisplayText; an out-of-range or fractional code
		/// gives an empty string.
		/// </summary>
		[DelegateDecompiler.ComputedAttribute]
		[Display( Name = "Status TP" )]
		public virtual string StatusThisPeriodDisplayText
		{
			get
			{
				if (this.StatusThisPeriod == 0 )
					return "None";
				else if (this.StatusThisPeriod == 1 )
					return "None";
				else if (this.StatusThisPeriod == 2 )
					return "Auto-Enrolled";
				else if (this.StatusThisPeriod == 3 )
					return "Postponed";
				else if (this.StatusThisPeriod == 4 )
					return "Opted-In";
				else if (this.StatusThisPeriod == 5 )
					return "Opted-Out";
				else if (this.StatusThisPeriod == 6 )
					return "Joined";
				else if (this.StatusThisPeriod == 7 )
					return "Ceased";
				else if (this.StatusThisPeriod == 8 )
					return "Already in QS";
				else if (this.StatusThisPeriod == 9 )
					return "DB/Hybrid";
				else if (this.StatusThisPeriod == 10 )
					return "Not Applicable";
				else if (this.StatusThisPeriod == 11 )
					return "Immed. Assess";
				else if (this.StatusThisPeriod == 12 )
					return "Cycl. Assess";
				else if (this.StatusThisPeriod == 13 )
					return "Re-Enrolled";
				else 
					return "";
			}
		}


		/// <summary>
		/// Enum property for 'PostponementType'. Postponement Type
		/// 1-Not Applicable;2-Staging;3-Starter;4-EJ
		/// </summary>
		[NotMapped]
		[ComputedAttribute]
		[Display( Name = "Postponement Type" )]
		public PayrollEmpAutoEnrolPostponementTypeEnums PostponementTypeEnum
		{
			// Codes 1 to 4 map to NA, Staging, Starter and EJ. A record that skipped
			// SetDefaultValues holds 0, which reads as Unknown.
			get
			{
				if (this.PostponementType == 1 )
					return PayrollEmpAutoEnrolPostponementTypeEnums.NA;
				else if (this.PostponementType == 2 )
					return PayrollEmpAutoEnrolPostponementTypeEnums.Staging;
				else if (this.PostponementType == 3 )
					return PayrollEmpAutoEnrolPostponementTypeEnums.Starter;
				else if (this.PostponementType == 4 )
					return PayrollEmpAutoEnrolPostponementTypeEnums.EJ;
				else 
					return PayrollEmpAutoEnrolPostponementTypeEnums.Unknown;
			}
			// Unknown matches no case and leaves PostponementType unchanged.
			set
			{
				switch(value)
				{
					case PayrollEmpAutoEnrolPostponementTypeEnums.NA:
						this.PostponementType = 1;
						break;
					case PayrollEmpAutoEnrolPostponementTypeEnums.Staging:
						this.PostponementType = 2;
						break;
					case PayrollEmpAutoEnrolPostponementTypeEnums.Starter:
						this.PostponementType = 3;
						break;
					case PayrollEmpAutoEnrolPostponementTypeEnums.EJ:
						this.PostponementType = 4;
						break;
				}	
			}
		}

		/// <summary>
		/// Code 4 displays as "EJ", the same text the category labels use for their code 2.
		/// </summary>
		[DelegateDecompiler.ComputedAttribute]
		[Display( Name = "Postponement Type" )]
		public virtual string PostponementTypeDisplayText
		{
			get
			{
				if (this.PostponementType == 1 )
					return "Not Applicable";
				else if (this.PostponementType == 2 )
					return "Staging";
				else if (this.PostponementType == 3 )
					return "Starter";
				else if (this.PostponementType == 4 )
					return "EJ";
				else 
					return "";
			}
		}


		/// <summary>
		/// Enum property for 'PostponeNoteType'. Postponement notification type
		/// 1-Not Applicable;2-Gen.A;3 Gen.B;4-Tail.JH;5-Tail.EW;6-Single Notice
		/// </summary>
		[NotMapped]
		[ComputedAttribute]
		[Display( Name = "Postpone. Note Type" )]
		public PayrollEmpAutoEnrolPostponeNoteTypeEnums PostponeNoteTypeEnum
		{
			// Codes 1 to 6 map to the six notice kinds; any other value, including 0, is Unknown.
			get
			{
				if (this.PostponeNoteType == 1 )
					return PayrollEmpAutoEnrolPostponeNoteTypeEnums.NA;
				else if (this.PostponeNoteType == 2 )
					return PayrollEmpAutoEnrolPostponeNoteTypeEnums.GenA;
				else if (this.PostponeNoteType == 3 )
					return PayrollEmpAutoEnrolPostponeNoteTypeEnums.GenB;
				else if (this.PostponeNoteType == 4 )
					return PayrollEmpAutoEnrolPostponeNoteTypeEnums.TailJh;
				else if (this.PostponeNoteType == 5 )
					return PayrollEmpAutoEnrolPostponeNoteTypeEnums.TailEw;
				else if (this.PostponeNoteType == 6 )
					return PayrollEmpAutoEnrolPostponeNoteTypeEnums.SingleNotice;
				else 
					return PayrollEmpAutoEnrolPostponeNoteTypeEnums.Unknown;
			}
			// Unknown is ignored, so the column keeps its previous value.
			set
			{
				switch(value)
				{
					case PayrollEmpAutoEnrolPostponeNoteTypeEnums.NA:
						this.PostponeNoteType = 1;
						break;
					case PayrollEmpAutoEnrolPostponeNoteTypeEnums.GenA:
						this.PostponeNoteType = 2;
						break;
					case PayrollEmpAutoEnrolPostponeNoteTypeEnums.GenB:
						this.PostponeNoteType = 3;
						break;
					case PayrollEmpAutoEnrolPostponeNoteTypeEnums.TailJh:
						this.PostponeNoteType = 4;
						break;
					case PayrollEmpAutoEnrolPostponeNoteTypeEnums.TailEw:
						this.PostponeNoteType = 5;
						break;
					case PayrollEmpAutoEnrolPostponeNoteTypeEnums.SingleNotice:
						this.PostponeNoteType = 6;
						break;
				}	
			}
		}

		/// <summary>
		/// The labels add a space after the abbreviation point, so code 2 shows as "Gen. A" while
		/// its enum member is GenA.
		/// </summary>
		[DelegateDecompiler.ComputedAttribute]
		[Display( Name = "Postpone. Note Type" )]
		public virtual string PostponeNoteTypeDisplayText
		{
			get
			{
				if (this.PostponeNoteType == 1 )
					return "Not Applicable";
				else if (this.PostponeNoteType == 2 )
					return "Gen. A";
				else if (this.PostponeNoteType == 3 )
					return "Gen. B";
				else if (this.PostponeNoteType == 4 )
					return "Tail. JH";
				else if (this.PostponeNoteType == 5 )
					return "Tail. EW";
				else if (this.PostponeNoteType == 6 )
					return "Single Notice";
				else 
					return "";
			}
		}


		/// <summary>
		/// Enum property for 'OptOutMethod'. How the employee opted out
		/// 0-Apply setting from Scheme;1-Opted-out with the employer;2-Opted-out directly with pen. provide
		/// </summary>
		[NotMapped]
		[ComputedAttribute]
		[Display( Name = "Opt Out Method" )]
		public PayrollEmpAutoEnrolOptOutMethodEnums OptOutMethodEnum
		{
			// Starts at code 0, unlike the other lookups, so a record whose OptOutMethod was never
			// set reads as ApplySettingFromScheme, not Unknown.
			get
			{
				if (this.OptOutMethod == 0 )
					return PayrollEmpAutoEnrolOptOutMethodEnums.ApplySettingFromScheme;
				else if (this.OptOutMethod == 1 )
					return PayrollEmpAutoEnrolOptOutMethodEnums.OptedOutWithTheEmployer;
				else if (this.OptOutMethod == 2 )
					return PayrollEmpAutoEnrolOptOutMethodEnums.OptedOutDirectlyWithPenProvider;
				else 
					return PayrollEmpAutoEnrolOptOutMethodEnums.Unknown;
			}
			// Unknown is ignored here too, so assigning it cannot reset the column to 0.
			set
			{
				switch(value)
				{
					case PayrollEmpAutoEnrolOptOutMethodEnums.ApplySettingFromScheme:
						this.OptOutMethod = 0;
						break;
					case PayrollEmpAutoEnrolOptOutMethodEnums.OptedOutWithTheEmployer:
						this.OptOutMethod = 1;
						break;
					case PayrollEmpAutoEnrolOptOutMethodEnums.OptedOutDirectlyWithPenProvider:
						this.OptOutMethod = 2;
						break;
				}	
			}
		}

		/// <summary>
		/// Returns an empty string for anything other than 0, 1 or 2.
		/// </summary>
		[DelegateDecompiler.ComputedAttribute]
		[Display( Name = "Opt Out Method" )]
		public virtual string OptOutMethodDisplayText
		{
			get
			{
				if (this.OptOutMethod == 0 )
					return "Apply setting from Scheme";
				else if (this.OptOutMethod == 1 )
					return "Opted-out with the employer";
				else if (this.OptOutMethod == 2 )
					return "Opted-out directly with pen. provider";
				else 
					return "";
			}
		}






		#region Copy Record

		/// <summary>
		/// Fluent copy request that holds the source record and two field lists, then copies the
		/// chosen columns into another record. A field is copied when it is not in ExcludedFields
		/// and either IncludedFields is empty or contains it, so exclusion wins. Example:
		/// WithFields(Memo, JoinDate).ExceptFields(JoinDate) copies only Memo.
		/// </summary>
		public class PayrollEmpAutoEnrolCopyRecordRequest
		{
			/// <summary>
			/// The record that values are read from. It is read only when Into runs, so any change
			/// made to it before that call is included in the copy.
			/// </summary>
			private PayrollEmpAutoEnrol ParentEntity { get; set; }
			private PayrollEmpAutoEnrol TemplateSalesAccount { get; set; }
			/// <summary>
			/// Both lists start empty, which means copy every field and exclude none.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public PayrollEmpAutoEnrolCopyRecordRequest(PayrollEmpAutoEnrol entity)
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces, rather than adds to, any list set by an earlier WithFields call:
			/// WithFields(Memo) followed by WithFields(JoinDate) includes only JoinDate. The
			/// required first argument means this method always leaves at least one entry, so it
			/// cannot switch the request back to copy-all.
			/// </summary>
			public PayrollEmpAutoEnrolCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// ToList builds a new list from the params array, so the Add that follows does not
				// touch the caller's array. The single field ends up last, and duplicates are
				// harmless because Into only tests membership.
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);

				// Returning the request itself lets WithFields and ExceptFields be chained in
				// either order before Into or AsPayrollEmpAutoEnrol.
				return this;
			}

			/// <summary>
			/// Applies the same replace-not-append rule as WithFields to the excluded list.
			/// ExceptFields(Memo) alone copies everything except Memo.
			/// </summary>
			public PayrollEmpAutoEnrolCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Copies the selected columns from the source into the given record, with one guarded
			/// assignment per Fields member in alphabetical order. Columns that are not selected
			/// keep the target's own values. RecordId, the two row dates and the navigation
			/// properties are not in Fields and are never copied. A null template throws
			/// NullReferenceException at the first selected field.
			/// </summary>
			public void Into(PayrollEmpAutoEnrol template)
			{
				// Each test checks ExcludedFields first, so a field listed in both lists is
				// skipped. An empty IncludedFields turns the second half of the test true for
				// every field.
				if( !this.ExcludedFields.Contains( Fields.ActMembDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.ActMembDate ) ) )
					template.ActMembDate = this.ParentEntity.ActMembDate;

				if( !this.ExcludedFields.Contains( Fields.AeInfoDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.AeInfoDate ) ) )
					template.AeInfoDate = this.ParentEntity.AeInfoDate;

				if( !this.ExcludedFields.Contains( Fields.AmendmentDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.AmendmentDate ) ) )
					template.AmendmentDate = this.ParentEntity.AmendmentDate;

				if( !this.ExcludedFields.Contains( Fields.AmendmentTime ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.AmendmentTime ) ) )
					template.AmendmentTime = this.ParentEntity.AmendmentTime;

				if( !this.ExcludedFields.Contains( Fields.AmendmentUser ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.AmendmentUser ) ) )
					template.AmendmentUser = this.ParentEntity.AmendmentUser;

				if( !this.ExcludedFields.Contains( Fields.AutoEnrolDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.AutoEnrolDate ) ) )
					template.AutoEnrolDate = this.ParentEntity.AutoEnrolDate;

				if( !this.ExcludedFields.Contains( Fields.CategoryLastperiod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CategoryLastperiod ) ) )
					template.CategoryLastperiod = this.ParentEntity.CategoryLastperiod;

				if( !this.ExcludedFields.Contains( Fields.CategoryThisPeriod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CategoryThisPeriod ) ) )
					template.CategoryThisPeriod = this.ParentEntity.CategoryThisPeriod;

				if( !this.ExcludedFields.Contains( Fields.CeasedDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CeasedDate ) ) )
					template.CeasedDate = this.ParentEntity.CeasedDate;

				if( !this.ExcludedFields.Contains( Fields.CommContribDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CommContribDate ) ) )
					template.CommContribDate = this.ParentEntity.CommContribDate;

				if( !this.ExcludedFields.Contains( Fields.ContInfoDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.ContInfoDate ) ) )
					template.ContInfoDate = this.ParentEntity.ContInfoDate;

				// The creation and amendment date, time and user columns are copied like any other
				// field unless excluded, so by default a copy carries the source's audit values.
				if( !this.ExcludedFields.Contains( Fields.CreationDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CreationDate ) ) )
					template.CreationDate = this.ParentEntity.CreationDate;

				if( !this.ExcludedFields.Contains( Fields.CreationTime ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CreationTime ) ) )
					template.CreationTime = this.ParentEntity.CreationTime;

				if( !this.ExcludedFields.Contains( Fields.CreationUser ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CreationUser ) ) )
					template.CreationUser = this.ParentEntity.CreationUser;

				if( !this.ExcludedFields.Contains( Fields.CurrPensionPeriodStat ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CurrPensionPeriodStat ) ) )
					template.CurrPensionPeriodStat = this.ParentEntity.CurrPensionPeriodStat;

				if( !this.ExcludedFields.Contains( Fields.CyclAssessDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.CyclAssessDate ) ) )
					template.CyclAssessDate = this.ParentEntity.CyclAssessDate;

				if( !this.ExcludedFields.Contains( Fields.DateEjRegainedLastperiod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.DateEjRegainedLastperiod ) ) )
					template.DateEjRegainedLastperiod = this.ParentEntity.DateEjRegainedLastperiod;

				if( !this.ExcludedFields.Contains( Fields.DateEjRegainedThisPeriod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.DateEjRegainedThisPeriod ) ) )
					template.DateEjRegainedThisPeriod = this.ParentEntity.DateEjRegainedThisPeriod;

				// EmployeeReference is copied by default too, so a copy refers to the same
				// employee unless Fields.EmployeeReference is excluded or left out of a non-empty
				// include list.
				if( !this.ExcludedFields.Contains( Fields.EmployeeReference ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.EmployeeReference ) ) )
					template.EmployeeReference = this.ParentEntity.EmployeeReference;

				if( !this.ExcludedFields.Contains( Fields.FirstEjDateCp ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.FirstEjDateCp ) ) )
					template.FirstEjDateCp = this.ParentEntity.FirstEjDateCp;

				if( !this.ExcludedFields.Contains( Fields.FirstEjDateLastperiod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.FirstEjDateLastperiod ) ) )
					template.FirstEjDateLastperiod = this.ParentEntity.FirstEjDateLastperiod;

				if( !this.ExcludedFields.Contains( Fields.FirstEwDateLastperiod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.FirstEwDateLastperiod ) ) )
					template.FirstEwDateLastperiod = this.ParentEntity.FirstEwDateLastperiod;

				if( !this.ExcludedFields.Contains( Fields.FirstEwDateThisPeriod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.FirstEwDateThisPeriod ) ) )
					template.FirstEwDateThisPeriod = this.ParentEntity.FirstEwDateThisPeriod;

				if( !this.ExcludedFields.Contains( Fields.FirstNejDateLastperiod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.FirstNejDateLastperiod ) ) )
					template.FirstNejDateLastperiod = this.ParentEntity.FirstNejDateLastperiod;

				if( !this.ExcludedFields.Contains( Fields.FirstNejDateThisPeriod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.FirstNejDateThisPeriod ) ) )
					template.FirstNejDateThisPeriod = this.ParentEntity.FirstNejDateThisPeriod;

				if( !this.ExcludedFields.Contains( Fields.InNoticePeriod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.InNoticePeriod ) ) )
					template.InNoticePeriod = this.ParentEntity.InNoticePeriod;

				if( !this.ExcludedFields.Contains( Fields.InvalidOptOutNote ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.InvalidOptOutNote ) ) )
					template.InvalidOptOutNote = this.ParentEntity.InvalidOptOutNote;

				if( !this.ExcludedFields.Contains( Fields.JoinDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.JoinDate ) ) )
					template.JoinDate = this.ParentEntity.JoinDate;

				if( !this.ExcludedFields.Contains( Fields.JoinInfoDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.JoinInfoDate ) ) )
					template.JoinInfoDate = this.ParentEntity.JoinInfoDate;

				if( !this.ExcludedFields.Contains( Fields.Memo ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.Memo ) ) )
					template.Memo = this.ParentEntity.Memo;

				if( !this.ExcludedFields.Contains( Fields.NoticeWithdrawnDt ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.NoticeWithdrawnDt ) ) )
					template.NoticeWithdrawnDt = this.ParentEntity.NoticeWithdrawnDt;

				if( !this.ExcludedFields.Contains( Fields.OptInEnrolDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OptInEnrolDate ) ) )
					template.OptInEnrolDate = this.ParentEntity.OptInEnrolDate;

				if( !this.ExcludedFields.Contains( Fields.OptInInfoDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OptInInfoDate ) ) )
					template.OptInInfoDate = this.ParentEntity.OptInInfoDate;

				if( !this.ExcludedFields.Contains( Fields.OptInNoteDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OptInNoteDate ) ) )
					template.OptInNoteDate = this.ParentEntity.OptInNoteDate;

				if( !this.ExcludedFields.Contains( Fields.OptOutMethod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OptOutMethod ) ) )
					template.OptOutMethod = this.ParentEntity.OptOutMethod;

				if( !this.ExcludedFields.Contains( Fields.OptOutNoteDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OptOutNoteDate ) ) )
					template.OptOutNoteDate = this.ParentEntity.OptOutNoteDate;

				if( !this.ExcludedFields.Contains( Fields.OptOutPeriodEnd ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OptOutPeriodEnd ) ) )
					template.OptOutPeriodEnd = this.ParentEntity.OptOutPeriodEnd;

				if( !this.ExcludedFields.Contains( Fields.OptOutPeriodStart ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OptOutPeriodStart ) ) )
					template.OptOutPeriodStart = this.ParentEntity.OptOutPeriodStart;

				if( !this.ExcludedFields.Contains( Fields.OptOutReferenceNumber ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OptOutReferenceNumber ) ) )
					template.OptOutReferenceNumber = this.ParentEntity.OptOutReferenceNumber;

				if( !this.ExcludedFields.Contains( Fields.OverrideAeEarn ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OverrideAeEarn ) ) )
					template.OverrideAeEarn = this.ParentEntity.OverrideAeEarn;

				if( !this.ExcludedFields.Contains( Fields.OverrideCategoryThisPeriod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.OverrideCategoryThisPeriod ) ) )
					template.OverrideCategoryThisPeriod = this.ParentEntity.OverrideCategoryThisPeriod;

				if( !this.ExcludedFields.Contains( Fields.PayrollGroupCode ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PayrollGroupCode ) ) )
					template.PayrollGroupCode = this.ParentEntity.PayrollGroupCode;

				if( !this.ExcludedFields.Contains( Fields.PostponeDelDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PostponeDelDate ) ) )
					template.PostponeDelDate = this.ParentEntity.PostponeDelDate;

				if( !this.ExcludedFields.Contains( Fields.PostponementEndDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PostponementEndDate ) ) )
					template.PostponementEndDate = this.ParentEntity.PostponementEndDate;

				if( !this.ExcludedFields.Contains( Fields.PostponementType ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PostponementType ) ) )
					template.PostponementType = this.ParentEntity.PostponementType;

				if( !this.ExcludedFields.Contains( Fields.PostponeNoteType ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PostponeNoteType ) ) )
					template.PostponeNoteType = this.ParentEntity.PostponeNoteType;

				if( !this.ExcludedFields.Contains( Fields.PreviousPensionPeriodStat ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PreviousPensionPeriodStat ) ) )
					template.PreviousPensionPeriodStat = this.ParentEntity.PreviousPensionPeriodStat;

				if( !this.ExcludedFields.Contains( Fields.PrpEndDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PrpEndDate ) ) )
					template.PrpEndDate = this.ParentEntity.PrpEndDate;

				if( !this.ExcludedFields.Contains( Fields.PrpStartDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PrpStartDate ) ) )
					template.PrpStartDate = this.ParentEntity.PrpStartDate;

				// PwxUniqueId is in Fields, so a default copy overwrites the target's own value
				// with the source's.
				if( !this.ExcludedFields.Contains( Fields.PwxUniqueId ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.PwxUniqueId ) ) )
					template.PwxUniqueId = this.ParentEntity.PwxUniqueId;

				if( !this.ExcludedFields.Contains( Fields.QsInfoDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.QsInfoDate ) ) )
					template.QsInfoDate = this.ParentEntity.QsInfoDate;

				// RecordStatus is copied as the raw code, so a source marked Deleted (2) produces
				// a copy marked Deleted unless the field is not selected.
				if( !this.ExcludedFields.Contains( Fields.RecordStatus ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.RecordStatus ) ) )
					template.RecordStatus = this.ParentEntity.RecordStatus;

				if( !this.ExcludedFields.Contains( Fields.ReEnrolDate ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.ReEnrolDate ) ) )
					template.ReEnrolDate = this.ParentEntity.ReEnrolDate;

				if( !this.ExcludedFields.Contains( Fields.ReEnrolInfoDt ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.ReEnrolInfoDt ) ) )
					template.ReEnrolInfoDt = this.ParentEntity.ReEnrolInfoDt;

				if( !this.ExcludedFields.Contains( Fields.StatusLastperiod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.StatusLastperiod ) ) )
					template.StatusLastperiod = this.ParentEntity.StatusLastperiod;

				if( !this.ExcludedFields.Contains( Fields.StatusThisPeriod ) && ( this.IncludedFields.Count == 0 || this.IncludedFields.Contains( Fields.StatusThisPeriod ) ) )
					template.StatusThisPeriod = this.ParentEntity.StatusThisPeriod;

			}

			/// <summary>
			/// Builds a new record, fills it through Into and returns it. When the source has a
			/// ParentContext, the new record comes from that CompanyDatabase's
			/// GetNewPayrollEmpAutoEnrol with arguments false and true. Otherwise it is a bare
			/// object from the parameterless constructor, with no context, no new RecordId and CLR
			/// defaults in every column that is not copied.
			/// </summary>
			public PayrollEmpAutoEnrol AsPayrollEmpAutoEnrol()
			{
				// The cast to CompanyDatabase throws InvalidCastException if ParentContext holds
				// another kind of object; the null check only covers the missing-context case.
				var template = ( this.ParentEntity.ParentContext != null ) ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollEmpAutoEnrol(false, true) : new PayrollEmpAutoEnrol();

				// Copying after creation means copied columns overwrite whatever the new record
				// was given, while columns that are not selected keep it.
				this.Into(template);

				return template;
			}
		}

		/// <summary>
		/// One member per copyable column, used only by the copy request. A column added to the
		/// entity needs a member here and a matching guarded assignment in Into; otherwise the copy
		/// request leaves it out.
		/// </summary>
		public enum Fields
		{
			ActMembDate,
			AeInfoDate,
			AmendmentDate,
			AmendmentTime,
			AmendmentUser,
			AutoEnrolDate,
			CategoryLastperiod,
			CategoryThisPeriod,
			CeasedDate,
			CommContribDate,
			ContInfoDate,
			CreationDate,
			CreationTime,
			CreationUser,
			CurrPensionPeriodStat,
			CyclAssessDate,
			DateEjRegainedLastperiod,
			DateEjRegainedThisPeriod,
			EmployeeReference,
			FirstEjDateCp,
			FirstEjDateLastperiod,
			FirstEwDateLastperiod,
			FirstEwDateThisPeriod,
			FirstNejDateLastperiod,
			FirstNejDateThisPeriod,
			InNoticePeriod,
			InvalidOptOutNote,
			JoinDate,
			JoinInfoDate,
			Memo,
			NoticeWithdrawnDt,
			OptInEnrolDate,
			OptInInfoDate,
			OptInNoteDate,
			OptOutMethod,
			OptOutNoteDate,
			OptOutPeriodEnd,
			OptOutPeriodStart,
			OptOutReferenceNumber,
			OverrideAeEarn,
			OverrideCategoryThisPeriod,
			PayrollGroupCode,
			PostponeDelDate,
			PostponementEndDate,
			PostponementType,
			PostponeNoteType,
			PreviousPensionPeriodStat,
			PrpEndDate,
			PrpStartDate,
			PwxUniqueId,
			QsInfoDate,
			RecordStatus,
			ReEnrolDate,
			ReEnrolInfoDt,
			StatusLastperiod,
			StatusThisPeriod
		}

		#endregion
	}
}
