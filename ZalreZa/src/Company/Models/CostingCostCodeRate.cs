/*
 * Maps the jccost table to an Entity Framework Core entity identified by the pair CostCode and
 * CostRate. Each row points to a CostingCostCode through a required reference navigation and holds
 * collections of job details and work-in-progress items. Cost and overhead settings are plain
 * columns, and nothing in the class calculates with them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;



namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The argument order in PrimaryKey fixes the composite key as CostCode then CostRate. One code
/// with rates 1 and 2 gives two distinct entities, while two instances with the same pair cannot
/// both be tracked.
/// </summary>
[Table("jccost")]
[PrimaryKey("CostCode", "CostRate")]
public class CostingCostCodeRate
{
    [Column("id")]
    [Display(Name = "RecordId")]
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

    [Column("jo_ccode")]
    [Display(Name = "CostCode")]
    [Key]
    public virtual string CostCode { get; set; } = null!;

    /// <summary>
    /// Although declared decimal?, CostRate is part of the key, so an instance needs a non-null
    /// value here before it can be tracked.
    /// </summary>
    [Column("jo_rate")]
    [Display(Name = "CostRate")]
    [Key]
    public virtual decimal? CostRate { get; set; }

    [Column("jo_wgpay")]
    [Display(Name = "PaymentNumber")]
    public virtual string? PaymentNumber { get; set; }

    [Column("jo_extcost")]
    [Display(Name = "UseExtCost")]
    public virtual decimal? UseExtCost { get; set; }

    [Column("_Calculation_enumdisplay_jccost_UseExtCostDisplayText")]
    [Display(Name = "UseExtCostDisplayText")]
    public virtual string? UseExtCostDisplayText { get; set; }

    [Column("jo_cstunit")]
    [Display(Name = "Cost")]
    public virtual decimal? Cost { get; set; }

    /// <summary>
    /// OverheadAmount, OverheadMultiply and OverheadPercentage sit side by side; this class neither
    /// picks between them nor applies them to Cost.
    /// </summary>
    [Column("jo_ohval")]
    [Display(Name = "OverheadAmount")]
    public virtual decimal? OverheadAmount { get; set; }

    [Column("jo_ohmult")]
    [Display(Name = "OverheadMultiply")]
    public virtual bool? OverheadMultiply { get; set; }

    [Column("jo_ohperc")]
    [Display(Name = "OverheadPercentage")]
    public virtual decimal? OverheadPercentage { get; set; }

    [Column("sq_crdate")]
    [Display(Name = "DateCreated")]
    public virtual DateTime? DateCreated { get; set; }

    [Column("sq_crtime")]
    [Display(Name = "TimeCreated")]
    public virtual string? TimeCreated { get; set; }

    [Column("sq_cruser")]
    [Display(Name = "UserCreated")]
    public virtual string? UserCreated { get; set; }

    [Column("sq_amdate")]
    [Display(Name = "DateLastAmendment")]
    public virtual DateTime? DateLastAmendment { get; set; }

    [Column("sq_amtime")]
    [Display(Name = "TimeLastAmendment")]
    public virtual string? TimeLastAmendment { get; set; }

    [Column("sq_amuser")]
    [Display(Name = "UserLastAmendment")]
    public virtual string? UserLastAmendment { get; set; }

    /// <summary>
    /// A non-nullable navigation initialized with null! makes the relationship required by EF Core
    /// convention, yet it still reads null until loaded.
    /// </summary>
    public virtual CostingCostCode CostingCostCode { get; set; } = null!;

    /// <summary>
    /// Neither collection has an initializer, so both are null on a new instance until assigned or
    /// loaded.
    /// </summary>
    public virtual ICollection<CostingJobDetail> CostingJobDetails { get; set; }

    public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }
}
