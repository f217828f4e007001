/*
 * Declares members of the PayrollEmployee entity: creation and amendment stamps, SCON codes, band
 * earnings and gross pay totals, student loan figures, SSP, SPP and SAP values, NI totals, and a
 * few flags and dates. Each member is mapped to its database column by a Column attribute. Every
 * mapped property is followed by a NotMapped, compile-error Obsolete property named after the raw
 * column, so any code using the old name fails to build and is pointed at the new property, while
 * the mapping ignores the alias. Range attributes bound most decimals for DataAnnotations
 * validation, and Display names label the fields. The members hold data only and share no logic or
 * call order.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Class representing the database table wname
    /// </summary>
    public partial class PayrollEmployee : CoreModelClass
    {
		/// <summary>
		/// Alias for the raw column name sq_crdate. The Obsolete error flag is true, so any source
		/// reference to it is a compile error naming CreationDate. NotMapped keeps it from becoming
		/// a second mapping of that column. The same alias pattern repeats for every
		/// underscore-prefixed property below.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }
        /// <summary>
        /// The creation time is held as a string in sq_crtime, separate from the creation date, so
        /// it is neither parsed nor range-checked at this level. Any combined timestamp needs both
        /// values.
        /// </summary>
        [Display(Name = "Creation Time")]
		[Column("sq_crtime")]
		public virtual string CreationTime { get; set; }
		/// <summary>
		/// The compile-time block applies only to source references. Code that enumerates
		/// properties by reflection still finds these aliases, and they carry no Column or Range
		/// attribute.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual string _sq_crtime { get; set; }
        [Display(Name = "Creation User")]
		[Column("sq_cruser")]
		public virtual string CreationUser { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual string _sq_cruser { get; set; }
        /// <summary>
        /// Nullable, so null stands for no stored amendment date. By contrast, the decimal and bool
        /// properties in this class always hold a value, which is 0 or false on a newly constructed
        /// instance.
        /// </summary>
        [Display(Name = "Amendment Date")]
		[Column("sq_amdate")]
		public virtual DateTime? AmendmentDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentDate' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }
        /// <summary>
        /// Stored as a string like CreationTime, so the same date-plus-string pairing applies to
        /// amendments.
        /// </summary>
        [Display(Name = "Amendment Time")]
		[Column("sq_amtime")]
		public virtual string AmendmentTime { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentTime' instead.", true)]
		public virtual string _sq_amtime { get; set; }
        [Display(Name = "Amendment User")]
		[Column("sq_amuser")]
		public virtual string AmendmentUser { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AmendmentUser' instead.", true)]
		public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// The four SCON strings map to wn_scon1 through wn_scon4. Each Previous property number is
        /// one lower than its column number: PreviousScon1 reads wn_scon2 and PreviousScon3 reads
        /// wn_scon4. Keep this offset when adding or moving columns.
        /// </summary>
        [Display(Name = "Current SCON")]
		[Column("wn_scon1")]
		public virtual string CurrentScon { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CurrentScon' instead.", true)]
		public virtual string _wn_scon1 { get; set; }
        [Display(Name = "Previous SCON 1")]
		[Column("wn_scon2")]
		public virtual string PreviousScon1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PreviousScon1' instead.", true)]
		public virtual string _wn_scon2 { get; set; }
        [Display(Name = "Previous SCON 2")]
		[Column("wn_scon3")]
		public virtual string PreviousScon2 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PreviousScon2' instead.", true)]
		public virtual string _wn_scon3 { get; set; }
        [Display(Name = "Previous SCON 3")]
		[Column("wn_scon4")]
		public virtual string PreviousScon3 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PreviousScon3' instead.", true)]
		public virtual string _wn_scon4 { get; set; }
        /// <summary>
        /// Maps to wn_p11d, while P11dRequired below maps to wn_reqp11d. Despite the shared p11d
        /// text, the two columns back different properties, so swapping the Column names would
        /// exchange their values.
        /// </summary>
        [Display(Name = "Flag for csv file")]
		[Column("wn_p11d")]
		public virtual bool FlagForCsvFile { get; set; }
		[NotMapped]
		[Obsolete("Use property 'FlagForCsvFile' instead.", true)]
		public virtual bool _wn_p11d { get; set; }
        /// <summary>
        /// Range converts both bound strings to decimal and accepts values between them inclusive,
        /// but only when a DataAnnotations validator runs; a plain assignment is never checked.
        /// With these bounds, -999999999 and 9999999999 pass, while -1000000000 and 10000000000
        /// fail with the given ErrorMessage. The negative limit therefore has one fewer digit than
        /// the positive one. The same bounds recur on most decimals below.
        /// </summary>
        [Display(Name = "Ern up to LEL TP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_tplee")]
		public virtual decimal EarningsUpToLelThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EarningsUpToLelThisPeriod' instead.", true)]
		public virtual decimal _wl_tplee { get; set; }
        /// <summary>
        /// LEL, THR and UEL this-period earnings map to wl_tplee, wl_tptee and wl_tptue. The column
        /// names differ by one or two letters, so check the exact spelling when editing them.
        /// </summary>
        [Display(Name = "Ern up to THR TP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_tptee")]
		public virtual decimal EarningsUpToThrThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EarningsUpToThrThisPeriod' instead.", true)]
		public virtual decimal _wl_tptee { get; set; }
        [Display(Name = "Ern up to UEL TP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_tptue")]
		public virtual decimal EarningsUpToUelThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EarningsUpToUelThisPeriod' instead.", true)]
		public virtual decimal _wl_tptue { get; set; }
        [Display(Name = "P11D Required")]
		[Column("wn_reqp11d")]
		public virtual bool P11dRequired { get; set; }
		[NotMapped]
		[Obsolete("Use property 'P11dRequired' instead.", true)]
		public virtual bool _wn_reqp11d { get; set; }
        /// <summary>
        /// TotalGrossPayTptd (wl_grosstd) and TotalGrossPayToDate (wn_grosstd) share a column
        /// suffix and differ only in the wn_/wl_ prefix. The same prefix split separates the TD and
        /// TDTP pairs further down. Mixing up a prefix silently swaps the two figures.
        /// </summary>
        [Display(Name = "Total Gross Pay TPTD")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_grosstd")]
		public virtual decimal TotalGrossPayTptd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TotalGrossPayTptd' instead.", true)]
		public virtual decimal _wl_grosstd { get; set; }
        [Display(Name = "Total Gross Pay TD")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_grosstd")]
		public virtual decimal TotalGrossPayToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TotalGrossPayToDate' instead.", true)]
		public virtual decimal _wn_grosstd { get; set; }
        /// <summary>
        /// The property name differs from its column wn_stcde, so queries written against raw
        /// column names must use wn_stcde.
        /// </summary>
        [Display(Name = "Taxpayer")]
		[Column("wn_stcde")]
		public virtual string Taxpayer { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Taxpayer' instead.", true)]
		public virtual string _wn_stcde { get; set; }
        /// <summary>
        /// A single bool read from wn_slflag.
        /// </summary>
        [Display(Name = "Student Loan Plan 1")]
		[Column("wn_slflag")]
		public virtual bool StudentLoanPlan1 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StudentLoanPlan1' instead.", true)]
		public virtual bool _wn_slflag { get; set; }
        /// <summary>
        /// The brought-forward figure lives in a wn_ column, while the carried-forward and
        /// this-period figures use wl_ columns. All three use the standard decimal bounds.
        /// </summary>
        [Display(Name = "Student Loan B/fwd")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_slbfwd")]
		public virtual decimal StudentLoanBroughtForward { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StudentLoanBroughtForward' instead.", true)]
		public virtual decimal _wn_slbfwd { get; set; }
        [Display(Name = "Student Loan C/fwd")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_slcfwd")]
		public virtual decimal StudentLoanCarryForward { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StudentLoanCarryForward' instead.", true)]
		public virtual decimal _wl_slcfwd { get; set; }
        [Display(Name = "Student Loan TP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_sltp")]
		public virtual decimal StudentLoanThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StudentLoanThisPeriod' instead.", true)]
		public virtual decimal _wl_sltp { get; set; }
        /// <summary>
        /// SSPable pay for the period, read from wl_sspable with the standard decimal bounds.
        /// </summary>
        [Display(Name = "SSPable Pay")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_sspable")]
		public virtual decimal SspablePay { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SspablePay' instead.", true)]
		public virtual decimal _wl_sspable { get; set; }
        /// <summary>
        /// The Column name must match the database spelling exactly, so wn_snapsho stays as written
        /// even though the property name is longer.
        /// </summary>
        [Display(Name = "Employee Snapshot Filename")]
		[Column("wn_snapsho")]
		public virtual string EmployeeSnapshotFilename { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EmployeeSnapshotFilename' instead.", true)]
		public virtual string _wn_snapsho { get; set; }
        [Display(Name = "EE NI Refund TP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_niereft")]
		public virtual decimal EmployeeNiRefundThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EmployeeNiRefundThisPeriod' instead.", true)]
		public virtual decimal _wl_niereft { get; set; }
        /// <summary>
        /// Maps to wn_holav, a column name unrelated to the property name. Locate this value in the
        /// database by that column, not by the Display text.
        /// </summary>
        [Display(Name = "13 Week Average Pay")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_holav")]
		public virtual decimal ThirteenWeekAveragePay { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ThirteenWeekAveragePay' instead.", true)]
		public virtual decimal _wn_holav { get; set; }
        /// <summary>
        /// The start and end dates are independent nullable columns. Either can be null while the
        /// other holds a date, and no attribute here relates one to the other.
        /// </summary>
        [Display(Name = "PIW Start Date TD")]
		[Column("wn_piwst")]
		public virtual DateTime? PiwStartDateToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PiwStartDateToDate' instead.", true)]
		public virtual DateTime? _wn_piwst { get; set; }
        [Display(Name = "PIW End Date TD")]
		[Column("wn_piwend")]
		public virtual DateTime? PiwEndDateToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PiwEndDateToDate' instead.", true)]
		public virtual DateTime? _wn_piwend { get; set; }
        /// <summary>
        /// Bounded to -99 through 999 inclusive, so 3 passes and 1000 fails. Because the type is
        /// decimal, a fractional value such as 2.5 also passes the Range check.
        /// </summary>
        [Display(Name = "No. Wait. Days TD")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_waitday")]
		public virtual decimal NumberWaitDaysToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberWaitDaysToDate' instead.", true)]
		public virtual decimal _wn_waitday { get; set; }
        /// <summary>
        /// Bounded to -99999 through 999999 inclusive. As with wait days, fractional week counts
        /// are accepted by the check.
        /// </summary>
        [Display(Name = "No. Wks SSP TD")]
		[Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_sspwks")]
		public virtual decimal NumberWeeksSspToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberWeeksSspToDate' instead.", true)]
		public virtual decimal _wn_sspwks { get; set; }
        /// <summary>
        /// Non-nullable bool from wn_ssppayb, so a new instance reads false until a value is loaded
        /// or set.
        /// </summary>
        [Display(Name = "SSP Paybl. PIW TD")]
		[Column("wn_ssppayb")]
		public virtual bool SspPayblPiwToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SspPayblPiwToDate' instead.", true)]
		public virtual bool _wn_ssppayb { get; set; }
        /// <summary>
        /// This nullable date has only a wn_ column, with no TDTP counterpart among the wl_ fields
        /// below.
        /// </summary>
        [Display(Name = "SSP Link Lett. Start")]
		[Column("wn_ssplnkl")]
		public virtual DateTime? SspLinkLettStart { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SspLinkLettStart' instead.", true)]
		public virtual DateTime? _wn_ssplnkl { get; set; }
        /// <summary>
        /// Uses wider bounds than the other money fields: -99999999999 through 999999999999
        /// inclusive. A value of 10000000000 passes here, although it would fail on the
        /// standard-bounded decimals.
        /// </summary>
        [Display(Name = "SSP Avg. Earn. TD")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_sspavg")]
		public virtual decimal SspAverageEarningsToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SspAverageEarningsToDate' instead.", true)]
		public virtual decimal _wn_sspavg { get; set; }
        /// <summary>
        /// The TDTP SSP fields mirror the TD fields above with wl_ columns and identical Range
        /// bounds. Any bound change on one side should be matched on the other to keep the pair
        /// consistent.
        /// </summary>
        [Display(Name = "PIW Start Date TDTP")]
		[Column("wl_piwst")]
		public virtual DateTime? PiwStartDateToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PiwStartDateToDateThisPeriod' instead.", true)]
		public virtual DateTime? _wl_piwst { get; set; }
        [Display(Name = "PIW End Date TDTP")]
		[Column("wl_piwend")]
		public virtual DateTime? PiwEndDateToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PiwEndDateToDateThisPeriod' instead.", true)]
		public virtual DateTime? _wl_piwend { get; set; }
        /// <summary>
        /// Same -99 to 999 bounds as the TD wait-day count, read from wl_waitday.
        /// </summary>
        [Display(Name = "No. Wait. Days TDTP")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_waitday")]
		public virtual decimal NumberWaitDaysToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberWaitDaysToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_waitday { get; set; }
        [Display(Name = "No. Wks SSP TDTP")]
		[Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_sspwks")]
		public virtual decimal NumberWeeksSspToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NumberWeeksSspToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_sspwks { get; set; }
        [Display(Name = "SSP Paybl. PIW TDTP")]
		[Column("wl_ssppayb")]
		public virtual bool SspPayblPiwToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SspPayblPiwToDateThisPeriod' instead.", true)]
		public virtual bool _wl_ssppayb { get; set; }
        /// <summary>
        /// Same wide bounds as SspAverageEarningsToDate, read from wl_sspavg.
        /// </summary>
        [Display(Name = "SSP Avg. Earn. TDTP")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_sspavg")]
		public virtual decimal SspAverageEarningsToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SspAverageEarningsToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_sspavg { get; set; }
        /// <summary>
        /// The SPP birth, SPP adoption and SAP to-date totals use wn_ columns and the standard
        /// decimal bounds.
        /// </summary>
        [Display(Name = "SPP Birth TD")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_sppbrth")]
		public virtual decimal SppBirthToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SppBirthToDate' instead.", true)]
		public virtual decimal _wn_sppbrth { get; set; }
        [Display(Name = "SPP Adoption TD")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_sppadop")]
		public virtual decimal SppAdoptionToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SppAdoptionToDate' instead.", true)]
		public virtual decimal _wn_sppadop { get; set; }
        [Display(Name = "SAP TD")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_sap")]
		public virtual decimal SapToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SapToDate' instead.", true)]
		public virtual decimal _wn_sap { get; set; }
        /// <summary>
        /// The TDTP counterparts of the SPP and SAP totals, read from wl_ columns with the same
        /// names after the prefix.
        /// </summary>
        [Display(Name = "SPP Birth TDTP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_sppbrth")]
		public virtual decimal SppBirthToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SppBirthToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_sppbrth { get; set; }
        [Display(Name = "SPP Adoption TDTP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_sppadop")]
		public virtual decimal SppAdoptionToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SppAdoptionToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_sppadop { get; set; }
        [Display(Name = "SAP TDTP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_sap")]
		public virtual decimal SapToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SapToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_sap { get; set; }
        /// <summary>
        /// Employer NI, employee NI and NI'able earnings to-date map to wn_tnier, wn_tniee and
        /// wn_tniern. Their TDTP twins below use the same suffixes with a wl_ prefix.
        /// </summary>
        [Display(Name = "ERs NI To-Date")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_tnier")]
		public virtual decimal EmployersNiToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EmployersNiToDate' instead.", true)]
		public virtual decimal _wn_tnier { get; set; }
        [Display(Name = "EEs NI To-Date")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_tniee")]
		public virtual decimal EmployeesNiToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EmployeesNiToDate' instead.", true)]
		public virtual decimal _wn_tniee { get; set; }
        [Display(Name = "NI'able Earnings To-Date")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wn_tniern")]
		public virtual decimal NiableEarningsToDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiableEarningsToDate' instead.", true)]
		public virtual decimal _wn_tniern { get; set; }
        /// <summary>
        /// The TDTP NI totals carry the same standard bounds as their to-date counterparts.
        /// </summary>
        [Display(Name = "ERs NI TDTP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_tnier")]
		public virtual decimal EmployersNiToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EmployersNiToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_tnier { get; set; }
        [Display(Name = "EEs NI TDTP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_tniee")]
		public virtual decimal EmployeesNiToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EmployeesNiToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_tniee { get; set; }
        [Display(Name = "NI'able Earnings TDTP")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("wl_tniern")]
		public virtual decimal NiableEarningsToDateThisPeriod { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NiableEarningsToDateThisPeriod' instead.", true)]
		public virtual decimal _wl_tniern { get; set; }
        /// <summary>
        /// Nullable, so null stands for no stored appointment date.
        /// </summary>
        [Display(Name = "Directors Date of Appointment")]
		[Column("wn_dirdtap")]
		public virtual DateTime? DirectorsDateOfAppointment { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DirectorsDateOfAppointment' instead.", true)]
		public virtual DateTime? _wn_dirdtap { get; set; }
        /// <summary>
        /// Non-nullable bool from wn_trdisp that starts as false on a new instance. The Display
        /// label text is shown exactly as written in the attribute.
        /// </summary>
        [Display(Name = "Employee on trade dispue")]
		[Column("wn_trdisp")]
		public virtual bool EmployeeOnTradeDispue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'EmployeeOnTradeDispue' instead.", true)]
		public virtual bool _wn_trdisp { get; set; }
    }
}
