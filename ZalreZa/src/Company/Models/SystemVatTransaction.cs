/*
 * Maps each row of the zvtran table to an EF Core entity keyed by the integer id column, and binds
 * most properties straight to a column. Five amounts appear twice: once as a raw _INNER column
 * with precision 12 and scale 0, and once as a read-only [Projectable] property. Each projectable
 * property passes its raw value, the row's Decimals value and two fixed arguments to
 * OperaServiceHelper.PgfnFormatVal. The projectables library puts these expression bodies into
 * LINQ queries that use the properties, so callers can select the computed amounts without loading
 * the raw columns first. Five navigation properties link a row to related commodity, country,
 * exchange-rate and account entities.
 */
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The class-level PrimaryKey and the property-level Key attribute both name RecordId, so the
    /// key stays the single id column.
    /// </summary>
    [Table("zvtran")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemVatTransaction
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
        [Column("va_source")]
        [Display(Name = "Source")]
        public virtual string Source { get; set; }
        /// <summary>
        /// Display texts such as this one are read from their own columns beside the coded value
        /// (va_source here). Nothing in this class keeps the two in step.
        /// </summary>
        [Column("_Calculation_enumdisplay_zvtran_SourceDisplayText")]
        [Display(Name = "SourceDisplayText")]
        public virtual string SourceDisplayText { get; set; }
        [Column("va_account")]
        [Display(Name = "AccountCode")]
        public virtual string AccountCode { get; set; }
        [Column("va_laccnt")]
        [Display(Name = "LedgerAccountCode")]
        public virtual string LedgerAccountCode { get; set; }
        /// <summary>
        /// These three dates are nullable, unlike the record creation and modification dates, so a
        /// database null arrives as null and not as DateTime.MinValue.
        /// </summary>
        [Column("va_trdate")]
        [Display(Name = "TransactionDate")]
        public virtual DateTime? TransactionDate { get; set; }
        [Column("va_taxdate")]
        [Display(Name = "TaxPoint")]
        public virtual DateTime? TaxPoint { get; set; }
        [Column("va_ovrdate")]
        [Display(Name = "TransferDate")]
        public virtual DateTime? TransferDate { get; set; }
        [Column("va_trref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        [Column("va_trtype")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }
        [Column("_Calculation_enumdisplay_zvtran_TypeDisplayText")]
        [Display(Name = "TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; }
        /// <summary>
        /// Flags throughout this class map to bool?, so a null column stays null rather than
        /// becoming false. Code testing them must handle three states.
        /// </summary>
        [Column("va_nrthire")]
        [Display(Name = "NorthernIreland")]
        public virtual bool? NorthernIreland { get; set; }
        [Column("va_regctry")]
        [Display(Name = "VatRegistrationCountryPreference")]
        public virtual string VatRegistrationCountryPreference { get; set; }
        [Column("va_regvat")]
        [Display(Name = "VatRegistration")]
        public virtual string VatRegistration { get; set; }
        [Column("va_interbr")]
        [Display(Name = "InterBranch")]
        public virtual bool? InterBranch { get; set; }
        [Column("va_country")]
        [Display(Name = "DestinationCountryCode")]
        public virtual string DestinationCountryCode { get; set; }
        [Column("va_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }
        /// <summary>
        /// Decimals is the only row value fed into the five projectable amounts below. When it is
        /// null it reaches them as 0 through GetValueOrDefault. For example, va_fcdec = 2 gives 2
        /// as the third argument, and a null va_fcdec gives 0.
        /// </summary>
        [Column("va_fcdec")]
        [Display(Name = "Decimals")]
        public virtual decimal? Decimals { get; set; }
        [Column("va_setdisc")]
        [Display(Name = "MaxSettlementDiscount")]
        public virtual decimal? MaxSettlementDiscount { get; set; }
        /// <summary>
        /// Value, VatValue and CostValue are returned as stored and never go through the helper,
        /// unlike the five _INNER amounts.
        /// </summary>
        [Column("va_trvalue")]
        [Display(Name = "Value")]
        public virtual decimal? Value { get; set; }
        /// <summary>
        /// The precision of 12 and scale of 0 tell EF Core this column holds whole numbers. This
        /// raw property carries the display name ForeignValue, the same name the computed property
        /// below uses for its concept.
        /// </summary>
        [Column("va_fcval")]
        [Display(Name = "ForeignValue")]
        [Precision(12, 0)]
        public virtual decimal ForeignValue_INNER { get; set; }
        /// <summary>
        /// Get-only with no backing field, so EF Core maps no column to it. Its value is
        /// PgfnFormatVal(ForeignValue_INNER, "y", Decimals or 0, 2). Changing these shared
        /// arguments here without the other four projectable amounts would make them disagree.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)] public virtual decimal ForeignValue => OperaServiceHelper.PgfnFormatVal(ForeignValue_INNER, "y", Decimals.GetValueOrDefault(), 2);
        [Column("va_vatval")]
        [Display(Name = "VatValue")]
        public virtual decimal? VatValue { get; set; }
        [Column("va_cost")]
        [Display(Name = "CostValue")]
        public virtual decimal? CostValue { get; set; }
        [Column("va_fccost")]
        [Display(Name = "ForeignCost")]
        [Precision(12, 0)]
        public virtual decimal ForeignCost_INNER { get; set; }
        /// <summary>
        /// Same computation as ForeignValue, applied to ForeignCost_INNER with the row's Decimals.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)] public virtual decimal ForeignCost => OperaServiceHelper.PgfnFormatVal(ForeignCost_INNER, "y", Decimals.GetValueOrDefault(), 2);
        [Column("va_vatctry")]
        [Display(Name = "VatCountryTypeCode")]
        public virtual string VatCountryTypeCode { get; set; }
        [Column("va_vattype")]
        [Display(Name = "VatCodeType")]
        public virtual string VatCodeType { get; set; }
        [Column("va_anvat")]
        [Display(Name = "VatCode")]
        public virtual string VatCode { get; set; }
        /// <summary>
        /// The rate is read as stored. Nothing in this class checks it against VatValue or Value.
        /// </summary>
        [Column("va_vatrate")]
        [Display(Name = "VatRate")]
        public virtual decimal? VatRate { get; set; }
        /// <summary>
        /// Each va_boxN column maps to a nullable bool and is not related to the others in code.
        /// Several flags can be true, false or null at once.
        /// </summary>
        [Column("va_box6")]
        [Display(Name = "Outputs")]
        public virtual bool? Outputs { get; set; }
        [Column("va_box7")]
        [Display(Name = "Inputs")]
        public virtual bool? Inputs { get; set; }
        [Column("va_box8")]
        [Display(Name = "EcSuppliesValue")]
        public virtual bool? EcSuppliesValue { get; set; }
        [Column("va_box9")]
        [Display(Name = "EcAcquisitionsValue")]
        public virtual bool? EcAcquisitionsValue { get; set; }
        [Column("va_box1")]
        [Display(Name = "OutputTax")]
        public virtual bool? OutputTax { get; set; }
        [Column("va_box2")]
        [Display(Name = "EcAcquisitionsTax")]
        public virtual bool? EcAcquisitionsTax { get; set; }
        [Column("va_box4")]
        [Display(Name = "InputTax")]
        public virtual bool? InputTax { get; set; }
        [Column("va_eslsupp")]
        [Display(Name = "IncludeInEsl")]
        public virtual bool? IncludeInEsl { get; set; }
        [Column("va_eslproc")]
        [Display(Name = "ProcessItemEsl")]
        public virtual bool? ProcessItemEsl { get; set; }
        [Column("va_ssdpre")]
        [Display(Name = "PreProcessSd")]
        public virtual bool? PreProcessSd { get; set; }
        [Column("va_ssdpost")]
        [Display(Name = "PostProcessSd")]
        public virtual bool? PostProcessSd { get; set; }
        [Column("va_ssdsupp")]
        [Display(Name = "IncludeInSd")]
        public virtual bool? IncludeInSd { get; set; }
        [Column("va_ctryorg")]
        [Display(Name = "OriginCountryCode")]
        public virtual string OriginCountryCode { get; set; }
        [Column("va_commod")]
        [Display(Name = "CommodityCode")]
        public virtual string CommodityCode { get; set; }
        [Column("va_netmass")]
        [Display(Name = "NetMassInKgs")]
        public virtual decimal? NetMassInKgs { get; set; }
        [Column("va_suppqty")]
        [Display(Name = "SuppUnits")]
        public virtual decimal? SuppUnits { get; set; }
        [Column("va_delterm")]
        [Display(Name = "DeliveryTerms")]
        public virtual string DeliveryTerms { get; set; }
        [Column("va_transac")]
        [Display(Name = "NatureOfTransaction")]
        public virtual string NatureOfTransaction { get; set; }
        [Column("va_transpt")]
        [Display(Name = "ModeOfTransport")]
        public virtual string ModeOfTransport { get; set; }
        /// <summary>
        /// A raw whole-number column, like the other _INNER amounts, and read only through SdValue
        /// below.
        /// </summary>
        [Column("va_ssdval")]
        [Display(Name = "SdValue")]
        [Precision(12, 0)]
        public virtual decimal SdValue_INNER { get; set; }
        /// <summary>
        /// Uses the same helper arguments as the foreign amounts. This amount therefore also
        /// depends on the row's Decimals value even though its name carries no foreign prefix.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)] public virtual decimal SdValue => OperaServiceHelper.PgfnFormatVal(SdValue_INNER, "y", Decimals.GetValueOrDefault(), 2);
        [Column("va_ssdfval")]
        [Display(Name = "ForeignSdValue")]
        [Precision(12, 0)]
        public virtual decimal ForeignSdValue_INNER { get; set; }
        /// <summary>
        /// Same computation as ForeignValue, applied to ForeignSdValue_INNER.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)] public virtual decimal ForeignSdValue => OperaServiceHelper.PgfnFormatVal(ForeignSdValue_INNER, "y", Decimals.GetValueOrDefault(), 2);
        /// <summary>
        /// The three commit dates are separate nullable columns. A null in one says nothing about
        /// the others.
        /// </summary>
        [Column("va_commvat")]
        [Display(Name = "CommitDateVat100")]
        public virtual DateTime? CommitDateVat100 { get; set; }
        [Column("va_commesl")]
        [Display(Name = "CommitDateEsl")]
        public virtual DateTime? CommitDateEsl { get; set; }
        [Column("va_commssd")]
        [Display(Name = "CommitDateSd")]
        public virtual DateTime? CommitDateSd { get; set; }
        [Column("va_except")]
        [Display(Name = "ExceptionFlag")]
        public virtual bool? ExceptionFlag { get; set; }
        [Column("va_reverse")]
        [Display(Name = "ReverseJnlFlag")]
        public virtual bool? ReverseJnlFlag { get; set; }
        [Column("va_esltrig")]
        [Display(Name = "TriangItemEsl")]
        public virtual bool? TriangItemEsl { get; set; }
        [Column("va_transc2")]
        [Display(Name = "NatureOfTransaction2ndCode")]
        public virtual string NatureOfTransaction2ndCode { get; set; }
        [Column("va_commrc")]
        [Display(Name = "CommittedRcslDateToQuasalix")]
        public virtual DateTime? CommittedRcslDateToQuasalix { get; set; }
        [Column("va_serv")]
        [Display(Name = "ReverseChargeServicesVatCode")]
        public virtual bool? ReverseChargeServicesVatCode { get; set; }
        [Column("va_cmmesl2")]
        [Display(Name = "ServicesSubmitDateEsl")]
        public virtual DateTime? ServicesSubmitDateEsl { get; set; }
        [Column("va_servp")]
        [Display(Name = "ReverseChargeServicesVatCode2")]
        public virtual bool? ReverseChargeServicesVatCode2 { get; set; }
        /// <summary>
        /// This adjustment is a nullable decimal, and its display text below is read from its own
        /// column rather than built from this number.
        /// </summary>
        [Column("va_adjsv")]
        [Display(Name = "SettlementDiscountVatAdjustment")]
        public virtual decimal? SettlementDiscountVatAdjustment { get; set; }
        [Column("_Calculation_enumdisplay_zvtran_SettlementDiscountVatAdjustmentDisplayText")]
        [Display(Name = "SettlementDiscountVatAdjustmentDisplayText")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText { get; set; }
        [Column("va_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        [Column("va_domrc")]
        [Display(Name = "DomesticReverseCharge")]
        public virtual bool? DomesticReverseCharge { get; set; }
        [Column("va_import")]
        [Display(Name = "ImportedVat")]
        public virtual bool? ImportedVat { get; set; }
        [Column("va_export")]
        [Display(Name = "ExportedVat")]
        public virtual bool? ExportedVat { get; set; }
        [Column("va_done")]
        [Display(Name = "VatTransferred")]
        public virtual bool? VatTransferred { get; set; }
        [Column("va_commadj")]
        [Display(Name = "CommittedAdjustment")]
        public virtual bool? CommittedAdjustment { get; set; }
        [Column("va_snapdt")]
        [Display(Name = "SnapshotDate")]
        public virtual DateTime? SnapshotDate { get; set; }
        [Column("va_snapex")]
        [Display(Name = "SnapshotException")]
        public virtual bool? SnapshotException { get; set; }
        [Column("va_pvaimp")]
        [Display(Name = "PvaImport")]
        public virtual bool? PvaImport { get; set; }
        /// <summary>
        /// The last of the five raw whole-number amounts. Adding another amount of this kind means
        /// pairing a raw _INNER column with a projectable property in the same way.
        /// </summary>
        [Column("va_fcvat")]
        [Display(Name = "ForeignVat")]
        [Precision(12, 0)]
        public virtual decimal ForeignVat_INNER { get; set; }
        /// <summary>
        /// Same computation as ForeignValue, applied to ForeignVat_INNER.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)] public virtual decimal ForeignVat => OperaServiceHelper.PgfnFormatVal(ForeignVat_INNER, "y", Decimals.GetValueOrDefault(), 2);
        /// <summary>
        /// These five navigation properties have no Column attribute, so EF Core treats them as
        /// relationships rather than columns. This class declares no foreign-key attributes for
        /// them. They stay null unless the related rows are loaded.
        /// </summary>
        public virtual ECVATCommodity ECVATCommodity { get; set; }
        public virtual ECVATCountry ECVATCountry { get; set; }
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }
        /// <summary>
        /// Holds a single PurchaseAccount despite the plural name, and SalesAccounts below likewise
        /// holds one SalesAccount. A row can therefore link to at most one of each.
        /// </summary>
        public virtual PurchaseAccount PurchaseAccounts { get; set; }
        public virtual SalesAccount SalesAccounts { get; set; }
    }
}
