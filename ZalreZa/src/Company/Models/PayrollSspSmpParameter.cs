/*
 * Maps each row of the wssmp table to one object through Entity Framework Core. Each object holds
 * a fixed set of nullable decimal and boolean settings beside the shared record columns id,
 * datecreated, datemodified and state. The class has no behaviour of its own: the Column
 * attributes tie each property to a column whose name differs from the property's, and the Display
 * attributes give each property a label equal to its own name. Every setting is nullable, so a
 * NULL in the database arrives as null rather than zero, and readers must choose their own
 * default.
 */
#pragma warning disable CS1591
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Table sets which database table the class reads and writes. PrimaryKey names RecordId as the
/// key, and Key below names it again, so moving the key to another property means changing both
/// attributes.
/// </summary>
[Table("wssmp")]
[PrimaryKey(nameof(RecordId))]
public class PayrollSspSmpParameter
{
    /// <summary>
    /// RecordId is a non-nullable int and the only key part. Within one context, EF Core treats two
    /// rows with the same id as the same entity.
    /// </summary>
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// DateTime is not nullable here, unlike the settings below, so a NULL in datecreated cannot be
    /// loaded into this property and reading such a row fails.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    /// <summary>
    /// A short holds only -32768 to 32767, so a state value outside that range cannot be stored
    /// through this property.
    /// </summary>
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// TableNumber is decimal? rather than an integer type, so any match against an integer key
    /// needs a conversion, and a null value equals no number.
    /// </summary>
    [Column("wm_number")]
    [Display(Name = "TableNumber")]
    public virtual decimal? TableNumber { get; set; }

    /// <summary>
    /// The day and week counts from here on are decimal? too, so a fractional value such as 2.5 can
    /// be stored and is not rounded by this class.
    /// </summary>
    [Column("wm_waitdys")]
    [Display(Name = "MaxSspWaitDays")]
    public virtual decimal? MaxSspWaitDays { get; set; }

    [Column("wm_piwdys")]
    [Display(Name = "SspPiwDays")]
    public virtual decimal? SspPiwDays { get; set; }

    [Column("wm_piwlink")]
    [Display(Name = "SspPiwLinkDays")]
    public virtual decimal? SspPiwLinkDays { get; set; }

    [Column("wm_maxspwk")]
    [Display(Name = "MaxSspWeeksPaybl")]
    public virtual decimal? MaxSspWeeksPaybl { get; set; }

    [Column("wm_warnssp")]
    [Display(Name = "SspWarningWeeks")]
    public virtual decimal? SspWarningWeeks { get; set; }

    [Column("wm_maxpiw")]
    [Display(Name = "MaxPiwYears")]
    public virtual decimal? MaxPiwYears { get; set; }

    [Column("wm_ssprecp")]
    [Display(Name = "SspRecovPerc")]
    public virtual decimal? SspRecovPerc { get; set; }

    /// <summary>
    /// The seven day fractions map in order: the digit in each column name, wm_qd1fr to wm_qd7fr,
    /// matches the digit in the property name. Breaking that match would load one day's value into
    /// another day's property.
    /// </summary>
    [Column("wm_qd1fr")]
    [Display(Name = "SspQualifyingDay1Fraction")]
    public virtual decimal? SspQualifyingDay1Fraction { get; set; }

    [Column("wm_qd2fr")]
    [Display(Name = "SspQualifyingDay2Fraction")]
    public virtual decimal? SspQualifyingDay2Fraction { get; set; }

    [Column("wm_qd3fr")]
    [Display(Name = "SspQualifyingDay3Fraction")]
    public virtual decimal? SspQualifyingDay3Fraction { get; set; }

    [Column("wm_qd4fr")]
    [Display(Name = "SspQualifyingDay4Fraction")]
    public virtual decimal? SspQualifyingDay4Fraction { get; set; }

    [Column("wm_qd5fr")]
    [Display(Name = "SspQualifyingDay5Fraction")]
    public virtual decimal? SspQualifyingDay5Fraction { get; set; }

