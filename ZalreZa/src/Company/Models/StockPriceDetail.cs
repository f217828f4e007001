/*
 * Maps one row of the cdetl table to an EF Core entity that holds a stock item's prices within a
 * price group. These include regular, sale and next selling prices, each repeated for ten quantity
 * breaks, along with sale dates, discount flags and currency fields. Each price appears twice: a
 * settable _INNER property bound to a decimal(12,0) column, and a read-only projectable property
 * that passes that raw value to OperaServiceHelper.PgfnFormatVal. All 33 derived prices share one
 * input, ForeignUnitDecimal, so a change to that column changes how every price on the row is
 * computed. Two navigations tie the row to its price list and stock item.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The table name and the key are both declared here, and the PrimaryKey attribute names the
    /// same property that carries [Key], so the entity has a single-column key. If one of them is
    /// changed, the other must be changed to match.
    /// </summary>
    [Table("cdetl")]
    [PrimaryKey(nameof(RecordId))]
    public class StockPriceDetail
    {
        /// <summary>
        /// RecordId is the only key column, so EF Core tracks and updates rows by this value alone.
        /// Two instances with the same RecordId in one context count as the same entity.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// These two audit timestamps are non-nullable DateTime, so a NULL in either column cannot
        /// be loaded into this entity.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Kept as a raw short with no enum or range attached, so any value the column holds passes
        /// through unchanged.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// The non-nullable price group code and stock reference are initialised with null! only to
        /// satisfy nullable analysis. They hold real values only after EF Core loads a row or a
        /// caller sets them.
        /// </summary>
        [Column("cd_code")]
        [Display(Name = "PriceGroupCode")]
        public virtual string PriceGroupCode { get; set; } = null!;

        [Column("cd_ref")]
        [Display(Name = "StockReference")]
        public virtual string StockReference { get; set; } = null!;

        /// <summary>
        /// Nullable, unlike the code and reference above, so an empty description in the database
        /// arrives as null rather than failing to load.
        /// </summary>
        [Column("cd_desc")]
        [Display(Name = "Description")]
        public virtual string? Description { get; set; }

        /// <summary>
        /// Raw stored value. Precision(12, 0) maps the column as a decimal with 12 digits and no
        /// fractional digits, so only whole numbers survive a save. The readable price comes from
        /// the projectable SellingPrice below, not from this property.
        /// </summary>
        [Column("cd_sell")]
        [Display(Name = "SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal SellingPrice_INNER { get; set; }

        /// <summary>
        /// Derived price: the raw value, the literal "y", ForeignUnitDecimal (or 0 when null) and 2
        /// are handed to PgfnFormatVal, and the result depends entirely on that helper. For
        /// example, with SellingPrice_INNER = 1250 and ForeignUnitDecimal null, the call receives
        /// (1250, "y", 0, 2). With ForeignUnitDecimal = 3 it receives (1250, "y", 3, 2).
        /// [Projectable] lets this body be expanded into a LINQ query so it can be translated to
        /// SQL.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal SellingPrice => OperaServiceHelper.PgfnFormatVal(this.SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// Both sale dates are nullable, so a row can carry an open-ended sale or no sale period at
        /// all. Nothing in this class checks that the start date comes before the end date.
        /// </summary>
        [Column("cd_sdate1")]
        [Display(Name = "StartSaleDate")]
        public virtual DateTime? StartSaleDate { get; set; }

        [Column("cd_sdate2")]
        [Display(Name = "EndSaleDate")]
        public virtual DateTime? EndSaleDate { get; set; }

        /// <summary>
        /// Same storage rule as SellingPrice_INNER: a whole-number decimal(12,0) raw value whose
        /// readable form is the projectable SalePrice.
        /// </summary>
        [Column("cd_ssell")]
        [Display(Name = "SalePrice")]
        [Precision(12, 0)]
        public virtual decimal SalePrice_INNER { get; set; }

        /// <summary>
        /// Built the same way as SellingPrice, so both figures pass through the same decimal-places
        /// argument and remain comparable.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal SalePrice => OperaServiceHelper.PgfnFormatVal(this.SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// Raw stored next selling price, with the same whole-number column mapping as the other
        /// _INNER prices.
        /// </summary>
        [Column("cd_nsell")]
        [Display(Name = "NextSellingPrice")]
        [Precision(12, 0)]
        public virtual decimal NextSellingPrice_INNER { get; set; }

        /// <summary>
        /// Uses the same argument pattern as the other derived prices. A query filtering on
        /// NextSellingPrice is expanded into a PgfnFormatVal call over NextSellingPrice_INNER and
        /// ForeignUnitDecimal.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal NextSellingPrice => OperaServiceHelper.PgfnFormatVal(this.NextSellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// Nullable date kept next to NextSellingPrice. This class never compares it with the
        /// current date, so picking between the current and next price is left to whoever reads
        /// both.
        /// </summary>
        [Column("cd_ndate")]
        [Display(Name = "NextSpDate")]
        public virtual DateTime? NextSpDate { get; set; }

        /// <summary>
        /// The three discount flags are nullable bool, so each has three states: true, false and
        /// null. Callers that test them must decide how to treat null.
        /// </summary>
        [Column("cd_sett")]
        [Display(Name = "SettlementDiscount")]
        public virtual bool? SettlementDiscount { get; set; }

        [Column("cd_line")]
        [Display(Name = "LineDiscount")]
        public virtual bool? LineDiscount { get; set; }

        [Column("cd_over")]
        [Display(Name = "OverallDiscount")]
        public virtual bool? OverallDiscount { get; set; }

        /// <summary>
        /// Quantity breaks 1 to 10 are nullable decimals in cd_quan1 to cd_quan10. By their
        /// numbering, each one lines up with the SellingPrice, SalePrice and NextPrice properties
        /// of the same number further down. No ordering between breaks is enforced here.
        /// </summary>
        [Column("cd_quan1")]
        [Display(Name = "QuantityBreak1")]
        public virtual decimal? QuantityBreak1 { get; set; }

        [Column("cd_quan2")]
        [Display(Name = "QuantityBreak2")]
        public virtual decimal? QuantityBreak2 { get; set; }

        [Column("cd_quan3")]
        [Display(Name = "QuantityBreak3")]
        public virtual decimal? QuantityBreak3 { get; set; }

        [Column("cd_quan4")]
        [Display(Name = "QuantityBreak4")]
        public virtual decimal? QuantityBreak4 { get; set; }

        [Column("cd_quan5")]
        [Display(Name = "QuantityBreak5")]
        public virtual decimal? QuantityBreak5 { get; set; }

        [Column("cd_quan6")]
        [Display(Name = "QuantityBreak6")]
        public virtual decimal? QuantityBreak6 { get; set; }

        [Column("cd_quan7")]
        [Display(Name = "QuantityBreak7")]
        public virtual decimal? QuantityBreak7 { get; set; }

        [Column("cd_quan8")]
        [Display(Name = "QuantityBreak8")]
        public virtual decimal? QuantityBreak8 { get; set; }

        [Column("cd_quan9")]
        [Display(Name = "QuantityBreak9")]
        public virtual decimal? QuantityBreak9 { get; set; }

        [Column("cd_quan10")]
        [Display(Name = "QuantityBreak10")]
        public virtual decimal? QuantityBreak10 { get; set; }

        /// <summary>
        /// Raw price for break 1. Like every _INNER price it is non-nullable, so the cd_sell1
        /// column must hold a value on every row this entity loads.
        /// </summary>
        [Column("cd_sell1")]
        [Display(Name = "QuantityBreak1SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak1SellingPrice_INNER { get; set; }

        /// <summary>
        /// The ForeignUnitDecimal ?? 0 fallback means a row with no foreign unit decimal still
        /// produces a price here instead of passing null into the helper.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak1SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak1SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_sell2")]
        [Display(Name = "QuantityBreak2SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak2SellingPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak2SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak2SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_sell3")]
        [Display(Name = "QuantityBreak3SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak3SellingPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak3SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak3SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_sell4")]
        [Display(Name = "QuantityBreak4SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak4SellingPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak4SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak4SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_sell5")]
        [Display(Name = "QuantityBreak5SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak5SellingPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak5SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak5SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_sell6")]
        [Display(Name = "QuantityBreak6SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak6SellingPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak6SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak6SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_sell7")]
        [Display(Name = "QuantityBreak7SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak7SellingPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak7SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak7SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_sell8")]
        [Display(Name = "QuantityBreak8SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak8SellingPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak8SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak8SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_sell9")]
        [Display(Name = "QuantityBreak9SellingPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak9SellingPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak9SellingPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak9SellingPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// The property name here is QuantityBreak10SellingPric. Code that refers to this price,
        /// including OData or query field names, has to use that exact spelling.
        /// </summary>
        [Column("cd_sell10")]
        [Display(Name = "QuantityBreak10SellingPric")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak10SellingPric_INNER { get; set; }

        /// <summary>
        /// The derived property keeps the same spelling as its raw counterpart and is computed the
        /// same way as breaks 1 to 9.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak10SellingPric => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak10SellingPric_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// Sale prices for breaks 1 to 10 come from cd_ssell1 to cd_ssell10 and use the same
        /// whole-number storage as the regular break prices.
        /// </summary>
        [Column("cd_ssell1")]
        [Display(Name = "QuantityBreak1SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak1SalePrice_INNER { get; set; }

        /// <summary>
        /// Each derived break sale price repeats the PgfnFormatVal call with only the raw input
        /// changed, so all 33 derived prices on a row share one ForeignUnitDecimal value.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak1SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak1SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_ssell2")]
        [Display(Name = "QuantityBreak2SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak2SalePrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak2SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak2SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_ssell3")]
        [Display(Name = "QuantityBreak3SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak3SalePrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak3SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak3SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_ssell4")]
        [Display(Name = "QuantityBreak4SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak4SalePrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak4SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak4SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_ssell5")]
        [Display(Name = "QuantityBreak5SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak5SalePrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak5SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak5SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_ssell6")]
        [Display(Name = "QuantityBreak6SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak6SalePrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak6SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak6SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_ssell7")]
        [Display(Name = "QuantityBreak7SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak7SalePrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak7SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak7SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_ssell8")]
        [Display(Name = "QuantityBreak8SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak8SalePrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak8SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak8SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_ssell9")]
        [Display(Name = "QuantityBreak9SalePrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak9SalePrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak9SalePrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak9SalePrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// The break-10 sale price is named QuantityBreak10SalePric, and its derived counterpart
        /// has the same spelling. References must match it exactly.
        /// </summary>
        [Column("cd_ssell10")]
        [Display(Name = "QuantityBreak10SalePric")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak10SalePric_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak10SalePric => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak10SalePric_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// Next prices for breaks 1 to 10 come from cd_nsell1 to cd_nsell10. They follow the same
        /// raw-plus-projectable pattern as the regular and sale break prices.
        /// </summary>
        [Column("cd_nsell1")]
        [Display(Name = "QuantityBreak1NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak1NextPrice_INNER { get; set; }

        /// <summary>
        /// Given the same ForeignUnitDecimal, break 1's next price goes through exactly the same
        /// transformation as its current price.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak1NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak1NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_nsell2")]
        [Display(Name = "QuantityBreak2NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak2NextPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak2NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak2NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_nsell3")]
        [Display(Name = "QuantityBreak3NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak3NextPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak3NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak3NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_nsell4")]
        [Display(Name = "QuantityBreak4NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak4NextPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak4NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak4NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_nsell5")]
        [Display(Name = "QuantityBreak5NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak5NextPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak5NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak5NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_nsell6")]
        [Display(Name = "QuantityBreak6NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak6NextPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak6NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak6NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_nsell7")]
        [Display(Name = "QuantityBreak7NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak7NextPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak7NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak7NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_nsell8")]
        [Display(Name = "QuantityBreak8NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak8NextPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak8NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak8NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        [Column("cd_nsell9")]
        [Display(Name = "QuantityBreak9NextPrice")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak9NextPrice_INNER { get; set; }

        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak9NextPrice => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak9NextPrice_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// The break-10 next price is named QuantityBreak10NextPric, and this spelling carries
        /// through to the derived property below.
        /// </summary>
        [Column("cd_nsell10")]
        [Display(Name = "QuantityBreak10NextPric")]
        [Precision(12, 0)]
        public virtual decimal QuantityBreak10NextPric_INNER { get; set; }

        /// <summary>
        /// This is the last of the 33 derived prices. A new price column would need both a raw
        /// _INNER property and a matching projectable property to be exposed the same way.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal QuantityBreak10NextPric => OperaServiceHelper.PgfnFormatVal(this.QuantityBreak10NextPric_INNER, "y", this.ForeignUnitDecimal ?? 0, 2);

        /// <summary>
        /// Status is held as free text. Its readable form is the separate StatusDisplayText column
        /// below, and nothing in this class computes one from the other.
        /// </summary>
        [Column("cd_status")]
        [Display(Name = "Status")]
        public virtual string? Status { get; set; }

        /// <summary>
        /// Mapped to its own column name like any stored field, so its value is whatever the
        /// database returns for that column. The property setter does not recompute it from Status.
        /// </summary>
        [Column("_Calculation_enumdisplay_cdetl_StatusDisplayText")]
        [Display(Name = "StatusDisplayText")]
        public virtual string? StatusDisplayText { get; set; }

        /// <summary>
        /// Optional currency code for the row. It is not passed into the derived prices; only
        /// ForeignUnitDecimal is.
        /// </summary>
        [Column("cd_curr")]
        [Display(Name = "CurrencyCode")]
        public virtual string? CurrencyCode { get; set; }

        /// <summary>
        /// Feeds the third argument of every derived price. When null, each of those calls receives
        /// 0 instead, so null and 0 give identical derived prices.
        /// </summary>
        [Column("cd_fundec")]
        [Display(Name = "ForeignUnitDecimal")]
        public virtual decimal? ForeignUnitDecimal { get; set; }

        /// <summary>
        /// The date and time of the last change are stored separately: the date as a nullable
        /// DateTime and the time as a string. Combining them means parsing TimeCreatedUpdated,
        /// whose format this class does not constrain.
        /// </summary>
        [Column("cd_date")]
        [Display(Name = "DateCreatedUpdated")]
        public virtual DateTime? DateCreatedUpdated { get; set; }

        [Column("cd_time")]
        [Display(Name = "TimeCreatedUpdated")]
        public virtual string? TimeCreatedUpdated { get; set; }

        /// <summary>
        /// Optional price group code alongside PriceGroupCode. This class does not relate the two.
        /// </summary>
        [Column("cd_oldpl")]
        [Display(Name = "OldPriceGroupCode")]
        public virtual string? OldPriceGroupCode { get; set; }

        /// <summary>
        /// Two optional flags that, like the discount flags, can be true, false or null.
        /// </summary>
        [Column("cd_descovr")]
        [Display(Name = "DescriptionOverride")]
        public virtual bool? DescriptionOverride { get; set; }

        [Column("cd_descuds")]
        [Display(Name = "DescriptionRunByUds")]
        public virtual bool? DescriptionRunByUds { get; set; }

        /// <summary>
        /// Required navigation to the price list, marked null! like the string codes above. It
        /// stays null until EF Core loads it, through Include or, because the property is virtual,
        /// lazy-loading proxies if the context has them enabled.
        /// </summary>
        public virtual StockPriceList StockPriceList { get; set; } = null!;

        /// <summary>
        /// Required navigation to the stock item, with the same loading rules as StockPriceList.
        /// Reading it on an entity that was loaded without it gives null despite the non-nullable
        /// type.
        /// </summary>
        public virtual StockItem StockItem { get; set; } = null!;
    }
}
