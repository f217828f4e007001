/*
 * Maps one row of the wsqddt table to an Entity Framework Core entity holding a pattern code,
 * seven per-weekday flags, a qualifying-day count, a week number and audit columns. The row is
 * keyed by the id column. It carries a reference navigation to the pattern header, whose key is a
 * code of the same kind.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("wsqddt")]
[PrimaryKey(nameof(RecordId))]
public class PayrollSspQdsProfDetail
{
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key()]
    public virtual int RecordId { get; set; }

    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }

    [Column("wo_code")]
    [Display(Name = "SspQualifyingDayPatternCode")]
    public virtual string? SspQualifyingDayPatternCode { get; set; }

    /// <summary>
    /// The seven nullable flags run Sunday through Saturday. Null is distinct from false, so code
    /// that counts qualifying days must decide how to treat unset days.
    /// </summary>
    [Column("wo_sspqdsu")]
    [Display(Name = "SspQualifyingDayIndicatorSun")]
    public virtual bool? SspQualifyingDayIndicatorSun { get; set; }

    [Column("wo_sspqdmo")]
    [Display(Name = "SspQualifyingDayIndicatorMon")]
    public virtual bool? SspQualifyingDayIndicatorMon { get; set; }

    [Column("wo_sspqdtu")]
    [Display(Name = "SspQualifyingDayIndicatorTue")]
    public virtual bool? SspQualifyingDayIndicatorTue { get; set; }

    [Column("wo_sspqdwe")]
    [Display(Name = "SspQualifyingDayIndicatorWed")]
    public virtual bool? SspQualifyingDayIndicatorWed { get; set; }

    [Column("wo_sspqdth")]
    [Display(Name = "SspQualifyingDayIndicatorThu")]
    public virtual bool? SspQualifyingDayIndicatorThu { get; set; }

    [Column("wo_sspqdfr")]
    [Display(Name = "SspQualifyingDayIndicatorFri")]
    public virtual bool? SspQualifyingDayIndicatorFri { get; set; }

    [Column("wo_sspqdsa")]
    [Display(Name = "SspQualifyingDayIndicatorSat")]
    public virtual bool? SspQualifyingDayIndicatorSat { get; set; }

    /// <summary>
    /// QualifyingDays is its own column, and nothing here keeps it equal to the number of true
    /// flags. A row with Monday to Friday true may still hold a value other than 5.
    /// </summary>
    [Column("wo_qdays")]
    [Display(Name = "QualifyingDays")]
    public virtual decimal? QualifyingDays { get; set; }

    [Column("wo_weekno")]
    [Display(Name = "WeekNumber")]
    public virtual decimal? WeekNumber { get; set; }

    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    /// <summary>
    /// Creation and amendment times are stored as text in columns separate from their dates, so
    /// building a full timestamp requires parsing this string and combining it with the date.
    /// </summary>
    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual string? CreationTime { get; set; }

    [Column("sq_cruser")]
    [Display(Name = "CreationUser")]
    public virtual string? CreationUser { get; set; }

    [Column("sq_amdate")]
    [Display(Name = "AmendmentDate")]
    public virtual DateTime? AmendmentDate { get; set; }

    [Column("sq_amtime")]
    [Display(Name = "AmendmentTime")]
    public virtual string? AmendmentTime { get; set; }

    [Column("sq_amuser")]
    [Display(Name = "AmendmentUser")]
    public virtual string? AmendmentUser { get; set; }

    virtual public PayrollSspQdsProfHeader? SspQualifyingDayPatterns { get; set; }
}