    [Column("wm_qd6fr")]
    [Display(Name = "SspQualifyingDay6Fraction")]
    public virtual decimal? SspQualifyingDay6Fraction { get; set; }

    [Column("wm_qd7fr")]
    [Display(Name = "SspQualifyingDay7Fraction")]
    public virtual decimal? SspQualifyingDay7Fraction { get; set; }

    [Column("wm_highper")]
    [Display(Name = "SmpHigherRate")]
    public virtual decimal? SmpHigherRate { get; set; }

    [Column("wm_lowamt")]
    [Display(Name = "SmpLowerRate")]
    public virtual decimal? SmpLowerRate { get; set; }

    [Column("wm_highwks")]
    [Display(Name = "SmpHigherWeeks")]
    public virtual decimal? SmpHigherWeeks { get; set; }

    [Column("wm_lowwks")]
    [Display(Name = "SmpLowerWeeks")]
    public virtual decimal? SmpLowerWeeks { get; set; }

    [Column("wm_regrper")]
    [Display(Name = "SmpRegRecRate")]
    public virtual decimal? SmpRegRecRate { get; set; }

    [Column("wm_regcper")]
    [Display(Name = "SmpRegCompRate")]
    public virtual decimal? SmpRegCompRate { get; set; }

    [Column("wm_serrper")]
    [Display(Name = "SmpSerReclRate")]
    public virtual decimal? SmpSerReclRate { get; set; }

    [Column("wm_sercper")]
    [Display(Name = "SmpSerCompRate")]
    public virtual decimal? SmpSerCompRate { get; set; }

    [Column("wm_mppwks")]
    [Display(Name = "SmpMppWeeks")]
    public virtual decimal? SmpMppWeeks { get; set; }

    [Column("wm_mpstwks")]
    [Display(Name = "SmpMppStartWeeks")]
    public virtual decimal? SmpMppStartWeeks { get; set; }

    [Column("wm_medwks")]
    [Display(Name = "SmpMedicalWeeks")]
    public virtual decimal? SmpMedicalWeeks { get; set; }

    [Column("wm_qualwks")]
    [Display(Name = "SmpQualifyingWeeks")]
    public virtual decimal? SmpQualifyingWeeks { get; set; }

    [Column("wm_contwks")]
    [Display(Name = "SmpContEmployWeeks")]
    public virtual decimal? SmpContEmployWeeks { get; set; }

    [Column("wm_pendwks")]
    [Display(Name = "SmpPregEndWeeks")]
    public virtual decimal? SmpPregEndWeeks { get; set; }

    [Column("wm_pillwks")]
    [Display(Name = "SmpPregIllnWeeks")]
    public virtual decimal? SmpPregIllnWeeks { get; set; }

    [Column("wm_ntfydys")]
    [Display(Name = "SmpNotifyDays")]
    public virtual decimal? SmpNotifyDays { get; set; }

    [Column("wm_rpsmp")]
    [Display(Name = "SmpRelevantPeriod")]
    public virtual decimal? SmpRelevantPeriod { get; set; }

    [Column("wm_rpssp")]
    [Display(Name = "SspRelevantPeriod")]
    public virtual decimal? SspRelevantPeriod { get; set; }

    /// <summary>
    /// bool? has three states, with null for a NULL column. A check such as == true treats null the
    /// same as false, while != false treats it the same as true.
    /// </summary>
    [Column("wm_minval")]
    [Display(Name = "UnderpinSmpRate")]
    public virtual bool? UnderpinSmpRate { get; set; }

    [Column("wm_mppst")]
    [Display(Name = "AnyDayMppStart")]
    public virtual bool? AnyDayMppStart { get; set; }

    [Column("wm_spphigh")]
    [Display(Name = "HigherRateForSpp")]
    public virtual decimal? HigherRateForSpp { get; set; }

    [Column("wm_spplow")]
    [Display(Name = "LowerRateForSpp")]
    public virtual decimal? LowerRateForSpp { get; set; }

