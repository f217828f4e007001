/*
 * Maps rows of the "seqaort" table to SystemPayrollAoRate entities for Entity Framework Core.
 * Besides the shared record columns, each row holds a rate with a date range, pay frequency, band
 * amount and minimum, all nullable. The class applies none of these values and only carries them
 * between the database and the code.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
  [Table("seqaort")]
  [PrimaryKey(nameof(RecordId))]
  public  class SystemPayrollAoRate
  {
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
    public virtual Int32 RecordId { get; set; }

    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus { get; set; }

    [Column("war_type")]
    [Display(Name = "AttachOrderType")]
    public virtual Decimal? AttachOrderType { get; set; }

    /// <summary>
    /// This text property maps to its own column, named as written, and sits beside the numeric
    /// AttachOrderType; nothing here keeps the two consistent.
    /// </summary>
    [Column("_Calculation_enumdisplay_seqaort_AttachOrderTypeDisplayText")]
    [Display(Name = "AttachOrderTypeDisplayText")]
    public virtual String? AttachOrderTypeDisplayText { get; set; }

    /// <summary>
    /// Either bound may be null, and nothing here requires the start date to precede the end date.
    /// </summary>
    [Column("war_fromdt")]
    [Display(Name = "DateFromWhichRateApplies")]
    public virtual DateTime? DateFromWhichRateApplies { get; set; }

    [Column("war_todt")]
    [Display(Name = "DateToWhichRateApplies")]
    public virtual DateTime? DateToWhichRateApplies { get; set; }

    [Column("war_payfrq")]
    [Display(Name = "PayFrequency")]
    public virtual String? PayFrequency { get; set; }

    [Column("_Calculation_enumdisplay_seqaort_PayFrequencyDisplayText")]
    [Display(Name = "PayFrequencyDisplayText")]
    public virtual String? PayFrequencyDisplayText { get; set; }

    [Column("war_band")]
    [Display(Name = "UpperBandwidthAmount")]
    public virtual Decimal? UpperBandwidthAmount { get; set; }

    [Column("war_rate")]
    [Display(Name = "Rate")]
    public virtual Decimal? Rate { get; set; }

    /// <summary>
    /// Nullable Boolean flags like this one and UseBandwidthEarn allow true, false or null.
    /// </summary>
    [Column("war_rtperc")]
    [Display(Name = "RatePercentIndicator")]
    public virtual Boolean? RatePercentIndicator { get; set; }

    [Column("war_rmdr")]
    [Display(Name = "RemainderForBandwidth")]
    public virtual Decimal? RemainderForBandwidth { get; set; }

    [Column("war_usebnd")]
    [Display(Name = "UseBandwidthEarn")]
    public virtual Boolean? UseBandwidthEarn { get; set; }

    /// <summary>
    /// Like every amount here, the minimum is a nullable decimal with no range check.
    /// </summary>
    [Column("war_min")]
    [Display(Name = "MinDeductionAmount")]
    public virtual Decimal? MinDeductionAmount { get; set; }
  }
}
