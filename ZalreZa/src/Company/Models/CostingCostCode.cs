/*
 * Maps the jccode table to an Entity Framework Core entity keyed by the string CostCode rather
 * than by its id column. Alongside the scalar columns it has collection navigations to batch
 * lines, rates, estimate lines and framework lines. It also has reference navigations to type,
 * purchase, sales and stock entities. The class declares no behavior; its properties only carry
 * data for queries and saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;



namespace ZalreZa.OData.Company.Models;

/// <summary>
/// PrimaryKey and the Key attribute both name CostCode, so RecordId is an ordinary column here and
/// two instances with the same RecordId but different codes are distinct entities.
/// </summary>
[Table("jccode")]
[PrimaryKey("CostCode")]
public class CostingCostCode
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

    /// <summary>
    /// The null! initializer silences nullable warnings on a key that may not be null. A new
    /// instance needs CostCode set before it is added, because a null key cannot be tracked.
    /// </summary>
    [Column("ja_ccode")]
    [Display(Name = "CostCode")]
    [Key]
    public virtual string CostCode { get; set; } = null!;

    [Column("ja_desc")]
    [Display(Name = "Description")]
    public virtual string? Description { get; set; }

    [Column("ja_csttype")]
    [Display(Name = "CostType")]
    public virtual decimal? CostType { get; set; }

    [Column("_Calculation_enumdisplay_jccode_CostTypeDisplayText")]
    [Display(Name = "CostTypeDisplayText")]
    public virtual string? CostTypeDisplayText { get; set; }

    [Column("ja_scode")]
    [Display(Name = "SalesCodeId")]
    public virtual string? SalesCodeId { get; set; }

    [Column("ja_pcode")]
    [Display(Name = "PurchaseCode")]
    public virtual string? PurchaseCode { get; set; }

    [Column("ja_stref")]
    [Display(Name = "StockReference")]
    public virtual string? StockReference { get; set; }

    /// <summary>
    /// Factor, QuantityDecimals and UnitDesc are stored columns only; nothing here applies the
    /// factor or rounds to the stated decimals.
    /// </summary>
    [Column("ja_factor")]
    [Display(Name = "Factor")]
    public virtual decimal? Factor { get; set; }

    [Column("ja_factdps")]
    [Display(Name = "QuantityDecimals")]
    public virtual decimal? QuantityDecimals { get; set; }

    [Column("ja_factdsc")]
    [Display(Name = "UnitDesc")]
    public virtual string? UnitDesc { get; set; }

    [Column("ja_qty")]
    [Display(Name = "Quantity")]
    public virtual decimal? Quantity { get; set; }

    /// <summary>
    /// Nullable bools allow three states: true, false, or null when the column holds NULL.
    /// </summary>
    [Column("ja_used")]
    [Display(Name = "UsedInSystem")]
    public virtual bool? UsedInSystem { get; set; }

    [Column("ja_wgval")]
    [Display(Name = "PayrollTransfer")]
    public virtual bool? PayrollTransfer { get; set; }

    [Column("sq_memo")]
    [Display(Name = "Memo")]
    public virtual string? Memo { get; set; }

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

    [Column("ja_empyee")]
    [Display(Name = "Employee")]
    public virtual string? Employee { get; set; }

    /// <summary>
    /// The collection navigations have no initializer, so on a newly constructed instance they are
    /// null until assigned or loaded.
    /// </summary>
    public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

    public virtual ICollection<CostingCostCodeRate> CostingCostCodeRates { get; set; }

    public virtual CostingType? CostingType { get; set; }

    public virtual PurchaseSupplyCode? PurchaseSupplyCode { get; set; }

    public virtual SalesCode? SalesCode { get; set; }

    public virtual StockItem? StockItem { get; set; }

    public virtual ICollection<CostingEstimateDetail> CostingEstimateDetails { get; set; }

    public virtual ICollection<CostingFrameworkDetail> CostingFrameworkDetails { get; set; }
}