    /// <summary>
    /// PppMaximumWeeks reads wm_sppwks, whose prefix differs from its own name; the column string,
    /// not the property name, decides which value loads.
    /// </summary>
    [Column("wm_sppwks")]
    [Display(Name = "PppMaximumWeeks")]
    public virtual decimal? PppMaximumWeeks { get; set; }

    [Column("wm_sppldys")]
    [Display(Name = "SppLeaveLimitInDays")]
    public virtual decimal? SppLeaveLimitInDays { get; set; }

    [Column("wm_sppndys")]
    [Display(Name = "SppDaysNotification")]
    public virtual decimal? SppDaysNotification { get; set; }

    [Column("wm_saphigh")]
    [Display(Name = "HigherRateForSap")]
    public virtual decimal? HigherRateForSap { get; set; }

    [Column("wm_saplow")]
    [Display(Name = "LowerRateForSap")]
    public virtual decimal? LowerRateForSap { get; set; }

    /// <summary>
    /// AppMaximumWeeks (wm_sapwks) and APPMaximumWeeks2 further down (wm_aspwks) differ only by
    /// case and suffix but map to separate columns, so using one in place of the other reads a
    /// different setting.
    /// </summary>
    [Column("wm_sapwks")]
    [Display(Name = "AppMaximumWeeks")]
    public virtual decimal? AppMaximumWeeks { get; set; }

    [Column("wm_apstwks")]
    [Display(Name = "SapAppStartWeeks")]
    public virtual decimal? SapAppStartWeeks { get; set; }

    [Column("wm_asphigh")]
    [Display(Name = "HigherRateShpp")]
    public virtual decimal? HigherRateShpp { get; set; }

    [Column("wm_asplow")]
    [Display(Name = "LowerRateShpp")]
    public virtual decimal? LowerRateShpp { get; set; }

    [Column("wm_aspwks")]
    [Display(Name = "APPMaximumWeeks2")]
    public virtual decimal? APPMaximumWeeks2 { get; set; }

    [Column("wm_aspswks")]
    [Display(Name = "AsppStartWeeks")]
    public virtual decimal? AsppStartWeeks { get; set; }

    [Column("wm_aspmwks")]
    [Display(Name = "AplMinWeeks")]
    public virtual decimal? AplMinWeeks { get; set; }

    [Column("wm_aspndys")]
    [Display(Name = "AsppDaysNotification")]
    public virtual decimal? AsppDaysNotification { get; set; }

    [Column("wm_spbhigh")]
    [Display(Name = "HigherRateSpbp")]
    public virtual decimal? HigherRateSpbp { get; set; }

    [Column("wm_spblow")]
    [Display(Name = "LowerRateSpbp")]
    public virtual decimal? LowerRateSpbp { get; set; }

    [Column("wm_ppldyni")]
    [Display(Name = "NireSppAllowance")]
    public virtual decimal? NireSppAllowance { get; set; }

    [Column("wm_ppndwks")]
    [Display(Name = "SppPregEndWeeks")]
    public virtual decimal? SppPregEndWeeks { get; set; }

    [Column("wm_closswk")]
    [Display(Name = "ChildLossPeriod")]
    public virtual decimal? ChildLossPeriod { get; set; }

    [Column("wm_snlphi")]
    [Display(Name = "HigherRateSncp")]
    public virtual decimal? HigherRateSncp { get; set; }

    [Column("wm_snlplo")]
    [Display(Name = "LowerRateSncp")]
    public virtual decimal? LowerRateSncp { get; set; }

    /// <summary>
    /// HigherRateSpbpNi and LowerRateSpbpNi are separate columns from HigherRateSpbp and
    /// LowerRateSpbp above; this class copies no value from one pair to the other.
    /// </summary>
    [Column("wm_spbpnih")]
    [Display(Name = "HigherRateSpbpNi")]
    public virtual decimal? HigherRateSpbpNi { get; set; }

    [Column("wm_spbpnil")]
    [Display(Name = "LowerRateSpbpNi")]
    public virtual decimal? LowerRateSpbpNi { get; set; }

}
