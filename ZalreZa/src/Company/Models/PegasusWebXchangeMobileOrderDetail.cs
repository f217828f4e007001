using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Entity for mobile order lines. It maps to its own legacy table, with every column named
/// explicitly. Each line refers back to a header row through ParentId.
/// </summary>
[Table("iwxtran")]
[PrimaryKey("RecordId")]
public class PegasusWebXchangeMobileOrderDetail
{
    /// <summary>
    /// Surrogate key held in the "id" column, declared by both PrimaryKey and Key.
    /// </summary>
    [Display(Name = "RecordId")]
    [Key]
    [Column("id")]
    public virtual int RecordId { get; set; }
    /// <summary>
    /// Row creation timestamp. It is non-nullable, so a database null cannot be materialised into
    /// it.
    /// </summary>
    [Display(Name = "RecordCreationDate")]
    [Column("datecreated")]
    public virtual DateTime RecordCreationDate { get; set; }
    /// <summary>
    /// Row modification timestamp. It is non-nullable, like RecordCreationDate.
    /// </summary>
    [Display(Name = "RecordLastModifiedDate")]
    [Column("datemodified")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    /// <summary>
    /// Row-level state held in the "state" column, separate from any order workflow status on the
    /// header.
    /// </summary>
    [Display(Name = "RecordStatus")]
    [Column("state")]
    public virtual short RecordStatus { get; set; }
    /// <summary>
    /// This field contains the RecordId of the parent header of this Mobile Order Detail line.
    /// </summary>
    [Display(Name = "ParentId")]
    [Column("iu_parent")]
    public virtual int? ParentId { get; set; }
    /// <summary>
    /// This field contains the StockReference of the product that this Mobile Order Detail line refers to.
    /// It does not have to exist but will need validated against a non-discontinued product in Evolution
    /// in order for the entire mobile order to be exported to Sales Order Entry.
    /// </summary>
    [Display(Name = "StockReference")]
    [Column("iu_stock")]
    public virtual string? StockReference { get; set; }
    /// <summary>
    /// A description of the product.  At present there isn't a separate Description field for the stock
    /// code (in the way that the Sales Order Entry detail line has a description field where the stock
    /// item's description field can be written back to) and all descriptions of the mobile stock items in
    /// Evolution are stored in the Memo field. This therefore becomes the first line of the memo. However
    /// if a description has altered on the mobile device is may be imported back exported to Pegasus
    /// Mobile Order.
    /// </summary>
    [Display(Name = "Description")]
    [Column("iu_desc")]
    public virtual string? Description { get; set; }
    /// <summary>
    /// The order quantity for this Mobile Order line.
    /// </summary>
    [Display(Name = "LineQuantity")]
    [Column("iu_quan")]
    public virtual decimal? LineQuantity { get; set; }
    /// <summary>
    /// The number of decimal places of accuracy to display with the LineQuantity.
    /// </summary>
    [Display(Name = "QuantityDecimals")]
    [Column("iu_qtdps")]
    public virtual decimal? QuantityDecimals { get; set; }
    /// <summary>
    /// The price of the stock item ordered.  When a mobile order is ordered this field will contain the
    /// price of the item at that point in time.  It will not be updated should the product in Evolution
    /// later be altered unless refreshed in the mobile device.
    /// </summary>
    [Display(Name = "ItemPrice")]
    [Column("iu_price")]
    public virtual decimal? ItemPrice { get; set; }
    /// <summary>
    /// The number of decimal places of accuracy to display with the ItemPrice
    /// </summary>
    [Display(Name = "PriceDecimals")]
    [Column("iu_prdps")]
    public virtual decimal? PriceDecimals { get; set; }
    /// <summary>
    /// This field will contain the percentage item discount.
    /// </summary>
    [Display(Name = "Discount")]
    [Column("iu_disc")]
    public virtual decimal? Discount { get; set; }
    /// <summary>
    /// The detail-line due date, can be overridden on the device if required.
    /// </summary>
    [Display(Name = "DueDate")]
    [Column("iu_due")]
    public virtual DateTime? DueDate { get; set; }
    /// <summary>
    /// The detail-line memo, filled in with the description but can be overridden
    /// on the mobile device during order input.
    /// </summary>
    [Display(Name = "Memo")]
    [Column("iu_memo")]
    public virtual string? Memo { get; set; }
    /// <summary>
    /// A flag to indicate if any settlement discount has been applied to this line.
    /// </summary>
    [Display(Name = "SettlementDiscount")]
    [Column("iu_sdisc")]
    public virtual bool? SettlementDiscount { get; set; }
    /// <summary>
    /// A flag to indicate if any overall discount has been applied to this line.
    /// </summary>
    [Display(Name = "OverallDiscount")]
    [Column("iu_odisc")]
    public virtual bool? OverallDiscount { get; set; }
    /// <summary>
    /// The calculated line total excluding VAT, not this value is calculated using the rounding applicable to the company.
    /// </summary>
    [Display(Name = "TotalExcVat")]
    [Column("iu_exvat")]
    public virtual decimal? TotalExcVat { get; set; }
    /// <summary>
    /// The number of decimal places to display with this value is always 2
    /// </summary>
    [Display(Name = "ValueDecimals")]
    [Column("iu_valdps")]
    public virtual decimal? ValueDecimals { get; set; }
    /// <summary>
    /// A flag to indicate whether this line's price has been overridden on the device.
    /// </summary>
    [Display(Name = "PriceOvr")]
    [Column("iu_povr")]
    public virtual bool? PriceOvr { get; set; }
    /// <summary>
    /// A flag to indicate whether this line's discount has been overridden on the device.
    ///
    /// If the Header record's LineDiscountOvr has been set then this field will be ignored.
    /// </summary>
    [Display(Name = "DiscountOvr")]
    [Column("iu_dovr")]
    public virtual bool? DiscountOvr { get; set; }
    /// <summary>
    /// A factor value that indicates whether the Quantity has been changed from the default.
    /// For example the default could be set to a multipack quantity of ten and the user could
    /// input a quantity of 2.5, thus giving a factor of 0.25.  This field is informative only;
    /// the current Quantity is still always going to be the active value to be used for the
    /// creation and, if this is implemented at some point, validation of a Mobile Order detail
    /// line.
    /// </summary>
    [Display(Name = "Factor")]
    [Column("iu_factor")]
    public virtual decimal? Factor { get; set; }
    /// <summary>
    /// When an order is created for a Sales Account only the percentage discount will be stored in the mobile database;
    /// this Original Discount fields holds the actual figure that the stock item was discounted by at point in time.
    /// </summary>
    [Display(Name = "OriginalDiscount")]
    [Column("iu_ordisc")]
    public virtual decimal? OriginalDiscount { get; set; }
    /// <summary>
    /// When an order is created for a Sales Account only the percentage line discount will be stored in the mobile database;
    /// this Original Discount fields holds the actual figure that the stock item was discounted by at point in time.
    /// </summary>
    [Display(Name = "OriginalItemPrice")]
    [Column("iu_orprice")]
    public virtual decimal? OriginalItemPrice { get; set; }

    /// <summary>
    /// Navigation to the owning header. The null-forgiving initialiser only silences nullable
    /// warnings, so this property is null until Entity Framework loads it or the caller sets it,
    /// even though ParentId is nullable. Reading it without an Include or an explicit load can
    /// therefore throw a null reference exception.
    /// </summary>
    public virtual PegasusWebXchangeMobileOrderHeader PegasusWebXchangeMobileOrderHeader { get; set; } = null!;
}
