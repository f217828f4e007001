/*
 * Maps rows of the pline table to an EF Core entity, mostly as plain column properties with
 * display names. Two quantities are stored as raw decimals in the _INNER properties and exposed as
 * formatted strings. Those strings are built by OperaServiceHelper.PgfnFormatQty from the stock
 * profile of the linked StockItemMinimal. That link is either loaded with the row or assigned
 * through ConversionTarget. Because the string getters are Projectable, the same formatting can be
 * used inside LINQ queries. ToPurchasePirLinesDetailMinimal copies a few identifying fields into
 * the reduced mapping of the same table.
 */
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using EntityFrameworkCore.Projectables.Infrastructure;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("pline")]
    [PrimaryKey(nameof(RecordId))]
    public class PurchasePirLinesDetail : ZalreZa.OData.Company.Context.IUserStockItemMinimal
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

        [Column("pl_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

        [Column("pl_trref")]
        [Display(Name = "OurReference")]
        public virtual string OurReference { get; set; }

        /// <summary>
        /// Nullable here, while the minimal mapping of the same column is not, so
        /// ToPurchasePirLinesDetailMinimal has to pick a value when this is null.
        /// </summary>
        [Column("pl_line")]
        [Display(Name = "LineNumberOfInvoice")]
        public virtual decimal? LineNumberOfInvoice { get; set; }

        [Column("pl_supref")]
        [Display(Name = "SuppsStockReference")]
        public virtual string SuppsStockReference { get; set; }

        /// <summary>
        /// Also returned by ConversionSource and copied into the minimal form, so it is the
        /// reference that travels alongside StockItemMinimal.
        /// </summary>
        [Column("pl_cnref")]
        [Display(Name = "OurStockReference")]
        public virtual string OurStockReference { get; set; }

        [Column("pl_desc")]
        [Display(Name = "StockDescription")]
        public virtual string StockDescription { get; set; }

        /// <summary>
        /// Raw stored quantity; Precision(12, 0) configures the column with 12 digits and no
        /// fractional part. Quantity has no setter, so any code that assigns or calculates with the
        /// number works on this property.
        /// </summary>
        [Column("pl_invqua")]
        [Display(Name = "Quantity")]
        [Precision(12, 0)]
        public virtual decimal Quantity_INNER { get; set; }
        /// <summary>
        /// Lets EntityFrameworkCore.Projectables inline this getter into LINQ queries instead of
        /// leaving it as an unmapped member. Rewrite turns the ?. chains into explicit null checks,
        /// which expression trees cannot hold.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Quantity {
            get 
            {
                // Each ?? supplies a fallback when StockItemMinimal or its StockProfileMinimal is
                // null: the format flag "D", factor 1 and 2 decimal places. With Quantity_INNER 5
                // and no stock item loaded, the call is PgfnFormatQty(5, "D", 1, 2m). With a
                // loaded profile, its ForeignDecimalOrFactor, Factor and QDecimalPlaces are passed
                // instead.
                return OperaServiceHelper.PgfnFormatQty(Quantity_INNER, (StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"), (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1), (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2m));
            }
        }

        [Column("pl_invpri")]
        [Display(Name = "Price")]
        public virtual decimal? Price { get; set; }

        [Column("pl_disc")]
        [Display(Name = "Discount")]
        public virtual decimal? Discount { get; set; }

        [Column("pl_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        [Column("pl_fcrate")]
        [Display(Name = "CurrExchangeRate")]
        public virtual decimal? CurrExchangeRate { get; set; }

        [Column("pl_fcm")]
        [Display(Name = "ForeignMultIndicator")]
        public virtual bool? ForeignMultIndicator { get; set; }

        [Column("pl_fcdec")]
        [Display(Name = "ForeignDecimals")]
        public virtual decimal? ForeignDecimals { get; set; }

        [Column("pl_fcval")]
        [Display(Name = "ForeignValue")]
        public virtual decimal? ForeignValue { get; set; }

        [Column("pl_fcmval")]
        [Display(Name = "ForeignBalance")]
        public virtual decimal? ForeignBalance { get; set; }

        [Column("pl_vatctry")]
        [Display(Name = "CtryVatTypeCode")]
        public virtual string CtryVatTypeCode { get; set; }

        /// <summary>
        /// Read from its own named column like any stored field, not worked out from
        /// CtryVatTypeCode in code. Changing one of the two properties does not change the other.
        /// </summary>
        [Column("_Calculation_enumdisplay_pline_CtryVatTypeCodeDisplayText")]
        [Display(Name = "CtryVatTypeCodeDisplayText")]
        public virtual string CtryVatTypeCodeDisplayText { get; set; }

        [Column("pl_vattype")]
        [Display(Name = "VatTypeCode")]
        public virtual string VatTypeCode { get; set; }

        /// <summary>
        /// Like CtryVatTypeCodeDisplayText, this is a separate mapped value and is not kept in step
        /// with VatTypeCode by this class.
        /// </summary>
        [Column("_Calculation_enumdisplay_pline_VatTypeCodeDisplayText")]
        [Display(Name = "VatTypeCodeDisplayText")]
        public virtual string VatTypeCodeDisplayText { get; set; }

        [Column("pl_anvat")]
        [Display(Name = "VatCode")]
        public virtual string VatCode { get; set; }

        [Column("pl_vatrate")]
        [Display(Name = "VatRate")]
        public virtual decimal? VatRate { get; set; }

        [Column("pl_box7")]
        [Display(Name = "Purchases")]
        public virtual bool? Purchases { get; set; }

        [Column("pl_box9")]
        [Display(Name = "EcAcquisitions")]
        public virtual bool? EcAcquisitions { get; set; }

        [Column("pl_box2")]
        [Display(Name = "AcquisitionTax")]
        public virtual bool? AcquisitionTax { get; set; }

        [Column("pl_box4")]
        [Display(Name = "InputTax")]
        public virtual bool? InputTax { get; set; }

        [Column("pl_ssdpre")]
        [Display(Name = "PreProcessSd")]
        public virtual bool? PreProcessSd { get; set; }

        [Column("pl_ssdpost")]
        [Display(Name = "PostProcessSd")]
        public virtual bool? PostProcessSd { get; set; }

        [Column("pl_ssdsupp")]
        [Display(Name = "SdInclude")]
        public virtual bool? SdInclude { get; set; }

        [Column("pl_commod")]
        [Display(Name = "CommodityCode")]
        public virtual string CommodityCode { get; set; }

        [Column("pl_netmass")]
        [Display(Name = "NetMassInKgs")]
        public virtual decimal? NetMassInKgs { get; set; }

        [Column("pl_suppqty")]
        [Display(Name = "SuppUnits")]
        public virtual decimal? SuppUnits { get; set; }

        [Column("pl_delterm")]
        [Display(Name = "DeliveryTerms")]
        public virtual string DeliveryTerms { get; set; }

        [Column("pl_transac")]
        [Display(Name = "NatureOfTransaction")]
        public virtual string NatureOfTransaction { get; set; }

        [Column("pl_transpt")]
        [Display(Name = "ModeOfTransport")]
        public virtual string ModeOfTransport { get; set; }

        [Column("pl_ssdval")]
        [Display(Name = "SdValue")]
        public virtual decimal? SdValue { get; set; }

        [Column("pl_ssdfval")]
        [Display(Name = "ForeignSdValue")]
        public virtual decimal? ForeignSdValue { get; set; }

        [Column("pl_ctryorg")]
        [Display(Name = "OriginCountryCode")]
        public virtual string OriginCountryCode { get; set; }

        [Column("pl_avalue")]
        [Display(Name = "TotalAnalysedVal")]
        public virtual decimal? TotalAnalysedVal { get; set; }

        [Column("pl_avat")]
        [Display(Name = "TotalAnalysedVat")]
        public virtual decimal? TotalAnalysedVat { get; set; }

        /// <summary>
        /// Same scheme as Quantity_INNER: the raw matched quantity with scale 0, shown through the
        /// MatchedQuantity string.
        /// </summary>
        [Column("pl_mqty")]
        [Display(Name = "MatchedQuantity")]
        [Precision(12, 0)]
        public virtual decimal MatchedQuantity_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string MatchedQuantity { 
            get
            {
                // Passes exactly the same profile arguments and fallbacks as Quantity, so for a
                // given StockItemMinimal both strings of a line are formatted alike.
                return OperaServiceHelper.PgfnFormatQty(MatchedQuantity_INNER, (StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D"), (StockItemMinimal?.StockProfileMinimal?.Factor ?? 1), (StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2m));
            }
        }

        /// <summary>
        /// Creation and amendment are each split into a date column and a string time column, so
        /// joining date and time is left to the caller.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "CreateDate")]
        public virtual DateTime? CreateDate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "CreateTime")]
        public virtual string CreateTime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "CreateUser")]
        public virtual string CreateUser { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "AmendedDate")]
        public virtual DateTime? AmendedDate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "AmendedTime")]
        public virtual string AmendedTime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "AmendedUser")]
        public virtual string AmendedUser { get; set; }

        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }

        [Column("pl_trvalue")]
        [Display(Name = "LineValue")]
        public virtual decimal? LineValue { get; set; }

        [Column("pl_vatval")]
        [Display(Name = "VatValue")]
        public virtual decimal? VatValue { get; set; }

        [Column("pl_posted")]
        [Display(Name = "PostedToLedger")]
        public virtual bool? PostedToLedger { get; set; }

        [Column("pl_fcvat")]
        [Display(Name = "ForeignVatValue")]
        public virtual decimal? ForeignVatValue { get; set; }

        [Column("pl_ancode")]
        [Display(Name = "AnalysisCode")]
        public virtual string AnalysisCode { get; set; }

        [Column("pl_andesc")]
        [Display(Name = "AnalysisDescription")]
        public virtual string AnalysisDescription { get; set; }

        [Column("pl_nacntr")]
        [Display(Name = "CostCentreCode")]
        public virtual string CostCentreCode { get; set; }

        [Column("pl_jcstdoc")]
        [Display(Name = "CostingDocumentCode")]
        public virtual string CostingDocumentCode { get; set; }

        [Column("pl_jccode")]
        [Display(Name = "CostingCode")]
        public virtual string CostingCode { get; set; }

        [Column("pl_jphase")]
        [Display(Name = "CostingPhase")]
        public virtual string CostingPhase { get; set; }

        [Column("pl_jline")]
        [Display(Name = "CostingLine")]
        public virtual string CostingLine { get; set; }

        [Column("pl_grnref")]
        [Display(Name = "GrnReferenceAndLineNumber")]
        public virtual string GrnReferenceAndLineNumber { get; set; }

        [Column("pl_dcref")]
        [Display(Name = "PurchaseOrderReference")]
        public virtual string PurchaseOrderReference { get; set; }

        [Column("pl_dcline")]
        [Display(Name = "PurchaseOrderLineNumber")]
        public virtual decimal? PurchaseOrderLineNumber { get; set; }

        [Column("pl_multnm")]
        [Display(Name = "MultiplyMassByQuantity")]
        public virtual bool? MultiplyMassByQuantity { get; set; }

        [Column("pl_jlineid")]
        [Display(Name = "CostingBudgetLineId")]
        public virtual int? CostingBudgetLineId { get; set; }

        [Column("pl_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }

        [Column("pl_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }

        [Column("pl_multsu")]
        [Display(Name = "MultiplySuppUnitsByQuantity")]
        public virtual bool? MultiplySuppUnitsByQuantity { get; set; }

        [Column("pl_box1")]
        [Display(Name = "ReverseCharge")]
        public virtual bool? ReverseCharge { get; set; }

        [Column("pl_fasset")]
        [Display(Name = "FixedAssetCode")]
        public virtual string FixedAssetCode { get; set; }

        [Column("pl_fasub")]
        [Display(Name = "FixedAssetSubCode")]
        public virtual string FixedAssetSubCode { get; set; }

        [Column("pl_fadesc")]
        [Display(Name = "FixedAssetDescription")]
        public virtual string FixedAssetDescription { get; set; }

        [Column("pl_facatg")]
        [Display(Name = "FixedAssetCategory")]
        public virtual string FixedAssetCategory { get; set; }

        [Column("pl_box6")]
        [Display(Name = "UpdateBox6OnVatReturn")]
        public virtual bool? UpdateBox6OnVatReturn { get; set; }

        [Column("pl_vatset1")]
        [Display(Name = "VatAftSettlementDiscount1")]
        public virtual decimal? VatAftSettlementDiscount1 { get; set; }

        [Column("pl_vatset2")]
        [Display(Name = "VatAftSettlementDiscount2")]
        public virtual decimal? VatAftSettlementDiscount2 { get; set; }

        [Column("pl_domrc")]
        [Display(Name = "DomesticReverseCharge")]
        public virtual bool? DomesticReverseCharge { get; set; }

        [Column("pl_pvaimp")]
        [Display(Name = "PvaImport")]
        public virtual bool? PvaImport { get; set; }

        /// <summary>
        /// Related records reached from this line; nothing in this class loads them, so each holds
        /// only what a query or the context has populated.
        /// </summary>
        public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }

        public virtual SystemExchangeRate SystemExchangeRate { get; set; }

        public virtual StockItem StockItem { get; set; }

        public virtual CostingJobHeader CostingJobHeader { get; set; }

        public virtual CostingJobDetail CostingJobDetail { get; set; }

        public virtual POPOrderLine POPOrderLine { get; set; }

        public virtual PurchasePirHeader PurchasePirHeader { get; set; }

        /// <summary>
        /// Not stored; it returns the current OurStockReference on every read.
        /// </summary>
        [NotMapped]
        public string ConversionSource => OurStockReference;
        /// <summary>
        /// Not stored separately: reads and writes go straight to StockItemMinimal. Assigning a
        /// stock item here therefore immediately changes how Quantity and MatchedQuantity are
        /// formatted.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget { get => StockItemMinimal; set => StockItemMinimal = value; }

        /// <summary>
        /// Supplies the stock profile used by both formatted quantities. When this is null, or its
        /// profile is, the fallback format values apply.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }

        /// <summary>
        /// Builds the reduced entity for the same row by copying the key, our reference, stock
        /// reference and stock item. The minimal LineNumberOfInvoice cannot be null, so a null line
        /// number becomes 1, while a value of 3 stays 3. Quantities, prices and every other column
        /// are not carried over.
        /// </summary>
        public PurchasePirLinesDetailMinimal ToPurchasePirLinesDetailMinimal()
        {
            PurchasePirLinesDetailMinimal p = new PurchasePirLinesDetailMinimal()
            {
                RecordId = RecordId,
                OurReference = OurReference,
                LineNumberOfInvoice = LineNumberOfInvoice ?? 1,
                OurStockReference = OurStockReference,
                StockItemMinimal = StockItemMinimal
            };
            return p;
        }
    }
}
