/*
 * Maps the jparm table to an EF Core entity keyed by RecordId, holding costing settings as
 * columns: counters, period and year values, limits and a set of on/off switches. It has no
 * navigation properties, so it is read and written on its own. Numeric settings are nullable
 * decimals and switches are nullable booleans, so every reader must decide what a missing value
 * means.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Table("jparm")]
[PrimaryKey(nameof(RecordId))]
public class CostingParameter
{
    [Column("id")]
    [Display(Name ="RecordId")]
    [Key]
    public virtual int RecordId { get; set; }

    [Column("datecreated")]
    [Display(Name ="RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name ="RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name ="RecordStatus")]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// This value is stored as a string, so any arithmetic on it needs parsing first.
    /// </summary>
    [Column("jp_batchno")]
    [Display(Name ="NextBatchNumber")]
    public virtual string? NextBatchNumber { get; set; }

    /// <summary>
    /// Period, period count and year are decimals rather than integers; an explicit int cast
    /// truncates toward zero, so 3.0 becomes 3 but 3.7 also becomes 3.
    /// </summary>
    [Column("jp_tperiod")]
    [Display(Name ="CurrentPeriodNumber")]
    public virtual decimal? CurrentPeriodNumber { get; set; }

    [Column("jp_periods")]
    [Display(Name ="PeriodsInYear")]
    public virtual decimal? PeriodsInYear { get; set; }

    [Column("jp_year")]
    [Display(Name ="CurrentYear")]
    public virtual decimal? CurrentYear { get; set; }

    [Column("jp_maxhrs")]
    [Display(Name ="MaximumHours")]
    public virtual decimal? MaximumHours { get; set; }

    /// <summary>
    /// Each switch is a bool?, so a check like value == true treats both false and null as off,
    /// while value != false treats null as on.
    /// </summary>
    [Column("jp_backdat")]
    [Display(Name ="BackdateOverheads")]
    public virtual bool? BackdateOverheads { get; set; }

    [Column("jp_hrsmins")]
    [Display(Name ="HoursAndMinutes")]
    public virtual bool? HoursAndMinutes { get; set; }

    [Column("jp_cntract")]
    [Display(Name ="UseContracts")]
    public virtual bool? UseContracts { get; set; }

    [Column("jp_phase")]
    [Display(Name ="UsePhases")]
    public virtual bool? UsePhases { get; set; }

    [Column("jp_batchc")]
    [Display(Name ="UseCostBatches")]
    public virtual bool? UseCostBatches { get; set; }

    [Column("jp_batcht")]
    [Display(Name ="UseTimesheetBatch")]
    public virtual bool? UseTimesheetBatch { get; set; }

    [Column("jp_useper")]
    [Display(Name ="UsePeriodNumbers")]
    public virtual bool? UsePeriodNumbers { get; set; }

    [Column("jp_headbud")]
    [Display(Name ="HeaderBudgets")]
    public virtual bool? HeaderBudgets { get; set; }

    [Column("jp_crcodes")]
    [Display(Name ="CreateNewCstCodes")]
    public virtual bool? CreateNewCstCodes { get; set; }

    [Column("jp_specrtn")]
    [Display(Name ="SpecialRoutineName")]
    public virtual string? SpecialRoutineName { get; set; }

    [Column("jp_invmeth")]
    [Display(Name ="DefaultInvoiceMethod")]
    public virtual decimal? DefaultInvoiceMethod { get; set; }

    /// <summary>
    /// EF Core reads this text as an ordinary column, and nothing in this class ties its value to
    /// DefaultInvoiceMethod.
    /// </summary>
    [Column("_Calculation_enumdisplay_jparm_DefaultInvoiceMethodDisplayText")]
    [Display(Name ="DefaultInvoiceMethodDisplayText")]
    public virtual string? DefaultInvoiceMethodDisplayText { get; set; }

    [Column("jp_cstprn")]
    [Display(Name ="PrintCostsOnEntry")]
    public virtual bool? PrintCostsOnEntry { get; set; }

    [Column("sq_crdate")]
    [Display(Name ="DateCreated")]
    public virtual DateTime? DateCreated { get; set; }

    [Column("sq_crtime")]
    [Display(Name ="TimeCreated")]
    public virtual string? TimeCreated { get; set; }

    [Column("sq_cruser")]
    [Display(Name ="UserCreated")]
    public virtual string? UserCreated { get; set; }

    /// <summary>
    /// The amendment columns appear here in user, time, date order; mapping is by Column name, so
    /// the order changes nothing.
    /// </summary>
    [Column("sq_amuser")]
    [Display(Name ="UserLastAmendment")]
    public virtual string? UserLastAmendment { get; set; }

    [Column("sq_amtime")]
    [Display(Name ="TimeLastAmendment")]
    public virtual string? TimeLastAmendment { get; set; }

    [Column("sq_amdate")]
    [Display(Name ="DateLastAmendment")]
    public virtual DateTime? DateLastAmendment { get; set; }

    /// <summary>
    /// This value is kept as a string, so any numeric use of it needs parsing first.
    /// </summary>
    [Column("jp_pctcomp")]
    [Display(Name ="PercentageCompleted")]
    public virtual string? PercentageCompleted { get; set; }

}
