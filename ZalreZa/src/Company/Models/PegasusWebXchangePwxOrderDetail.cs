/*
 * Maps one order-line row of table zwximsdd to an EF Core entity that belongs to an order header.
 * Quantity, price and line total are stored raw in _INNER columns. Projectable properties pass
 * each raw value, with its own decimals column, to OperaServiceHelper.PgfnFormatVal.
 * EntityFrameworkCore.Projectables inlines those bodies into LINQ queries, so the computed values
 * can be filtered and projected in SQL. The decimals columns must therefore be reachable from the
 * same row in the query.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// [Table] and [PrimaryKey] bind the class to table zwximsdd keyed on RecordId; the [Key] on the
/// property names the same key again.
/// </summary>
[Table("zwximsdd")]
[PrimaryKey("RecordId")]
public class PegasusWebXchangePwxOrderDetail
{
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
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
    /// ParentId is nullable, so a line row can carry no parent value at all.
    /// </summary>
    [Column("zsd_parent")]
    [Display(Name = "ParentId")]
    public virtual int? ParentId { get; set; }

    [Column("zsd_doc")]
    [Display(Name = "DocumentNumber")]
    public virtual string? DocumentNumber { get; set; }

    [Column("zsd_stock")]
    [Display(Name = "StockReference")]
    public virtual string? StockReference { get; set; }

    [Column("zsd_desc")]
    [Display(Name = "StockDescription")]
    public virtual string? StockDescription { get; set; }

    /// <summary>
    /// Raw stored quantity; Precision(12, 0) configures twelve digits with no fractional digits, so
    /// read LineQuantity for the value combined with QuantityDecimals.
    /// </summary>
    [Column("zsd_quan")]
    [Display(Name = "LineQuantity")]
    [Precision(12, 0)]
    public virtual decimal LineQuantity_INNER { get; set; }

    /// <summary>
    /// A null QuantityDecimals falls back to 0 through ?? default(decimal), so with
    /// QuantityDecimals = null the call receives (LineQuantity_INNER, "y", 0, 2m). The Rewrite
    /// option covers null-conditional operators in the body; this body uses only ??.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual decimal LineQuantity => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(LineQuantity_INNER, "y", this.QuantityDecimals ?? default(decimal), 2m);

    /// <summary>
    /// Number of decimals in line quantity
    /// </summary>
    [Column("zsd_qtdps")]
    [Display(Name = "QuantityDecimals")]
    public virtual decimal? QuantityDecimals { get; set; }

    [Column("zsd_price")]
    [Display(Name = "ItemPrice")]
    [Precision(12, 0)]
    public virtual decimal ItemPrice_INNER { get; set; }

    /// <summary>
    /// Same pattern as LineQuantity but driven by PriceDecimals; for example, PriceDecimals = 2
    /// sends (ItemPrice_INNER, "y", 2, 2m).
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual decimal ItemPrice => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ItemPrice_INNER, "y", this.PriceDecimals ?? default(decimal), 2m);

    /// <summary>
    /// Number of decimals in item price
    /// </summary>
    [Column("zsd_prdps")]
    [Display(Name = "PriceDecimals")]
    public virtual decimal? PriceDecimals { get; set; }

    [Column("zsd_excvat")]
    [Display(Name = "TotalExcVat")]
    [Precision(12, 0)]
    public virtual decimal TotalExcVat_INNER { get; set; }

    /// <summary>
    /// Uses LineValDecimals rather than PriceDecimals, so a line's total and its unit price can
    /// carry different decimal counts.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual decimal TotalExcVat => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(TotalExcVat_INNER, "y", this.LineValDecimals ?? default(decimal), 2m);

    /// <summary>
    /// Number of decimals in line value
    /// </summary>
    [Column("zsd_valdps")]
    [Display(Name = "LineValDecimals")]
    public virtual decimal? LineValDecimals { get; set; }

    [Column("zsd_povr")]
    [Display(Name = "PriceOverride")]
    public virtual bool? PriceOverride { get; set; }

    [Column("zsd_dovr")]
    [Display(Name = "DiscountOverride")]
    public virtual bool? DiscountOverride { get; set; }

    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    [Column("zsd_factor")]
    [Display(Name = "Factor")]
    public virtual decimal? Factor { get; set; }

    /// <summary>
    /// Reference navigation to the owning order header, paired with the header's
    /// PegasusWebXchangePwxOrderDetails collection; it stays null unless loaded, included or
    /// assigned.
    /// </summary>
    public virtual PegasusWebXchangePwxOrderHeader? PegasusWebXchangePwxOrderHeader { get; set; }
}
