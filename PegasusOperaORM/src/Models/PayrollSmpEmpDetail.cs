/*
 * Maps one row of the wesmp table to a payroll entity whose properties carry column names, display
 * labels and validation bounds. New records are set up through the context constructor, which can
 * fill defaults and a fresh id. RecordStatusType reads and writes the raw status short through a
 * fixed table of codes. CopyRecord hands out a nested builder: WithFields and ExceptFields set
 * include and exclude lists drawn from the Fields enum. Into, or AsPayrollSmpEmpDetail, then runs
 * one test per field and copies each field that passes from the source record onto a destination.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// The Table attribute binds the class to wesmp for the mapper. The DebuggerDisplay text shows
	/// each instance by its EmployeeReference, which is null on a record built with the
	/// parameterless constructor. The alias just above makes System here mean the global namespace.
	/// </summary>
	[Table("wesmp")]
	[System.Diagnostics.DebuggerDisplay("PayrollSmpEmpDetail [EmployeeReference={EmployeeReference}]")]
	public class PayrollSmpEmpDetail : CoreModelClass
	{
		#region Constructors

		/// <summary>
		/// Must return the same name as the Table attribute and GetDatabaseTableName, or instance
		/// and static lookups disagree.
		/// </summary>
		public override string GetTableName()
		{
			return "wesmp";
		}

		/// <summary>
		/// Static counterpart of GetTableName, for use when no instance is at hand.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "wesmp";
		}

		/// <summary>
		/// Leaves every property at its type default: strings null, decimals 0, bools false,
		/// nullable dates null, the two required dates at DateTime.MinValue and RecordStatus 0.
		/// RecordStatusType then reads UnknownType, since 0 matches no code. AsPayrollSmpEmpDetail
		/// falls back to this constructor when the source has no context.
		/// </summary>
		public PayrollSmpEmpDetail()
		{

		}

		/// <summary>
		/// Sets the context before SetDefaultValues and SetNewRecordId, because those and later
		/// copies can depend on ParentContext. Both flags false gives a record whose strings are
		/// null and whose dates are DateTime.MinValue.
		/// </summary>
		public PayrollSmpEmpDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// ParentContext is stored even when it is null. A null context later sends
			// AsPayrollSmpEmpDetail down its parameterless-constructor branch.
			this.ParentContext = parentContext;
			// With setDefaultValues false, RecordStatus stays 0 and the two required dates stay
			// DateTime.MinValue until the caller assigns them.
			if (setDefaultValues) this.SetDefaultValues();
			// SetNewRecordId touches only RecordId, so running it after SetDefaultValues loses
			// nothing the defaults wrote.
			if (setRecordNewId) this.SetNewRecordId();
		}

		/// <summary>
		/// Strings become empty rather than null, so a new record passes text checks such as the
		/// required EmployeeReference only if the caller sets a value. The date columns and numeric
		/// fields keep their type defaults: null for DateTime? and 0 for decimal and bool false.
		/// RecordStatus 1 is read back as RecordStatusTypes.Active.
		/// </summary>
		public void SetDefaultValues()
		{
			// Only the string columns are listed here. A string property added later stays null on
			// new records unless a line for it is added in this block.
			EmployeeReference = "";
			PayrollGroupCode = "";
			Memo = "";
			// The creation and amendment user and time fields are cleared here but not stamped.
			// Nothing in this class records who created or amended the row.
			CreationTime = "";
			CreationUser = "";
			AmendmentTime = "";
			AmendmentUser = "";
			SpecCircComment = "";
			// Now() is called twice, so creation and modification times can differ by a tick on a
			// fresh record.
			this.RecordCreationDate = Now();
			// Now() and NewId() are inherited helpers and are not defined in this class.
			this.RecordLastModifiedDate = Now();
			// Writes the raw code directly instead of going through the RecordStatusType setter.
			// Both paths store 1 for Active.
			this.RecordStatus = 1;
		}
		/// <summary>
		/// Overwrites any existing RecordId. Calling this on a loaded record gives it a new
		/// identity.
		/// </summary>
		public void SetNewRecordId()
		{
			// The copy builder never copies RecordId, so a destination keeps whatever id it had
			// before Into ran.
			this.RecordId = NewId();
		}

		//// Return an instance of our specialized CopyTo class that implements the fluent methods
		//// that allow us to create a subset of the record fields to be copied.
		//// For example "CopyRecord().WithFields(Fields.Field1, Field2, Field3, Field4, ..., FieldN).Into(destEntity);"
		public PayrollSmpEmpDetailCopyRecordRequest CopyRecord()
		{
			// Each call creates a fresh builder with empty lists, so include or exclude choices
			// made on one CopyRecord() chain do not carry into the next. The builder keeps a
			// reference to this record rather than a snapshot. Values are read when Into runs, so
			// edits made between CopyRecord() and Into are copied.
			return new PayrollSmpEmpDetailCopyRecordRequest(this);
		}

		#endregion

		#region Columns

		/// <summary>
		/// Required as text, so an empty string from SetDefaultValues does not satisfy validation.
		/// A caller must set it before saving.
		/// </summary>
		[Column("ww_ref")]
		[Display(Name = "Employee Reference")]
		[OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string EmployeeReference { get; set; }
		/// <summary>
		/// Each underscore-prefixed property carries the raw column name, is not mapped and is
		/// marked obsolete as an error, so any code that still uses the old name fails to compile
		/// and must move to the named property.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'EmployeeReference' instead.", true)]
		public virtual string _ww_ref { get; set; }

		/// <summary>
		/// Unlike EmployeeReference, this code carries no required check, so an empty group code
		/// passes validation in this class.
		/// </summary>
		[Column("ww_group")]
		[Display(Name = "Group Code")]
		public virtual string PayrollGroupCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayrollGroupCode' instead.", true)]
		public virtual string _ww_group { get; set; }

		/// <summary>
		/// Date columns are nullable, so null stands for no date. SetDefaultValues leaves each of
		/// them null, and Into copies null as it is.
		/// </summary>
		[Column("ww_ewcdt")]
		[Display(Name = "Exp. Week Confine.")]
		public virtual DateTime? ExpWeekConfine { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ExpWeekConfine' instead.", true)]
		public virtual DateTime? _ww_ewcdt { get; set; }

		/// <summary>
		/// ActualBabysDob and BabysDueDate, further down, are separate columns. Nothing in this
		/// class derives one from the other.
		/// </summary>
		[Column("ww_babydt")]
		[Display(Name = "Actual Baby's DoB")]
		public virtual DateTime? ActualBabysDob { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ActualBabysDob' instead.", true)]
		public virtual DateTime? _ww_babydt { get; set; }

		/// <summary>
		/// QualifyingWeek is stored as given. It is not computed here from ExpWeekConfine or
		/// BabysDueDate.
		/// </summary>
		[Column("ww_qwdt")]
		[Display(Name = "Qualifying Week")]
		public virtual DateTime? QualifyingWeek { get; set; }
		[NotMapped]
		[Obsolete("Use property 'QualifyingWeek' instead.", true)]
		public virtual DateTime? _ww_qwdt { get; set; }

		/// <summary>
		/// IntendedLeaveDate and ActualLeaveDate are independent. Setting EmployeeOnLeave does not
		/// fill either date.
		/// </summary>
		[Column("ww_intlvdt")]
		[Display(Name = "Intended Leave Date")]
		public virtual DateTime? IntendedLeaveDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'IntendedLeaveDate' instead.", true)]
		public virtual DateTime? _ww_intlvdt { get; set; }

		/// <summary>
		/// Boolean columns are not nullable, so false means both "no" and "not yet set".
		/// </summary>
		[Column("ww_eelvr")]
		[Display(Name = "Employee on Leave")]
		public virtual bool EmployeeOnLeave { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EmployeeOnLeave' instead.", true)]
		public virtual bool _ww_eelvr { get; set; }

		/// <summary>
		/// ActualLeaveDate can differ from IntendedLeaveDate, and nothing in this class compares
		/// them.
		/// </summary>
		[Column("ww_actlvdt")]
		[Display(Name = "Actual Leave Date")]
		public virtual DateTime? ActualLeaveDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ActualLeaveDate' instead.", true)]
		public virtual DateTime? _ww_actlvdt { get; set; }

		/// <summary>
		/// Nothing here checks that MatPayPeriodStart falls before MatPayPeriodEnd, or between
		/// EarliestMppStart and LatestMppStart.
		/// </summary>
		[Column("ww_mppstdt")]
		[Display(Name = "Mat. Pay Per. Start")]
		public virtual DateTime? MatPayPeriodStart { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MatPayPeriodStart' instead.", true)]
		public virtual DateTime? _ww_mppstdt { get; set; }

		[Column("ww_mppendt")]
		[Display(Name = "Mat. Pay Per. End")]
		public virtual DateTime? MatPayPeriodEnd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MatPayPeriodEnd' instead.", true)]
		public virtual DateTime? _ww_mppendt { get; set; }

		/// <summary>
		/// ReturnedAfterMpp is a plain nullable date. No other field in this class changes when it
		/// is set.
		/// </summary>
		[Column("ww_mpprtdt")]
		[Display(Name = "Returned After MPP")]
		public virtual DateTime? ReturnedAfterMpp { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ReturnedAfterMpp' instead.", true)]
		public virtual DateTime? _ww_mpprtdt { get; set; }

		/// <summary>
		/// MedicalEvidence is a flag only. The matching date lives in MedicalEvidDate and is set
		/// separately.
		/// </summary>
		[Column("ww_medev")]
		[Display(Name = "Medical Evidence")]
		public virtual bool MedicalEvidence { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MedicalEvidence' instead.", true)]
		public virtual bool _ww_medev { get; set; }

		/// <summary>
		/// Week counts across this record are limited to -9..99 by validation. The column holds two
		/// digits plus a sign.
		/// </summary>
		[Column("ww_trdwks")]
		[Display(Name = "Trade Disp. Weeks")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal TradeDispWeeks { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TradeDispWeeks' instead.", true)]
		public virtual decimal _ww_trdwks { get; set; }

		/// <summary>
		/// Range bounds are parsed as decimals and are inclusive: 99 and -9 pass, while 100 and
		/// -9.5 fail. Fractions such as 2.5 also pass, because nothing here requires whole weeks.
		/// </summary>
		[Column("ww_workwks")]
		[Display(Name = "Weeks Worked in MPP")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal WeeksWorkedInMpp { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WeeksWorkedInMpp' instead.", true)]
		public virtual decimal _ww_workwks { get; set; }

		/// <summary>
		/// Average weekly earnings allow a wider range, -999999999999..9999999999999, than the
		/// other money fields.
		/// </summary>
		[Column("ww_cavearn")]
		[Display(Name = "Calc Avg. Wkly Earn")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CalculationAverageWklyEarn { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CalculationAverageWklyEarn' instead.", true)]
		public virtual decimal _ww_cavearn { get; set; }

		/// <summary>
		/// The override sits beside the calculated figure with the same bounds. This class does not
		/// choose between them or copy one into the other.
		/// </summary>
		[Column("ww_oavearn")]
		[Display(Name = "Ovrd. Avg. Wkly Earn")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OvrdAverageWklyEarn { get; set; }
		[NotMapped]
		[Obsolete("Use property 'OvrdAverageWklyEarn' instead.", true)]
		public virtual decimal _ww_oavearn { get; set; }

		/// <summary>
		/// The higher and lower groups each keep current, previous and total weeks, plus current
		/// and previous amounts, all as separate columns.
		/// </summary>
		[Column("ww_highwkc")]
		[Display(Name = "Higher Wks Current")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal HigherWeeksCurrent { get; set; }
		[NotMapped]
		[Obsolete("Use property 'HigherWeeksCurrent' instead.", true)]
		public virtual decimal _ww_highwkc { get; set; }

		/// <summary>
		/// Money amounts in this record are validated to -999999999..9999999999.
		/// </summary>
		[Column("ww_highamc")]
		[Display(Name = "Higher Amt Current")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal HigherAmountCurrent { get; set; }
		[NotMapped]
		[Obsolete("Use property 'HigherAmountCurrent' instead.", true)]
		public virtual decimal _ww_highamc { get; set; }

		[Column("ww_lowwkc")]
		[Display(Name = "Lower Wks Current")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LowerWeeksCurrent { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LowerWeeksCurrent' instead.", true)]
		public virtual decimal _ww_lowwkc { get; set; }

		/// <summary>
		/// A value such as 10000000000 is above the 9999999999 bound and fails validation, yet the
		/// setter accepts it. Range is checked only when validation runs.
		/// </summary>
		[Column("ww_lowamc")]
		[Display(Name = "Lower Amt Current")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LowerAmountCurrent { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LowerAmountCurrent' instead.", true)]
		public virtual decimal _ww_lowamc { get; set; }

		[Column("ww_highwkp")]
		[Display(Name = "Higher Wks Previous")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal HigherWeeksPrevious { get; set; }
		[NotMapped]
		[Obsolete("Use property 'HigherWeeksPrevious' instead.", true)]
		public virtual decimal _ww_highwkp { get; set; }

		[Column("ww_highamp")]
		[Display(Name = "Higher Amt Previous")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal HigherAmountPrevious { get; set; }
		[NotMapped]
		[Obsolete("Use property 'HigherAmountPrevious' instead.", true)]
		public virtual decimal _ww_highamp { get; set; }

		[Column("ww_lowwkp")]
		[Display(Name = "Lower Wks Previous")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LowerWeeksPrevious { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LowerWeeksPrevious' instead.", true)]
		public virtual decimal _ww_lowwkp { get; set; }

		/// <summary>
		/// LowerAmountPrevious pairs with LowerWeeksPrevious by name only. No code here relates the
		/// amount to the week count.
		/// </summary>
		[Column("ww_lowamp")]
		[Display(Name = "Lower Amt Previous")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LowerAmountPrevious { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LowerAmountPrevious' instead.", true)]
		public virtual decimal _ww_lowamp { get; set; }

		/// <summary>
		/// The paid-to-date week count and its this-period twin are stored side by side. The class
		/// does no arithmetic between them.
		/// </summary>
		[Column("ww_twkspd")]
		[Display(Name = "Wks SMP Paid TD")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal WeeksSmpPaidToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WeeksSmpPaidToDate' instead.", true)]
		public virtual decimal _ww_twkspd { get; set; }

		/// <summary>
		/// Nothing in this class resets the this-period count when a period changes.
		/// </summary>
		[Column("ww_lwkspd")]
		[Display(Name = "Wks SMP Paid TDTP")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal WeeksSmpPaidToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WeeksSmpPaidToDateThisPeriod' instead.", true)]
		public virtual decimal _ww_lwkspd { get; set; }

		/// <summary>
		/// Weeks remaining are stored, not derived from weeks paid. The two can disagree if only
		/// one of them is updated.
		/// </summary>
		[Column("ww_twksrm")]
		[Display(Name = "Wks SMP Remain. TD")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal WeeksSmpRemainToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WeeksSmpRemainToDate' instead.", true)]
		public virtual decimal _ww_twksrm { get; set; }

		[Column("ww_lwksrm")]
		[Display(Name = "Wks SMP Remain. TDTP")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal WeeksSmpRemainToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WeeksSmpRemainToDateThisPeriod' instead.", true)]
		public virtual decimal _ww_lwksrm { get; set; }

		/// <summary>
		/// SmpPaidToDate uses the money bounds, while the week counts above use -9..99.
		/// </summary>
		[Column("ww_tsmppd")]
		[Display(Name = "SMP Paid TD")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SmpPaidToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SmpPaidToDate' instead.", true)]
		public virtual decimal _ww_tsmppd { get; set; }

		/// <summary>
		/// SmpPaidToDateThisPeriod is not added into SmpPaidToDate here. The two are written
		/// separately.
		/// </summary>
		[Column("ww_lsmppd")]
		[Display(Name = "SMP Paid TDTP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SmpPaidToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SmpPaidToDateThisPeriod' instead.", true)]
		public virtual decimal _ww_lsmppd { get; set; }

		/// <summary>
		/// SpecialCirc is numeric with the week-count bounds, so codes from -9 to 99 pass.
		/// SpecialCircDate and SpecCircComment hold its date and text.
		/// </summary>
		[Column("ww_specind")]
		[Display(Name = "Special Circ.")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SpecialCirc { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SpecialCirc' instead.", true)]
		public virtual decimal _ww_specind { get; set; }

		/// <summary>
		/// SpecialCircDate stays null after defaults, even when SpecialCirc is set.
		/// </summary>
		[Column("ww_specdt")]
		[Display(Name = "Special Circ. Date")]
		public virtual DateTime? SpecialCircDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SpecialCircDate' instead.", true)]
		public virtual DateTime? _ww_specdt { get; set; }

		[Column("ww_workpc")]
		[Display(Name = "Worked in Week")]
		public virtual bool WorkedInWeek { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WorkedInWeek' instead.", true)]
		public virtual bool _ww_workpc { get; set; }

		/// <summary>
		/// EntitledToSmp is stored as given. This class does not work it out from the dates or
		/// earnings.
		/// </summary>
		[Column("ww_entsmp")]
		[Display(Name = "Entitled to SMP")]
		public virtual bool EntitledToSmp { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EntitledToSmp' instead.", true)]
		public virtual bool _ww_entsmp { get; set; }

		/// <summary>
		/// Active is its own column and is unrelated to RecordStatus. Setting Active false leaves
		/// RecordStatusType unchanged, and marking the record Deleted leaves Active as it was.
		/// </summary>
		[Column("ww_active")]
		[Display(Name = "Active")]
		public virtual bool Active { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Active' instead.", true)]
		public virtual bool _ww_active { get; set; }

		/// <summary>
		/// Memo has no length or required check in this class.
		/// </summary>
		[Column("ww_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _ww_memo { get; set; }

		/// <summary>
		/// RelPeriodStart and RelPeriodEnd bound the relevant period by date, while the eight
		/// numbered groups below hold per-period detail. Nothing here ties the two together.
		/// </summary>
		[Column("ww_rpstdt")]
		[Display(Name = "Rel. Period Start")]
		public virtual DateTime? RelPeriodStart { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RelPeriodStart' instead.", true)]
		public virtual DateTime? _ww_rpstdt { get; set; }

		[Column("ww_rpendt")]
		[Display(Name = "Rel. Period End")]
		public virtual DateTime? RelPeriodEnd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RelPeriodEnd' instead.", true)]
		public virtual DateTime? _ww_rpendt { get; set; }

		/// <summary>
		/// The earliest and latest start dates are only stored. MatPayPeriodStart is not clamped to
		/// them.
		/// </summary>
		[Column("ww_ermppdt")]
		[Display(Name = "Earliest MPP Start")]
		public virtual DateTime? EarliestMppStart { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EarliestMppStart' instead.", true)]
		public virtual DateTime? _ww_ermppdt { get; set; }

		[Column("ww_ltmppdt")]
		[Display(Name = "Latest MPP Start")]
		public virtual DateTime? LatestMppStart { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LatestMppStart' instead.", true)]
		public virtual DateTime? _ww_ltmppdt { get; set; }

		[Column("ww_ltcntdt")]
		[Display(Name = "Latest Date Contin.")]
		public virtual DateTime? LatestDateContin { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LatestDateContin' instead.", true)]
		public virtual DateTime? _ww_ltcntdt { get; set; }

		/// <summary>
		/// MedicalEvidDate is set independently of the MedicalEvidence flag.
		/// </summary>
		[Column("ww_ltmeddt")]
		[Display(Name = "Medical Evid. Date")]
		public virtual DateTime? MedicalEvidDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MedicalEvidDate' instead.", true)]
		public virtual DateTime? _ww_ltmeddt { get; set; }

		/// <summary>
		/// Relevant-period data is held as eight fixed column groups numbered 1 to 8, each with
		/// period number, periods paid, pay date and NIable pay. A ninth period needs new columns,
		/// properties, enum members and copy blocks.
		/// </summary>
		[Column("ww_1prd")]
		[Display(Name = "Period No. RP 1")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumberRelevantPeriod1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodNumberRelevantPeriod1' instead.", true)]
		public virtual decimal _ww_1prd { get; set; }

		/// <summary>
		/// Periods paid shares the -9..99 bounds with the period number.
		/// </summary>
		[Column("ww_1prpdf")]
		[Display(Name = "No. Perds Paid RP 1")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberPerdsPaidRelevantPeriod1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberPerdsPaidRelevantPeriod1' instead.", true)]
		public virtual decimal _ww_1prpdf { get; set; }

		/// <summary>
		/// Each group's pay date is nullable. After defaults an unused group has a null date and
		/// zeros in its three numbers.
		/// </summary>
		[Column("ww_1pmtdt")]
		[Display(Name = "Pay Date RP 1")]
		public virtual DateTime? PayDateRelevantPeriod1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayDateRelevantPeriod1' instead.", true)]
		public virtual DateTime? _ww_1pmtdt { get; set; }

		/// <summary>
		/// NIable pay in every group uses the money bounds, -999999999..9999999999.
		/// </summary>
		[Column("ww_1pay")]
		[Display(Name = "NIable Pay RP 1")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiablePayRelevantPeriod1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiablePayRelevantPeriod1' instead.", true)]
		public virtual decimal _ww_1pay { get; set; }

		/// <summary>
		/// Group 2 repeats group 1's four columns and bounds, and only the digit in the names
		/// changes. The same holds for groups 3 to 8.
		/// </summary>
		[Column("ww_2prd")]
		[Display(Name = "Period No. RP 2")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumberRelevantPeriod2 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodNumberRelevantPeriod2' instead.", true)]
		public virtual decimal _ww_2prd { get; set; }

		[Column("ww_2prpdf")]
		[Display(Name = "No. Perds Paid RP 2")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberPerdsPaidRelevantPeriod2 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberPerdsPaidRelevantPeriod2' instead.", true)]
		public virtual decimal _ww_2prpdf { get; set; }

		[Column("ww_2pmtdt")]
		[Display(Name = "Pay Date RP 2")]
		public virtual DateTime? PayDateRelevantPeriod2 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayDateRelevantPeriod2' instead.", true)]
		public virtual DateTime? _ww_2pmtdt { get; set; }

		[Column("ww_2pay")]
		[Display(Name = "NIable Pay RP 2")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiablePayRelevantPeriod2 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiablePayRelevantPeriod2' instead.", true)]
		public virtual decimal _ww_2pay { get; set; }

		/// <summary>
		/// The groups are independent columns, so filling group 3 does not require groups 1 and 2
		/// to be set.
		/// </summary>
		[Column("ww_3prd")]
		[Display(Name = "Period No. RP 3")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumberRelevantPeriod3 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodNumberRelevantPeriod3' instead.", true)]
		public virtual decimal _ww_3prd { get; set; }

		[Column("ww_3prpdf")]
		[Display(Name = "No. Perds Paid RP 3")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberPerdsPaidRelevantPeriod3 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberPerdsPaidRelevantPeriod3' instead.", true)]
		public virtual decimal _ww_3prpdf { get; set; }

		[Column("ww_3pmtdt")]
		[Display(Name = "Pay Date RP 3")]
		public virtual DateTime? PayDateRelevantPeriod3 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayDateRelevantPeriod3' instead.", true)]
		public virtual DateTime? _ww_3pmtdt { get; set; }

		[Column("ww_3pay")]
		[Display(Name = "NIable Pay RP 3")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiablePayRelevantPeriod3 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiablePayRelevantPeriod3' instead.", true)]
		public virtual decimal _ww_3pay { get; set; }

		/// <summary>
		/// Period numbers share the -9..99 bounds, so period 0, or a negative one down to -9, still
		/// passes validation.
		/// </summary>
		[Column("ww_4prd")]
		[Display(Name = "Period No. RP 4")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumberRelevantPeriod4 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodNumberRelevantPeriod4' instead.", true)]
		public virtual decimal _ww_4prd { get; set; }

		[Column("ww_4prpdf")]
		[Display(Name = "No. Perds Paid RP 4")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberPerdsPaidRelevantPeriod4 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberPerdsPaidRelevantPeriod4' instead.", true)]
		public virtual decimal _ww_4prpdf { get; set; }

		[Column("ww_4pmtdt")]
		[Display(Name = "Pay Date RP 4")]
		public virtual DateTime? PayDateRelevantPeriod4 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayDateRelevantPeriod4' instead.", true)]
		public virtual DateTime? _ww_4pmtdt { get; set; }

		[Column("ww_4pay")]
		[Display(Name = "NIable Pay RP 4")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiablePayRelevantPeriod4 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiablePayRelevantPeriod4' instead.", true)]
		public virtual decimal _ww_4pay { get; set; }

		/// <summary>
		/// A caller filling the groups in a loop still has to name each property, since the groups
		/// are separate properties and not an array.
		/// </summary>
		[Column("ww_5prd")]
		[Display(Name = "Period No. RP 5")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumberRelevantPeriod5 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodNumberRelevantPeriod5' instead.", true)]
		public virtual decimal _ww_5prd { get; set; }

		[Column("ww_5prpdf")]
		[Display(Name = "No. Perds Paid RP 5")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberPerdsPaidRelevantPeriod5 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberPerdsPaidRelevantPeriod5' instead.", true)]
		public virtual decimal _ww_5prpdf { get; set; }

		[Column("ww_5pmtdt")]
		[Display(Name = "Pay Date RP 5")]
		public virtual DateTime? PayDateRelevantPeriod5 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayDateRelevantPeriod5' instead.", true)]
		public virtual DateTime? _ww_5pmtdt { get; set; }

		[Column("ww_5pay")]
		[Display(Name = "NIable Pay RP 5")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiablePayRelevantPeriod5 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiablePayRelevantPeriod5' instead.", true)]
		public virtual decimal _ww_5pay { get; set; }

		[Column("ww_6prd")]
		[Display(Name = "Period No. RP 6")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumberRelevantPeriod6 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodNumberRelevantPeriod6' instead.", true)]
		public virtual decimal _ww_6prd { get; set; }

		[Column("ww_6prpdf")]
		[Display(Name = "No. Perds Paid RP 6")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberPerdsPaidRelevantPeriod6 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberPerdsPaidRelevantPeriod6' instead.", true)]
		public virtual decimal _ww_6prpdf { get; set; }

		[Column("ww_6pmtdt")]
		[Display(Name = "Pay Date RP 6")]
		public virtual DateTime? PayDateRelevantPeriod6 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayDateRelevantPeriod6' instead.", true)]
		public virtual DateTime? _ww_6pmtdt { get; set; }

		[Column("ww_6pay")]
		[Display(Name = "NIable Pay RP 6")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiablePayRelevantPeriod6 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiablePayRelevantPeriod6' instead.", true)]
		public virtual decimal _ww_6pay { get; set; }

		[Column("ww_7prd")]
		[Display(Name = "Period No. RP 7")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumberRelevantPeriod7 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodNumberRelevantPeriod7' instead.", true)]
		public virtual decimal _ww_7prd { get; set; }

		[Column("ww_7prpdf")]
		[Display(Name = "No. Perds Paid RP 7")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberPerdsPaidRelevantPeriod7 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberPerdsPaidRelevantPeriod7' instead.", true)]
		public virtual decimal _ww_7prpdf { get; set; }

		[Column("ww_7pmtdt")]
		[Display(Name = "Pay Date RP 7")]
		public virtual DateTime? PayDateRelevantPeriod7 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayDateRelevantPeriod7' instead.", true)]
		public virtual DateTime? _ww_7pmtdt { get; set; }

		[Column("ww_7pay")]
		[Display(Name = "NIable Pay RP 7")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiablePayRelevantPeriod7 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiablePayRelevantPeriod7' instead.", true)]
		public virtual decimal _ww_7pay { get; set; }

		[Column("ww_8prd")]
		[Display(Name = "Period No. RP 8")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodNumberRelevantPeriod8 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodNumberRelevantPeriod8' instead.", true)]
		public virtual decimal _ww_8prd { get; set; }

		[Column("ww_8prpdf")]
		[Display(Name = "No. Perds Paid RP 8")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberPerdsPaidRelevantPeriod8 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberPerdsPaidRelevantPeriod8' instead.", true)]
		public virtual decimal _ww_8prpdf { get; set; }

		[Column("ww_8pmtdt")]
		[Display(Name = "Pay Date RP 8")]
		public virtual DateTime? PayDateRelevantPeriod8 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PayDateRelevantPeriod8' instead.", true)]
		public virtual DateTime? _ww_8pmtdt { get; set; }

		[Column("ww_8pay")]
		[Display(Name = "NIable Pay RP 8")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiablePayRelevantPeriod8 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiablePayRelevantPeriod8' instead.", true)]
		public virtual decimal _ww_8pay { get; set; }

		/// <summary>
		/// CreationDate is nullable and separate from the required RecordCreationDate column.
		/// SetDefaultValues fills only RecordCreationDate, and Into copies only CreationDate.
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

		/// <summary>
		/// Creation and amendment times are strings, stored separately from their date columns.
		/// SetDefaultValues sets them to empty, while the dates stay null.
		/// </summary>
		[Column("sq_crtime")]
		[Display(Name = "Creation Time")]
		public virtual string CreationTime { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		/// <summary>
		/// Into copies CreationUser, so a copy keeps the source's creator text unless
		/// Fields.CreationUser is excluded.
		/// </summary>
		[Column("sq_cruser")]
		[Display(Name = "Creation User")]
		public virtual string CreationUser { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		/// <summary>
		/// No setter in this class updates AmendmentDate. A change to other fields leaves it as it
		/// was.
		/// </summary>
		[Column("sq_amdate")]
		[Display(Name = "Amendment Date")]
		public virtual DateTime? AmendmentDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentDate' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }

		[Column("sq_amtime")]
		[Display(Name = "Amendment Time")]
		public virtual string AmendmentTime { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentTime' instead.", true)]
		public virtual string _sq_amtime { get; set; }

		[Column("sq_amuser")]
		[Display(Name = "Amendment User")]
		public virtual string AmendmentUser { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentUser' instead.", true)]
		public virtual string _sq_amuser { get; set; }

		[Column("ww_bbduedt")]
		[Display(Name = "Baby's Due Date")]
		public virtual DateTime? BabysDueDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BabysDueDate' instead.", true)]
		public virtual DateTime? _ww_bbduedt { get; set; }

		/// <summary>
		/// UnderpinSmpRate and MinimumSmpRate are stored as a flag and an amount. This class
		/// neither applies the minimum nor clears the amount when the flag is false.
		/// </summary>
		[Column("ww_minval")]
		[Display(Name = "Underpin SMP rate")]
		public virtual bool UnderpinSmpRate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UnderpinSmpRate' instead.", true)]
		public virtual bool _ww_minval { get; set; }

		[Column("ww_minpay")]
		[Display(Name = "Minimum SMP rate")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal MinimumSmpRate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MinimumSmpRate' instead.", true)]
		public virtual decimal _ww_minpay { get; set; }

		/// <summary>
		/// The totals are stored columns. Nothing here sums the current and previous weeks into
		/// them, so a change to either leaves the total as it was.
		/// </summary>
		[Column("ww_highwkt")]
		[Display(Name = "Higher Wks Total")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal HigherWeeksTotal { get; set; }
		[NotMapped]
		[Obsolete("Use property 'HigherWeeksTotal' instead.", true)]
		public virtual decimal _ww_highwkt { get; set; }

		[Column("ww_lowwkt")]
		[Display(Name = "Lower Wks Total")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LowerWeeksTotal { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LowerWeeksTotal' instead.", true)]
		public virtual decimal _ww_lowwkt { get; set; }

		/// <summary>
		/// SetDefaultValues empties SpecCircComment, while the SpecialCirc code stays 0 and its
		/// date stays null.
		/// </summary>
		[Column("ww_spcmt")]
		[Display(Name = "Spec. Circ. Comment")]
		public virtual string SpecCircComment { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SpecCircComment' instead.", true)]
		public virtual string _ww_spcmt { get; set; }

		/// <summary>
		/// Adjustments and split-day totals allow -99..999, wider than the two-digit week counts.
		/// </summary>
		[Column("ww_wksadj")]
		[Display(Name = "MPP Weeks Adjust")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal MppWeeksAdjust { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MppWeeksAdjust' instead.", true)]
		public virtual decimal _ww_wksadj { get; set; }

		/// <summary>
		/// Split days brought and carried forward keep the -9..99 bounds. The paid-to-date
		/// split-day counts below allow -99..999.
		/// </summary>
		[Column("ww_tdaybf")]
		[Display(Name = "No. of Split Days Brought Fwd")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberOfSplitDaysBroughtFwd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberOfSplitDaysBroughtFwd' instead.", true)]
		public virtual decimal _ww_tdaybf { get; set; }

		[Column("ww_ldaycf")]
		[Display(Name = "No. of Split Days Carried Fwd")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberOfSplitDaysCarriedFwd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberOfSplitDaysCarriedFwd' instead.", true)]
		public virtual decimal _ww_ldaycf { get; set; }

		[Column("ww_tdaypd")]
		[Display(Name = "No. of Split Days Pd To Dte")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberOfSplitDaysPdToDte { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberOfSplitDaysPdToDte' instead.", true)]
		public virtual decimal _ww_tdaypd { get; set; }

		/// <summary>
		/// The this-period split-day count is copied and validated separately from the to-date
		/// count above it.
		/// </summary>
		[Column("ww_ldaypd")]
		[Display(Name = "No. of Split Days Pd To Dte TP")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NumberOfSplitDaysPdToDteThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberOfSplitDaysPdToDteThisPeriod' instead.", true)]
		public virtual decimal _ww_ldaypd { get; set; }

		/// <summary>
		/// Non-nullable and required. A record built without defaults holds DateTime.MinValue here
		/// until it is set.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// SetDefaultValues sets this once. Nothing in this class refreshes it on change, and Into
		/// leaves the destination's value alone.
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Raw status code read through RecordStatusType. SetDefaultValues writes 1.
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }


		#endregion

		#region Foreign Keys
		/// <summary>
		/// Navigation to the employee. It is not included in CopyRecord.
		/// </summary>
		[Display(Name = "Employee")]
		public virtual PayrollEmployee Employee { get; set; }
		

		#endregion


		#region Other


		/// <summary>
		/// NotMapped keeps this out of the table. It is a view over RecordStatus, so reading or
		/// writing it works on the same short. The Computed attribute lets LINQ queries that filter
		/// on it be expanded into the getter's comparisons.
		/// </summary>
		[NotMapped]
		[DelegateDecompiler.Computed]
		public RecordStatusTypes RecordStatusType
		{
			// Example: RecordStatus 3 gives Transaction. A value of 0, as left by the
			// parameterless constructor, or any code above 3, gives UnknownType.
			get
			{
				// These literals must stay in step with the values written by the setter and by
				// SetDefaultValues.
				const short active = 1;
				const short deleted = 2;
				const short transaction = 3;

				// The codes are tested in turn and the first match returns. Because the codes are
				// distinct, the order does not change the result.
				if (this.RecordStatus == active)
					return RecordStatusTypes.Active;
				else if (this.RecordStatus == deleted)
					return RecordStatusTypes.Deleted;
				else if (this.RecordStatus == transaction)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			// Example: a record with RecordStatus 3 reads as Transaction. Setting it to Active
			// writes 1, while setting Transaction or UnknownType leaves the 3 in place.
			set
			{
				// Only Active and Deleted are written back. Other enum values fall through the
				// switch without a case.
				switch (value)
				{
					case RecordStatusTypes.Active:
						this.RecordStatus = 1;
						break;
					case RecordStatusTypes.Deleted:
						this.RecordStatus = 2;
						break;
				}
			}
		}

		
		#endregion

		#region CopyRecord Methods

		/// <summary>
		/// Fluent builder that copies field values from the record that created it into another
		/// record. A field is copied when it is not excluded and either no include list was given
		/// or the field is in it. So an empty include list means "all fields", and an exclusion
		/// always wins over an inclusion.
		/// </summary>
		public class PayrollSmpEmpDetailCopyRecordRequest
		{
			/// <summary>
			/// Set once by the constructor. Every Into and AsPayrollSmpEmpDetail call reads from
			/// it. A null source throws NullReferenceException when Into first reads a field or
			/// when AsPayrollSmpEmpDetail reads its context.
			/// </summary>
			private PayrollSmpEmpDetail ParentEntity { get; set; }
			private PayrollSmpEmpDetail TemplateSalesAccount { get; set; }
			/// <summary>
			/// Starts empty, which Into reads as "copy every field". WithFields replaces it with a
			/// list of at least one entry.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			/// <summary>
			/// Starts empty, so nothing is excluded until ExceptFields runs.
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			/// <summary>
			/// CopyRecord passes the record it was called on, so the builder always copies out of
			/// that record.
			/// </summary>
			public PayrollSmpEmpDetailCopyRecordRequest(PayrollSmpEmpDetail entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier include list rather than adding to it.
			/// WithFields(A).WithFields(B) copies only B. The first parameter makes at least one
			/// field required, so the list is never empty after this call. A field given twice is
			/// harmless because Into only tests membership.
			/// </summary>
			public PayrollSmpEmpDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// ToList builds a new list from the params array, so later changes to an array the
				// caller passed do not alter the selection. A params argument passed as an
				// explicit null makes ToList throw ArgumentNullException.
				IncludedFields = fields.ToList();
				// The required field is appended after the rest. Position does not matter, because
				// Into only calls Contains.
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Replaces any earlier exclude list in the same way as WithFields. Exclusions are
			/// tested before inclusions, so WithFields(A).ExceptFields(A) copies nothing.
			/// </summary>
			public PayrollSmpEmpDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// A fresh list is built on each call, so ExceptFields(A).ExceptFields(B) excludes
				// only B.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Only the members listed in Fields are copied. RecordId, RecordCreationDate,
			/// RecordLastModifiedDate and the Employee navigation property are never touched, so
			/// the destination keeps its own identity and timestamps. Values are assigned as-is:
			/// string references are shared and nullable dates stay null. Range attributes are not
			/// checked here.
			/// </summary>
			public void Into(PayrollSmpEmpDetail template)
			{
								
// Each block below applies the same test to one member of Fields. A field added to the enum is not
// copied until a matching block is added here.
if ((!ExcludedFields.Contains(Fields.Active)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Active)))
template.Active = ParentEntity.Active;
// Worked example for WithFields(Fields.Memo): here ExcludedFields lacks ActualBabysDob and
// IncludedFields has one entry that is not this one, so the block skips. The Memo block passes
// both tests and copies.
if ((!ExcludedFields.Contains(Fields.ActualBabysDob)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActualBabysDob)))
template.ActualBabysDob = ParentEntity.ActualBabysDob;
// A null template throws NullReferenceException at the first block whose test passes. If no test
// passes, Into returns without touching it.
if ((!ExcludedFields.Contains(Fields.ActualLeaveDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActualLeaveDate)))
template.ActualLeaveDate = ParentEntity.ActualLeaveDate;
if ((!ExcludedFields.Contains(Fields.AmendmentDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
template.AmendmentDate = ParentEntity.AmendmentDate;
if ((!ExcludedFields.Contains(Fields.AmendmentTime)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
template.AmendmentTime = ParentEntity.AmendmentTime;
if ((!ExcludedFields.Contains(Fields.AmendmentUser)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
template.AmendmentUser = ParentEntity.AmendmentUser;
if ((!ExcludedFields.Contains(Fields.BabysDueDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BabysDueDate)))
template.BabysDueDate = ParentEntity.BabysDueDate;
// Decimal values are copied as they are, so a source value outside its Range bounds arrives
// unchanged.
if ((!ExcludedFields.Contains(Fields.CalculationAverageWklyEarn)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalculationAverageWklyEarn)))
template.CalculationAverageWklyEarn = ParentEntity.CalculationAverageWklyEarn;
// CreationDate is copied, but RecordCreationDate, which has no member in Fields, is not.
if ((!ExcludedFields.Contains(Fields.CreationDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
template.CreationDate = ParentEntity.CreationDate;
if ((!ExcludedFields.Contains(Fields.CreationTime)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
template.CreationTime = ParentEntity.CreationTime;
if ((!ExcludedFields.Contains(Fields.CreationUser)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
template.CreationUser = ParentEntity.CreationUser;
if ((!ExcludedFields.Contains(Fields.EarliestMppStart)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarliestMppStart)))
template.EarliestMppStart = ParentEntity.EarliestMppStart;
if ((!ExcludedFields.Contains(Fields.EmployeeOnLeave)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeOnLeave)))
template.EmployeeOnLeave = ParentEntity.EmployeeOnLeave;
// ExceptFields(Fields.EmployeeReference) copies everything except this field and leaves the
// destination's own reference. The Employee navigation is not touched either way.
if ((!ExcludedFields.Contains(Fields.EmployeeReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
template.EmployeeReference = ParentEntity.EmployeeReference;
if ((!ExcludedFields.Contains(Fields.EntitledToSmp)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntitledToSmp)))
template.EntitledToSmp = ParentEntity.EntitledToSmp;
if ((!ExcludedFields.Contains(Fields.ExpWeekConfine)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExpWeekConfine)))
template.ExpWeekConfine = ParentEntity.ExpWeekConfine;
if ((!ExcludedFields.Contains(Fields.HigherAmountCurrent)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherAmountCurrent)))
template.HigherAmountCurrent = ParentEntity.HigherAmountCurrent;
if ((!ExcludedFields.Contains(Fields.HigherAmountPrevious)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherAmountPrevious)))
template.HigherAmountPrevious = ParentEntity.HigherAmountPrevious;
if ((!ExcludedFields.Contains(Fields.HigherWeeksCurrent)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherWeeksCurrent)))
template.HigherWeeksCurrent = ParentEntity.HigherWeeksCurrent;
if ((!ExcludedFields.Contains(Fields.HigherWeeksPrevious)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherWeeksPrevious)))
template.HigherWeeksPrevious = ParentEntity.HigherWeeksPrevious;
if ((!ExcludedFields.Contains(Fields.HigherWeeksTotal)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HigherWeeksTotal)))
template.HigherWeeksTotal = ParentEntity.HigherWeeksTotal;
if ((!ExcludedFields.Contains(Fields.IntendedLeaveDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IntendedLeaveDate)))
template.IntendedLeaveDate = ParentEntity.IntendedLeaveDate;
if ((!ExcludedFields.Contains(Fields.LatestDateContin)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LatestDateContin)))
template.LatestDateContin = ParentEntity.LatestDateContin;
if ((!ExcludedFields.Contains(Fields.LatestMppStart)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LatestMppStart)))
template.LatestMppStart = ParentEntity.LatestMppStart;
if ((!ExcludedFields.Contains(Fields.LowerAmountCurrent)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerAmountCurrent)))
template.LowerAmountCurrent = ParentEntity.LowerAmountCurrent;
if ((!ExcludedFields.Contains(Fields.LowerAmountPrevious)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerAmountPrevious)))
template.LowerAmountPrevious = ParentEntity.LowerAmountPrevious;
if ((!ExcludedFields.Contains(Fields.LowerWeeksCurrent)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerWeeksCurrent)))
template.LowerWeeksCurrent = ParentEntity.LowerWeeksCurrent;
if ((!ExcludedFields.Contains(Fields.LowerWeeksPrevious)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerWeeksPrevious)))
template.LowerWeeksPrevious = ParentEntity.LowerWeeksPrevious;
if ((!ExcludedFields.Contains(Fields.LowerWeeksTotal)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerWeeksTotal)))
template.LowerWeeksTotal = ParentEntity.LowerWeeksTotal;
if ((!ExcludedFields.Contains(Fields.MatPayPeriodEnd)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MatPayPeriodEnd)))
template.MatPayPeriodEnd = ParentEntity.MatPayPeriodEnd;
if ((!ExcludedFields.Contains(Fields.MatPayPeriodStart)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MatPayPeriodStart)))
template.MatPayPeriodStart = ParentEntity.MatPayPeriodStart;
if ((!ExcludedFields.Contains(Fields.MedicalEvidDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MedicalEvidDate)))
template.MedicalEvidDate = ParentEntity.MedicalEvidDate;
if ((!ExcludedFields.Contains(Fields.MedicalEvidence)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MedicalEvidence)))
template.MedicalEvidence = ParentEntity.MedicalEvidence;
// Strings are assigned by reference. Since .NET strings are immutable, a later change to the
// source's Memo cannot alter the copy's.
if ((!ExcludedFields.Contains(Fields.Memo)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
template.Memo = ParentEntity.Memo;
if ((!ExcludedFields.Contains(Fields.MinimumSmpRate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumSmpRate)))
template.MinimumSmpRate = ParentEntity.MinimumSmpRate;
if ((!ExcludedFields.Contains(Fields.MppWeeksAdjust)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MppWeeksAdjust)))
template.MppWeeksAdjust = ParentEntity.MppWeeksAdjust;
// The relevant-period groups are tested member by member. So
// WithFields(Fields.PayDateRelevantPeriod1) copies one column of group 1 and leaves its other
// three.
if ((!ExcludedFields.Contains(Fields.NiablePayRelevantPeriod1)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiablePayRelevantPeriod1)))
template.NiablePayRelevantPeriod1 = ParentEntity.NiablePayRelevantPeriod1;
if ((!ExcludedFields.Contains(Fields.NiablePayRelevantPeriod2)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiablePayRelevantPeriod2)))
template.NiablePayRelevantPeriod2 = ParentEntity.NiablePayRelevantPeriod2;
if ((!ExcludedFields.Contains(Fields.NiablePayRelevantPeriod3)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiablePayRelevantPeriod3)))
template.NiablePayRelevantPeriod3 = ParentEntity.NiablePayRelevantPeriod3;
if ((!ExcludedFields.Contains(Fields.NiablePayRelevantPeriod4)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiablePayRelevantPeriod4)))
template.NiablePayRelevantPeriod4 = ParentEntity.NiablePayRelevantPeriod4;
if ((!ExcludedFields.Contains(Fields.NiablePayRelevantPeriod5)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiablePayRelevantPeriod5)))
template.NiablePayRelevantPeriod5 = ParentEntity.NiablePayRelevantPeriod5;
if ((!ExcludedFields.Contains(Fields.NiablePayRelevantPeriod6)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiablePayRelevantPeriod6)))
template.NiablePayRelevantPeriod6 = ParentEntity.NiablePayRelevantPeriod6;
if ((!ExcludedFields.Contains(Fields.NiablePayRelevantPeriod7)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiablePayRelevantPeriod7)))
template.NiablePayRelevantPeriod7 = ParentEntity.NiablePayRelevantPeriod7;
if ((!ExcludedFields.Contains(Fields.NiablePayRelevantPeriod8)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiablePayRelevantPeriod8)))
template.NiablePayRelevantPeriod8 = ParentEntity.NiablePayRelevantPeriod8;
if ((!ExcludedFields.Contains(Fields.NumberOfSplitDaysBroughtFwd)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberOfSplitDaysBroughtFwd)))
template.NumberOfSplitDaysBroughtFwd = ParentEntity.NumberOfSplitDaysBroughtFwd;
if ((!ExcludedFields.Contains(Fields.NumberOfSplitDaysCarriedFwd)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberOfSplitDaysCarriedFwd)))
template.NumberOfSplitDaysCarriedFwd = ParentEntity.NumberOfSplitDaysCarriedFwd;
if ((!ExcludedFields.Contains(Fields.NumberOfSplitDaysPdToDte)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberOfSplitDaysPdToDte)))
template.NumberOfSplitDaysPdToDte = ParentEntity.NumberOfSplitDaysPdToDte;
if ((!ExcludedFields.Contains(Fields.NumberOfSplitDaysPdToDteThisPeriod)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberOfSplitDaysPdToDteThisPeriod)))
template.NumberOfSplitDaysPdToDteThisPeriod = ParentEntity.NumberOfSplitDaysPdToDteThisPeriod;
if ((!ExcludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod1)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod1)))
template.NumberPerdsPaidRelevantPeriod1 = ParentEntity.NumberPerdsPaidRelevantPeriod1;
if ((!ExcludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod2)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod2)))
template.NumberPerdsPaidRelevantPeriod2 = ParentEntity.NumberPerdsPaidRelevantPeriod2;
if ((!ExcludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod3)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod3)))
template.NumberPerdsPaidRelevantPeriod3 = ParentEntity.NumberPerdsPaidRelevantPeriod3;
if ((!ExcludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod4)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod4)))
template.NumberPerdsPaidRelevantPeriod4 = ParentEntity.NumberPerdsPaidRelevantPeriod4;
if ((!ExcludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod5)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod5)))
template.NumberPerdsPaidRelevantPeriod5 = ParentEntity.NumberPerdsPaidRelevantPeriod5;
if ((!ExcludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod6)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod6)))
template.NumberPerdsPaidRelevantPeriod6 = ParentEntity.NumberPerdsPaidRelevantPeriod6;
if ((!ExcludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod7)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod7)))
template.NumberPerdsPaidRelevantPeriod7 = ParentEntity.NumberPerdsPaidRelevantPeriod7;
if ((!ExcludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod8)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPerdsPaidRelevantPeriod8)))
template.NumberPerdsPaidRelevantPeriod8 = ParentEntity.NumberPerdsPaidRelevantPeriod8;
if ((!ExcludedFields.Contains(Fields.OvrdAverageWklyEarn)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OvrdAverageWklyEarn)))
template.OvrdAverageWklyEarn = ParentEntity.OvrdAverageWklyEarn;
if ((!ExcludedFields.Contains(Fields.PayDateRelevantPeriod1)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateRelevantPeriod1)))
template.PayDateRelevantPeriod1 = ParentEntity.PayDateRelevantPeriod1;
if ((!ExcludedFields.Contains(Fields.PayDateRelevantPeriod2)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateRelevantPeriod2)))
template.PayDateRelevantPeriod2 = ParentEntity.PayDateRelevantPeriod2;
if ((!ExcludedFields.Contains(Fields.PayDateRelevantPeriod3)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateRelevantPeriod3)))
template.PayDateRelevantPeriod3 = ParentEntity.PayDateRelevantPeriod3;
if ((!ExcludedFields.Contains(Fields.PayDateRelevantPeriod4)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateRelevantPeriod4)))
template.PayDateRelevantPeriod4 = ParentEntity.PayDateRelevantPeriod4;
if ((!ExcludedFields.Contains(Fields.PayDateRelevantPeriod5)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateRelevantPeriod5)))
template.PayDateRelevantPeriod5 = ParentEntity.PayDateRelevantPeriod5;
if ((!ExcludedFields.Contains(Fields.PayDateRelevantPeriod6)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateRelevantPeriod6)))
template.PayDateRelevantPeriod6 = ParentEntity.PayDateRelevantPeriod6;
if ((!ExcludedFields.Contains(Fields.PayDateRelevantPeriod7)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateRelevantPeriod7)))
template.PayDateRelevantPeriod7 = ParentEntity.PayDateRelevantPeriod7;
if ((!ExcludedFields.Contains(Fields.PayDateRelevantPeriod8)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateRelevantPeriod8)))
template.PayDateRelevantPeriod8 = ParentEntity.PayDateRelevantPeriod8;
// Block order follows the Fields enum and does not affect the result, since no block reads a value
// that another block writes.
if ((!ExcludedFields.Contains(Fields.PayrollGroupCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
if ((!ExcludedFields.Contains(Fields.PeriodNumberRelevantPeriod1)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumberRelevantPeriod1)))
template.PeriodNumberRelevantPeriod1 = ParentEntity.PeriodNumberRelevantPeriod1;
if ((!ExcludedFields.Contains(Fields.PeriodNumberRelevantPeriod2)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumberRelevantPeriod2)))
template.PeriodNumberRelevantPeriod2 = ParentEntity.PeriodNumberRelevantPeriod2;
if ((!ExcludedFields.Contains(Fields.PeriodNumberRelevantPeriod3)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumberRelevantPeriod3)))
template.PeriodNumberRelevantPeriod3 = ParentEntity.PeriodNumberRelevantPeriod3;
if ((!ExcludedFields.Contains(Fields.PeriodNumberRelevantPeriod4)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumberRelevantPeriod4)))
template.PeriodNumberRelevantPeriod4 = ParentEntity.PeriodNumberRelevantPeriod4;
if ((!ExcludedFields.Contains(Fields.PeriodNumberRelevantPeriod5)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumberRelevantPeriod5)))
template.PeriodNumberRelevantPeriod5 = ParentEntity.PeriodNumberRelevantPeriod5;
if ((!ExcludedFields.Contains(Fields.PeriodNumberRelevantPeriod6)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumberRelevantPeriod6)))
template.PeriodNumberRelevantPeriod6 = ParentEntity.PeriodNumberRelevantPeriod6;
if ((!ExcludedFields.Contains(Fields.PeriodNumberRelevantPeriod7)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumberRelevantPeriod7)))
template.PeriodNumberRelevantPeriod7 = ParentEntity.PeriodNumberRelevantPeriod7;
if ((!ExcludedFields.Contains(Fields.PeriodNumberRelevantPeriod8)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumberRelevantPeriod8)))
template.PeriodNumberRelevantPeriod8 = ParentEntity.PeriodNumberRelevantPeriod8;
if ((!ExcludedFields.Contains(Fields.QualifyingWeek)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QualifyingWeek)))
template.QualifyingWeek = ParentEntity.QualifyingWeek;
// RecordStatus is copied like any other field, so a copy made from a deleted record (status 2) is
// deleted too unless this field is excluded.
if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
template.RecordStatus = ParentEntity.RecordStatus;
if ((!ExcludedFields.Contains(Fields.RelPeriodEnd)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RelPeriodEnd)))
template.RelPeriodEnd = ParentEntity.RelPeriodEnd;
if ((!ExcludedFields.Contains(Fields.RelPeriodStart)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RelPeriodStart)))
template.RelPeriodStart = ParentEntity.RelPeriodStart;
if ((!ExcludedFields.Contains(Fields.ReturnedAfterMpp)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReturnedAfterMpp)))
template.ReturnedAfterMpp = ParentEntity.ReturnedAfterMpp;
if ((!ExcludedFields.Contains(Fields.SmpPaidToDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpPaidToDate)))
template.SmpPaidToDate = ParentEntity.SmpPaidToDate;
if ((!ExcludedFields.Contains(Fields.SmpPaidToDateThisPeriod)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpPaidToDateThisPeriod)))
template.SmpPaidToDateThisPeriod = ParentEntity.SmpPaidToDateThisPeriod;
if ((!ExcludedFields.Contains(Fields.SpecCircComment)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecCircComment)))
template.SpecCircComment = ParentEntity.SpecCircComment;
if ((!ExcludedFields.Contains(Fields.SpecialCirc)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialCirc)))
template.SpecialCirc = ParentEntity.SpecialCirc;
if ((!ExcludedFields.Contains(Fields.SpecialCircDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialCircDate)))
template.SpecialCircDate = ParentEntity.SpecialCircDate;
if ((!ExcludedFields.Contains(Fields.TradeDispWeeks)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TradeDispWeeks)))
template.TradeDispWeeks = ParentEntity.TradeDispWeeks;
// UnderpinSmpRate and MinimumSmpRate are separate members, so a copy can take the flag without the
// amount.
if ((!ExcludedFields.Contains(Fields.UnderpinSmpRate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnderpinSmpRate)))
template.UnderpinSmpRate = ParentEntity.UnderpinSmpRate;
if ((!ExcludedFields.Contains(Fields.WeeksSmpPaidToDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeeksSmpPaidToDate)))
template.WeeksSmpPaidToDate = ParentEntity.WeeksSmpPaidToDate;
if ((!ExcludedFields.Contains(Fields.WeeksSmpPaidToDateThisPeriod)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeeksSmpPaidToDateThisPeriod)))
template.WeeksSmpPaidToDateThisPeriod = ParentEntity.WeeksSmpPaidToDateThisPeriod;
if ((!ExcludedFields.Contains(Fields.WeeksSmpRemainToDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeeksSmpRemainToDate)))
template.WeeksSmpRemainToDate = ParentEntity.WeeksSmpRemainToDate;
if ((!ExcludedFields.Contains(Fields.WeeksSmpRemainToDateThisPeriod)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeeksSmpRemainToDateThisPeriod)))
template.WeeksSmpRemainToDateThisPeriod = ParentEntity.WeeksSmpRemainToDateThisPeriod;
if ((!ExcludedFields.Contains(Fields.WeeksWorkedInMpp)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeeksWorkedInMpp)))
template.WeeksWorkedInMpp = ParentEntity.WeeksWorkedInMpp;
// After this last block the destination holds the source's values for every field that passed. Its
// other properties, including RecordId and the required dates, are unchanged.
if ((!ExcludedFields.Contains(Fields.WorkedInWeek)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkedInWeek)))
template.WorkedInWeek = ParentEntity.WorkedInWeek;
			}

			/// <summary>
            /// Returns an independent copy of the parent record.
            /// </summary>
            /// <returns></returns>
			public PayrollSmpEmpDetail AsPayrollSmpEmpDetail()
			{
				// Declared without a value. Both branches below assign it before Into runs.
				PayrollSmpEmpDetail myCopy; 
				// With a context, the copy is created through it without defaults but with a new
				// record id, so it does not share the source's id. Without a context, the
				// parameterless constructor is used, which sets neither defaults nor an id.
				if (ParentEntity.ParentContext != null)
                {
                    // The cast assumes the context is a CompanyDatabase. Any other context type
                    // throws InvalidCastException here.
                    myCopy = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollSmpEmpDetail(false, true);
                }
				else
                {
                    // This branch leaves the copy with no ParentContext, no RecordId,
                    // DateTime.MinValue in the required dates and RecordStatus 0, unless Into
                    // overwrites RecordStatus from the source.
                    myCopy = new PayrollSmpEmpDetail();
                }
				// Calls Into with whatever include and exclude lists were set, so
				// AsPayrollSmpEmpDetail after WithFields gives a partial copy. Unlisted fields
				// keep the new record's initial values.
				this.Into(myCopy);
				// The builder can be used again. Each call makes a new record, so two calls give
				// two distinct copies.
				return myCopy;
			}
		}
		#endregion

		#region Fields Enum

		//// This Enum is used by the CopyRecord() method to identify which fields of the record should be copied into another.
		//// For example "CopyRecord().WithFields(Fields.Field1, Field2, Field3, Field4, ..., FieldN).Into(destEntity);"
		public enum Fields
		{
			/// <summary>
			/// Members take implicit values from 0 in declaration order, so Active is 0,
			/// ActualBabysDob is 1 and so on. Inserting a member in the middle shifts every later
			/// value.
			/// </summary>
			Active,
			ActualBabysDob,
			ActualLeaveDate,
			AmendmentDate,
			AmendmentTime,
			AmendmentUser,
			BabysDueDate,
			CalculationAverageWklyEarn,
			CreationDate,
			CreationTime,
			CreationUser,
			EarliestMppStart,
			EmployeeOnLeave,
			/// <summary>
			/// EmployeeReference is listed, so it can be included or excluded like any other
			/// column.
			/// </summary>
			EmployeeReference,
			EntitledToSmp,
			ExpWeekConfine,
			HigherAmountCurrent,
			HigherAmountPrevious,
			HigherWeeksCurrent,
			HigherWeeksPrevious,
			HigherWeeksTotal,
			IntendedLeaveDate,
			LatestDateContin,
			LatestMppStart,
			LowerAmountCurrent,
			LowerAmountPrevious,
			LowerWeeksCurrent,
			LowerWeeksPrevious,
			LowerWeeksTotal,
			MatPayPeriodEnd,
			MatPayPeriodStart,
			MedicalEvidDate,
			MedicalEvidence,
			Memo,
			MinimumSmpRate,
			MppWeeksAdjust,
			NiablePayRelevantPeriod1,
			NiablePayRelevantPeriod2,
			NiablePayRelevantPeriod3,
			NiablePayRelevantPeriod4,
			NiablePayRelevantPeriod5,
			NiablePayRelevantPeriod6,
			NiablePayRelevantPeriod7,
			NiablePayRelevantPeriod8,
			NumberOfSplitDaysBroughtFwd,
			NumberOfSplitDaysCarriedFwd,
			NumberOfSplitDaysPdToDte,
			NumberOfSplitDaysPdToDteThisPeriod,
			NumberPerdsPaidRelevantPeriod1,
			NumberPerdsPaidRelevantPeriod2,
			NumberPerdsPaidRelevantPeriod3,
			NumberPerdsPaidRelevantPeriod4,
			NumberPerdsPaidRelevantPeriod5,
			NumberPerdsPaidRelevantPeriod6,
			NumberPerdsPaidRelevantPeriod7,
			NumberPerdsPaidRelevantPeriod8,
			OvrdAverageWklyEarn,
			PayDateRelevantPeriod1,
			PayDateRelevantPeriod2,
			PayDateRelevantPeriod3,
			PayDateRelevantPeriod4,
			PayDateRelevantPeriod5,
			PayDateRelevantPeriod6,
			PayDateRelevantPeriod7,
			PayDateRelevantPeriod8,
			PayrollGroupCode,
			PeriodNumberRelevantPeriod1,
			PeriodNumberRelevantPeriod2,
			PeriodNumberRelevantPeriod3,
			PeriodNumberRelevantPeriod4,
			PeriodNumberRelevantPeriod5,
			PeriodNumberRelevantPeriod6,
			PeriodNumberRelevantPeriod7,
			PeriodNumberRelevantPeriod8,
			QualifyingWeek,
			/// <summary>
			/// RecordStatus is listed, so the status is copied with the rest. RecordId,
			/// RecordCreationDate and RecordLastModifiedDate have no member and cannot be selected.
			/// </summary>
			RecordStatus,
			RelPeriodEnd,
			RelPeriodStart,
			ReturnedAfterMpp,
			SmpPaidToDate,
			SmpPaidToDateThisPeriod,
			SpecCircComment,
			SpecialCirc,
			SpecialCircDate,
			TradeDispWeeks,
			UnderpinSmpRate,
			WeeksSmpPaidToDate,
			WeeksSmpPaidToDateThisPeriod,
			WeeksSmpRemainToDate,
			WeeksSmpRemainToDateThisPeriod,
			WeeksWorkedInMpp,
			/// <summary>
			/// The trailing comma is legal in C# and lets a member be appended after WorkedInWeek
			/// without touching this line.
			/// </summary>
			WorkedInWeek,
		}
		#endregion
	}
}
