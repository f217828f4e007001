/*
 * Maps one row of the lpline table to an Entity Framework Core entity keyed by RecordId, with most
 * columns exposed as read-write properties whose names differ from the column names. Three
 * quantities are held twice. The raw decimal column sits in a property ending in _INNER. A
 * get-only string passes that number to OperaServiceHelper.PgfnFormatQty, together with three
 * settings read through the StockItemMinimal navigation and its StockProfileMinimal. Because the
 * string properties are projectable, their bodies can be expanded into query expressions, and
 * their getters also run on loaded objects.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The table name and each Column attribute carry the database names, while LINQ and the Display
/// metadata use the property names, so renaming a property changes the exposed name but not the
/// SQL.
/// </summary>
[Table("lpline")]
[PrimaryKey(nameof(RecordId))]
public class EditionOrderLine
{
    /// <summary>
    /// Key and the class-level PrimaryKey attribute both designate this property, and nameof keeps
    /// the class-level one in step if it is renamed.
    /// </summary>
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// Non-nullable DateTime, unlike the nullable sq_ date columns below, so a NULL in datecreated
    /// or datemodified would make materializing the row fail.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }

    [Column("ll_dhref")]
    [Display(Name = "RequisitionDocument")]
    public virtual string RequisitionDocument { get; set; }

    /// <summary>
    /// The line-number columns for requisition, uncommitted and committed documents are nullable
    /// decimals rather than integers, so comparisons and joins against them need decimal? operands.
    /// </summary>
    [Column("ll_dlline")]
    [Display(Name = "RequisitionLine")]
    public virtual decimal? RequisitionLine { get; set; }

    [Column("ll_duref")]
    [Display(Name = "UncommittedDocument")]
    public virtual string UncommittedDocument { get; set; }

    [Column("ll_duline")]
    [Display(Name = "DocumentLine")]
    public virtual decimal? DocumentLine { get; set; }

    [Column("ll_dcref")]
    [Display(Name = "CommittedPurchaseOrderReference")]
    public virtual string CommittedPurchaseOrderReference { get; set; }

    [Column("ll_dcline")]
    [Display(Name = "PurchaseOrderLineNumber")]
    public virtual decimal? PurchaseOrderLineNumber { get; set; }

    [Column("ll_account")]
    [Display(Name = "SupplierAccountCode")]
    public virtual string SupplierAccountCode { get; set; }

    [Column("ll_ledger")]
    [Display(Name = "LedgerAccountCode")]
    public virtual string LedgerAccountCode { get; set; }

    [Column("ll_supref")]
    [Display(Name = "SuppliersStockReference")]
    public virtual string SuppliersStockReference { get; set; }

    [Column("ll_cnref")]
    [Display(Name = "StockReference")]
    public virtual string StockReference { get; set; }

    [Column("ll_desc")]
    [Display(Name = "Description")]
    public virtual string Description { get; set; }

    [Column("ll_extend")]
    [Display(Name = "ExtendedDescription")]
    public virtual string ExtendedDescription { get; set; }

    [Column("ll_cwcode")]
    [Display(Name = "IntendedWarehouseReference")]
    public virtual string IntendedWarehouseReference { get; set; }

    [Column("ll_jcstdoc")]
    [Display(Name = "JobNumber")]
    public virtual string JobNumber { get; set; }

    [Column("ll_jphase")]
    [Display(Name = "Phase")]
    public virtual string Phase { get; set; }

    [Column("ll_jccode")]
    [Display(Name = "CostCode")]
    public virtual string CostCode { get; set; }

    [Column("ll_jline")]
    [Display(Name = "JobLineNumber")]
    public virtual string JobLineNumber { get; set; }

    /// <summary>
    /// Raw stored quantity; Precision(12, 0) configures it with twelve digits and no scale, and
    /// this is the value to filter, sort or sum on, since QuantityRequired is text.
    /// </summary>
    [Column("ll_reqqty")]
    [Display(Name = "QuantityRequired")]
    [Precision(12, 0)]
    public virtual decimal QuantityRequired_INNER { get; set; }

    /// <summary>
    /// Projectable lets this getter be inlined into query expression trees, which cannot contain
    /// ?.; the Rewrite option turns each ?. into an explicit null check so the expression can be
    /// translated, and with no setter EF does not map the property to a column.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual string QuantityRequired
    {
        get
        {
            // Each setting falls back on its own when the stock item or its profile is missing:
            // with StockItemMinimal null the call receives the quantity, "D", 1 and 2, and a
            // profile with a null Factor still supplies its other two values.
            return OperaServiceHelper.PgfnFormatQty(this.QuantityRequired_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? decimal.One,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? (decimal)2
            );
        }
    }

    [Column("ll_recqty")]
    [Display(Name = "QuantityReceived")]
    [Precision(12, 0)]
    public virtual decimal QuantityReceived_INNER { get; set; }

    /// <summary>
    /// Same pattern as QuantityRequired, applied to QuantityReceived_INNER; the fallback literals
    /// are repeated in each of the three getters, so changing one default means copying it to the
    /// others to keep the formatted columns consistent.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual string QuantityReceived
    {
        get
        {
            return OperaServiceHelper.PgfnFormatQty(this.QuantityReceived_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? decimal.One,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? (decimal)2
            );
        }
    }

    [Column("ll_invqty")]
    [Display(Name = "QuantityInvoiced")]
    [Precision(12, 0)]
    public virtual decimal QuantityInvoiced_INNER { get; set; }

    /// <summary>
    /// Formats QuantityInvoiced_INNER with the same profile lookups and fallbacks as the other two
    /// quantity strings.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual string QuantityInvoiced
    {
        get
        {
            return OperaServiceHelper.PgfnFormatQty(this.QuantityInvoiced_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? decimal.One,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? (decimal)2
            );
        }
    }

    [Column("ll_reqqua")]
    [Display(Name = "QualityRequired")]
    public virtual string QualityRequired { get; set; }

    [Column("ll_recqua")]
    [Display(Name = "QualityReceived")]
    public virtual string QualityReceived { get; set; }

    [Column("ll_reqdat")]
    [Display(Name = "DateRequired")]
    public virtual DateTime? DateRequired { get; set; }

    [Column("ll_recdat")]
    [Display(Name = "DateReceived")]
    public virtual DateTime? DateReceived { get; set; }

    /// <summary>
    /// This flag and Committed, ApplyOverallDiscount, OrderCompleted and InvoiceCompleted are
    /// nullable, so each has three states, and a query filter comparing to false does not select
    /// rows where the column is NULL.
    /// </summary>
    [Column("ll_quoted")]
    [Display(Name = "QuoteObtained")]
    public virtual bool? QuoteObtained { get; set; }

    [Column("ll_quodat")]
    [Display(Name = "DateQuoteObtained")]
    public virtual DateTime? DateQuoteObtained { get; set; }

    [Column("ll_price")]
    [Display(Name = "Price")]
    public virtual decimal? Price { get; set; }

    [Column("ll_value")]
    [Display(Name = "Value")]
    public virtual decimal? Value { get; set; }

    [Column("ll_discp")]
    [Display(Name = "DiscountPercentage")]
    public virtual decimal? DiscountPercentage { get; set; }

    [Column("ll_discv")]
    [Display(Name = "DiscountedValue")]
    public virtual decimal? DiscountedValue { get; set; }

    [Column("ll_commit")]
    [Display(Name = "Committed")]
    public virtual bool? Committed { get; set; }

    [Column("ll_orddso")]
    [Display(Name = "ApplyOverallDiscount")]
    public virtual bool? ApplyOverallDiscount { get; set; }

    [Column("ll_cmpltd")]
    [Display(Name = "OrderCompleted")]
    public virtual bool? OrderCompleted { get; set; }

    [Column("ll_cmplti")]
    [Display(Name = "InvoiceCompleted")]
    public virtual bool? InvoiceCompleted { get; set; }

    [Column("ll_currcy")]
    [Display(Name = "CurrencyCode")]
    public virtual string CurrencyCode { get; set; }

    [Column("ll_dplace")]
    [Display(Name = "DecimalPlaces")]
    public virtual decimal? DecimalPlaces { get; set; }

    [Column("ll_cmprefd")]
    [Display(Name = "DeliveryReferenceSet")]
    public virtual string DeliveryReferenceSet { get; set; }

    [Column("ll_cmprefi")]
    [Display(Name = "InvoiceReferenceSet")]
    public virtual string InvoiceReferenceSet { get; set; }

    /// <summary>
    /// The sq_ audit fields keep date and time in separate columns, with times as strings, so a
    /// creation moment needs both DateCreated and TimeCreated, and neither is tied to
    /// RecordCreationDate.
    /// </summary>
    [Column("sq_crdate")]
    [Display(Name = "DateCreated")]
    public virtual DateTime? DateCreated { get; set; }

    [Column("sq_crtime")]
    [Display(Name = "TimeCreated")]
    public virtual string TimeCreated { get; set; }

    [Column("sq_cruser")]
    [Display(Name = "UserCreated")]
    public virtual string UserCreated { get; set; }

    [Column("sq_amdate")]
    [Display(Name = "DateLastAmendment")]
    public virtual DateTime? DateLastAmendment { get; set; }

    [Column("sq_amtime")]
    [Display(Name = "TimeLastAmendment")]
    public virtual string TimeLastAmendment { get; set; }

    [Column("sq_amuser")]
    [Display(Name = "UserLastAmended")]
    public virtual string UserLastAmended { get; set; }

    [Column("sq_memo")]
    [Display(Name = "Comments")]
    public virtual string Comments { get; set; }

    [Column("ll_suppcde")]
    [Display(Name = "SupplyCode")]
    public virtual string SupplyCode { get; set; }

    [Column("ll_delref")]
    [Display(Name = "DeliveryReference")]
    public virtual string DeliveryReference { get; set; }

    [Column("ll_comment")]
    [Display(Name = "CommentForReceipt")]
    public virtual string CommentForReceipt { get; set; }

    [Column("ll_unique")]
    [Display(Name = "EdiUniqueIdent")]
    public virtual string EdiUniqueIdent { get; set; }

    /// <summary>
    /// The only navigation and the sole source of formatting settings for the three quantity
    /// strings; a translated query can reach the profile through it, but in memory it must already
    /// be loaded or the fallback values are used.
    /// </summary>
    public virtual StockItemMinimal StockItemMinimal { get; set; }
}
