/*
 * Maps one row of the wesmp table to an Entity Framework Core entity: each property is bound to a
 * column by [Column] and given a display label by [Display]. The class holds no logic. Values
 * arrive when EF Core materializes a row and go back to the database on SaveChanges. Most columns
 * are nullable, so an absent value comes through as null rather than a default. Eight numbered
 * groups of four properties repeat one column pattern, and the Employee navigation property links
 * each row to a PayrollEmployee entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The table name is given explicitly, so renaming the class leaves the mapping intact.
    /// Changing this string points the entity at a different table.
    /// </summary>
    [Table("wesmp")]
    [PrimaryKey("RecordId")]
    public class PayrollSmpEmpDetail
    {
        /// <summary>
        /// RecordId is declared the key twice, by the class-level PrimaryKey attribute and by [Key]
        /// here. The class attribute names the property by a string literal, so renaming this
        /// property also requires editing that string, or EF Core cannot resolve the key when it
        /// builds the model.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// Unlike most dates here, the two record dates are non-nullable DateTime. A row whose
        /// column holds NULL cannot be materialized into them, and a new entity left unset carries
        /// DateTime.MinValue.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// Stored as a short, so values are limited to -32768 through 32767. This class gives no
        /// meaning to any particular value.
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// The string columns carry no length or required attribute, so no check in this class
        /// rejects a long, null or empty value; only the database column can.
        /// </summary>
        [Column("ww_ref")]
        [Display(Name="EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        [Column("ww_group")]
        [Display(Name="PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }
        /// <summary>
        /// Each DateTime? maps a nullable column in which null means no date is recorded. A plain
        /// comparison in a query, such as greater-than, leaves out rows where the date is null.
        /// </summary>
        [Column("ww_ewcdt")]
        [Display(Name="ExpWeekConfine")]
        public virtual DateTime? ExpWeekConfine { get; set; }
        [Column("ww_babydt")]
        [Display(Name="ActualBabysDob")]
        public virtual DateTime? ActualBabysDob { get; set; }
        [Column("ww_qwdt")]
        [Display(Name="QualifyingWeek")]
        public virtual DateTime? QualifyingWeek { get; set; }
        [Column("ww_intlvdt")]
        [Display(Name="IntendedLeaveDate")]
        public virtual DateTime? IntendedLeaveDate { get; set; }
        /// <summary>
        /// The bool? flags are three-valued, with null distinct from false. Test them by comparing
        /// with true or false rather than casting to bool, since the cast throws
        /// InvalidOperationException on null.
        /// </summary>
        [Column("ww_eelvr")]
        [Display(Name="EmployeeOnLeave")]
        public virtual bool? EmployeeOnLeave { get; set; }
        [Column("ww_actlvdt")]
        [Display(Name="ActualLeaveDate")]
        public virtual DateTime? ActualLeaveDate { get; set; }
        [Column("ww_mppstdt")]
        [Display(Name="MatPayPeriodStart")]
        public virtual DateTime? MatPayPeriodStart { get; set; }
        [Column("ww_mppendt")]
        [Display(Name="MatPayPeriodEnd")]
        public virtual DateTime? MatPayPeriodEnd { get; set; }
        [Column("ww_mpprtdt")]
        [Display(Name="ReturnedAfterMpp")]
        public virtual DateTime? ReturnedAfterMpp { get; set; }
        [Column("ww_medev")]
        [Display(Name="MedicalEvidence")]
        public virtual bool? MedicalEvidence { get; set; }
        /// <summary>
        /// Week counts are decimal? rather than int, so fractional weeks such as 2.5 can be held.
        /// No precision is declared on these properties, so the database column type governs
        /// rounding.
        /// </summary>
        [Column("ww_trdwks")]
        [Display(Name="TradeDispWeeks")]
        public virtual decimal? TradeDispWeeks { get; set; }
        [Column("ww_workwks")]
        [Display(Name="WeeksWorkedInMpp")]
        public virtual decimal? WeeksWorkedInMpp { get; set; }
        /// <summary>
        /// The calculated and override averages sit in separate columns, so both values persist
        /// side by side. Nothing in this class chooses between them.
        /// </summary>
        [Column("ww_cavearn")]
        [Display(Name="CalculationAverageWklyEarn")]
        public virtual decimal? CalculationAverageWklyEarn { get; set; }
        [Column("ww_oavearn")]
        [Display(Name="OvrdAverageWklyEarn")]
        public virtual decimal? OvrdAverageWklyEarn { get; set; }
        /// <summary>
        /// Higher and lower weeks and amounts come in current and previous pairs, with separate
        /// total-weeks columns further down. Each is stored independently, and no total is derived
        /// here from its parts.
        /// </summary>
        [Column("ww_highwkc")]
        [Display(Name="HigherWeeksCurrent")]
        public virtual decimal? HigherWeeksCurrent { get; set; }
        [Column("ww_highamc")]
        [Display(Name="HigherAmountCurrent")]
        public virtual decimal? HigherAmountCurrent { get; set; }
        [Column("ww_lowwkc")]
        [Display(Name="LowerWeeksCurrent")]
        public virtual decimal? LowerWeeksCurrent { get; set; }
        [Column("ww_lowamc")]
        [Display(Name="LowerAmountCurrent")]
        public virtual decimal? LowerAmountCurrent { get; set; }
        [Column("ww_highwkp")]
        [Display(Name="HigherWeeksPrevious")]
        public virtual decimal? HigherWeeksPrevious { get; set; }
        [Column("ww_highamp")]
        [Display(Name="HigherAmountPrevious")]
        public virtual decimal? HigherAmountPrevious { get; set; }
        [Column("ww_lowwkp")]
        [Display(Name="LowerWeeksPrevious")]
        public virtual decimal? LowerWeeksPrevious { get; set; }
        [Column("ww_lowamp")]
        [Display(Name="LowerAmountPrevious")]
        public virtual decimal? LowerAmountPrevious { get; set; }
        /// <summary>
        /// Each paid or remaining counter has a to-date property and a this-period counterpart in
        /// its own column. Nothing in this class keeps the two consistent, for example this-period
        /// not exceeding to-date.
        /// </summary>
        [Column("ww_twkspd")]
        [Display(Name="WeeksSmpPaidToDate")]
        public virtual decimal? WeeksSmpPaidToDate { get; set; }
        [Column("ww_lwkspd")]
        [Display(Name="WeeksSmpPaidToDateThisPeriod")]
        public virtual decimal? WeeksSmpPaidToDateThisPeriod { get; set; }
        [Column("ww_twksrm")]
        [Display(Name="WeeksSmpRemainToDate")]
        public virtual decimal? WeeksSmpRemainToDate { get; set; }
        [Column("ww_lwksrm")]
        [Display(Name="WeeksSmpRemainToDateThisPeriod")]
        public virtual decimal? WeeksSmpRemainToDateThisPeriod { get; set; }
        [Column("ww_tsmppd")]
        [Display(Name="SmpPaidToDate")]
        public virtual decimal? SmpPaidToDate { get; set; }
        [Column("ww_lsmppd")]
        [Display(Name="SmpPaidToDateThisPeriod")]
        public virtual decimal? SmpPaidToDateThisPeriod { get; set; }
        /// <summary>
        /// SpecialCirc is a decimal? paired with SpecialCircDate and SpecCircComment. The class
        /// places no range on it and does not require the date or comment when it is set.
        /// </summary>
        [Column("ww_specind")]
        [Display(Name="SpecialCirc")]
        public virtual decimal? SpecialCirc { get; set; }
        [Column("ww_specdt")]
        [Display(Name="SpecialCircDate")]
        public virtual DateTime? SpecialCircDate { get; set; }
        [Column("ww_workpc")]
        [Display(Name="WorkedInWeek")]
        public virtual bool? WorkedInWeek { get; set; }
        [Column("ww_entsmp")]
        [Display(Name="EntitledToSmp")]
        public virtual bool? EntitledToSmp { get; set; }
        /// <summary>
        /// Active is nullable like the other flags, so a filter written as Active == true leaves
        /// out rows where it is null.
        /// </summary>
        [Column("ww_active")]
        [Display(Name="Active")]
        public virtual bool? Active { get; set; }
        [Column("ww_memo")]
        [Display(Name="Memo")]
        public virtual string Memo { get; set; }
        /// <summary>
        /// These start and end dates are plain nullable columns. No rule here keeps a start before
        /// its end or requires both to be present together.
        /// </summary>
        [Column("ww_rpstdt")]
        [Display(Name="RelPeriodStart")]
        public virtual DateTime? RelPeriodStart { get; set; }
        [Column("ww_rpendt")]
        [Display(Name="RelPeriodEnd")]
        public virtual DateTime? RelPeriodEnd { get; set; }
        [Column("ww_ermppdt")]
        [Display(Name="EarliestMppStart")]
        public virtual DateTime? EarliestMppStart { get; set; }
        [Column("ww_ltmppdt")]
        [Display(Name="LatestMppStart")]
        public virtual DateTime? LatestMppStart { get; set; }
        [Column("ww_ltcntdt")]
        [Display(Name="LatestDateContin")]
        public virtual DateTime? LatestDateContin { get; set; }
        [Column("ww_ltmeddt")]
        [Display(Name="MedicalEvidDate")]
        public virtual DateTime? MedicalEvidDate { get; set; }
        /// <summary>
        /// The eight relevant-period groups share one layout: ww_{n}prd, ww_{n}prpdf, ww_{n}pmtdt
        /// and ww_{n}pay for n from 1 to 8, so group 3 lives in ww_3prd, ww_3prpdf, ww_3pmtdt and
        /// ww_3pay. There is no collection mapping, so a further group would need four new
        /// properties and matching columns.
        /// </summary>
        [Column("ww_1prd")]
        [Display(Name="PeriodNumberRelevantPeriod1")]
        public virtual decimal? PeriodNumberRelevantPeriod1 { get; set; }
        [Column("ww_1prpdf")]
        [Display(Name="NumberPerdsPaidRelevantPeriod1")]
        public virtual decimal? NumberPerdsPaidRelevantPeriod1 { get; set; }
        [Column("ww_1pmtdt")]
        [Display(Name="PayDateRelevantPeriod1")]
        public virtual DateTime? PayDateRelevantPeriod1 { get; set; }
        /// <summary>
        /// The pay amount in each group is decimal?, so a period with no recorded pay is null, not
        /// zero. LINQ's Sum over nullable decimals skips nulls, so two groups of 100.00 and six
        /// nulls total 200.00.
        /// </summary>
        [Column("ww_1pay")]
        [Display(Name="NiablePayRelevantPeriod1")]
        public virtual decimal? NiablePayRelevantPeriod1 { get; set; }
        /// <summary>
        /// Group 2 follows the same four-column pattern as group 1. Its values are independent of
        /// group 1, and nothing orders the groups by date or period number.
        /// </summary>
        [Column("ww_2prd")]
        [Display(Name="PeriodNumberRelevantPeriod2")]
        public virtual decimal? PeriodNumberRelevantPeriod2 { get; set; }
        [Column("ww_2prpdf")]
        [Display(Name="NumberPerdsPaidRelevantPeriod2")]
        public virtual decimal? NumberPerdsPaidRelevantPeriod2 { get; set; }
        [Column("ww_2pmtdt")]
        [Display(Name="PayDateRelevantPeriod2")]
        public virtual DateTime? PayDateRelevantPeriod2 { get; set; }
        [Column("ww_2pay")]
        [Display(Name="NiablePayRelevantPeriod2")]
        public virtual decimal? NiablePayRelevantPeriod2 { get; set; }
        [Column("ww_3prd")]
        [Display(Name="PeriodNumberRelevantPeriod3")]
        public virtual decimal? PeriodNumberRelevantPeriod3 { get; set; }
        [Column("ww_3prpdf")]
        [Display(Name="NumberPerdsPaidRelevantPeriod3")]
        public virtual decimal? NumberPerdsPaidRelevantPeriod3 { get; set; }
        [Column("ww_3pmtdt")]
        [Display(Name="PayDateRelevantPeriod3")]
        public virtual DateTime? PayDateRelevantPeriod3 { get; set; }
        [Column("ww_3pay")]
        [Display(Name="NiablePayRelevantPeriod3")]
        public virtual decimal? NiablePayRelevantPeriod3 { get; set; }
        [Column("ww_4prd")]
        [Display(Name="PeriodNumberRelevantPeriod4")]
        public virtual decimal? PeriodNumberRelevantPeriod4 { get; set; }
        [Column("ww_4prpdf")]
        [Display(Name="NumberPerdsPaidRelevantPeriod4")]
        public virtual decimal? NumberPerdsPaidRelevantPeriod4 { get; set; }
        [Column("ww_4pmtdt")]
        [Display(Name="PayDateRelevantPeriod4")]
        public virtual DateTime? PayDateRelevantPeriod4 { get; set; }
        [Column("ww_4pay")]
        [Display(Name="NiablePayRelevantPeriod4")]
        public virtual decimal? NiablePayRelevantPeriod4 { get; set; }
        [Column("ww_5prd")]
        [Display(Name="PeriodNumberRelevantPeriod5")]
        public virtual decimal? PeriodNumberRelevantPeriod5 { get; set; }
        [Column("ww_5prpdf")]
        [Display(Name="NumberPerdsPaidRelevantPeriod5")]
        public virtual decimal? NumberPerdsPaidRelevantPeriod5 { get; set; }
        [Column("ww_5pmtdt")]
        [Display(Name="PayDateRelevantPeriod5")]
        public virtual DateTime? PayDateRelevantPeriod5 { get; set; }
        [Column("ww_5pay")]
        [Display(Name="NiablePayRelevantPeriod5")]
        public virtual decimal? NiablePayRelevantPeriod5 { get; set; }
        [Column("ww_6prd")]
        [Display(Name="PeriodNumberRelevantPeriod6")]
        public virtual decimal? PeriodNumberRelevantPeriod6 { get; set; }
        [Column("ww_6prpdf")]
        [Display(Name="NumberPerdsPaidRelevantPeriod6")]
        public virtual decimal? NumberPerdsPaidRelevantPeriod6 { get; set; }
        [Column("ww_6pmtdt")]
        [Display(Name="PayDateRelevantPeriod6")]
        public virtual DateTime? PayDateRelevantPeriod6 { get; set; }
        [Column("ww_6pay")]
        [Display(Name="NiablePayRelevantPeriod6")]
        public virtual decimal? NiablePayRelevantPeriod6 { get; set; }
        [Column("ww_7prd")]
        [Display(Name="PeriodNumberRelevantPeriod7")]
        public virtual decimal? PeriodNumberRelevantPeriod7 { get; set; }
        [Column("ww_7prpdf")]
        [Display(Name="NumberPerdsPaidRelevantPeriod7")]
        public virtual decimal? NumberPerdsPaidRelevantPeriod7 { get; set; }
        [Column("ww_7pmtdt")]
        [Display(Name="PayDateRelevantPeriod7")]
        public virtual DateTime? PayDateRelevantPeriod7 { get; set; }
        [Column("ww_7pay")]
        [Display(Name="NiablePayRelevantPeriod7")]
        public virtual decimal? NiablePayRelevantPeriod7 { get; set; }
        /// <summary>
        /// Group 8 is the last of the numbered groups mapped by this class.
        /// </summary>
        [Column("ww_8prd")]
        [Display(Name="PeriodNumberRelevantPeriod8")]
        public virtual decimal? PeriodNumberRelevantPeriod8 { get; set; }
        [Column("ww_8prpdf")]
        [Display(Name="NumberPerdsPaidRelevantPeriod8")]
        public virtual decimal? NumberPerdsPaidRelevantPeriod8 { get; set; }
        [Column("ww_8pmtdt")]
        [Display(Name="PayDateRelevantPeriod8")]
        public virtual DateTime? PayDateRelevantPeriod8 { get; set; }
        [Column("ww_8pay")]
        [Display(Name="NiablePayRelevantPeriod8")]
        public virtual decimal? NiablePayRelevantPeriod8 { get; set; }
        /// <summary>
        /// The audit columns split date and time. The date is a DateTime? while the time is a
        /// string, so this class never combines them into one value and never checks the string's
        /// format.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name="CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        [Column("sq_crtime")]
        [Display(Name="CreationTime")]
        public virtual string CreationTime { get; set; }
        /// <summary>
        /// User columns are free-form strings with no length set on the property.
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name="CreationUser")]
        public virtual string CreationUser { get; set; }
        [Column("sq_amdate")]
        [Display(Name="AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }
        [Column("sq_amtime")]
        [Display(Name="AmendmentTime")]
        public virtual string AmendmentTime { get; set; }
        [Column("sq_amuser")]
        [Display(Name="AmendmentUser")]
        public virtual string AmendmentUser { get; set; }
        /// <summary>
        /// BabysDueDate has its own column, apart from ExpWeekConfine and ActualBabysDob. The class
        /// does not derive any of these dates from the others.
        /// </summary>
        [Column("ww_bbduedt")]
        [Display(Name="BabysDueDate")]
        public virtual DateTime? BabysDueDate { get; set; }
        /// <summary>
        /// UnderpinSmpRate and MinimumSmpRate are stored independently, so the flag can be true
        /// with a null rate or false with a rate present.
        /// </summary>
        [Column("ww_minval")]
        [Display(Name="UnderpinSmpRate")]
        public virtual bool? UnderpinSmpRate { get; set; }
        [Column("ww_minpay")]
        [Display(Name="MinimumSmpRate")]
        public virtual decimal? MinimumSmpRate { get; set; }
        /// <summary>
        /// The total weeks columns are stored rather than computed. They can therefore differ from
        /// the sum of the current and previous weeks above unless writing code keeps them aligned.
        /// </summary>
        [Column("ww_highwkt")]
        [Display(Name="HigherWeeksTotal")]
        public virtual decimal? HigherWeeksTotal { get; set; }
        [Column("ww_lowwkt")]
        [Display(Name="LowerWeeksTotal")]
        public virtual decimal? LowerWeeksTotal { get; set; }
        [Column("ww_spcmt")]
        [Display(Name="SpecCircComment")]
        public virtual string SpecCircComment { get; set; }
        [Column("ww_wksadj")]
        [Display(Name="MppWeeksAdjust")]
        public virtual decimal? MppWeeksAdjust { get; set; }
        /// <summary>
        /// Split-day counts use the same pattern as the week counters: brought forward, carried
        /// forward, paid to date and paid this period, each in its own decimal? column.
        /// </summary>
        [Column("ww_tdaybf")]
        [Display(Name="NumberOfSplitDaysBroughtFwd")]
        public virtual decimal? NumberOfSplitDaysBroughtFwd { get; set; }
        [Column("ww_ldaycf")]
        [Display(Name="NumberOfSplitDaysCarriedFwd")]
        public virtual decimal? NumberOfSplitDaysCarriedFwd { get; set; }
        [Column("ww_tdaypd")]
        [Display(Name="NumberOfSplitDaysPdToDte")]
        public virtual decimal? NumberOfSplitDaysPdToDte { get; set; }
        [Column("ww_ldaypd")]
        [Display(Name="NumberOfSplitDaysPdToDteThisPeriod")]
        public virtual decimal? NumberOfSplitDaysPdToDteThisPeriod { get; set; }
        /// <summary>
        /// Navigation to PayrollEmployee. It has no [ForeignKey] attribute and no property here is
        /// marked as its key, so the join columns come from EF Core conventions or fluent
        /// configuration. Being virtual, it can be lazy-loaded when proxies are enabled; otherwise
        /// it stays null unless it is loaded, for example with Include.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }
    }
}
