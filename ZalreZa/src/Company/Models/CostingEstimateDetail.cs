/*
 * Maps each row of the jeline table to an EF Core entity, with one property per column named in
 * its Column attribute and RecordId as the single integer key. Besides the scalar columns, it
 * exposes four reference navigations to cost code, framework, stock item and estimate header
 * entities, which EF Core fills only when they are loaded. The record audit columns are
 * non-nullable DateTime values, while each sq_ creation and amendment stamp is split into a
 * nullable date and a time kept as text.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Table("jeline")]
[PrimaryKey(nameof(RecordId))]
public class CostingEstimateDetail
{
    /// <summary>
    /// Key and PrimaryKey both name RecordId, so EF Core identifies and tracks a row by this one
    /// integer.
    /// </summary>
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

    [Column("jd_estdoc")]
    [Display(Name ="EstimateNumber")]
    public virtual string? EstimateNumber { get; set; }

    [Column("jd_phase")]
    [Display(Name ="Phase")]
    public virtual string? Phase { get; set; }

    [Column("jd_line")]
    [Display(Name ="LineNumber")]
    public virtual string? LineNumber { get; set; }

    [Column("jd_ccode")]
    [Display(Name ="CostCode")]
    public virtual string? CostCode { get; set; }

    /// <summary>
    /// All numeric line values are nullable decimals, so C# arithmetic over them lifts to null:
    /// Quantity 2 times a null CostUnit yields null, not 0.
    /// </summary>
    [Column("jd_rate")]
    [Display(Name ="CostRate")]
    public virtual decimal? CostRate { get; set; }

    [Column("jd_profile")]
    [Display(Name ="FrameworkNumber")]
    public virtual string? FrameworkNumber { get; set; }

    [Column("jd_stref")]
    [Display(Name ="StockReference")]
    public virtual string? StockReference { get; set; }

    [Column("jd_desc")]
    [Display(Name ="Description")]
    public virtual string? Description { get; set; }

    [Column("jd_profqty")]
    [Display(Name ="FrameworkQuantity")]
    public virtual decimal? FrameworkQuantity { get; set; }

    [Column("jd_qty")]
    [Display(Name ="Quantity")]
    public virtual decimal? Quantity { get; set; }

    [Column("jd_cstunit")]
    [Display(Name ="CostUnit")]
    public virtual decimal? CostUnit { get; set; }

    [Column("jd_value")]
    [Display(Name ="Value")]
    public virtual decimal? Value { get; set; }

    [Column("sq_memo")]
    [Display(Name ="Memo")]
    public virtual string? Memo { get; set; }

    [Column("sq_crdate")]
    [Display(Name ="DateCreated")]
    public virtual DateTime? DateCreated { get; set; }

    /// <summary>
    /// The time part is a string kept apart from DateCreated, so turning the two into one moment
    /// needs parsing by the caller.
    /// </summary>
    [Column("sq_crtime")]
    [Display(Name ="TimeCreated")]
    public virtual string? TimeCreated { get; set; }

    [Column("sq_cruser")]
    [Display(Name ="UserCreated")]
    public virtual string? UserCreated { get; set; }

    [Column("sq_amdate")]
    [Display(Name ="DateLastAmendment")]
    public virtual DateTime? DateLastAmendment { get; set; }

    [Column("sq_amtime")]
    [Display(Name ="TimeLastAmendment")]
    public virtual string? TimeLastAmendment { get; set; }

    [Column("sq_amuser")]
    [Display(Name ="UserLastAmendment")]
    public virtual string? UserLastAmendment { get; set; }


    /// <summary>
    /// These navigations use null! only to quiet nullable warnings; each stays null until EF Core
    /// loads it, for example through Include.
    /// </summary>
    public virtual CostingCostCode CostingCostCode { get; set; } = null!;

    public virtual CostingFramework CostingFramework { get; set; } = null!;

    public virtual StockItem StockItem { get; set; } = null!;

    public virtual CostingEstimateHeader CostingEstimateHeader { get; set; } = null!;
}
