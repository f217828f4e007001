/*
 * Maps one row of the litran table to an entity. Raw stored amounts and quantities live in the
 * properties ending in _INNER, and a computed property of the same name passes each raw value to
 * OperaServiceHelper along with settings read from the linked StockItemMinimal and its
 * StockProfileMinimal. Quantity properties return strings from PgfnFormatQty, and money properties
 * return decimals from PgfnFormatVal. Each computed property is marked Projectable, so its getter
 * body can also be turned into a query expression. In memory, the navigation chain must be loaded
 * for the profile settings to take effect; whenever a link in it is null, the getters use fixed
 * defaults.
 */
using EntityFrameworkCore.Projectables;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The key is declared twice over the same member, by the class-level PrimaryKey attribute and
    /// by Key on RecordId, so the two must be kept in step if the key ever changes.
    /// </summary>
    [Table("litran")]
    [PrimaryKey(nameof(RecordId))]
    public class EditionTransaction
    {
        /// <summary>
        /// A single Int32 key like this one is treated by EF Core convention as generated by the
        /// database on insert, unless that is configured otherwise elsewhere.
        /// </summary>
        [Column("id")][Display(Name ="RecordId")][Key]public virtual System.Int32 RecordId { get; set; }
        [Column("datecreated")][Display(Name ="RecordCreationDate")]public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")][Display(Name ="RecordLastModifiedDate")]public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state")][Display(Name ="RecordStatus")]public virtual System.Int16 RecordStatus { get; set; }
        [Column("lt_doc")][Display(Name ="DocumentNumber")]public virtual System.String DocumentNumber { get; set; }
        [Column("lt_stock")][Display(Name ="StockReference")]public virtual System.String StockReference { get; set; }
        [Column("lt_desc")][Display(Name ="Description")]public virtual System.String Description { get; set; }
        [Column("lt_anal")][Display(Name ="AnalysisCode")]public virtual System.String AnalysisCode { get; set; }
        /// <summary>
        /// Raw stored quantity from lt_quan, mapped with precision 12 and scale 0. Its Display name
        /// is LineQuantity, the same label the formatted string property below carries, so both
        /// show under one name.
        /// </summary>
        [Column("lt_quan")][Display(Name="LineQuantity")][Precision(12,0)]public virtual System.Decimal LineQuantity_INNER { get; set; }
        /// <summary>
        /// With NullConditionalRewriteSupport.Rewrite, the ?. chains in this getter are expanded
        /// into explicit null checks when the body is translated into a query, because expression
        /// trees cannot contain the ?. operator. The getter returns a string, so callers cannot do
        /// arithmetic on it; use LineQuantity_INNER for that.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual string LineQuantity
        {
            get
            {
                var s=LineQuantity_INNER;
                // Flag taken from the stock profile and handed to PgfnFormatQty. It falls back to
                // "D" when the stock item, its profile or the value itself is null.
                var by=this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor??"D";
                // Factor from the profile, passed as the helper's third argument; it defaults to 1
                // when any link or the value is missing.
                var @is=this.StockItemMinimal?.StockProfileMinimal?.Factor??1;
                // Quantity decimal places default to 2. The money properties below read
                // PDecimalPlaces instead, and their default is 1.
                var d=this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces??2;
                // For example, with no StockItemMinimal loaded, a raw 5 becomes PgfnFormatQty(5,
                // "D", 1, 2). The exact text produced is decided inside the helper.
                return OperaServiceHelper.PgfnFormatQty(s,by,@is,d);
            }
        }
        /// <summary>
        /// Raw unit price from lt_price, mapped with precision 12 and scale 0, the same as every
        /// other _INNER column.
        /// </summary>
        [Column("lt_price")][Display(Name="ItemPrice")][Precision(12,0)]public virtual System.Decimal ItemPrice_INNER { get; set; }
        /// <summary>
        /// The money pattern differs from the quantity pattern. It passes the profile code rather
        /// than a flag and factor, and it returns a decimal from PgfnFormatVal instead of a string.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal ItemPrice
        {
            get
            {
                var s=ItemPrice_INNER;
                // Profile code, which becomes an empty string when the stock item, its profile or
                // the code is null.
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                // Price decimal places, 1 when missing, which is lower than the quantity default
                // of 2.
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                // The trailing 2 is a fixed argument that every money property in this class
                // passes. For example, with no stock item loaded, a raw 1250 becomes
                // PgfnFormatVal(1250, "", 1, 2).
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        /// <summary>
        /// Unlike the amount columns, Discount is read as stored, as a nullable decimal with no
        /// helper call, so null comes through unchanged.
        /// </summary>
        [Column("lt_disc")][Display(Name ="Discount")]public virtual System.Decimal? Discount { get; set; }
        [Column("lt_vat")][Display(Name ="VatCode")]public virtual System.String VatCode { get; set; }
        /// <summary>
        /// Raw line value from lt_lineval, which feeds the LineValue property below.
        /// </summary>
        [Column("lt_lineval")][Display(Name="LineValue")][Precision(12,0)]public virtual System.Decimal LineValue_INNER { get; set; }
        /// <summary>
        /// Same lookup and defaults as ItemPrice: the profile code or "", PDecimalPlaces or 1, and
        /// a fixed 2.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal LineValue
        {
            get
            {
                var s=LineValue_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        /// <summary>
        /// Nullable boolean, so null, false and true are three distinct stored states.
        /// </summary>
        [Column("lt_sdisc")][Display(Name ="SettlementDiscount")]public virtual System.Boolean? SettlementDiscount { get; set; }
        [Column("lt_odisc")][Display(Name ="OverallDiscount")]public virtual System.Boolean? OverallDiscount { get; set; }
        [Column("lt_status")][Display(Name ="Status")]public virtual System.String Status { get; set; }
        [Column("lt_date")][Display(Name ="Date")]public virtual System.DateTime? Date { get; set; }
        [Column("lt_recno")][Display(Name ="RecordNumber")]public virtual System.Decimal? RecordNumber { get; set; }
        /// <summary>
        /// Raw goods value comes from the lt_exvat column, not a column named after goods.
        /// </summary>
        [Column("lt_exvat")][Display(Name="GoodsValue")][Precision(12,0)]public virtual System.Decimal GoodsValue_INNER { get; set; }
        /// <summary>
        /// Formatted through PgfnFormatVal with the same profile code, decimal places and fixed 2
        /// as the other money properties.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal GoodsValue
        {
            get
            {
                var s=GoodsValue_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        /// <summary>
        /// Raw discount amount from lt_discval, separate from the unformatted Discount column
        /// above.
        /// </summary>
        [Column("lt_discval")][Display(Name="DiscountAmount")][Precision(12,0)]public virtual System.Decimal DiscountAmount_INNER { get; set; }
        /// <summary>
        /// Same money formatting. If the stock item is absent, the call receives "" and 1 for the
        /// profile arguments.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal DiscountAmount
        {
            get
            {
                var s=DiscountAmount_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        /// <summary>
        /// Raw value from lt_sett1; its pair from lt_sett2 follows and is formatted in the same
        /// way.
        /// </summary>
        [Column("lt_sett1")][Display(Name="Settlement1Discount")][Precision(12,0)]public virtual System.Decimal Settlement1Discount_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal Settlement1Discount
        {
            get
            {
                var s=Settlement1Discount_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        /// <summary>
        /// Raw value from lt_sett2, formatted through PgfnFormatVal below.
        /// </summary>
        [Column("lt_sett2")][Display(Name="Settlement2Discount")][Precision(12,0)]public virtual System.Decimal Settlement2Discount_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal Settlement2Discount
        {
            get
            {
                var s=Settlement2Discount_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        /// <summary>
        /// Raw value from lt_overall, which is distinct from the OverallDiscount boolean mapped
        /// from lt_odisc.
        /// </summary>
        [Column("lt_overall")][Display(Name="OverallDiscountAmount")][Precision(12,0)]public virtual System.Decimal OverallDiscountAmount_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal OverallDiscountAmount
        {
            get
            {
                var s=OverallDiscountAmount_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        /// <summary>
        /// Raw VAT amount from lt_vatval.
        /// </summary>
        [Column("lt_vatval")][Display(Name="VatAmount")][Precision(12,0)]public virtual System.Decimal VatAmount_INNER { get; set; }
        /// <summary>
        /// Formatted with the stock profile's settings, not with the VAT columns' own data.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal VatAmount
        {
            get
            {
                var s=VatAmount_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        /// <summary>
        /// VatRate is read as stored and never passed to PgfnFormatVal, unlike VatAmount.
        /// </summary>
        [Column("lt_vatpct")][Display(Name ="VatRate")]public virtual System.Decimal? VatRate { get; set; }
        [Column("lt_memo")][Display(Name ="Memo")]public virtual System.String Memo { get; set; }
        /// <summary>
        /// Raw cost from lt_cost, mapped with precision 12 and scale 0.
        /// </summary>
        [Column("lt_cost")][Display(Name="CostPrice")][Precision(12,0)]public virtual System.Decimal CostPrice_INNER { get; set; }
        /// <summary>
        /// Formatted like the other money values. Any change to the defaults has to be repeated in
        /// each of these getters, because none of them share code.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal CostPrice
        {
            get
            {
                var s=CostPrice_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode??"";
                var d=this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces??1;
                return OperaServiceHelper.PgfnFormatVal(s,by,d,2);
            }
        }
        [Column("lt_priorty")][Display(Name ="Priority")]public virtual System.Decimal? Priority { get; set; }
        [Column("lt_due")][Display(Name ="DueDate")]public virtual System.DateTime? DueDate { get; set; }
        /// <summary>
        /// Raw allocated quantity from lt_qtyallc.
        /// </summary>
        [Column("lt_qtyallc")][Display(Name="QuantityAlloc")][Precision(12,0)]public virtual System.Decimal QuantityAlloc_INNER { get; set; }
        /// <summary>
        /// Formatted like LineQuantity, with the flag or "D", the factor or 1, and the decimal
        /// places or 2; the result is a string.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual string QuantityAlloc
        {
            get
            {
                var s=QuantityAlloc_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor??"D";
                var @is=this.StockItemMinimal?.StockProfileMinimal?.Factor??1;
                var d=this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces??2;
                return OperaServiceHelper.PgfnFormatQty(s,by,@is,d);
            }
        }
        [Column("lt_dteallc")][Display(Name ="DateAllocated")]public virtual System.DateTime? DateAllocated { get; set; }
        /// <summary>
        /// Raw picked quantity from lt_qtypick, formatted below the same way.
        /// </summary>
        [Column("lt_qtypick")][Display(Name="QuantityPickedSop")][Precision(12,0)]public virtual System.Decimal QuantityPickedSop_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual string QuantityPickedSop
        {
            get
            {
                var s=QuantityPickedSop_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor??"D";
                var @is=this.StockItemMinimal?.StockProfileMinimal?.Factor??1;
                var d=this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces??2;
                return OperaServiceHelper.PgfnFormatQty(s,by,@is,d);
            }
        }
        [Column("lt_dtepick")][Display(Name ="DatePickedSop")]public virtual System.DateTime? DatePickedSop { get; set; }
        /// <summary>
        /// Raw delivered quantity from lt_qtydelv.
        /// </summary>
        [Column("lt_qtydelv")][Display(Name="QuantityDelivrd")][Precision(12,0)]public virtual System.Decimal QuantityDelivrd_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual string QuantityDelivrd
        {
            get
            {
                var s=QuantityDelivrd_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor??"D";
                var @is=this.StockItemMinimal?.StockProfileMinimal?.Factor??1;
                var d=this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces??2;
                return OperaServiceHelper.PgfnFormatQty(s,by,@is,d);
            }
        }
        [Column("lt_dtedelv")][Display(Name ="DateDelivered")]public virtual System.DateTime? DateDelivered { get; set; }
        [Column("lt_numdelv")][Display(Name ="DeliveryNote")]public virtual System.String DeliveryNote { get; set; }
        /// <summary>
        /// Raw invoiced quantity from lt_qtyinv.
        /// </summary>
        [Column("lt_qtyinv")][Display(Name="QuantityInvcd")][Precision(12,0)]public virtual System.Decimal QuantityInvcd_INNER { get; set; }
        /// <summary>
        /// The last of the string quantity properties. All of them call PgfnFormatQty with
        /// identical arguments apart from the raw value.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual string QuantityInvcd
        {
            get
            {
                var s=QuantityInvcd_INNER;
                var by=this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor??"D";
                var @is=this.StockItemMinimal?.StockProfileMinimal?.Factor??1;
                var d=this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces??2;
                return OperaServiceHelper.PgfnFormatQty(s,by,@is,d);
            }
        }
        [Column("lt_dteinv")][Display(Name ="DateInvoiced")]public virtual System.DateTime? DateInvoiced { get; set; }
        [Column("lt_numinv")][Display(Name ="InvoiceNumber")]public virtual System.String InvoiceNumber { get; set; }
        [Column("lt_exdate")][Display(Name ="ExtraDate")]public virtual System.DateTime? ExtraDate { get; set; }
        [Column("lt_exref")][Display(Name ="ExtraReference")]public virtual System.String ExtraReference { get; set; }
        [Column("lt_fcurr")][Display(Name ="CurrencyCode")]public virtual System.String CurrencyCode { get; set; }
        /// <summary>
        /// None of the computed getters read ForeignRate, ForeignDecimalPlaces or CurrencyCode;
        /// they use only the stock profile's settings.
        /// </summary>
        [Column("lt_fcrate")][Display(Name ="ForeignRate")]public virtual System.Decimal? ForeignRate { get; set; }
        [Column("lt_fcdec")][Display(Name ="ForeignDecimalPlaces")]public virtual System.Decimal? ForeignDecimalPlaces { get; set; }
        [Column("lt_mark")][Display(Name ="Mark")]public virtual System.String Mark { get; set; }
        [Column("lt_delt")][Display(Name ="DeliveryTerms")]public virtual System.String DeliveryTerms { get; set; }
        [Column("lt_ntrn")][Display(Name ="NatureOfTransaction")]public virtual System.String NatureOfTransaction { get; set; }
        [Column("lt_mtrn")][Display(Name ="ModeOfTransport")]public virtual System.String ModeOfTransport { get; set; }
        [Column("lt_comcode")][Display(Name ="CommodityCode")]public virtual System.String CommodityCode { get; set; }
        [Column("lt_supunit")][Display(Name ="SuppUnits")]public virtual System.Decimal? SuppUnits { get; set; }
        [Column("lt_cntorig")][Display(Name ="OriginCountryCode")]public virtual System.String OriginCountryCode { get; set; }
        [Column("lt_ntmass")][Display(Name ="NetMassPerUnit")]public virtual System.Decimal? NetMassPerUnit { get; set; }
        [Column("lt_vattyp")][Display(Name ="VatCodeType")]public virtual System.String VatCodeType { get; set; }
        /// <summary>
        /// Nullable boolean read as stored, with no helper involved.
        /// </summary>
        [Column("lt_fcmult")][Display(Name ="ForeignMultiply")]public virtual System.Boolean? ForeignMultiply { get; set; }
        [Column("lt_jcstdoc")][Display(Name ="JobNumber")]public virtual System.String JobNumber { get; set; }
        [Column("lt_jphase")][Display(Name ="Phase")]public virtual System.String Phase { get; set; }
        [Column("lt_jccode")][Display(Name ="CostCode")]public virtual System.String CostCode { get; set; }
        [Column("lt_jline")][Display(Name ="JobLineNumber")]public virtual System.String JobLineNumber { get; set; }
        [Column("lt_btchser")][Display(Name ="BatchSerialNos")]public virtual System.String BatchSerialNos { get; set; }
        [Column("lt_fromjc")][Display(Name ="FromCosting")]public virtual System.Boolean? FromCosting { get; set; }
        /// <summary>
        /// QuantityOver and OriginalQuantity are raw nullable decimals that skip PgfnFormatQty,
        /// unlike the other quantity columns.
        /// </summary>
        [Column("lt_qtyover")][Display(Name ="QuantityOver")]public virtual System.Decimal? QuantityOver { get; set; }
        [Column("lt_qtyorig")][Display(Name ="OriginalQuantity")]public virtual System.Decimal? OriginalQuantity { get; set; }
        [Column("lt_unique")][Display(Name ="UniqueReference")]public virtual System.String UniqueReference { get; set; }
        [Column("lt_massut")][Display(Name ="NetMassEqualsMultiply")]public virtual System.Boolean? NetMassEqualsMultiply { get; set; }
        [Column("lt_cwcode")][Display(Name ="LineWarehouseReference")]public virtual System.String LineWarehouseReference { get; set; }
        /// <summary>
        /// The only mapped column here whose name does not start with lt_; it is mapped as it
        /// stands.
        /// </summary>
        [Column("it_pjcode")][Display(Name ="JobCostingCodePop")]public virtual System.String JobCostingCodePop { get; set; }
        /// <summary>
        /// This navigation is the only source of the profile settings used by every computed
        /// property. When it is null in memory, quantities fall back to "D", 1 and 2, and money
        /// values fall back to "" and 1.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }
}
