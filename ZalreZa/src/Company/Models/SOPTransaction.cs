/*
 * Maps one row of the itran table to an Entity Framework Core entity. Most columns map straight to
 * properties. Each quantity and money column is instead stored in a raw property ending in _INNER
 * and paired with a projectable property. That property passes the raw number to
 * OperaServiceHelper together with settings read from StockItemMinimal.StockProfileMinimal. Those
 * formatted values therefore depend on StockItemMinimal being set, either by a query that inlines
 * the projection or by assigning ConversionTarget, and fixed fallbacks apply when the chain is
 * null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using Microsoft.OData.ModelBuilder;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ZalreZa.Helpers;


namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Sales Order Processing: Order Line
    /// </summary>
    [Table("itran")]
    [PrimaryKey(nameof(RecordId))]
    public class SOPTransaction : ZalreZa.OData.Company.Context.IUserStockItemMinimal
    {
        
        /// <summary>
        /// RecordId is the only key: both Key and the class-level PrimaryKey name it, so identity
        /// comes from the id column alone. DocumentNumber and LineNo take no part in it.
        /// </summary>
        [Column("id")]
        [Display(Name = nameof(RecordId))]
        [Key()]
        public virtual Int32 RecordId { get; set; }

        /// <summary>
        /// The creation and modification stamps are non-nullable DateTime, unlike most dates on
        /// this row, so a loaded entity always holds a value for them.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = nameof(RecordCreationDate))]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = nameof(RecordLastModifiedDate))]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Numeric record state held as a 16-bit integer. It is separate from the text Status
        /// column further down, and this class derives neither one from the other.
        /// </summary>
        [Column("state")]
        [Display(Name = nameof(RecordStatus))]
        public virtual Int16 RecordStatus { get; set; }

        [Column("it_doc")]
        [Display(Name = nameof(DocumentNumber))]
        public virtual String DocumentNumber { get; set; }

        /// <summary>
        /// Stock code of the line. ConversionSource returns this same value, so changing it also
        /// changes what the class exposes as its conversion source.
        /// </summary>
        [Column("it_stock")]
        [Display(Name = nameof(StockReference))]
        public virtual String StockReference { get; set; }

        [Column("it_desc")]
        [Display(Name = nameof(Description))]
        public virtual String Description { get; set; }

        [Column("it_anal")]
        [Display(Name = nameof(AnalysisCode))]
        public virtual String AnalysisCode { get; set; }
        /// <summary>
        /// Raw quantity as stored. Display Name is set to the formatted property's name rather than
        /// this one's, so display metadata shows this raw column as LineQuantity. Precision(12, 0)
        /// tells EF Core the column has 12 digits and scale 0.
        /// </summary>
        [Column("it_quan")]
        [Display(Name = nameof(LineQuantity))]
        [Precision(12, 0)]
        public virtual Decimal LineQuantity_INNER { get; set; }
        /// <summary>
        /// Computed, not mapped. Projectable lets EF Core inline this expression into queries, and
        /// the Rewrite option turns each ?. into an explicit null check that can be translated; on
        /// an entity already in memory it runs as ordinary C#. With no StockItemMinimal or
        /// StockProfileMinimal, every argument falls back, giving PgfnFormatQty(LineQuantity_INNER,
        /// "D", 1, 2). The ! operators only silence nullability warnings and change nothing at run
        /// time.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.String? LineQuantity => 
            OperaServiceHelper.PgfnFormatQty(LineQuantity_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor! ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor! ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces! ?? 2);

        /// <summary>
        /// Price and discount rate are nullable and returned exactly as stored; they have no _INNER
        /// pair and no formatting step.
        /// </summary>
        [Column("it_price")]
        [Display(Name = nameof(ItemPrice))]
        public virtual Nullable<Decimal> ItemPrice { get; set; }

        [Column("it_disc")]
        [Display(Name = nameof(Discount))]
        public virtual Nullable<Decimal> Discount { get; set; }

        [Column("it_vat")]
        [Display(Name = nameof(VatCode))]
        public virtual String VatCode { get; set; }
        /// <summary>
        /// Raw line value, split into raw and formatted parts the same way as LineQuantity, with
        /// its display name pointing at LineValue.
        /// </summary>
        [Column("it_lineval")]
        [Display(Name = nameof(LineValue))]
        [Precision(12, 0)]
        public virtual Decimal LineValue_INNER { get; set; }
        /// <summary>
        /// Money columns go through PgfnFormatVal and return Decimal rather than a string. The
        /// profile code and PDecimalPlaces are passed in, falling back to an empty code and 1 when
        /// the chain is null. The last argument is a fixed 2 for every value projection here, so a
        /// line read without StockItemMinimal computes PgfnFormatVal(LineValue_INNER, "", 1, 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal LineValue => 
            OperaServiceHelper.PgfnFormatVal(LineValue_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode! ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces! ?? 1, 2);

        /// <summary>
        /// The flag columns are nullable Boolean, so a database NULL stays null instead of reading
        /// as false.
        /// </summary>
        [Column("it_sdisc")]
        [Display(Name = nameof(SettlementDiscount))]
        public virtual Nullable<Boolean> SettlementDiscount { get; set; }

        [Column("it_odisc")]
        [Display(Name = nameof(OverallDiscount))]
        public virtual Nullable<Boolean> OverallDiscount { get; set; }

        /// <summary>
        /// Text status column. StatusDisplayText below is read from its own column and is not
        /// computed from this value anywhere in the class.
        /// </summary>
        [Column("it_status")]
        [Display(Name = nameof(Status))]
        public virtual String Status { get; set; }

        /// <summary>
        /// Mapped like any stored column, so EF Core expects a column with exactly this name in the
        /// query source; the entity does no translation of Status into display text itself.
        /// </summary>
        [Column("_Calculation_enumdisplay_itran_StatusDisplayText")]
        [Display(Name = nameof(StatusDisplayText))]
        public virtual String StatusDisplayText { get; set; }

        [Column("it_date")]
        [Display(Name = nameof(Date))]
        public virtual Nullable<DateTime> Date { get; set; }

        [Column("it_recno")]
        [Display(Name = nameof(RecordNumber))]
        public virtual Nullable<Decimal> RecordNumber { get; set; }
        /// <summary>
        /// From here down, the goods, discount, both settlement discounts, overall discount, VAT
        /// and cost columns each follow the LineValue pattern: a raw _INNER column with scale 0 and
        /// a Decimal projection through PgfnFormatVal.
        /// </summary>
        [Column("it_exvat")]
        [Display(Name = nameof(GoodsValue))]
        [Precision(12, 0)]
        public virtual Decimal GoodsValue_INNER { get; set; }
        /// <summary>
        /// Same call as LineValue apart from the raw input. A change to the fallbacks or to the
        /// fixed last argument must be repeated in all eight value projections to keep them
        /// consistent.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal GoodsValue => 
            OperaServiceHelper.PgfnFormatVal(GoodsValue_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode! ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces! ?? 1, 2);
        [Column("it_discval")]
        [Display(Name = nameof(DiscountAmount))]
        [Precision(12, 0)]
        public virtual Decimal DiscountAmount_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal DiscountAmount => 
            OperaServiceHelper.PgfnFormatVal(DiscountAmount_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode! ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces! ?? 1, 2);
        [Column("it_sett1")]
        [Display(Name = nameof(Settlement1Discount))]
        [Precision(12, 0)]
        public virtual Decimal Settlement1Discount_INNER { get; set; }
        /// <summary>
        /// Settlement1Discount and Settlement2Discount are formatted independently; neither is
        /// combined with DiscountAmount or with the other.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal Settlement1Discount => 
            OperaServiceHelper.PgfnFormatVal(Settlement1Discount_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode! ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces! ?? 1, 2);
        [Column("it_sett2")]
        [Display(Name = nameof(Settlement2Discount))]
        [Precision(12, 0)]
        public virtual Decimal Settlement2Discount_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal Settlement2Discount => 
            OperaServiceHelper.PgfnFormatVal(Settlement2Discount_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode! ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces! ?? 1, 2);
        [Column("it_overall")]
        [Display(Name = nameof(OverallDiscountAmount))]
        [Precision(12, 0)]
        public virtual Decimal OverallDiscountAmount_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal OverallDiscountAmount => 
            OperaServiceHelper.PgfnFormatVal(OverallDiscountAmount_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode! ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces! ?? 1, 2);
        [Column("it_vatval")]
        [Display(Name = nameof(VatAmount))]
        [Precision(12, 0)]
        public virtual Decimal VatAmount_INNER { get; set; }
        /// <summary>
        /// Formatted with the stock profile's settings only; VatRate and VatCode play no part and
        /// stay raw.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal VatAmount => 
            OperaServiceHelper.PgfnFormatVal(VatAmount_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode! ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces! ?? 1, 2);

        /// <summary>
        /// Raw nullable rate, not passed through any helper.
        /// </summary>
        [Column("it_vatpct")]
        [Display(Name = nameof(VatRate))]
        public virtual Nullable<Decimal> VatRate { get; set; }

        [Column("it_memo")]
        [Display(Name = nameof(Memo))]
        public virtual String Memo { get; set; }
        /// <summary>
        /// Cost is formatted with the same profile code and PDecimalPlaces as the sale values
        /// above, not with separate settings.
        /// </summary>
        [Column("it_cost")]
        [Display(Name = nameof(CostPrice))]
        [Precision(12, 0)]
        public virtual Decimal CostPrice_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal CostPrice => 
            OperaServiceHelper.PgfnFormatVal(CostPrice_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode! ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces! ?? 1, 2);

        [Column("it_priorty")]
        [Display(Name = nameof(Priority))]
        public virtual Nullable<Decimal> Priority { get; set; }

        [Column("it_due")]
        [Display(Name = nameof(DueDate))]
        public virtual Nullable<DateTime> DueDate { get; set; }
        /// <summary>
        /// The allocated, picked, delivered, invoiced and original quantities each follow the
        /// LineQuantity pattern: a raw _INNER column and a string? projection through PgfnFormatQty
        /// with the same fallbacks.
        /// </summary>
        [Column("it_qtyallc")]
        [Display(Name = nameof(QuantityAlloc))]
        [Precision(12, 0)]
        public virtual Decimal QuantityAlloc_INNER { get; set; }
        /// <summary>
        /// Returns string?, so a query that filters or sorts on it compares formatted text, not
        /// numbers; for numeric comparisons use QuantityAlloc_INNER.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.String? QuantityAlloc => 
            OperaServiceHelper.PgfnFormatQty(QuantityAlloc_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor! ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor! ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces! ?? 2);

        [Column("it_dteallc")]
        [Display(Name = nameof(DateAllocated))]
        public virtual Nullable<DateTime> DateAllocated { get; set; }
        [Column("it_qtypick")]
        [Display(Name = nameof(QuantityPickedSop))]
        [Precision(12, 0)]
        public virtual Decimal QuantityPickedSop_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.String? QuantityPickedSop => 
            OperaServiceHelper.PgfnFormatQty(QuantityPickedSop_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor! ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor! ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces! ?? 2);

        [Column("it_dtepick")]
        [Display(Name = nameof(DatePickedSop))]
        public virtual Nullable<DateTime> DatePickedSop { get; set; }
        [Column("it_qtydelv")]
        [Display(Name = nameof(QuantityDelivrd))]
        [Precision(12, 0)]
        public virtual Decimal QuantityDelivrd_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.String? QuantityDelivrd => 
            OperaServiceHelper.PgfnFormatQty(QuantityDelivrd_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor! ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor! ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces! ?? 2);

        [Column("it_dtedelv")]
        [Display(Name = nameof(DateDelivered))]
        public virtual Nullable<DateTime> DateDelivered { get; set; }

        [Column("it_numdelv")]
        [Display(Name = nameof(DeliveryNote))]
        public virtual String DeliveryNote { get; set; }
        [Column("it_qtyinv")]
        [Display(Name = nameof(QuantityInvcd))]
        [Precision(12, 0)]
        public virtual Decimal QuantityInvcd_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.String? QuantityInvcd => 
            OperaServiceHelper.PgfnFormatQty(QuantityInvcd_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor! ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor! ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces! ?? 2);

        [Column("it_dteinv")]
        [Display(Name = nameof(DateInvoiced))]
        public virtual Nullable<DateTime> DateInvoiced { get; set; }

        [Column("it_numinv")]
        [Display(Name = nameof(InvoiceNumber))]
        public virtual String InvoiceNumber { get; set; }

        [Column("it_exdate")]
        [Display(Name = nameof(ExtraDate))]
        public virtual Nullable<DateTime> ExtraDate { get; set; }

        [Column("it_exref")]
        [Display(Name = nameof(ExtraReference))]
        public virtual String ExtraReference { get; set; }

        /// <summary>
        /// The currency code, rate and decimal places below are stored on the line itself. None of
        /// the formatted money properties above reads them; those take decimal places only from the
        /// stock profile.
        /// </summary>
        [Column("it_fcurr")]
        [Display(Name = nameof(CurrencyCode))]
        public virtual String CurrencyCode { get; set; }

        [Column("it_fcrate")]
        [Display(Name = nameof(ForeignRate))]
        public virtual Nullable<Decimal> ForeignRate { get; set; }

        [Column("it_fcdec")]
        [Display(Name = nameof(ForeignDecimalPlaces))]
        public virtual Nullable<Decimal> ForeignDecimalPlaces { get; set; }

        [Column("it_mark")]
        [Display(Name = nameof(Mark))]
        public virtual String Mark { get; set; }

        [Column("it_delt")]
        [Display(Name = nameof(DeliveryTerms))]
        public virtual String DeliveryTerms { get; set; }

        [Column("it_ntrn")]
        [Display(Name = nameof(NatureOfTransaction))]
        public virtual String NatureOfTransaction { get; set; }

        [Column("it_mtrn")]
        [Display(Name = nameof(ModeOfTransport))]
        public virtual String ModeOfTransport { get; set; }

        [Column("it_comcode")]
        [Display(Name = nameof(CommodityCode))]
        public virtual String CommodityCode { get; set; }

        [Column("it_supunit")]
        [Display(Name = nameof(SuppUnits))]
        public virtual Nullable<Decimal> SuppUnits { get; set; }

        [Column("it_cntorig")]
        [Display(Name = nameof(OriginCountryCode))]
        public virtual String OriginCountryCode { get; set; }

        [Column("it_ntmass")]
        [Display(Name = nameof(NetMassPerUnit))]
        public virtual Nullable<Decimal> NetMassPerUnit { get; set; }

        [Column("it_vattyp")]
        [Display(Name = nameof(VatTypeCode))]
        public virtual String VatTypeCode { get; set; }

        [Column("it_fcmult")]
        [Display(Name = nameof(ForeignMultiply))]
        public virtual Nullable<Boolean> ForeignMultiply { get; set; }

        [Column("it_jcstdoc")]
        [Display(Name = nameof(JobNumber))]
        public virtual String JobNumber { get; set; }

        [Column("it_jphase")]
        [Display(Name = nameof(Phase))]
        public virtual String Phase { get; set; }

        [Column("it_jccode")]
        [Display(Name = nameof(CostCode))]
        public virtual String CostCode { get; set; }

        [Column("it_jline")]
        [Display(Name = nameof(JobLineNumber))]
        public virtual String JobLineNumber { get; set; }

        [Column("it_btchser")]
        [Display(Name = nameof(BatchSerialNos))]
        public virtual String BatchSerialNos { get; set; }

        [Column("it_fromjc")]
        [Display(Name = nameof(FromCosting))]
        public virtual Nullable<Boolean> FromCosting { get; set; }

        /// <summary>
        /// Unlike the quantity columns above, QuantityOver has no _INNER pair and is returned as a
        /// raw nullable Decimal.
        /// </summary>
        [Column("it_qtyover")]
        [Display(Name = nameof(QuantityOver))]
        public virtual Nullable<Decimal> QuantityOver { get; set; }
        [Column("it_qtyorig")]
        [Display(Name = nameof(OriginalQuantity))]
        [Precision(12, 0)]
        public virtual Decimal OriginalQuantity_INNER { get; set; }
        /// <summary>
        /// Last of the six formatted quantities. When StockItemMinimal is null, all six fall back
        /// to the same "D", 1 and 2 arguments, so they stay consistent with one another.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.String? OriginalQuantity => 
            OperaServiceHelper.PgfnFormatQty(OriginalQuantity_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor! ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor! ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces! ?? 2);

        [Column("it_massut")]
        [Display(Name = nameof(NetMassEqualsMultiply))]
        public virtual Nullable<Boolean> NetMassEqualsMultiply { get; set; }

        [Column("it_cwcode")]
        [Display(Name = nameof(LineWarehouseReference))]
        public virtual String LineWarehouseReference { get; set; }

        [Column("it_bscost")]
        [Display(Name = nameof(BatchSerialCost))]
        public virtual Nullable<Decimal> BatchSerialCost { get; set; }

        [Column("it_worder")]
        [Display(Name = nameof(WorksOrders))]
        public virtual Nullable<Boolean> WorksOrders { get; set; }

        [Column("it_woref")]
        [Display(Name = nameof(WorksOrderReference))]
        public virtual String WorksOrderReference { get; set; }

        [Column("it_porder")]
        [Display(Name = nameof(PurchaseOrders))]
        public virtual Nullable<Boolean> PurchaseOrders { get; set; }

        [Column("it_poref")]
        [Display(Name = nameof(PurchaseOrderReference))]
        public virtual String PurchaseOrderReference { get; set; }

        [Column("it_poline")]
        [Display(Name = nameof(PurchaseOrderLineNumber))]
        public virtual Nullable<Decimal> PurchaseOrderLineNumber { get; set; }

        [Column("it_uorder")]
        [Display(Name = nameof(UncommittedOrder))]
        public virtual String UncommittedOrder { get; set; }

        [Column("it_uline")]
        [Display(Name = nameof(UncommittedLine))]
        public virtual Nullable<Decimal> UncommittedLine { get; set; }

        [Column("it_pacc")]
        [Display(Name = nameof(PurchaseAccountCode))]
        public virtual String PurchaseAccountCode { get; set; }

        [Column("it_pprod")]
        [Display(Name = nameof(SupplierProductNumber))]
        public virtual String SupplierProductNumber { get; set; }

        [Column("it_pprice")]
        [Display(Name = nameof(PurchasePrice))]
        public virtual Nullable<Decimal> PurchasePrice { get; set; }

        [Column("it_pfcurr")]
        [Display(Name = nameof(PurchaseForeignCurrencyCode))]
        public virtual String PurchaseForeignCurrencyCode { get; set; }

        [Column("it_pfcrate")]
        [Display(Name = nameof(PurchaseForeignRate))]
        public virtual Nullable<Decimal> PurchaseForeignRate { get; set; }

        [Column("it_pdisc")]
        [Display(Name = nameof(PurchaseDiscount))]
        public virtual Nullable<Decimal> PurchaseDiscount { get; set; }

        /// <summary>
        /// Like QuantityOver, this quantity is returned raw and is not formatted through the stock
        /// profile.
        /// </summary>
        [Column("it_pqty")]
        [Display(Name = nameof(QuantityMadeReceived))]
        public virtual Nullable<Decimal> QuantityMadeReceived { get; set; }

        [Column("it_ponow")]
        [Display(Name = nameof(RaisePOrderNow))]
        public virtual Nullable<Boolean> RaisePOrderNow { get; set; }

        [Column("it_pochg")]
        [Display(Name = nameof(POrderChanged))]
        public virtual Nullable<Boolean> POrderChanged { get; set; }

        [Column("it_wochg")]
        [Display(Name = nameof(WorksOrderChanged))]
        public virtual Nullable<Boolean> WorksOrderChanged { get; set; }

        [Column("it_lineno")]
        [Display(Name = nameof(LineNo))]
        public virtual Nullable<Decimal> LineNo { get; set; }

        [Column("it_wonow")]
        [Display(Name = nameof(RaiseWOrderNow))]
        public virtual Nullable<Boolean> RaiseWOrderNow { get; set; }

        /// <summary>
        /// The edit time is kept as a string in its own column, apart from the DateTime in
        /// EditDate.
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = nameof(EditTime))]
        public virtual String EditTime { get; set; }

        [Column("sq_amdate")]
        [Display(Name = nameof(EditDate))]
        public virtual Nullable<DateTime> EditDate { get; set; }

        [Column("sq_amuser")]
        [Display(Name = nameof(Editor))]
        public virtual String Editor { get; set; }

        [Column("it_fundec")]
        [Display(Name = nameof(ForeignUnitDecimal))]
        public virtual Nullable<Decimal> ForeignUnitDecimal { get; set; }

        [Column("it_pfundec")]
        [Display(Name = nameof(SupplierForeignDec))]
        public virtual Nullable<Decimal> SupplierForeignDec { get; set; }

        [Column("it_delad")]
        [Display(Name = nameof(SupplierName))]
        public virtual String SupplierName { get; set; }

        [Column("it_delad1")]
        [Display(Name = nameof(SupplierAddress1))]
        public virtual String SupplierAddress1 { get; set; }

        [Column("it_delad2")]
        [Display(Name = nameof(SupplierAddress2))]
        public virtual String SupplierAddress2 { get; set; }

        [Column("it_delad3")]
        [Display(Name = nameof(SupplierAddress3))]
        public virtual String SupplierAddress3 { get; set; }

        [Column("it_delad4")]
        [Display(Name = nameof(SupplierAddress4))]
        public virtual String SupplierAddress4 { get; set; }

        [Column("it_deladpc")]
        [Display(Name = nameof(SupplierPostCode))]
        public virtual String SupplierPostCode { get; set; }

        [Column("it_narr1")]
        [Display(Name = nameof(SupplierDelInstruction1))]
        public virtual String SupplierDelInstruction1 { get; set; }

        [Column("it_narr2")]
        [Display(Name = nameof(SupplierDelInstruction2))]
        public virtual String SupplierDelInstruction2 { get; set; }

        [Column("it_delware")]
        [Display(Name = nameof(IntendedWarehouse))]
        public virtual String IntendedWarehouse { get; set; }

        /// <summary>
        /// JobLineId and PurchaseJobLineId are nullable Int32 ids, while JobLineNumber and
        /// PurchaseJobLine are text. The second CostingJobDetail navigation below carries
        /// PurchaseJobLineId in its name.
        /// </summary>
        [Column("it_jlineid")]
        [Display(Name = nameof(JobLineId))]
        public virtual Nullable<Int32> JobLineId { get; set; }

        [Column("it_pjcode")]
        [Display(Name = nameof(PurchaseCostCode))]
        public virtual String PurchaseCostCode { get; set; }

        [Column("it_pjline")]
        [Display(Name = nameof(PurchaseJobLine))]
        public virtual String PurchaseJobLine { get; set; }

        [Column("it_plineid")]
        [Display(Name = nameof(PurchaseJobLineId))]
        public virtual Nullable<Int32> PurchaseJobLineId { get; set; }

        [Column("it_jwiprid")]
        [Display(Name = nameof(RevenueLineId))]
        public virtual Nullable<Int32> RevenueLineId { get; set; }

        [Column("it_project")]
        [Display(Name = nameof(NominalProjectCode))]
        public virtual String NominalProjectCode { get; set; }

        [Column("it_job")]
        [Display(Name = nameof(NominalDepartmentCode))]
        public virtual String NominalDepartmentCode { get; set; }

        [Column("it_uqalloc")]
        [Display(Name = nameof(UniqueAllocationIdentifier))]
        public virtual String UniqueAllocationIdentifier { get; set; }

        [Column("it_multsu")]
        [Display(Name = nameof(MultiplySuppUnitsByQuantity))]
        public virtual Nullable<Boolean> MultiplySuppUnitsByQuantity { get; set; }

        [Column("it_rcvat")]
        [Display(Name = nameof(ReverseChargedVatValue))]
        public virtual Nullable<Decimal> ReverseChargedVatValue { get; set; }

        [Column("it_activid")]
        [Display(Name = nameof(OriginatingActivityRecord))]
        public virtual Nullable<Int32> OriginatingActivityRecord { get; set; }

        [Column("it_lc")]
        [Display(Name = nameof(UnitLandedCostForSopDetailLine))]
        public virtual Nullable<Decimal> UnitLandedCostForSopDetailLine { get; set; }

        [Column("it_servitm")]
        [Display(Name = nameof(OriginalServContractItem))]
        public virtual Nullable<Int32> OriginalServContractItem { get; set; }

        [Column("it_servper")]
        [Display(Name = nameof(OriginalServContractPeriod))]
        public virtual Nullable<Int32> OriginalServContractPeriod { get; set; }

        [Column("it_taxpoin")]
        [Display(Name = nameof(TaxPointDate))]
        public virtual Nullable<DateTime> TaxPointDate { get; set; }

        /// <summary>
        /// Every mapped property here is virtual, which EF Core lazy-loading proxies need if they
        /// are enabled. No navigation carries a foreign-key attribute, so the join columns are not
        /// stated in this class.
        /// </summary>
        public virtual SOPHeader SOPHeader { get; set; }
        public virtual SalesCode SalesCode { get; set; }
        public virtual ECVATCountry OriginCountry { get; set; }
        public virtual ECVATCommodity Commodity { get; set; }
        public virtual StockWarehouse LineWarehouse { get; set; }
        public virtual SystemExchangeRate Currency { get; set; }
        /// <summary>
        /// StockItem and StockItemMinimal are separate navigations of different types. The
        /// formatted properties read only StockItemMinimal, so loading StockItem alone leaves them
        /// on their fallbacks.
        /// </summary>
        public virtual StockItem StockItem { get; set; }
        public virtual CostingWorkInProgress CostingWorkInProgress { get; set; }
        public virtual CostingJobDetail CostingJobDetail { get; set; }
        /// <summary>
        /// A second navigation of type CostingJobDetail, told apart from the one above only by its
        /// name.
        /// </summary>
        public virtual CostingJobDetail CostingJobDetailPurchaseJobLineId { get; set; }
        /// <summary>
        /// NotMapped, so EF Core leaves it out of the table mapping. It is a read-only alias of
        /// StockReference and holds no state of its own.
        /// </summary>
        [NotMapped]
        public string ConversionSource => this.StockReference;

        /// <summary>
        /// NotMapped alias of StockItemMinimal. Assigning a StockItemMinimal after loading switches
        /// every formatted quantity and value from its fallbacks to that item's profile settings;
        /// assigning null switches them back.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget {
            // Reads the navigation directly, so the getter and StockItemMinimal can never
            // disagree.
            get => StockItemMinimal;
            // Writes through to the navigation, so it changes what EF Core sees for
            // StockItemMinimal as well.
            set => StockItemMinimal = value;
        }
        /// <summary>
        /// The navigation behind every formatted property. When it or its StockProfileMinimal is
        /// null, the ?. chains yield null and the ?? fallbacks supply the arguments, so no null
        /// reference is thrown.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }
}
