/*
 * Maps one row of the cstwh table to an Entity Framework Core entity: a stock item's figures for a
 * single warehouse, keyed by stock reference plus warehouse reference. Each quantity or cost
 * column is stored as a raw _INNER property. A paired property turns that raw value into a display
 * value. It reads formatting settings through StockItemMinimal.StockProfileMinimal, falls back to
 * fixed defaults when that chain is null, and hands everything to OperaServiceHelper. Because the
 * paired properties are marked Projectable, their bodies can be expanded into LINQ queries as well
 * as run in memory on a loaded entity. Navigation properties tie the row to its stock item,
 * warehouse, purchase account, stocktake profile and several collections of dependent lines and
 * transactions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using ZalreZa.OData.Company.Context;
using EntityFrameworkCore.Projectables;
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The PrimaryKey attribute makes the pair StockReference then WarehouseReference the entity's
    /// identity, in that order. EF Core therefore tracks, updates and deletes rows by that pair.
    /// Two tracked rows cannot share the same pair. The Key attributes on the two properties point
    /// at the same columns.
    /// </summary>
    [Table("cstwh")]
    [PrimaryKey(nameof(StockReference), nameof(WarehouseReference))]
    public class StockPerWarehouse : IUserStockItemMinimal
    {

        /// <summary>
        /// RecordId maps the id column but is not part of the key, so EF Core treats it as an
        /// ordinary column and never uses it to identify or attach a row.
        /// </summary>
        [Column("id"), Display(Name="RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// The creation and modification stamps are mapped as plain DateTime values. Nothing in
        /// this class sets or updates them, so whatever writes the row has to supply them.
        /// </summary>
        [Column("datecreated"), Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified"), Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// The raw short from the state column, mapped with no conversion or validation in this
        /// class.
        /// </summary>
        [Column("state"), Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Second part of the composite key. When EF Core looks up a row by key values, such as
        /// with Find, the stock reference comes first and this warehouse reference second, matching
        /// the PrimaryKey order.
        /// </summary>
        [Column("cs_whar"), Display(Name="WarehouseReference"), Key]
        public virtual string WarehouseReference { get; set; }
        /// <summary>
        /// First part of the composite key. It is also the value ConversionSource returns, so
        /// changing it changes both the row's identity and that unmapped value.
        /// </summary>
        [Column("cs_ref"), Display(Name="StockReference"), Key]
        public virtual string StockReference { get; set; }
        /// <summary>
        /// Precision(12, 0) tells EF Core to map this column with twelve digits and no scale, so
        /// the stored figure is a whole number. Its Display name is QuantityInStock, the same name
        /// as the formatted string property below, so the two share a display label.
        /// </summary>
        [Column("cs_instock"), Display(Name="QuantityInStock"), Precision(12, 0)]
        public virtual decimal QuantityInStock_INNER { get; set; }
        /// <summary>
        /// With EntityFrameworkCore.Projectables, this getter can be inlined into query
        /// expressions. Rewrite mode turns each ?. in the body into explicit null checks, because
        /// expression trees cannot hold the null-conditional operator.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityInStock { get {
                        // The unformatted stored figure is taken as-is and becomes the first
                        // argument to the formatter.
                        decimal tempQuantityInStock = QuantityInStock_INNER;
                        // Falls back to "D" when either StockItemMinimal or its
                        // StockProfileMinimal is null. A missing or unloaded profile therefore
                        // still produces a formatter call instead of a null reference failure.
                        string tempQuantityInStock_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        // The factor falls back to 1 when no profile is reached. Otherwise the
                        // profile's own Factor is passed unchanged.
                        decimal tempQuantityInStock_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        // Quantity decimal places fall back to 2. Worked example: with no
                        // StockItemMinimal loaded and QuantityInStock_INNER at 500, the call below
                        // receives 500, "D", 1 and 2.
                        decimal tempQuantityInStock_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        // The result is a string. Filtering or ordering on QuantityInStock
                        // therefore works on formatted text, so numeric comparisons belong on
                        // QuantityInStock_INNER.
                        return OperaServiceHelper.PgfnFormatQty(tempQuantityInStock, tempQuantityInStock_decimalOrFactor, tempQuantityInStock_factor, tempQuantityInStock_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Free stock uses the same raw-plus-formatted pairing as QuantityInStock. The column holds
        /// a whole number because of Precision(12, 0).
        /// </summary>
        [Column("cs_freest"), Display(Name="FreeStock"), Precision(12, 0)]
        public virtual decimal FreeStock_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string FreeStock { get {
                        decimal tempFreeStock = FreeStock_INNER;
                        string tempFreeStock_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempFreeStock_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempFreeStock_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        // Every quantity formatter in this class passes the same three
                        // profile-derived arguments with the same fallbacks. A change to those
                        // fallbacks keeps the properties consistent only if it is repeated in each
                        // copy.
                        return OperaServiceHelper.PgfnFormatQty(tempFreeStock, tempFreeStock_decimalOrFactor, tempFreeStock_factor, tempFreeStock_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Allocated quantity is stored raw. Its formatted form reads the same profile as the other
        /// quantities of this row, so every quantity of one item is scaled alike.
        /// </summary>
        [Column("cs_alloc"), Display(Name="QuantityAllocated"), Precision(12, 0)]
        public virtual decimal QuantityAllocated_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityAllocated { get {
                        decimal tempQuantityAllocated = QuantityAllocated_INNER;
                        string tempQuantityAllocated_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempQuantityAllocated_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempQuantityAllocated_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        // Worked example: with a loaded profile whose Factor is 12 and
                        // QDecimalPlaces is 0, the call receives the raw value, the profile's own
                        // ForeignDecimalOrFactor, 12 and 0, instead of the defaults.
                        return OperaServiceHelper.PgfnFormatQty(tempQuantityAllocated, tempQuantityAllocated_decimalOrFactor, tempQuantityAllocated_factor, tempQuantityAllocated_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// On-order quantity, stored as a whole number and exposed in formatted form by
        /// QuantityOnOrder below.
        /// </summary>
        [Column("cs_order"), Display(Name="QuantityOnOrder"), Precision(12, 0)]
        public virtual decimal QuantityOnOrder_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityOnOrder { get {
                        decimal tempQuantityOnOrder = QuantityOnOrder_INNER;
                        string tempQuantityOnOrder_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempQuantityOnOrder_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempQuantityOnOrder_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempQuantityOnOrder, tempQuantityOnOrder_decimalOrFactor, tempQuantityOnOrder_factor, tempQuantityOnOrder_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Sales order quantity follows the same pattern. The raw column is the one to use for
        /// arithmetic or numeric filters.
        /// </summary>
        [Column("cs_saleord"), Display(Name="SalesOrderQuantity"), Precision(12, 0)]
        public virtual decimal SalesOrderQuantity_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string SalesOrderQuantity { get {
                        decimal tempSalesOrderQuantity = SalesOrderQuantity_INNER;
                        string tempSalesOrderQuantity_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempSalesOrderQuantity_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempSalesOrderQuantity_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempSalesOrderQuantity, tempSalesOrderQuantity_decimalOrFactor, tempSalesOrderQuantity_factor, tempSalesOrderQuantity_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// A plain string column mapped straight through, with no formatting or length rule set in
        /// this class.
        /// </summary>
        [Column("cs_exten"), Display(Name="ExtendedDescription")]
        public virtual string ExtendedDescription { get; set; }
        /// <summary>
        /// The bin number is stored as a string, so leading zeros or letters survive unchanged.
        /// </summary>
        [Column("cs_bin"), Display(Name="BinNumber")]
        public virtual string BinNumber { get; set; }
        /// <summary>
        /// Reorder level is stored raw. The formatted ReorderLevel is a string, so comparing it
        /// against stock levels must use the _INNER values, not the formatted ones.
        /// </summary>
        [Column("cs_reordl"), Display(Name="ReorderLevel"), Precision(12, 0)]
        public virtual decimal ReorderLevel_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string ReorderLevel { get {
                        decimal tempReorderLevel = ReorderLevel_INNER;
                        string tempReorderLevel_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempReorderLevel_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempReorderLevel_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempReorderLevel, tempReorderLevel_decimalOrFactor, tempReorderLevel_factor, tempReorderLevel_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Reorder quantity, stored as a whole number and formatted with the item's quantity
        /// settings like the other quantities.
        /// </summary>
        [Column("cs_reordq"), Display(Name="ReorderQuantity"), Precision(12, 0)]
        public virtual decimal ReorderQuantity_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string ReorderQuantity { get {
                        decimal tempReorderQuantity = ReorderQuantity_INNER;
                        string tempReorderQuantity_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempReorderQuantity_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempReorderQuantity_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempReorderQuantity, tempReorderQuantity_decimalOrFactor, tempReorderQuantity_factor, tempReorderQuantity_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Minimum stock, stored raw and formatted by the same quantity routine as the rest.
        /// </summary>
        [Column("cs_minst"), Display(Name="MinimumStock"), Precision(12, 0)]
        public virtual decimal MinimumStock_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string MinimumStock { get {
                        decimal tempMinimumStock = MinimumStock_INNER;
                        string tempMinimumStock_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempMinimumStock_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempMinimumStock_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempMinimumStock, tempMinimumStock_decimalOrFactor, tempMinimumStock_factor, tempMinimumStock_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Delivery charge code, stored as a plain string with no lookup or check in this class.
        /// </summary>
        [Column("cs_delch"), Display(Name="DeliveryChargeCode")]
        public virtual string DeliveryChargeCode { get; set; }
        /// <summary>
        /// Suppliers come in three numbered slots. Slot n spreads over columns cs_suppn for the
        /// account code, cs_supcodn for the supplier's stock reference, cs_supcosn for the cost and
        /// cs_supltmn for the lead time. For example, slot 2 reads cs_supp2, cs_supcod2, cs_supcos2
        /// and cs_supltm2.
        /// </summary>
        [Column("cs_supp1"), Display(Name="Supp1AccountCode")]
        public virtual string Supp1AccountCode { get; set; }
        [Column("cs_supp2"), Display(Name="Supp2AccountCode")]
        public virtual string Supp2AccountCode { get; set; }
        [Column("cs_supp3"), Display(Name="Supp3AccountCode")]
        public virtual string Supp3AccountCode { get; set; }
        /// <summary>
        /// The supplier's own reference for this stock item, stored as a string beside the account
        /// code of the same slot.
        /// </summary>
        [Column("cs_supcod1"), Display(Name="Supp1StockReference")]
        public virtual string Supp1StockReference { get; set; }
        [Column("cs_supcod2"), Display(Name="Supp2StockReference")]
        public virtual string Supp2StockReference { get; set; }
        [Column("cs_supcod3"), Display(Name="Supp3StockReference")]
        public virtual string Supp3StockReference { get; set; }
        /// <summary>
        /// Costs go through a different formatter from quantities. PgfnFormatVal returns a decimal,
        /// so the paired Supp1Cost stays numeric rather than becoming text.
        /// </summary>
        [Column("cs_supcos1"), Display(Name="Supp1Cost"), Precision(12, 0)]
        public virtual decimal Supp1Cost_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal Supp1Cost { get {
                        // The raw stored cost is passed first, unchanged.
                        decimal tempSupp1Cost = Supp1Cost_INNER;
                        // The profile code falls back to an empty string when StockItemMinimal or
                        // its StockProfileMinimal is null.
                        string tempSupp1Cost_profileCode = StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "";
                        // Price decimal places fall back to 1 here. The quantity properties fall
                        // back to 2, so the two kinds of value use different defaults when no
                        // profile is loaded.
                        decimal tempSupp1Cost_curDecimals = (StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1);
                        // The last argument is the constant 2 in every cost property of this
                        // class. Worked example: with no profile loaded and Supp1Cost_INNER at
                        // 1500, the call receives 1500, the empty code, 1 and 2.
                        return OperaServiceHelper.PgfnFormatVal(tempSupp1Cost, tempSupp1Cost_profileCode, tempSupp1Cost_curDecimals, 2);
                    } }
        /// <summary>
        /// Second supplier's cost, handled exactly like the first: raw column with Precision(12,
        /// 0), formatted decimal beside it.
        /// </summary>
        [Column("cs_supcos2"), Display(Name="Supp2Cost"), Precision(12, 0)]
        public virtual decimal Supp2Cost_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal Supp2Cost { get {
                        decimal tempSupp2Cost = Supp2Cost_INNER;
                        string tempSupp2Cost_profileCode = StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "";
                        decimal tempSupp2Cost_curDecimals = (StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1);
                        return OperaServiceHelper.PgfnFormatVal(tempSupp2Cost, tempSupp2Cost_profileCode, tempSupp2Cost_curDecimals, 2);
                    } }
        /// <summary>
        /// Third supplier's cost, with the same raw and formatted pairing and the same fallbacks as
        /// the other two.
        /// </summary>
        [Column("cs_supcos3"), Display(Name="Supp3Cost"), Precision(12, 0)]
        public virtual decimal Supp3Cost_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal Supp3Cost { get {
                        decimal tempSupp3Cost = Supp3Cost_INNER;
                        string tempSupp3Cost_profileCode = StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "";
                        decimal tempSupp3Cost_curDecimals = (StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1);
                        return OperaServiceHelper.PgfnFormatVal(tempSupp3Cost, tempSupp3Cost_profileCode, tempSupp3Cost_curDecimals, 2);
                    } }
        /// <summary>
        /// Lead times are nullable decimals returned exactly as stored. They carry no Precision
        /// attribute and no formatter, so null reaches callers unchanged.
        /// </summary>
        [Column("cs_supltm1"), Display(Name="Supp1LeadTime")]
        public virtual decimal? Supp1LeadTime { get; set; }
        [Column("cs_supltm2"), Display(Name="Supp2LeadTime")]
        public virtual decimal? Supp2LeadTime { get; set; }
        [Column("cs_supltm3"), Display(Name="Supp3LeadTime")]
        public virtual decimal? Supp3LeadTime { get; set; }
        /// <summary>
        /// Issue totals have shifted names. Column cs_iss1 is the current period, and column
        /// cs_issN maps to Period(N-1)IssueTotal. So cs_iss2 is Period1 and cs_iss13 is Period12,
        /// giving thirteen columns in all.
        /// </summary>
        [Column("cs_iss1"), Display(Name="PeriodCurrentIssueTotal"), Precision(12, 0)]
        public virtual decimal PeriodCurrentIssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string PeriodCurrentIssueTotal { get {
                        // Formatted with the item's quantity settings like stock levels, so issue
                        // totals and stock figures of one item show the same scaling.
                        decimal tempPeriodCurrentIssueTotal = PeriodCurrentIssueTotal_INNER;
                        string tempPeriodCurrentIssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriodCurrentIssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriodCurrentIssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriodCurrentIssueTotal, tempPeriodCurrentIssueTotal_decimalOrFactor, tempPeriodCurrentIssueTotal_factor, tempPeriodCurrentIssueTotal_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Column cs_iss2 is the first prior period because of the one-step offset described above.
        /// </summary>
        [Column("cs_iss2"), Display(Name="Period1IssueTotal"), Precision(12, 0)]
        public virtual decimal Period1IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period1IssueTotal { get {
                        decimal tempPeriod1IssueTotal = Period1IssueTotal_INNER;
                        string tempPeriod1IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod1IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod1IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod1IssueTotal, tempPeriod1IssueTotal_decimalOrFactor, tempPeriod1IssueTotal_factor, tempPeriod1IssueTotal_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Column cs_iss3 maps to Period2. Each following column moves one period further back
        /// under the same pattern.
        /// </summary>
        [Column("cs_iss3"), Display(Name="Period2IssueTotal"), Precision(12, 0)]
        public virtual decimal Period2IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period2IssueTotal { get {
                        decimal tempPeriod2IssueTotal = Period2IssueTotal_INNER;
                        string tempPeriod2IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod2IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod2IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod2IssueTotal, tempPeriod2IssueTotal_decimalOrFactor, tempPeriod2IssueTotal_factor, tempPeriod2IssueTotal_quantityDecimalsPlaces);
                    } }
        [Column("cs_iss4"), Display(Name="Period3IssueTotal"), Precision(12, 0)]
        public virtual decimal Period3IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period3IssueTotal { get {
                        decimal tempPeriod3IssueTotal = Period3IssueTotal_INNER;
                        string tempPeriod3IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod3IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod3IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod3IssueTotal, tempPeriod3IssueTotal_decimalOrFactor, tempPeriod3IssueTotal_factor, tempPeriod3IssueTotal_quantityDecimalsPlaces);
                    } }
        [Column("cs_iss5"), Display(Name="Period4IssueTotal"), Precision(12, 0)]
        public virtual decimal Period4IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period4IssueTotal { get {
                        decimal tempPeriod4IssueTotal = Period4IssueTotal_INNER;
                        string tempPeriod4IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod4IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod4IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod4IssueTotal, tempPeriod4IssueTotal_decimalOrFactor, tempPeriod4IssueTotal_factor, tempPeriod4IssueTotal_quantityDecimalsPlaces);
                    } }
        [Column("cs_iss6"), Display(Name="Period5IssueTotal"), Precision(12, 0)]
        public virtual decimal Period5IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period5IssueTotal { get {
                        decimal tempPeriod5IssueTotal = Period5IssueTotal_INNER;
                        string tempPeriod5IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod5IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod5IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod5IssueTotal, tempPeriod5IssueTotal_decimalOrFactor, tempPeriod5IssueTotal_factor, tempPeriod5IssueTotal_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Column cs_iss7 maps to Period6, following the same offset.
        /// </summary>
        [Column("cs_iss7"), Display(Name="Period6IssueTotal"), Precision(12, 0)]
        public virtual decimal Period6IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period6IssueTotal { get {
                        decimal tempPeriod6IssueTotal = Period6IssueTotal_INNER;
                        string tempPeriod6IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod6IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod6IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod6IssueTotal, tempPeriod6IssueTotal_decimalOrFactor, tempPeriod6IssueTotal_factor, tempPeriod6IssueTotal_quantityDecimalsPlaces);
                    } }
        [Column("cs_iss8"), Display(Name="Period7IssueTotal"), Precision(12, 0)]
        public virtual decimal Period7IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period7IssueTotal { get {
                        decimal tempPeriod7IssueTotal = Period7IssueTotal_INNER;
                        string tempPeriod7IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod7IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod7IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod7IssueTotal, tempPeriod7IssueTotal_decimalOrFactor, tempPeriod7IssueTotal_factor, tempPeriod7IssueTotal_quantityDecimalsPlaces);
                    } }
        [Column("cs_iss9"), Display(Name="Period8IssueTotal"), Precision(12, 0)]
        public virtual decimal Period8IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period8IssueTotal { get {
                        decimal tempPeriod8IssueTotal = Period8IssueTotal_INNER;
                        string tempPeriod8IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod8IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod8IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod8IssueTotal, tempPeriod8IssueTotal_decimalOrFactor, tempPeriod8IssueTotal_factor, tempPeriod8IssueTotal_quantityDecimalsPlaces);
                    } }
        [Column("cs_iss10"), Display(Name="Period9IssueTotal"), Precision(12, 0)]
        public virtual decimal Period9IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period9IssueTotal { get {
                        decimal tempPeriod9IssueTotal = Period9IssueTotal_INNER;
                        string tempPeriod9IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod9IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod9IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod9IssueTotal, tempPeriod9IssueTotal_decimalOrFactor, tempPeriod9IssueTotal_factor, tempPeriod9IssueTotal_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Column cs_iss11 maps to Period10, still one less than the column number.
        /// </summary>
        [Column("cs_iss11"), Display(Name="Period10IssueTotal"), Precision(12, 0)]
        public virtual decimal Period10IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period10IssueTotal { get {
                        decimal tempPeriod10IssueTotal = Period10IssueTotal_INNER;
                        string tempPeriod10IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod10IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod10IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod10IssueTotal, tempPeriod10IssueTotal_decimalOrFactor, tempPeriod10IssueTotal_factor, tempPeriod10IssueTotal_quantityDecimalsPlaces);
                    } }
        [Column("cs_iss12"), Display(Name="Period11IssueTotal"), Precision(12, 0)]
        public virtual decimal Period11IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period11IssueTotal { get {
                        decimal tempPeriod11IssueTotal = Period11IssueTotal_INNER;
                        string tempPeriod11IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod11IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod11IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod11IssueTotal, tempPeriod11IssueTotal_decimalOrFactor, tempPeriod11IssueTotal_factor, tempPeriod11IssueTotal_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// The last issue column, cs_iss13, maps to Period12IssueTotal.
        /// </summary>
        [Column("cs_iss13"), Display(Name="Period12IssueTotal"), Precision(12, 0)]
        public virtual decimal Period12IssueTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Period12IssueTotal { get {
                        decimal tempPeriod12IssueTotal = Period12IssueTotal_INNER;
                        string tempPeriod12IssueTotal_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempPeriod12IssueTotal_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempPeriod12IssueTotal_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempPeriod12IssueTotal, tempPeriod12IssueTotal_decimalOrFactor, tempPeriod12IssueTotal_factor, tempPeriod12IssueTotal_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// The issue and receipt dates are nullable, so a row with no recorded issue or receipt
        /// holds null, not a default date.
        /// </summary>
        [Column("cs_lastiss"), Display(Name="LastIssueDate")]
        public virtual DateTime? LastIssueDate { get; set; }
        [Column("cs_lastrct"), Display(Name="LastReceiptDate")]
        public virtual DateTime? LastReceiptDate { get; set; }
        /// <summary>
        /// Shelf life and sale lead time are nullable decimals returned raw, with no formatting.
        /// </summary>
        [Column("cs_shelf"), Display(Name="ShelfLife")]
        public virtual decimal? ShelfLife { get; set; }
        [Column("cs_saletim"), Display(Name="SaleLeadTime")]
        public virtual decimal? SaleLeadTime { get; set; }
        /// <summary>
        /// WarrentyDate keeps its spelling as it stands. Renaming the property would change the
        /// name it is exposed under, while the cs_wardate column stays the same.
        /// </summary>
        [Column("cs_wardate"), Display(Name="WarrentyDate")]
        public virtual DateTime? WarrentyDate { get; set; }
        /// <summary>
        /// Holding cost is a value, not a quantity, so its paired property uses PgfnFormatVal with
        /// the price decimal places.
        /// </summary>
        [Column("cs_shldcst"), Display(Name="StockHoldingCost"), Precision(12, 0)]
        public virtual decimal StockHoldingCost_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal StockHoldingCost { get {
                        decimal tempStockHoldingCost = StockHoldingCost_INNER;
                        string tempStockHoldingCost_profileCode = StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "";
                        decimal tempStockHoldingCost_curDecimals = (StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1);
                        return OperaServiceHelper.PgfnFormatVal(tempStockHoldingCost, tempStockHoldingCost_profileCode, tempStockHoldingCost_curDecimals, 2);
                    } }
        /// <summary>
        /// Stock cost price, stored raw with Precision(12, 0) and formatted as a decimal through
        /// the profile code and price decimal places.
        /// </summary>
        [Column("cs_cost"), Display(Name="StockCostPrice"), Precision(12, 0)]
        public virtual decimal StockCostPrice_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal StockCostPrice { get {
                        decimal tempStockCostPrice = StockCostPrice_INNER;
                        string tempStockCostPrice_profileCode = StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "";
                        decimal tempStockCostPrice_curDecimals = (StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1);
                        return OperaServiceHelper.PgfnFormatVal(tempStockCostPrice, tempStockCostPrice_profileCode, tempStockCostPrice_curDecimals, 2);
                    } }
        /// <summary>
        /// Selling price follows the same value pattern. The formatted StockSellingPrice stays a
        /// decimal, so it can still take part in numeric expressions.
        /// </summary>
        [Column("cs_sell"), Display(Name="StockSellingPrice"), Precision(12, 0)]
        public virtual decimal StockSellingPrice_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal StockSellingPrice { get {
                        decimal tempStockSellingPrice = StockSellingPrice_INNER;
                        string tempStockSellingPrice_profileCode = StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "";
                        decimal tempStockSellingPrice_curDecimals = (StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1);
                        return OperaServiceHelper.PgfnFormatVal(tempStockSellingPrice, tempStockSellingPrice_profileCode, tempStockSellingPrice_curDecimals, 2);
                    } }
        /// <summary>
        /// Last cost price, formatted like the other costs, with an empty profile code and 1
        /// decimal place as fallbacks.
        /// </summary>
        [Column("cs_lcost"), Display(Name="LastCostPrice"), Precision(12, 0)]
        public virtual decimal LastCostPrice_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal LastCostPrice { get {
                        decimal tempLastCostPrice = LastCostPrice_INNER;
                        string tempLastCostPrice_profileCode = StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "";
                        decimal tempLastCostPrice_curDecimals = (StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1);
                        return OperaServiceHelper.PgfnFormatVal(tempLastCostPrice, tempLastCostPrice_profileCode, tempLastCostPrice_curDecimals, 2);
                    } }
        /// <summary>
        /// Works order allocation is a quantity, so it goes through PgfnFormatQty and comes out as
        /// a string like the stock levels.
        /// </summary>
        [Column("cs_woalloc"), Display(Name="WorksOrderAllocated"), Precision(12, 0)]
        public virtual decimal WorksOrderAllocated_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string WorksOrderAllocated { get {
                        decimal tempWorksOrderAllocated = WorksOrderAllocated_INNER;
                        string tempWorksOrderAllocated_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempWorksOrderAllocated_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempWorksOrderAllocated_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempWorksOrderAllocated, tempWorksOrderAllocated_decimalOrFactor, tempWorksOrderAllocated_factor, tempWorksOrderAllocated_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Works order quantity, stored raw and formatted with the item's quantity settings.
        /// </summary>
        [Column("cs_workord"), Display(Name="WorksOrderQuantity"), Precision(12, 0)]
        public virtual decimal WorksOrderQuantity_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string WorksOrderQuantity { get {
                        decimal tempWorksOrderQuantity = WorksOrderQuantity_INNER;
                        string tempWorksOrderQuantity_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempWorksOrderQuantity_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempWorksOrderQuantity_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempWorksOrderQuantity, tempWorksOrderQuantity_decimalOrFactor, tempWorksOrderQuantity_factor, tempWorksOrderQuantity_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Component work-in-progress quantity, with the same raw and formatted pairing as the
        /// other quantities.
        /// </summary>
        [Column("cs_compwip"), Display(Name="ComponentWip"), Precision(12, 0)]
        public virtual decimal ComponentWip_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string ComponentWip { get {
                        decimal tempComponentWip = ComponentWip_INNER;
                        string tempComponentWip_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempComponentWip_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempComponentWip_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempComponentWip, tempComponentWip_decimalOrFactor, tempComponentWip_factor, tempComponentWip_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Unlike the _INNER cost columns, these costs are nullable and returned as stored. They
        /// have no PgfnFormatVal call and no Precision attribute in this class, so no profile
        /// settings affect them.
        /// </summary>
        [Column("cs_matcost"), Display(Name="MaterialCost")]
        public virtual decimal? MaterialCost { get; set; }
        [Column("cs_labcost"), Display(Name="LabourCost")]
        public virtual decimal? LabourCost { get; set; }
        /// <summary>
        /// The last update is split over two columns. A nullable date sits here and the time is
        /// kept separately as a string in LastUpdatedTime, so the two must be read together for a
        /// full moment.
        /// </summary>
        [Column("cs_lupdate"), Display(Name="LastUpdatedDate")]
        public virtual DateTime? LastUpdatedDate { get; set; }
        [Column("cs_luptime"), Display(Name="LastUpdatedTime")]
        public virtual string LastUpdatedTime { get; set; }
        /// <summary>
        /// A stocktake profile code stored as a string. The StockTakeProfile navigation further
        /// down is a separate member, and this class sets no link between the two.
        /// </summary>
        [Column("cs_takepr"), Display(Name="StocktakeProfileCode")]
        public virtual string StocktakeProfileCode { get; set; }
        /// <summary>
        /// The last counted date is nullable, so an item never counted holds null.
        /// </summary>
        [Column("cs_takedte"), Display(Name="LastCountedDate")]
        public virtual DateTime? LastCountedDate { get; set; }
        /// <summary>
        /// Last counted quantity, stored raw and formatted as a quantity string.
        /// </summary>
        [Column("cs_takeqty"), Display(Name="LastCountedQuantity"), Precision(12, 0)]
        public virtual decimal LastCountedQuantity_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string LastCountedQuantity { get {
                        decimal tempLastCountedQuantity = LastCountedQuantity_INNER;
                        string tempLastCountedQuantity_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempLastCountedQuantity_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempLastCountedQuantity_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempLastCountedQuantity, tempLastCountedQuantity_decimalOrFactor, tempLastCountedQuantity_factor, tempLastCountedQuantity_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// A nullable decimal returned raw, with no formatting applied.
        /// </summary>
        [Column("cs_takeid"), Display(Name="ActiveStockId")]
        public virtual decimal? ActiveStockId { get; set; }
        /// <summary>
        /// The adjustment from the last stocktake is treated as a quantity, so it gets the same
        /// string formatting and fallbacks as the stock levels.
        /// </summary>
        [Column("cs_takeadj"), Display(Name="LastStocktakeAdjustmentQuantity"), Precision(12, 0)]
        public virtual decimal LastStocktakeAdjustmentQuantity_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string LastStocktakeAdjustmentQuantity { get {
                        decimal tempLastStocktakeAdjustmentQuantity = LastStocktakeAdjustmentQuantity_INNER;
                        string tempLastStocktakeAdjustmentQuantity_decimalOrFactor = StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D";
                        decimal tempLastStocktakeAdjustmentQuantity_factor = (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1);
                        decimal tempLastStocktakeAdjustmentQuantity_quantityDecimalsPlaces = (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
                        return OperaServiceHelper.PgfnFormatQty(tempLastStocktakeAdjustmentQuantity, tempLastStocktakeAdjustmentQuantity_decimalOrFactor, tempLastStocktakeAdjustmentQuantity_factor, tempLastStocktakeAdjustmentQuantity_quantityDecimalsPlaces);
                    } }
        /// <summary>
        /// Landed costs are nullable and returned as stored, without the profile-based value
        /// formatting used for the other cost columns.
        /// </summary>
        [Column("cs_lc"), Display(Name="UnitLandedCost")]
        public virtual decimal? UnitLandedCost { get; set; }
        [Column("cs_llc"), Display(Name="LastUnitLandedCost")]
        public virtual decimal? LastUnitLandedCost { get; set; }
        /// <summary>
        /// The navigation collections are virtual, so EF Core can substitute lazy-loading proxies
        /// when those are enabled. None is initialised in this class, so each stays null on a newly
        /// created instance until it is loaded or assigned.
        /// </summary>
        public virtual ICollection<StockHistoricalStock> StockHistoricalStocks { get; set; }
        /// <summary>
        /// A full StockItem navigation sits alongside StockItemMinimal. Only StockItemMinimal feeds
        /// the formatting, so loading StockItem alone leaves every formatted value on its fallback
        /// settings.
        /// </summary>
        public virtual StockItem StockItem { get; set; }
        public virtual ICollection<StockGRNLine> StockGRNLines { get; set; }
        public virtual ICollection<StockTransaction> StockTransactions { get; set; }
        /// <summary>
        /// Purchase account, stocktake profile and warehouse are single-valued navigations. They
        /// are not read by any computed property in this class.
        /// </summary>
        public virtual PurchaseAccount PurchaseAccount { get; set; }
        public virtual StockTakeProfile StockTakeProfile { get; set; }
        public virtual StockWarehouse StockWarehouse { get; set; }
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }
        /// <summary>
        /// Purchase order lines, model order lines, costing details and bill-of-materials work
        /// orders hang off this stock-per-warehouse row as collections.
        /// </summary>
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }
        public virtual ICollection<BOMWorkOrder> BOMWorkOrders { get; set; }

        /// <summary>
        /// Unmapped, so it has no column. It simply returns StockReference and follows any change
        /// to that key part.
        /// </summary>
        [NotMapped]
        public string ConversionSource => StockReference;

        /// <summary>
        /// An unmapped alias for the StockItemMinimal navigation, so EF Core does not treat it as a
        /// second relationship.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget
        {
            get
            {
                // Reading goes straight to the navigation, so the result is null whenever
                // StockItemMinimal has not been loaded or assigned.
                return this.StockItemMinimal;
            }
            set
            {
                // Writing replaces the navigation itself. Every formatted quantity and cost then
                // takes its profile settings from the newly assigned item.
                this.StockItemMinimal = value;
            }
        }
        /// <summary>
        /// The single source of all formatting settings. When it, or its StockProfileMinimal, is
        /// null in memory, quantities fall back to "D", 1 and 2, and costs fall back to an empty
        /// code, 1 and 2. In queries, Projectables expands the same navigation chain into the
        /// expression instead.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }

}
