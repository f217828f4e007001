/*
 * Maps one stock item row of the cname table onto an EF Core entity whose stored prices and
 * quantities sit in decimal columns with the _INNER suffix. Each price wrapper passes its raw
 * value, the profile code and the profile's price decimal places to
 * OperaServiceHelper.PgfnFormatVal and returns a decimal. Each quantity wrapper passes the raw
 * value, ForeignDecimalOrFactor, Factor and the quantity decimal places to PgfnFormatQty and
 * returns a string. Every one of those inputs is read from the StockProfileMinimal navigation,
 * which ConversionSource and ConversionTarget expose for the IUserStockProfileMinimal contract,
 * with StockProfileCode as the source key. ToStockItemMinimal passes the reference, the code and
 * that same profile to the lighter StockItemMinimal type, which StockBatchNumber uses to format
 * its own quantities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using System.ComponentModel;

using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using ZalreZa.OData.Company.Context;


namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Maps one row of the cname table. Raw price and quantity columns carry the _INNER suffix.
    /// Each has a Projectable partner that formats it through StockProfileMinimal, so reading a
    /// formatted value needs that navigation loaded or projected.
    /// </summary>
    [Table("cname")]
    [PrimaryKey(nameof(StockReference))]
    public class StockItem: IUserStockProfileMinimal
    {
        #region Fields
        /// <summary>
        /// Maps the id column but is not the key. Lookups by entity key use StockReference.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so EF cannot materialise a row whose datecreated column is
        /// NULL.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Also a non-nullable DateTime. It is kept apart from UpdateDate and UpdateTime further
        /// down, which map other columns.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Same short type as RecordStatus on StockBatchNumber, which declares it as Int16.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        #endregion
        #region Persistent properties
        /// <summary>
        /// Declared as the key twice, here and through PrimaryKey on the class. Both must change
        /// together.
        /// </summary>
        [Column("cn_ref")]
        [Key]
        [Display(Name = "StockReference")]
        public virtual string StockReference { get; set; }
        
        /// <summary>
        /// First of two search references. Neither is marked nullable, unlike the later optional
        /// codes.
        /// </summary>
        [Column("cn_cat")]
        [Display(Name = "SearchReference1")]
        public virtual string SearchReference1 { get; set; }
        
        [Column("cn_cat2")]
        [Display(Name = "SearchReference2")]
        public virtual string SearchReference2 { get; set; }
        
        [Column("cn_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        
        [Column("cn_anal")]
        [Display(Name = "AnalysisCode")]
        public virtual string AnalysisCode { get; set; }
        
        /// <summary>
        /// Marked nullable, so an item may have no category key at all.
        /// </summary>
        [Column("cn_catag")]
        [Display(Name = "CategoryKey")]
        public virtual string? CategoryKey { get; set; }
        
        /// <summary>
        /// Holds the profile code, which ConversionSource exposes and ToStockItemMinimal copies.
        /// </summary>
        [Column("cn_fact")]
        [Display(Name = "StockProfileCode")]
        public virtual string StockProfileCode { get; set; }
        
        /// <summary>
        /// Precision(12, 0) gives scale 0, so the column holds no fractional part. The decimal
        /// places shown to readers come from the profile through SellingPrice, not from this
        /// column.
        /// </summary>
        [Column("cn_sell")]
        [Display(Name = "SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal SellingPrice_INNER { get; set; }
        /// <summary>
        /// Read-only view of SellingPrice_INNER, formatted by the item's stock profile. When
        /// StockProfileMinimal is not loaded, the call gets an empty profile code and 1 price
        /// decimal place. The same fallbacks apply to every price wrapper in this class, so a price
        /// read without the profile may differ from one read with it.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal SellingPrice => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(SellingPrice_INNER, StockProfileMinimal?.StockProfileCode ?? "", StockProfileMinimal?.PDecimalPlaces ?? 1, 2);

        /// <summary>
        /// Raw cost stored at scale 0. StockBatchNumber keeps its own CostPrice_INNER in cb_cost
        /// and formats it through the profile reached by its StockItemMinimal instead.
        /// </summary>
        [Column("cn_cost")]
        [Display(Name = "CostPrice")]
        [Precision(12, 0)]
        public virtual decimal CostPrice_INNER { get; set; }
        /// <summary>
        /// Uses the same conversion and fallbacks as SellingPrice. Being Projectable with the
        /// null-conditional rewrite, it can be turned into SQL in a query instead of being computed
        /// only in memory.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal CostPrice => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(CostPrice_INNER, StockProfileMinimal?.StockProfileCode ?? "", StockProfileMinimal?.PDecimalPlaces ?? 1, 2);

        /// <summary>
        /// Raw last cost, stored in the same scale-0 form as the other price columns.
        /// </summary>
        [Column("cn_lcost")]
        [Display(Name = "LastCostPrice")]
        [Precision(12, 0)]
        public virtual decimal LastCostPrice_INNER { get; set; }
        /// <summary>
        /// With StockProfileMinimal null, this evaluates to PgfnFormatVal(LastCostPrice_INNER, "",
        /// 1, 2). The final 2 is fixed and does not come from the profile.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal LastCostPrice => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(LastCostPrice_INNER, StockProfileMinimal?.StockProfileCode ?? "", StockProfileMinimal?.PDecimalPlaces ?? 1, 2);
        
        /// <summary>
        /// Optional code, exposed as stored with no formatting.
        /// </summary>
        [Column("cn_discmat")]
        [Display(Name = "DiscountMatrixCode")]
        public virtual string? DiscountMatrixCode { get; set; }
        
        /// <summary>
        /// First of three alternative codes, all nullable strings mapped one to one onto their
        /// columns.
        /// </summary>
        [Column("cn_alt1")]
        [Display(Name = "AltCode1")]
        public virtual string? AltCode1 { get; set; }
        
        [Column("cn_alt2")]
        [Display(Name = "AltCode2")]
        public virtual string? AltCode2 { get; set; }

        [Column("cn_alt3")]
        [Display(Name = "AltCode3")]
        public virtual string? AltCode3 { get; set; }
        
        /// <summary>
        /// Optional extra description text, stored and returned as is.
        /// </summary>
        [Column("cn_exten")]
        [Display(Name = "ExtensionDescription")]
        public virtual string? ExtensionDescription { get; set; }
        
        /// <summary>
        /// Raw sale price at scale 0. Its formatted partner follows.
        /// </summary>
        [Column("cn_ssell")]
        [Display(Name = "SalePrice")]
        [Precision(12, 0)]
        public virtual decimal SalePrice_INNER { get; set; }
        /// <summary>
        /// Returns a decimal, so filters and sorts on it compare numbers, not text as they would on
        /// the string quantity wrappers.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal SalePrice => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(SalePrice_INNER, StockProfileMinimal?.StockProfileCode ?? "", StockProfileMinimal?.PDecimalPlaces ?? 1, 2);

        /// <summary>
        /// Dates of the sale price period, each of which may be null.
        /// </summary>
        [Column("cn_sdate1")]
        [Display(Name = "SaleStartDate")]
        public virtual DateTime? SaleStartDate { get; set; }

        /// <summary>
        /// Nullable, so a sale period may be open-ended or unset.
        /// </summary>
        [Column("cn_sdate2")]
        [Display(Name = "SaleEndDate")]
        public virtual DateTime? SaleEndDate { get; set; }
        
        /// <summary>
        /// Raw next price. It is paired with NextPriceStart only by name; no code here links the
        /// two.
        /// </summary>
        [Column("cn_nsell")]
        [Display(Name = "NextPrice")]
        [Precision(12, 0)]
        public virtual decimal NextPrice_INNER { get; set; }
        /// <summary>
        /// Same call shape as SellingPrice. A query that does not load or project the profile gets
        /// the "" code and 1 place fallbacks.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal NextPrice => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(NextPrice_INNER, StockProfileMinimal?.StockProfileCode ?? "", StockProfileMinimal?.PDecimalPlaces ?? 1, 2);
        
        /// <summary>
        /// Start date for NextPrice, and it may be null.
        /// </summary>
        [Column("cn_ndate")]
        [Display(Name = "NextPriceStart")]
        public virtual DateTime? NextPriceStart { get; set; }

        /// <summary>
        /// Null on these discount flags is a third state, distinct from false.
        /// </summary>
        [Column("cn_sett")]
        [Display(Name = "SettlementDiscount")]
        public virtual bool? SettlementDiscount { get; set; }
        
        /// <summary>
        /// Nullable flag, so a NULL column stays null instead of turning into false.
        /// </summary>
        [Column("cn_line")]
        [Display(Name = "LineDiscount")]
        public virtual bool? LineDiscount { get; set; }
        
        /// <summary>
        /// Nullable flag, with the same three states as the other discount flags.
        /// </summary>
        [Column("cn_over")]
        [Display(Name = "OverallDiscount")]
        public virtual bool? OverallDiscount { get; set; }

        /// <summary>
        /// Nullable override flag for the analysis code.
        /// </summary>
        [Column("cn_oanal")]
        [Display(Name = "AnalCodeOverride")]
        public virtual bool? AnalCodeOverride { get; set; }

        /// <summary>
        /// Unlike the _INNER columns, this carries no Precision attribute and has no formatted
        /// partner, so it is returned raw.
        /// </summary>
        [Column("cn_unitw")]
        [Display(Name = "UnitWeight")]
        public virtual decimal? UnitWeight { get; set; }

        /// <summary>
        /// Raw nullable decimal, not passed through any profile.
        /// </summary>
        [Column("cn_unitv")]
        [Display(Name = "UnitVolume")]
        public virtual decimal? UnitVolume { get; set; }

        /// <summary>
        /// Raw nullable decimal, returned as stored.
        /// </summary>
        [Column("cn_ntmass")]
        [Display(Name = "NetMassQuantity")]
        public virtual decimal? NetMassQuantity { get; set; }
        
        /// <summary>
        /// Raw stock quantity at scale 0. Filter and sort on this rather than on the string
        /// wrapper.
        /// </summary>
        [Column("cn_instock")]
        [Display(Name = "QuantityInStock")]
        [Precision(12, 0)]
        public virtual decimal QuantityInStock_INNER { get; set; }
        /// <summary>
        /// Quantities, unlike prices, come back as strings. With no StockProfileMinimal the
        /// fallbacks are mode "D", factor 1 and 2 quantity decimal places. These defaults are
        /// shared by every quantity wrapper here and should stay in step with them.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityInStock => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(QuantityInStock_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);
        
        /// <summary>
        /// Raw free stock at scale 0.
        /// </summary>
        [Column("cn_freest")]
        [Display(Name = "FreeStockQuantity")]
        [Precision(12, 0)]
        public virtual decimal FreeStockQuantity_INNER { get; set; }
        /// <summary>
        /// Free stock is held raw in cn_freest and formatted the same way as QuantityInStock.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string FreeStockQuantity => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(FreeStockQuantity_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);
        
        /// <summary>
        /// Raw allocated quantity at scale 0.
        /// </summary>
        [Column("cn_alloc")]
        [Display(Name = "QuantityAllocated")]
        [Precision(12, 0)]
        public virtual decimal QuantityAllocated_INNER { get; set; }
        /// <summary>
        /// With no profile loaded, this evaluates to PgfnFormatQty(QuantityAllocated_INNER, "D", 1,
        /// 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityAllocated => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(QuantityAllocated_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);
        
        /// <summary>
        /// Raw on-order quantity at scale 0.
        /// </summary>
        [Column("cn_onorder")]
        [Display(Name = "QuantityOnOrder")]
        [Precision(12, 0)]
        public virtual decimal QuantityOnOrder_INNER { get; set; }
        /// <summary>
        /// Returns a string, so its sort order is text order and not numeric order.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityOnOrder => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(QuantityOnOrder_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);
        
        /// <summary>
        /// Raw sales order quantity at scale 0.
        /// </summary>
        [Column("cn_saleord")]
        [Display(Name = "SalesOrderQuantity")]
        [Precision(12, 0)]
        public virtual decimal SalesOrderQuantity_INNER { get; set; }
        /// <summary>
        /// Same quantity fallbacks as QuantityInStock when StockProfileMinimal is absent.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string SalesOrderQuantity => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(SalesOrderQuantity_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);

        /// <summary>
        /// Nullable reference text. Nothing in this class resolves it to another StockItem.
        /// </summary>
        [Column("cn_super")]
        [Display(Name = "SupersededBy")]
        public virtual string? SupersededBy { get; set; }
        
        /// <summary>
        /// Nullable date. Nothing here enforces that it is set together with SupersededBy.
        /// </summary>
        [Column("cn_supdate")]
        [Display(Name = "SupersededDate")]
        public virtual DateTime? SupersededDate { get; set; }
        
        /// <summary>
        /// Nullable, so an item that was never issued can carry no date.
        /// </summary>
        [Column("cn_lastiss")]
        [Display(Name = "LastIssued")]
        public virtual DateTime? LastIssued { get; set; }

        /// <summary>
        /// Nullable, like LastIssued.
        /// </summary>
        [Column("cn_lastrct")]
        [Display(Name = "LastReceipt")]
        public virtual DateTime? LastReceipt { get; set; }
        
        /// <summary>
        /// Nullable code column. The separate Commodity navigation further down is also nullable.
        /// </summary>
        [Column("cn_comcode")]
        [Display(Name = "CommodityCode")]
        public virtual string? CommodityCode { get; set; }
        
        /// <summary>
        /// Nullable code column. The OriginCountry navigation is likewise declared nullable.
        /// </summary>
        [Column("cn_cntorig")]
        [Display(Name = "OriginCountryCode")]
        public virtual string? OriginCountryCode { get; set; }
        
        /// <summary>
        /// Free text, nullable.
        /// </summary>
        [Column("cn_memo")]
        [Display(Name = "Memo")]
        public virtual string? Memo { get; set; }
        
        /// <summary>
        /// First of four nullable flags ending in Sp, each mapped on its own column with no logic
        /// attached.
        /// </summary>
        [Column("cn_settsal")]
        [Display(Name = "SettlementDiscountForSp")]
        public virtual bool? SettlementDiscountForSp { get; set; }
        
        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_oversal")]
        [Display(Name = "OverDiscountForSp")]
        public virtual bool? OverDiscountForSp { get; set; }
        
        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_linesal")]
        [Display(Name = "LineDiscountForSp")]
        public virtual bool? LineDiscountForSp { get; set; }
        
        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_lineovr")]
        [Display(Name = "OverrideLastDiscountSp")]
        public virtual bool? OverrideLastDiscountSp { get; set; }
        
        /// <summary>
        /// Raw nullable decimal with no Precision attribute and no formatted partner.
        /// </summary>
        [Column("cn_supunit")]
        [Display(Name = "SuppUnits")]
        public virtual decimal? SuppUnits { get; set; }
        
        /// <summary>
        /// Optional code, returned as stored.
        /// </summary>
        [Column("cn_panal")]
        [Display(Name = "PurchaseCode")]
        public virtual string? PurchaseCode { get; set; }
        
        /// <summary>
        /// Nullable override flag for the purchase code.
        /// </summary>
        [Column("cn_opanal")]
        [Display(Name = "PanalCodeOverride")]
        public virtual bool? PanalCodeOverride { get; set; }
        
        /// <summary>
        /// Stored as text, so nothing in this class increments it or checks it against existing
        /// batches.
        /// </summary>
        [Column("cn_nbatch")]
        [Display(Name = "NextBatchNumber")]
        public virtual string? NextBatchNumber { get; set; }

        /// <summary>
        /// Text value with no generation logic in this class.
        /// </summary>
        [Column("cn_nserial")]
        [Display(Name = "NextSerialNumber")]
        public virtual string? NextSerialNumber { get; set; }
        
        /// <summary>
        /// Optional barcode text.
        /// </summary>
        [Column("cn_barcode")]
        [Display(Name = "BarCode")]
        public virtual string? BarCode { get; set; }
        
        /// <summary>
        /// Raw nullable decimal, not formatted through the profile.
        /// </summary>
        [Column("cn_pacsize")]
        [Display(Name = "DefaultPackSize")]
        public virtual decimal? DefaultPackSize { get; set; }
        
        /// <summary>
        /// First of four key fields, all nullable strings.
        /// </summary>
        [Column("cn_key1")]
        [Display(Name = "Key1Field")]
        public virtual string? Key1Field { get; set; }
        
        /// <summary>
        /// Nullable key field.
        /// </summary>
        [Column("cn_key2")]
        [Display(Name = "Key2Field")]
        public virtual string? Key2Field { get; set; }
        
        /// <summary>
        /// Nullable key field.
        /// </summary>
        [Column("cn_key3")]
        [Display(Name = "Key3Field")]
        public virtual string? Key3Field { get; set; }
        
        /// <summary>
        /// Nullable key field.
        /// </summary>
        [Column("cn_key4")]
        [Display(Name = "Key4Field")]
        public virtual string? Key4Field { get; set; }
        
        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_assmflg")]
        [Display(Name = "AssemblyItem")]
        public virtual bool? AssemblyItem { get; set; }

        /// <summary>
        /// Raw material cost at scale 0.
        /// </summary>
        [Column("cn_matcost")]
        [Display(Name = "MaterialCost")]
        [Precision(12, 0)]
        public virtual decimal MaterialCost_INNER { get; set; }
        /// <summary>
        /// Price wrapper. With no profile loaded it evaluates to PgfnFormatVal(MaterialCost_INNER,
        /// "", 1, 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal MaterialCost => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(MaterialCost_INNER, StockProfileMinimal?.StockProfileCode ?? "", StockProfileMinimal?.PDecimalPlaces ?? 1, 2);
        
        /// <summary>
        /// Raw labour cost at scale 0.
        /// </summary>
        [Column("cn_labcost")]
        [Display(Name = "LabourCost")]
        [Precision(12, 0)]
        public virtual decimal LabourCost_INNER { get; set; }
        /// <summary>
        /// Uses the same price fallbacks as MaterialCost.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal LabourCost => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(LabourCost_INNER, StockProfileMinimal?.StockProfileCode ?? "", StockProfileMinimal?.PDecimalPlaces ?? 1, 2);
        
        /// <summary>
        /// Raw quantity at scale 0.
        /// </summary>
        [Column("cn_woalloc")]
        [Display(Name = "WorksOrderAllocated")]
        [Precision(12, 0)]
        public virtual decimal WorksOrderAllocated_INNER { get; set; }
        /// <summary>
        /// Formatted as a quantity string with "D", 1 and 2 as fallbacks.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string WorksOrderAllocated => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(WorksOrderAllocated_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);

        /// <summary>
        /// Raw quantity at scale 0.
        /// </summary>
        [Column("cn_workord")]
        [Display(Name = "WorksOrderQuantity")]
        [Precision(12, 0)]
        public virtual decimal WorksOrderQuantity_INNER { get; set; }
        /// <summary>
        /// Quantity wrapper, so it returns text like the others.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string WorksOrderQuantity => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(WorksOrderQuantity_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);

        /// <summary>
        /// Raw quantity at scale 0.
        /// </summary>
        [Column("cn_compwip")]
        [Display(Name = "ComponentWip")]
        [Precision(12, 0)]
        public virtual decimal ComponentWip_INNER { get; set; }
        /// <summary>
        /// Quantity wrapper with the shared quantity fallbacks.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string ComponentWip => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(ComponentWip_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);

        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_kitting")]
        [Display(Name = "Kitting")]
        public virtual bool? Kitting { get; set; }
        
        /// <summary>
        /// Raw nullable decimal with no formatted partner.
        /// </summary>
        [Column("cn_mantime")]
        [Display(Name = "ManufacturingTime")]
        public virtual decimal? ManufacturingTime { get; set; }
        
        /// <summary>
        /// Maps cn_assmmin and is treated as a quantity, not a price.
        /// </summary>
        [Column("cn_assmmin")]
        [Display(Name = "Minimum")]
        [Precision(12, 0)]
        public virtual decimal Minimum_INNER { get; set; }
        /// <summary>
        /// Returns a string. Comparing it against another Minimum compares text, so use
        /// Minimum_INNER for numeric checks.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Minimum => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(Minimum_INNER, StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockProfileMinimal?.Factor ?? 1, StockProfileMinimal?.QDecimalPlaces ?? 2);
        
        /// <summary>
        /// Optional code, returned as stored.
        /// </summary>
        [Column("cn_defwh")]
        [Display(Name = "DefaultWH")]
        public virtual string? DefaultWH { get; set; }
        
        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_phassm")]
        [Display(Name = "Phantom")]
        public virtual bool? Phantom { get; set; }
        
        /// <summary>
        /// Optional reference text.
        /// </summary>
        [Column("cn_drawref")]
        [Display(Name = "DrawingReference")]
        public virtual string? DrawingReference { get; set; }
        
        /// <summary>
        /// Optional revision text.
        /// </summary>
        [Column("cn_revisn")]
        [Display(Name = "DrawingRevision")]
        public virtual string? DrawingRevision { get; set; }

        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_model")]
        [Display(Name = "Model")]
        public virtual bool? Model { get; set; }

        /// <summary>
        /// Non-nullable here, so a NULL in cn_estore would fail when the row is read.
        /// </summary>
        [Column("cn_estore")]
        [Display(Name = "GatewayFlag")]
        public virtual string GatewayFlag { get; set; }

        /// <summary>
        /// Holds the display text for the gateway flag, read from a calculated column rather than
        /// stored on the item itself.
        /// </summary>
        [Column("_Calculation_enumdisplay_cname_GatewayFlagDisplayText")]
        [Display(Name = "GatewayFlagDisplayText")]
        public virtual string GatewayFlagDisplayText { get; set; }
        
        /// <summary>
        /// Nullable date. The matching time is held as text in UpdateTime.
        /// </summary>
        [Column("cn_lupdate")]
        [Display(Name = "UpdateDate")]
        public virtual DateTime? UpdateDate { get; set; }
        
        /// <summary>
        /// Update time is kept as a string, separate from UpdateDate. Comparing last updates needs
        /// both values.
        /// </summary>
        [Column("cn_luptime")]
        [Display(Name = "UpdateTime")]
        public virtual string UpdateTime { get; set; }
        
        /// <summary>
        /// Stored as a string, so this class holds only whatever text the column holds.
        /// </summary>
        [Column("cn_pict")]
        [Display(Name = "Picture")]
        public virtual string? Picture { get; set; }
        
        /// <summary>
        /// String column, like Picture.
        /// </summary>
        [Column("cn_thumb")]
        [Display(Name = "Thumbnail")]
        public virtual string? Thumbnail { get; set; }
        
        /// <summary>
        /// Optional code.
        /// </summary>
        [Column("cn_wcat")]
        [Display(Name = "GatewayCategoryCode")]
        public virtual string? GatewayCategoryCode { get; set; }
        
        /// <summary>
        /// Nullable, so a NULL is neither allowed nor refused here; the caller decides how to treat
        /// it.
        /// </summary>
        [Column("cn_allowso")]
        [Display(Name = "AllowSalesOrder")]
        public virtual bool? AllowSalesOrder { get; set; }
        
        /// <summary>
        /// Nullable flag with the same three states as AllowSalesOrder.
        /// </summary>
        [Column("cn_allowpo")]
        [Display(Name = "AllowPurchaseOrder")]
        public virtual bool? AllowPurchaseOrder { get; set; }
        
        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_dormant")]
        [Display(Name = "Dormant")]
        public virtual bool? Dormant { get; set; }
        
        /// <summary>
        /// Nullable date.
        /// </summary>
        [Column("cn_lupdbom")]
        [Display(Name = "BomEditLastUpdate")]
        public virtual DateTime? BomEditLastUpdate { get; set; }
        
        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_revchrg")]
        [Display(Name = "ReverseChargeIndicator")]
        public virtual bool? ReverseChargeIndicator { get; set; }
        
        /// <summary>
        /// Nullable flag, kept apart from the two landed cost values below.
        /// </summary>
        [Column("cn_applylc")]
        [Display(Name = "ApplyLandedCosts")]
        public virtual bool? ApplyLandedCosts { get; set; }
        
        /// <summary>
        /// Raw nullable decimal. StockBatchNumber has its own LandedCost at batch level.
        /// </summary>
        [Column("cn_lc")]
        [Display(Name = "UnitLandedCost")]
        public virtual decimal? UnitLandedCost { get; set; }
        
        /// <summary>
        /// Raw nullable decimal.
        /// </summary>
        [Column("cn_llc")]
        [Display(Name = "LastUnitLandedCost")]
        public virtual decimal? LastUnitLandedCost { get; set; }
        
        /// <summary>
        /// Raw nullable decimal, separate from UnitWeight.
        /// </summary>
        [Column("cn_grossw")]
        [Display(Name = "UnitGrossWeight")]
        public virtual decimal? UnitGrossWeight { get; set; }

        /// <summary>
        /// Optional extra text field.
        /// </summary>
        [Column("cn_extra1")]
        [Display(Name = "ExtraField1")]
        public virtual string? ExtraField1 { get; set; }

        /// <summary>
        /// Optional extra text field.
        /// </summary>
        [Column("cn_extra2")]
        [Display(Name = "ExtraField2")]
        public virtual string? ExtraField2 { get; set; }
        
        /// <summary>
        /// Nullable flag.
        /// </summary>
        [Column("cn_eimport")]
        [Display(Name = "StockEquipImportFlag")]
        public virtual bool? StockEquipImportFlag { get; set; }
        
        /// <summary>
        /// Non-nullable string, unlike most optional codes in this class. Loading a row with a NULL
        /// here can fail at materialisation.
        /// </summary>
        [Column("cn_modcode")]
        [Display(Name = "StockModelCode")]
        public virtual string StockModelCode { get; set; }

        /// <summary>
        /// Declared without the nullable marker, like StockModelCode.
        /// </summary>
        [Column("cn_prodtpe")]
        [Display(Name = "StockProductCode")]
        public virtual string StockProductCode { get; set; }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Collection navigations from here on declare relationships only and hold no logic.
        /// </summary>
        public virtual ICollection<StockPriceDetail> StockPriceDetails { get; set; }
        public virtual ICollection<BOMWorkOrder> BOMWorkOrders { get; set; }
        public virtual ICollection<StockHistoricalStock> StockHistoricalStocks { get; set; }
        /// <summary>
        /// Single reference navigation, not a collection.
        /// </summary>
        public virtual SalesCode SalesCode { get; set; }
        public virtual StockCategory StockCategory { get; set; }
        /// <summary>
        /// Declared nullable, so an item may have no country row.
        /// </summary>
        public virtual ECVATCountry? OriginCountry { get; set; }
        public virtual ECVATCommodity? Commodity { get; set; }
        /// <summary>
        /// The full profile navigation. The formatted wrappers read only StockProfileMinimal, so
        /// loading this one alone does not change any formatted value.
        /// </summary>
        public virtual StockProfile StockProfile { get; set; }
        public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }
        public virtual ICollection<StockPerWarehouse> StockPerWarehouses { get; set; }
        public virtual ICollection<StockRTVLine> StockRTVLines { get; set; }
        public virtual ICollection<StockSerialNumber> StockSerialNumbers { get; set; }
        public virtual ICollection<StockBatchSplit> StockBatchSplits { get; set; }
        public virtual ICollection<BOMAssemblyComponent> BOMAssemblyComponents { get; set; }
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }
        public virtual ICollection<POPRequisitionLine> POPRequisitionLines { get; set; }
        public virtual ICollection<POPSupplierProduct> POPSupplierProducts { get; set; }
        public virtual ICollection<SalesHistory> SalesHistories { get; set; }
        public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }
        public virtual ICollection<CostingCostCode> CostingCostCodes { get; set; }
        public virtual ICollection<CostingJobDetail> CostingJobDetails { get; set; }
        public virtual ICollection<CostingEstimateDetail> CostingEstimateDetails { get; set; }
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }
        public virtual ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }
        /// <summary>
        /// Batches loaded through this collection format their quantities from their own
        /// StockItemMinimal, so that navigation still has to be loaded on each batch.
        /// </summary>
        public virtual ICollection<StockBatchNumber> StockBatchNumbers { get; set; }
        public virtual ICollection<StockGRNLine> StockGRNLines { get; set; }
        public virtual ICollection<StockTransaction> StockTransactions { get; set; }
        public virtual ICollection<StockNameExtra> StockNameExtras { get; set; }
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }
        /// <summary>
        /// A second collection of BOMAssemblyComponent next to BOMAssemblyComponents. Each needs
        /// its own relationship configuration so the two do not share a foreign key.
        /// </summary>
        public virtual ICollection<BOMAssemblyComponent> BOMAssembly { get; set; }
        /// <summary>
        /// First of the two BOMWOrderLine collections.
        /// </summary>
        public virtual ICollection<BOMWOrderLine> BOMWOrderLines { get; set; }
        /// <summary>
        /// A second BOMWOrderLine collection next to BOMWOrderLines. It is kept apart by
        /// relationship configuration, in the same way as the two assembly collections.
        /// </summary>
        public virtual ICollection<BOMWOrderLine> BOMWOrderLinesComp { get; set; }
        #endregion
        /// <summary>
        /// Not mapped. It exposes StockProfileCode as the source for the IUserStockProfileMinimal
        /// conversion.
        /// </summary>
        [NotMapped]
        public string ConversionSource => StockProfileCode;
        /// <summary>
        /// Not mapped. It is an alias over StockProfileMinimal, so setting it replaces the profile
        /// that every formatted price and quantity reads from.
        /// </summary>
        [NotMapped]
        public StockProfileMinimal? ConversionTarget
        {
            // Returns the same navigation that the wrappers read, so a null here means they use
            // their fallbacks.
            get => StockProfileMinimal;
            // Assigning here replaces StockProfileMinimal itself. Every price and quantity wrapper
            // then formats with the new profile on its next read.
            set => StockProfileMinimal = value;
        }
        /// <summary>
        /// Every formatted wrapper reads from this profile. If it is null, each one falls back to
        /// its own defaults instead of throwing.
        /// </summary>
        public virtual StockProfileMinimal? StockProfileMinimal { get; set; }
        /// <summary>
        /// Builds a light copy holding just the reference, the profile code and the same
        /// StockProfileMinimal instance. The profile object is shared, not copied.
        /// </summary>
        public StockItemMinimal ToStockItemMinimal()
        {
            // Target-typed new builds a StockItemMinimal from the return type. An item with
            // StockProfileMinimal null gives a copy whose profile is also null.
            return new()
            {
                StockReference = StockReference,
                StockProfileCode = StockProfileCode,
                StockProfileMinimal = StockProfileMinimal,
            };
        }
    }
}
