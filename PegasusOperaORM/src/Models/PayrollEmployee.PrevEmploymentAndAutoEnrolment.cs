/*
 * Maps one group of employee payroll columns onto PayrollEmployee, a partial class that the
 * compiler merges with the class's other partial files into one type. Each region pairs a public
 * property with an underscore-named twin. The public property is tied to a database column by
 * Column and labelled for display by Display. The twin carries the raw column name, is NotMapped,
 * and is marked Obsolete with error set, so code that still uses the raw name fails to compile and
 * only the readable property binds to the column. Range attributes give inclusive decimal bounds
 * that are checked only when data-annotation validation runs, never on plain assignment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;


    // wname
    public partial class PayrollEmployee : CoreModelClass
    {
		#region Scalar Properties

		#region TaxRefundWithheldToDate
		/// <summary>
		/// Range with typeof(decimal) parses both string bounds to decimal and compares
		/// inclusively. For example, 9999999999 passes, 10000000000 fails, -999999999 passes and
		/// -1000000000 fails. The fixed ErrorMessage has no format placeholders, so a failure does
		/// not name the field, and every field using this text reports the same message.
		/// </summary>
		[Column("wn_txrfwt"), Display(Name = "Tax Refund withheld To-date"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal TaxRefundWithheldToDate { get; set; }

        /// <summary>
        /// Passing true as Obsolete's second argument turns any reference to this twin into a
        /// compile error rather than a warning. NotMapped keeps the twin out of the column mapping,
        /// so wn_txrfwt is bound only through TaxRefundWithheldToDate.
        /// </summary>
        [NotMapped, Obsolete("Use property 'TaxRefundWithheldToDate' instead.", true)]
        public virtual Decimal _wn_txrfwt { get; set; }
		#endregion
		#region TaxRefundWithheldToDateThisPeriod
		/// <summary>
		/// Every wl_ column in this file backs a property whose name ends in ThisPeriod. Several,
		/// like this one, share their suffix with a wn_ column in the same file, as wl_txrfwt does
		/// with wn_txrfwt above.
		/// </summary>
		[Column("wl_txrfwt"), Display(Name = "Tax Refund withheld TDTP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal TaxRefundWithheldToDateThisPeriod { get; set; }

        /// <summary>
        /// A reference to _wl_txrfwt fails the build instead of reading a value, the same
        /// compile-time block used for every twin here.
        /// </summary>
        [NotMapped, Obsolete("Use property 'TaxRefundWithheldToDateThisPeriod' instead.", true)]
        public virtual Decimal _wl_txrfwt { get; set; }
		#endregion
		#region DefaultNominalProjectCode
		/// <summary>
		/// String properties in this file carry no Required or StringLength attribute, so null and
		/// text of any length pass validation at this level. Any width limit is left to the
		/// database column.
		/// </summary>
		[Column("wn_project"), Display(Name = "Default Nominal Project")]
		public virtual String DefaultNominalProjectCode { get; set; }

        [NotMapped, Obsolete("Use property 'DefaultNominalProjectCode' instead.", true)]
        public virtual String _wn_project { get; set; }
		#endregion
		#region DefaultNominalDepartmentCode
		/// <summary>
		/// Binding follows the Column attribute's string, not the property name. Renaming the
		/// property keeps it on wn_job, while editing the string moves it to another column.
		/// </summary>
		[Column("wn_job"), Display(Name = "Default Nominal Department")]
		public virtual String DefaultNominalDepartmentCode { get; set; }

        [NotMapped, Obsolete("Use property 'DefaultNominalDepartmentCode' instead.", true)]
        public virtual String _wn_job { get; set; }
		#endregion
		#region AppropriatePersonalPension
		/// <summary>
		/// Boolean properties here are non-nullable, so a new instance starts at false and there is
		/// no third state for unknown. The same holds for every Boolean flag in this file.
		/// </summary>
		[Column("wn_dirapp"), Display(Name = "Appropriate Personal Pension")]
		public virtual Boolean AppropriatePersonalPension { get; set; }

        [NotMapped, Obsolete("Use property 'AppropriatePersonalPension' instead.", true)]
        public virtual Boolean _wn_dirapp { get; set; }
		#endregion
		#region TaxCodeAtPrevPeriod
		[Column("wn_prvtxcd"), Display(Name = "Tax Code At Prev Period")]
		public virtual String TaxCodeAtPrevPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'TaxCodeAtPrevPeriod' instead.", true)]
        public virtual String _wn_prvtxcd { get; set; }
		#endregion
		#region TotalFreePayToDate
		/// <summary>
		/// To-date totals and their ThisPeriod counterparts share the same bounds. Range checks
		/// magnitude only, not decimal places, so 1234567.895 passes even though it has three
		/// fractional digits.
		/// </summary>
		[Column("wn_frpaytd"), Display(Name = "Total Free Pay To-Date"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal TotalFreePayToDate { get; set; }

        [NotMapped, Obsolete("Use property 'TotalFreePayToDate' instead.", true)]
        public virtual Decimal _wn_frpaytd { get; set; }
		#endregion
		#region TotalAdditionalPayToDate
		[Column("wn_adpaytd"), Display(Name = "Total Additional Pay To-Date"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal TotalAdditionalPayToDate { get; set; }

        [NotMapped, Obsolete("Use property 'TotalAdditionalPayToDate' instead.", true)]
        public virtual Decimal _wn_adpaytd { get; set; }
		#endregion
		#region TotalFreePayToDateThisPeriod
		/// <summary>
		/// This is the wl_ partner of wn_frpaytd above and uses identical bounds, so a value valid
		/// for one is valid for the other.
		/// </summary>
		[Column("wl_frpaytd"), Display(Name = "Total Free Pay To-Date TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal TotalFreePayToDateThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'TotalFreePayToDateThisPeriod' instead.", true)]
        public virtual Decimal _wl_frpaytd { get; set; }
		#endregion
		#region TotalAdditionalPayToDateThisPeriod
		[Column("wl_adpaytd"), Display(Name = "Total Additional Pay TDTP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal TotalAdditionalPayToDateThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'TotalAdditionalPayToDateThisPeriod' instead.", true)]
        public virtual Decimal _wl_adpaytd { get; set; }
		#endregion
		#region EesNiAdjustmentThisPeriod
		/// <summary>
		/// The lower bound is negative, so an adjustment below zero such as -250.00 validates.
		/// Zero, the default for a new instance, is also in range.
		/// </summary>
		[Column("wl_eeniadj"), Display(Name = "EE's NI Adjustment TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal EesNiAdjustmentThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'EesNiAdjustmentThisPeriod' instead.", true)]
        public virtual Decimal _wl_eeniadj { get; set; }
		#endregion
		#region ErsNiAdjustmentThisPeriod
		/// <summary>
		/// Same bounds as the employee-side adjustment above. Neither this wl_ column nor
		/// wl_eeniadj has a wn_ counterpart in this file.
		/// </summary>
		[Column("wl_erniadj"), Display(Name = "ER's NI Adjustment TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ErsNiAdjustmentThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'ErsNiAdjustmentThisPeriod' instead.", true)]
        public virtual Decimal _wl_erniadj { get; set; }
		#endregion
		#region NiAdjustedThisTaxYear
		[Column("wn_niadj"), Display(Name = "NI Adjusted This Tax Year")]
		public virtual Boolean NiAdjustedThisTaxYear { get; set; }

        [NotMapped, Obsolete("Use property 'NiAdjustedThisTaxYear' instead.", true)]
        public virtual Boolean _wn_niadj { get; set; }
		#endregion
		#region Week1AtPrevPeriod
		/// <summary>
		/// Typed String, not Boolean, unlike the flags around it. Its values are text, so any test
		/// on it is a string comparison, and null is possible.
		/// </summary>
		[Column("wn_prvwk1"), Display(Name = "Week 1 AT Prev Period")]
		public virtual String Week1AtPrevPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'Week1AtPrevPeriod' instead.", true)]
        public virtual String _wn_prvwk1 { get; set; }
		#endregion
		#region Deceased
		[Column("wn_decease"), Display(Name = "Deceased")]
		public virtual Boolean Deceased { get; set; }

        [NotMapped, Obsolete("Use property 'Deceased' instead.", true)]
        public virtual Boolean _wn_decease { get; set; }
		#endregion
		#region P45StatusPreviousEmp
		/// <summary>
		/// Code-style decimals in this file use the narrow range -9 to 99 inclusive. For example,
		/// 99 passes while 100 and -10 fail. A fraction such as 12.5 also passes, because the
		/// bounds do not require a whole number.
		/// </summary>
		[Column("wn_p45sprv"), Display(Name = "P45 Status Prev. emp."), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal P45StatusPreviousEmp { get; set; }

        [NotMapped, Obsolete("Use property 'P45StatusPreviousEmp' instead.", true)]
        public virtual Decimal _wn_p45sprv { get; set; }
		#endregion
		#region P46StatementClassPreviousEmp
		/// <summary>
		/// Same -9 to 99 inclusive bounds as the P45 status above, held as Decimal even though the
		/// name describes a class rather than an amount.
		/// </summary>
		[Column("wn_p46sprv"), Display(Name = "P46 Statement class Prev.Emp."), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal P46StatementClassPreviousEmp { get; set; }

        [NotMapped, Obsolete("Use property 'P46StatementClassPreviousEmp' instead.", true)]
        public virtual Decimal _wn_p46sprv { get; set; }
		#endregion
		#region LeaveDatePreviousEmp
		/// <summary>
		/// Nullable DateTime, so a missing leave date is held as null rather than as a sentinel
		/// date. Reading Value without checking HasValue throws InvalidOperationException when it
		/// is empty.
		/// </summary>
		[Column("wn_lvdtprv"), Display(Name = "Leave Date Prev. emp.")]
		public virtual DateTime? LeaveDatePreviousEmp { get; set; }

        [NotMapped, Obsolete("Use property 'LeaveDatePreviousEmp' instead.", true)]
        public virtual DateTime? _wn_lvdtprv { get; set; }
		#endregion
		#region OfficeNumberPrevEmp
		[Column("wn_txnoprv"), Display(Name = "Office No. Prev Emp.")]
		public virtual String OfficeNumberPrevEmp { get; set; }

        [NotMapped, Obsolete("Use property 'OfficeNumberPrevEmp' instead.", true)]
        public virtual String _wn_txnoprv { get; set; }
		#endregion
		#region OfficeReferencePreviousEmp
		[Column("wn_txrfprv"), Display(Name = "Office Ref Prev. Emp.")]
		public virtual String OfficeReferencePreviousEmp { get; set; }

        [NotMapped, Obsolete("Use property 'OfficeReferencePreviousEmp' instead.", true)]
        public virtual String _wn_txrfprv { get; set; }
		#endregion
		#region FinalTaxCodePreviousEmp
		[Column("wn_txcdprv"), Display(Name = "Final Tax Code Prev. Emp.")]
		public virtual String FinalTaxCodePreviousEmp { get; set; }

        [NotMapped, Obsolete("Use property 'FinalTaxCodePreviousEmp' instead.", true)]
        public virtual String _wn_txcdprv { get; set; }
		#endregion
		#region Wk1Mth1PreviousEmp
		/// <summary>
		/// Typed String while its neighbour Wk1Mth1TypePreviousEmp is a ranged Decimal, so the two
		/// are read and validated differently despite the similar names.
		/// </summary>
		[Column("wn_w1m1prv"), Display(Name = "Wk1/Mth1 Prev. Emp.")]
		public virtual String Wk1Mth1PreviousEmp { get; set; }

        [NotMapped, Obsolete("Use property 'Wk1Mth1PreviousEmp' instead.", true)]
        public virtual String _wn_w1m1prv { get; set; }
		#endregion
		#region Wk1Mth1TypePreviousEmp
		/// <summary>
		/// Bounded -9 to 99 like the other code-style decimals. The default of 0 lies inside the
		/// range, so an unset value still validates.
		/// </summary>
		[Column("wn_wmtyprv"), Display(Name = "Wk1/Mth1 Type Prev. Emp."), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal Wk1Mth1TypePreviousEmp { get; set; }

        [NotMapped, Obsolete("Use property 'Wk1Mth1TypePreviousEmp' instead.", true)]
        public virtual Decimal _wn_wmtyprv { get; set; }
		#endregion
		#region WkMthNoPreviousEmp
		/// <summary>
		/// Shares the -9 to 99 inclusive bounds, so a number such as 120 fails validation.
		/// </summary>
		[Column("wn_wmnoprv"), Display(Name = "Wk/Mth No Prev. Emp."), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal WkMthNoPreviousEmp { get; set; }

        [NotMapped, Obsolete("Use property 'WkMthNoPreviousEmp' instead.", true)]
        public virtual Decimal _wn_wmnoprv { get; set; }
		#endregion
		#region PayAsShownOnP45
		/// <summary>
		/// Uses the same wide money bounds as the to-date totals, so any amount from -999999999 up
		/// to 9999999999 validates.
		/// </summary>
		[Column("wn_agrsprv"), Display(Name = "Pay as Shown on P45"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal PayAsShownOnP45 { get; set; }

        [NotMapped, Obsolete("Use property 'PayAsShownOnP45' instead.", true)]
        public virtual Decimal _wn_agrsprv { get; set; }
		#endregion
		#region TaxAsShownOnP45
		[Column("wn_ataxprv"), Display(Name = "Tax as Shown on P45"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal TaxAsShownOnP45 { get; set; }

        [NotMapped, Obsolete("Use property 'TaxAsShownOnP45' instead.", true)]
        public virtual Decimal _wn_ataxprv { get; set; }
		#endregion
		#region LvrSetCurrPrd
		/// <summary>
		/// Non-nullable Boolean, starting at false on a new instance like the other flags.
		/// </summary>
		[Column("wn_lvrtp"), Display(Name = "Lvr.Set Curr.Prd")]
		public virtual Boolean LvrSetCurrPrd { get; set; }

        [NotMapped, Obsolete("Use property 'LvrSetCurrPrd' instead.", true)]
        public virtual Boolean _wn_lvrtp { get; set; }
		#endregion
		#region P45Done
		[Column("wn_p45"), Display(Name = "P45 Done")]
		public virtual Boolean P45Done { get; set; }

        [NotMapped, Obsolete("Use property 'P45Done' instead.", true)]
        public virtual Boolean _wn_p45 { get; set; }
		#endregion
		#region EarningsUpToUapThisPeriod
		/// <summary>
		/// This wl_ column ends in ThisPeriod but has no wn_ partner in this file.
		/// </summary>
		[Column("wl_tptua"), Display(Name = "Ern up to UAP TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal EarningsUpToUapThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'EarningsUpToUapThisPeriod' instead.", true)]
        public virtual Decimal _wl_tptua { get; set; }
		#endregion
		#region RecentlyBereaved
		[Column("wn_rcntbrv"), Display(Name = "Recently Bereaved")]
		public virtual Boolean RecentlyBereaved { get; set; }

        [NotMapped, Obsolete("Use property 'RecentlyBereaved' instead.", true)]
        public virtual Boolean _wn_rcntbrv { get; set; }
		#endregion
		#region AnnualPension
		/// <summary>
		/// A single annual figure with the standard money bounds. Negative values down to
		/// -999999999 also pass, because Range sets no floor of zero.
		/// </summary>
		[Column("wn_annpen"), Display(Name = "Annual Pension"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal AnnualPension { get; set; }

        [NotMapped, Obsolete("Use property 'AnnualPension' instead.", true)]
        public virtual Decimal _wn_annpen { get; set; }
		#endregion
		#region EeaOrCommonIndicator
		[Column("wn_eeacom"), Display(Name = "EEA or Common Ind")]
		public virtual Boolean EeaOrCommonIndicator { get; set; }

        [NotMapped, Obsolete("Use property 'EeaOrCommonIndicator' instead.", true)]
        public virtual Boolean _wn_eeacom { get; set; }
		#endregion
		#region Epm6Indicator
		[Column("wn_epm6"), Display(Name = "EPM6 Ind")]
		public virtual Boolean Epm6Indicator { get; set; }

        [NotMapped, Obsolete("Use property 'Epm6Indicator' instead.", true)]
        public virtual Boolean _wn_epm6 { get; set; }
		#endregion
		#region P453Produced
		[Column("wn_p453"), Display(Name = "P45(3) Produced")]
		public virtual Boolean P453Produced { get; set; }

        [NotMapped, Obsolete("Use property 'P453Produced' instead.", true)]
        public virtual Boolean _wn_p453 { get; set; }
		#endregion
		#region P46PenExpatProduced
		[Column("wn_p46"), Display(Name = "P46/Pen/Expat Produced")]
		public virtual Boolean P46PenExpatProduced { get; set; }

        [NotMapped, Obsolete("Use property 'P46PenExpatProduced' instead.", true)]
        public virtual Boolean _wn_p46 { get; set; }
		#endregion
		#region ShppBirthToDate
		/// <summary>
		/// The ShPP birth and adoption figures form two wn_/wl_ pairs (asppbrt and asppado), each
		/// mapping the to-date value to wn_ and the ThisPeriod value to wl_.
		/// </summary>
		[Column("wn_asppbrt"), Display(Name = "ShPP Birth TD"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ShppBirthToDate { get; set; }

        [NotMapped, Obsolete("Use property 'ShppBirthToDate' instead.", true)]
        public virtual Decimal _wn_asppbrt { get; set; }
		#endregion
		#region ShppBirthToDateThisPeriod
		[Column("wl_asppbrt"), Display(Name = "ShPP Birth TDTP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ShppBirthToDateThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'ShppBirthToDateThisPeriod' instead.", true)]
        public virtual Decimal _wl_asppbrt { get; set; }
		#endregion
		#region ShppAdoptToDate
		[Column("wn_asppado"), Display(Name = "ShPP Adopt TD"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ShppAdoptToDate { get; set; }

        [NotMapped, Obsolete("Use property 'ShppAdoptToDate' instead.", true)]
        public virtual Decimal _wn_asppado { get; set; }
		#endregion
		#region ShppAdoptToDateThisPeriod
		[Column("wl_asppado"), Display(Name = "ShPP Adopt TDTP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal ShppAdoptToDateThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'ShppAdoptToDateThisPeriod' instead.", true)]
        public virtual Decimal _wl_asppado { get; set; }
		#endregion
		#region AeEarningsLastperiod
		/// <summary>
		/// The wn_ prefix here backs a property named LastPeriod, not ToDate. The same wn_/wl_
		/// split maps the qualifying (aeql) and trigger (aetr) earnings pairs below to LastPeriod
		/// and ThisPeriod.
		/// </summary>
		[Column("wn_aern"), Display(Name = "AE Earn. LP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal AeEarningsLastperiod { get; set; }

        [NotMapped, Obsolete("Use property 'AeEarningsLastperiod' instead.", true)]
        public virtual Decimal _wn_aern { get; set; }
		#endregion
		#region AeEarningsThisPeriod
		[Column("wl_aern"), Display(Name = "AE Earn. TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal AeEarningsThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'AeEarningsThisPeriod' instead.", true)]
        public virtual Decimal _wl_aern { get; set; }
		#endregion
		#region QualAeEarningsLastperiod
		/// <summary>
		/// This is the wn_ side of the aeql pair and follows the LastPeriod naming used for wn_aern
		/// above.
		/// </summary>
		[Column("wn_aeql"), Display(Name = "Qual. AE Earn. LP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal QualAeEarningsLastperiod { get; set; }

        [NotMapped, Obsolete("Use property 'QualAeEarningsLastperiod' instead.", true)]
        public virtual Decimal _wn_aeql { get; set; }
		#endregion
		#region QualAeEarningsThisPeriod
		[Column("wl_aeql"), Display(Name = "Qual. AE Earn. TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal QualAeEarningsThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'QualAeEarningsThisPeriod' instead.", true)]
        public virtual Decimal _wl_aeql { get; set; }
		#endregion
		#region AeTrigEarningsLastperiod
		/// <summary>
		/// This is the wn_ side of the aetr pair. Its wl_ partner follows immediately after and
		/// uses the same bounds.
		/// </summary>
		[Column("wn_aetr"), Display(Name = "AE Trig. Earn. LP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal AeTrigEarningsLastperiod { get; set; }

        [NotMapped, Obsolete("Use property 'AeTrigEarningsLastperiod' instead.", true)]
        public virtual Decimal _wn_aetr { get; set; }
		#endregion
		#region AeTrigEarningsThisPeriod
		[Column("wl_aetr"), Display(Name = "AE Trig. Earn. TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal AeTrigEarningsThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'AeTrigEarningsThisPeriod' instead.", true)]
        public virtual Decimal _wl_aetr { get; set; }
		#endregion
		#region PassportNumber
		/// <summary>
		/// Plain string with no format or length check at the model level, so any text or null
		/// validates.
		/// </summary>
		[Column("wn_passno"), Display(Name = "Passport No.")]
		public virtual String PassportNumber { get; set; }

        [NotMapped, Obsolete("Use property 'PassportNumber' instead.", true)]
        public virtual String _wn_passno { get; set; }
		#endregion
		#region PreviousPrdEmployeeReference
		[Column("wn_prevref"), Display(Name = "Prv Prd EE Ref")]
		public virtual String PreviousPrdEmployeeReference { get; set; }

        [NotMapped, Obsolete("Use property 'PreviousPrdEmployeeReference' instead.", true)]
        public virtual String _wn_prevref { get; set; }
		#endregion
		#region IrregularPayment
		[Column("wn_irregpy"), Display(Name = "Irregular Payment")]
		public virtual Boolean IrregularPayment { get; set; }

        [NotMapped, Obsolete("Use property 'IrregularPayment' instead.", true)]
        public virtual Boolean _wn_irregpy { get; set; }
		#endregion
		#region PayAfterLeave
		[Column("wn_pyaftlv"), Display(Name = "Pay After Leave")]
		public virtual Boolean PayAfterLeave { get; set; }

        [NotMapped, Obsolete("Use property 'PayAfterLeave' instead.", true)]
        public virtual Boolean _wn_pyaftlv { get; set; }
		#endregion
		#region HoursWorked
		/// <summary>
		/// Hours use their own bounds of -99999 to 999999 inclusive. For example, 999999 passes,
		/// 1000000 fails and -100000 fails, and a fractional value such as 37.5 is accepted.
		/// </summary>
		[Column("wn_hrswrk"), Display(Name = "Hours Worked"), Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal HoursWorked { get; set; }

        [NotMapped, Obsolete("Use property 'HoursWorked' instead.", true)]
        public virtual Decimal _wn_hrswrk { get; set; }
		#endregion
		#region PayNoTaxOrNiThisPeriod
		/// <summary>
		/// This ThisPeriod value has no wn_ counterpart in this file and uses the standard money
		/// bounds.
		/// </summary>
		[Column("wl_pyntxni"), Display(Name = "Pay No Tax or NI TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal PayNoTaxOrNiThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'PayNoTaxOrNiThisPeriod' instead.", true)]
        public virtual Decimal _wl_pyntxni { get; set; }
		#endregion
		#region NonStatDedThisPeriod
		/// <summary>
		/// This is the last mapped pair in the file, following the same Column, Range and
		/// Obsolete-twin pattern as every region above it.
		/// </summary>
		[Column("wl_nonstnt"), Display(Name = "Non-Stat Ded TP"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual Decimal NonStatDedThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'NonStatDedThisPeriod' instead.", true)]
        public virtual Decimal _wl_nonstnt { get; set; }
		#endregion

		#endregion
	}
}
