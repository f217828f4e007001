/*
 * Maps each row of the wconf table to one object through Entity Framework Core, with each property
 * bound to a column by its Column attribute and RecordId as the single key. The class has no
 * methods or logic of its own. Reads and writes go through a DbContext that exposes it, and change
 * tracking decides which columns are written on save. The properties form groups that share a
 * column prefix: record bookkeeping, submission settings, numbered amounts, two parallel sets of
 * claim fields, bank details, and high-water marks with their timestamps.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The Table attribute replaces EF Core's default of naming the table after the DbSet or class,
    /// so renaming the class keeps the mapping but changing this string points it at a different
    /// table; PrimaryKey here and Key on RecordId both name the same property and should be kept in
    /// step.
    /// </summary>
    [Table("wconf")]
    [PrimaryKey("RecordId")]
    public class PayrollCompanyOnlineFiling
    {
        /// <summary>
        /// Properties are virtual so EF Core can subclass the entity for lazy-loading or
        /// change-tracking proxies when those are enabled. An Int32 key is treated by EF Core
        /// convention as generated on insert, so a new object holds 0 here until SaveChanges fills
        /// in the stored value.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual Int32 RecordId { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so a new object carries DateTime.MinValue unless the caller sets
        /// it before saving; nothing in this class assigns it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Int16 limits the stored value to the range -32768 through 32767.
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// Nullable bools have three states, so readers must treat null apart from false, for
        /// example with GetValueOrDefault() or a HasValue check.
        /// </summary>
        [Column("wco_userti")]
        [Display(Name="RtiInUse")]
        public virtual bool? RtiInUse { get; set; }

        [Column("wco_cmprs")]
        [Display(Name="CompressSubmission")]
        public virtual bool? CompressSubmission { get; set; }

        /// <summary>
        /// Counts and codes in this class use decimal? rather than an integer type; no precision or
        /// scale is set here, so the provider's default decimal mapping applies unless the model
        /// configures one.
        /// </summary>
        [Column("wco_easpts")]
        [Display(Name="NumberOfEasParts")]
        public virtual decimal? NumberOfEasParts { get; set; }

        [Column("wco_easunq")]
        [Display(Name="EasUniqueId")]
        public virtual string EasUniqueId { get; set; }

        [Column("wco_epsd")]
        [Display(Name="EpsDate")]
        public virtual DateTime? EpsDate { get; set; }

        /// <summary>
        /// The time is kept as text apart from the date in EpsDate, so building a full timestamp
        /// means parsing this string and adding it to that date; this class fixes no format for it.
        /// </summary>
        [Column("wco_epst")]
        [Display(Name="EpsTime")]
        public virtual string EpsTime { get; set; }

        [Column("wco_epsst")]
        [Display(Name="EpsStatus")]
        public virtual decimal? EpsStatus { get; set; }

        [Column("wco_epsyr")]
        [Display(Name="EpsTaxYear")]
        public virtual string EpsTaxYear { get; set; }

        /// <summary>
        /// The numbered amounts are not declared together: 01 to 11 follow here, 12 comes after the
        /// levy totals, and 13 to 15 plus EpsComp16 come near the end, so code that handles them as
        /// a set must list them by name rather than rely on declaration order.
        /// </summary>
        [Column("wco_rec01")]
        [Display(Name="EpsRecov01")]
        public virtual decimal? EpsRecov01 { get; set; }

        [Column("wco_rec02")]
        [Display(Name="EpsRecov02")]
        public virtual decimal? EpsRecov02 { get; set; }

        [Column("wco_rec03")]
        [Display(Name="EpsRecov03")]
        public virtual decimal? EpsRecov03 { get; set; }

        [Column("wco_rec04")]
        [Display(Name="EpsRecov04")]
        public virtual decimal? EpsRecov04 { get; set; }

        [Column("wco_rec05")]
        [Display(Name="EpsRecov05")]
        public virtual decimal? EpsRecov05 { get; set; }

        [Column("wco_rec06")]
        [Display(Name="EpsRecov06")]
        public virtual decimal? EpsRecov06 { get; set; }

        [Column("wco_rec07")]
        [Display(Name="EpsRecov07")]
        public virtual decimal? EpsRecov07 { get; set; }

        [Column("wco_rec08")]
        [Display(Name="EpsRecov08")]
        public virtual decimal? EpsRecov08 { get; set; }

        [Column("wco_rec09")]
        [Display(Name="EpsRecov09")]
        public virtual decimal? EpsRecov09 { get; set; }

        [Column("wco_rec10")]
        [Display(Name="EpsRecov10")]
        public virtual decimal? EpsRecov10 { get; set; }

        [Column("wco_rec11")]
        [Display(Name="EpsRecov11")]
        public virtual decimal? EpsRecov11 { get; set; }

        [Column("wco_nopaym")]
        [Display(Name="EpsNoPaymDue")]
        public virtual bool? EpsNoPaymDue { get; set; }

        [Column("wco_cease")]
        [Display(Name="EpsCessDate")]
        public virtual DateTime? EpsCessDate { get; set; }

        [Column("wco_q01")]
        [Display(Name="EpsFinalQuest01")]
        public virtual decimal? EpsFinalQuest01 { get; set; }

        /// <summary>
        /// Pairs a text value with the numeric EpsFinalQuest01 above. It is an ordinary mapped
        /// property, so EF Core includes it in inserts and updates unless the model says otherwise.
        /// With nullable reference types enabled, string? makes it optional while the plain string
        /// properties become required.
        /// </summary>
        [Column("_Calculation_enumdisplay_wconf_EpsFinalQuest01DisplayText")]
        [Display(Name="EpsFinalQuest01DisplayText")]
        public virtual string? EpsFinalQuest01DisplayText { get; set; }

        [Column("wco_q02")]
        [Display(Name="EpsFinalQuest02")]
        public virtual decimal? EpsFinalQuest02 { get; set; }

        [Column("wco_q03")]
        [Display(Name="EpsFinalQuest03")]
        public virtual decimal? EpsFinalQuest03 { get; set; }

        [Column("wco_q04")]
        [Display(Name="EpsFinalQuest04")]
        public virtual decimal? EpsFinalQuest04 { get; set; }

        [Column("wco_q05")]
        [Display(Name="EpsFinalQuest05")]
        public virtual decimal? EpsFinalQuest05 { get; set; }

        [Column("wco_q06")]
        [Display(Name="EpsFinalQuest06")]
        public virtual decimal? EpsFinalQuest06 { get; set; }

        [Column("wco_nxtrst")]
        [Display(Name="NextRtiRandomStr")]
        public virtual decimal? NextRtiRandomStr { get; set; }

        [Column("wco_utrtyp")]
        [Display(Name="TaxReferenceType")]
        public virtual decimal? TaxReferenceType { get; set; }

        [Column("wco_utr")]
        [Display(Name="TaxReference")]
        public virtual decimal? TaxReference { get; set; }

        [Column("wco_pepsst")]
        [Display(Name="PreviousEpsStatus")]
        public virtual decimal? PreviousEpsStatus { get; set; }

        /// <summary>
        /// Each From/To pair bounds a date range; the class does not check that From is on or
        /// before To, or that both ends are set together.
        /// </summary>
        [Column("wco_nopfrd")]
        [Display(Name="NoPaymDueFrom")]
        public virtual DateTime? NoPaymDueFrom { get; set; }

        [Column("wco_noptod")]
        [Display(Name="NoPaymDueTo")]
        public virtual DateTime? NoPaymDueTo { get; set; }

        [Column("wco_pinfrd")]
        [Display(Name="PeriodInactFrom")]
        public virtual DateTime? PeriodInactFrom { get; set; }

        [Column("wco_pintod")]
        [Display(Name="PeriodInactTo")]
        public virtual DateTime? PeriodInactTo { get; set; }

        [Column("wco_empal")]
        [Display(Name="EmploymentAllowanceIndicator")]
        public virtual decimal? EmploymentAllowanceIndicator { get; set; }

        /// <summary>
        /// Same pattern as EpsFinalQuest01DisplayText: a text column alongside the numeric
        /// EmploymentAllowanceIndicator, declared string? and written like any other mapped column.
        /// </summary>
        [Column("_Calculation_enumdisplay_wconf_EmploymentAllowanceIndicatorDisplayText")]
        [Display(Name="EmploymentAllowanceIndicatorDisplayText")]
        public virtual string? EmploymentAllowanceIndicatorDisplayText { get; set; }

        /// <summary>
        /// Bank details are strings, which keeps leading zeros, such as a sort code or account
        /// number starting with 0, that a numeric type would drop.
        /// </summary>
        [Column("wco_achold")]
        [Display(Name="AccountHoldName")]
        public virtual string AccountHoldName { get; set; }

        [Column("wco_acno")]
        [Display(Name="AccountNumber")]
        public virtual string AccountNumber { get; set; }

        [Column("wco_acsor")]
        [Display(Name="AccountSortCode")]
        public virtual string AccountSortCode { get; set; }

        [Column("wco_acbuld")]
        [Display(Name="AccountBuildSocReference")]
        public virtual string AccountBuildSocReference { get; set; }

        [Column("wco_taxmth")]
        [Display(Name="EpsTaxMonth")]
        public virtual decimal? EpsTaxMonth { get; set; }

        [Column("wco_epstxm")]
        [Display(Name="EpsTaxMonthNumber")]
        public virtual decimal? EpsTaxMonthNumber { get; set; }

        /// <summary>
        /// Year-to-date totals as decimal?, where null and zero are distinct, so a sum across rows
        /// must decide how to treat null values.
        /// </summary>
        [Column("wco_lvduey")]
        [Display(Name="ApprLevyDueYearToDate")]
        public virtual decimal? ApprLevyDueYearToDate { get; set; }

        [Column("wco_lvalwy")]
        [Display(Name="ApprLevyAllwYearToDate")]
        public virtual decimal? ApprLevyAllwYearToDate { get; set; }

        [Column("wco_rec12")]
        [Display(Name="EpsRecov12")]
        public virtual decimal? EpsRecov12 { get; set; }

        /// <summary>
        /// The Previous* and Curr* groups have the same eight fields: amount claimed, year as text,
        /// stop date and five flags, under the column prefixes wco_peps and wco_ceps. Code that
        /// copies one group into the other must move all eight.
        /// </summary>
        [Column("wco_pepsec")]
        [Display(Name="PreviousEaClaimed")]
        public virtual decimal? PreviousEaClaimed { get; set; }

        [Column("wco_pepsey")]
        [Display(Name="PreviousEaYear")]
        public virtual string PreviousEaYear { get; set; }

        [Column("wco_pepsed")]
        [Display(Name="PreviousDateEaStop")]
        public virtual DateTime? PreviousDateEaStop { get; set; }

        [Column("wco_pepsas")]
        [Display(Name="PreviousEaAgrSect")]
        public virtual bool? PreviousEaAgrSect { get; set; }

        [Column("wco_pepsfs")]
        [Display(Name="PreviousEaFsAqSect")]
        public virtual bool? PreviousEaFsAqSect { get; set; }

        [Column("wco_pepsrs")]
        [Display(Name="PreviousEaRtSect")]
        public virtual bool? PreviousEaRtSect { get; set; }

        [Column("wco_pepsis")]
        [Display(Name="PreviousEaIndicatorSect")]
        public virtual bool? PreviousEaIndicatorSect { get; set; }

        [Column("wco_pepsns")]
        [Display(Name="PreviousEaAidNA")]
        public virtual bool? PreviousEaAidNA { get; set; }

        [Column("wco_cepsec")]
        [Display(Name="CurrEaClaimed")]
        public virtual decimal? CurrEaClaimed { get; set; }

        [Column("wco_cepsey")]
        [Display(Name="CurrEaYear")]
        public virtual string CurrEaYear { get; set; }

        [Column("wco_cepsed")]
        [Display(Name="CurrDateEaStop")]
        public virtual DateTime? CurrDateEaStop { get; set; }

        [Column("wco_cepsas")]
        [Display(Name="CurrEaAgrSect")]
        public virtual bool? CurrEaAgrSect { get; set; }

        [Column("wco_cepsfs")]
        [Display(Name="CurrEaFsAqSect")]
        public virtual bool? CurrEaFsAqSect { get; set; }

        [Column("wco_cepsrs")]
        [Display(Name="CurrEaRtSect")]
        public virtual bool? CurrEaRtSect { get; set; }

        [Column("wco_cepsis")]
        [Display(Name="CurrEaIndicatorSect")]
        public virtual bool? CurrEaIndicatorSect { get; set; }

        [Column("wco_cepsns")]
        [Display(Name="CurrEaAidNA")]
        public virtual bool? CurrEaAidNA { get; set; }

        [Column("wco_dtcdt")]
        [Display(Name="DpsTaxCodeDate")]
        public virtual DateTime? DpsTaxCodeDate { get; set; }

        [Column("wco_dtctm")]
        [Display(Name="DpsTaxCodeTime")]
        public virtual string DpsTaxCodeTime { get; set; }

        [Column("wco_dtcou")]
        [Display(Name="DpsTaxCodeUser")]
        public virtual string DpsTaxCodeUser { get; set; }

        [Column("wco_dtcgu")]
        [Display(Name="DpsTaxCodeGovUser")]
        public virtual string DpsTaxCodeGovUser { get; set; }

        /// <summary>
        /// Each high-water mark has a matching timestamp stored as a string in DpsP6Timestamp or
        /// DpsP9Timestamp. They are separate columns, so updating one without the other leaves the
        /// pair out of step.
        /// </summary>
        [Column("wco_dp6hw")]
        [Display(Name="DpsP6HighWaterMark")]
        public virtual decimal? DpsP6HighWaterMark { get; set; }

        [Column("wco_dp9hw")]
        [Display(Name="DpsP9HighWaterMark")]
        public virtual decimal? DpsP9HighWaterMark { get; set; }

        [Column("wco_dp6ts")]
        [Display(Name="DpsP6Timestamp")]
        public virtual string DpsP6Timestamp { get; set; }

        [Column("wco_dp9ts")]
        [Display(Name="DpsP9Timestamp")]
        public virtual string DpsP9Timestamp { get; set; }

        [Column("wco_dtcfd")]
        [Display(Name="DpsTaxCodeFromDate")]
        public virtual DateTime? DpsTaxCodeFromDate { get; set; }

        [Column("wco_rec13")]
        [Display(Name="EpsRecov13")]
        public virtual decimal? EpsRecov13 { get; set; }

        [Column("wco_rec14")]
        [Display(Name="EpsRecov14")]
        public virtual decimal? EpsRecov14 { get; set; }

        [Column("wco_rec15")]
        [Display(Name="EpsRecov15")]
        public virtual decimal? EpsRecov15 { get; set; }

        /// <summary>
        /// Column wco_rec16 maps to a property named EpsComp16, not EpsRecov16; LINQ queries use
        /// the property name while raw SQL must use the column name.
        /// </summary>
        [Column("wco_rec16")]
        [Display(Name="EpsComp16")]
        public virtual decimal? EpsComp16 { get; set; }

    }

}
