/*
 * Maps each row of the panal table to an EF Core entity so purchase analysis records can be
 * queried and saved through a DbContext. Every property is bound to its column by an explicit
 * [Column] name, so property names can differ freely from the short database names, and each
 * [Display] label simply repeats the property name. Value-type columns that may be absent use
 * nullable types, while the key, audit dates, status and transaction date do not, so a NULL in any
 * of those fails when the row is loaded. Two navigation properties link each row to a
 * PurchaseAccount and a SystemExchangeRate. The class holds no logic of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// [Table] and [PrimaryKey] bind the class to panal with RecordId as its single-column key; the
    /// [Key] on RecordId names the same property, so the two attributes agree rather than forming a
    /// composite key.
    /// </summary>
    [Table("panal")]
    [PrimaryKey(nameof(RecordId))]
    public class PurchaseAnalysis
    {
        /// <summary>
        /// Under EF Core conventions a single int key is treated as store-generated on insert, so a
        /// new entity is normally added with RecordId left at 0.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// The audit timestamps are non-nullable DateTime, so NULL in datecreated or datemodified
        /// makes the row fail to load instead of giving a default, and nothing in this class sets
        /// or updates them on save.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordStatus is the raw short from the state column, and this class gives its values no
        /// meaning.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("pa_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

        [Column("pa_daccnt")]
        [Display(Name = "SupplyAccountNumber")]
        public virtual string SupplyAccountNumber { get; set; }

        /// <summary>
        /// TransactionDate is required, while CreationDate and TaxPoint below are DateTime?, so
        /// this is the only date sure to be present; filters or sorts on the nullable dates must
        /// allow for null.
        /// </summary>
        [Column("pa_trdate")]
        [Display(Name = "TransactionDate")]
        public virtual DateTime TransactionDate { get; set; }

        [Column("pa_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        [Column("pa_taxdate")]
        [Display(Name = "TaxPoint")]
        public virtual DateTime? TaxPoint { get; set; }

        [Column("pa_trref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [Column("pa_trtype")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }

        /// <summary>
        /// Columns with the _Calculation_enumdisplay_panal_ prefix are mapped as plain strings like
        /// any other column. The class does no conversion between Type and TypeDisplayText, so the
        /// pair is only as consistent as the stored data.
        /// </summary>
        [Column("_Calculation_enumdisplay_panal_TypeDisplayText")]
        [Display(Name = "TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; }

        [Column("pa_suptype")]
        [Display(Name = "SuppType")]
        public virtual string SuppType { get; set; }

        [Column("pa_supanal")]
        [Display(Name = "SuppAnalysisCode")]
        public virtual string SuppAnalysisCode { get; set; }

        [Column("pa_regctry")]
        [Display(Name = "VatRegistrationCountryPreference")]
        public virtual string VatRegistrationCountryPreference { get; set; }

        [Column("pa_regvat")]
        [Display(Name = "VatRegistration")]
        public virtual string VatRegistration { get; set; }

        [Column("pa_advance")]
        [Display(Name = "Advanced")]
        public virtual string Advanced { get; set; }

        [Column("_Calculation_enumdisplay_panal_AdvancedDisplayText")]
        [Display(Name = "AdvancedDisplayText")]
        public virtual string AdvancedDisplayText { get; set; }

        /// <summary>
        /// Flags such as InterBranch are bool?, so each has three states, and null rows must be
        /// handled on their own in filters because a test for false does not match them.
        /// </summary>
        [Column("pa_interbr")]
        [Display(Name = "InterBranch")]
        public virtual bool? InterBranch { get; set; }

        [Column("pa_country")]
        [Display(Name = "CtryOfSupply")]
        public virtual string CtryOfSupply { get; set; }

        [Column("pa_nrthire")]
        [Display(Name = "NorthernIrelandIndicator")]
        public virtual bool? NorthernIrelandIndicator { get; set; }

        [Column("pa_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// ForeignDecimals is stored as decimal? rather than an integer count, and nothing here
        /// rounds ForeignValue or ForeignCost to it.
        /// </summary>
        [Column("pa_fcdec")]
        [Display(Name = "ForeignDecimals")]
        public virtual decimal? ForeignDecimals { get; set; }

        [Column("pa_setdisc")]
        [Display(Name = "MaxSettlementDiscount")]
        public virtual decimal? MaxSettlementDiscount { get; set; }

        [Column("pa_ancode")]
        [Display(Name = "AnalysisCode")]
        public virtual string AnalysisCode { get; set; }

        /// <summary>
        /// Value, ForeignValue, VatValue, CostValue and ForeignCost are separate nullable columns.
        /// The class neither derives one from another nor checks that they agree, and any sum such
        /// as Value plus VatValue comes out null if either operand is null, because decimal?
        /// arithmetic gives null.
        /// </summary>
        [Column("pa_trvalue")]
        [Display(Name = "Value")]
        public virtual decimal? Value { get; set; }

        [Column("pa_fcval")]
        [Display(Name = "ForeignValue")]
        public virtual decimal? ForeignValue { get; set; }

        [Column("pa_vatval")]
        [Display(Name = "VatValue")]
        public virtual decimal? VatValue { get; set; }

        [Column("pa_cost")]
        [Display(Name = "CostValue")]
        public virtual decimal? CostValue { get; set; }

        [Column("pa_fccost")]
        [Display(Name = "ForeignCost")]
        public virtual decimal? ForeignCost { get; set; }

        [Column("pa_vatctry")]
        [Display(Name = "VatCountryTypeCode")]
        public virtual string VatCountryTypeCode { get; set; }

        [Column("_Calculation_enumdisplay_panal_VatCountryTypeCodeDisplayText")]
        [Display(Name = "VatCountryTypeCodeDisplayText")]
        public virtual string VatCountryTypeCodeDisplayText { get; set; }

        [Column("pa_vattype")]
        [Display(Name = "VatCodeType")]
        public virtual string VatCodeType { get; set; }

        [Column("_Calculation_enumdisplay_panal_VatCodeTypeDisplayText")]
        [Display(Name = "VatCodeTypeDisplayText")]
        public virtual string VatCodeTypeDisplayText { get; set; }

        [Column("pa_anvat")]
        [Display(Name = "VatCode")]
        public virtual string VatCode { get; set; }

        /// <summary>
        /// VatRate is stored next to VatValue, but nothing here computes one from the other: Value
        /// 100 with VatRate 20 implies VatValue 20 only if the stored row says so.
        /// </summary>
        [Column("pa_vatrate")]
        [Display(Name = "VatRate")]
        public virtual decimal? VatRate { get; set; }

        [Column("pa_box7")]
        [Display(Name = "Inputs")]
        public virtual bool? Inputs { get; set; }

        [Column("pa_box9")]
        [Display(Name = "EcAcquisitions")]
        public virtual bool? EcAcquisitions { get; set; }

        [Column("pa_box2")]
        [Display(Name = "AcquisitionTax")]
        public virtual bool? AcquisitionTax { get; set; }

        [Column("pa_box4")]
        [Display(Name = "InputTax")]
        public virtual bool? InputTax { get; set; }

        [Column("pa_ssdpre")]
        [Display(Name = "PreProcessSd")]
        public virtual bool? PreProcessSd { get; set; }

        [Column("pa_ssdpost")]
        [Display(Name = "PostProcessSd")]
        public virtual bool? PostProcessSd { get; set; }

        [Column("pa_ssdsupp")]
        [Display(Name = "SdInclude")]
        public virtual bool? SdInclude { get; set; }

        [Column("pa_commod")]
        [Display(Name = "CommodityCode")]
        public virtual string CommodityCode { get; set; }

        [Column("pa_netmass")]
        [Display(Name = "NetMassInKgs")]
        public virtual decimal? NetMassInKgs { get; set; }

        [Column("pa_suppqty")]
        [Display(Name = "SuppUnits")]
        public virtual decimal? SuppUnits { get; set; }

        [Column("pa_delterm")]
        [Display(Name = "DeliveryTerms")]
        public virtual string DeliveryTerms { get; set; }

        [Column("pa_transac")]
        [Display(Name = "NatureOfTransaction")]
        public virtual string NatureOfTransaction { get; set; }

        [Column("pa_transpt")]
        [Display(Name = "ModeOfTransport")]
        public virtual string ModeOfTransport { get; set; }

        [Column("pa_ssdval")]
        [Display(Name = "SdValue")]
        public virtual decimal? SdValue { get; set; }

        [Column("pa_ssdfval")]
        [Display(Name = "ForeignSdValue")]
        public virtual decimal? ForeignSdValue { get; set; }

        [Column("pa_ctryorg")]
        [Display(Name = "OriginCountryCode")]
        public virtual string OriginCountryCode { get; set; }

        [Column("pa_sentvat")]
        [Display(Name = "TransferredToVat")]
        public virtual bool? TransferredToVat { get; set; }

        [Column("pa_jcstdoc")]
        [Display(Name = "JobNumber")]
        public virtual string JobNumber { get; set; }

        [Column("pa_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; }

        [Column("pa_jccode")]
        [Display(Name = "CostCode")]
        public virtual string CostCode { get; set; }

        [Column("pa_jline")]
        [Display(Name = "JobLineNumber")]
        public virtual string JobLineNumber { get; set; }

        [Column("pa_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }

        [Column("pa_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }

        [Column("pa_qty")]
        [Display(Name = "Quantity")]
        public virtual decimal? Quantity { get; set; }

        [Column("pa_box1")]
        [Display(Name = "ReverseCharge")]
        public virtual bool? ReverseCharge { get; set; }

        [Column("pa_fasset")]
        [Display(Name = "FixedAssetCode")]
        public virtual string FixedAssetCode { get; set; }

        [Column("pa_fasub")]
        [Display(Name = "FixedSubAssetCode")]
        public virtual string FixedSubAssetCode { get; set; }

        [Column("pa_fadesc")]
        [Display(Name = "FixedAssetsDescription")]
        public virtual string FixedAssetsDescription { get; set; }

        [Column("pa_facatg")]
        [Display(Name = "FixedAssetsCategory")]
        public virtual string FixedAssetsCategory { get; set; }

        [Column("pa_box6")]
        [Display(Name = "UpdateBox6OnVatReturn")]
        public virtual bool? UpdateBox6OnVatReturn { get; set; }

        [Column("pa_adjsv")]
        [Display(Name = "SettlementDiscountVatAdjustment")]
        public virtual decimal? SettlementDiscountVatAdjustment { get; set; }

        /// <summary>
        /// SettlementDiscountVatAdjustment is a decimal? yet has a string display-text column
        /// beside it, and the two are read independently.
        /// </summary>
        [Column("_Calculation_enumdisplay_panal_SettlementDiscountVatAdjustmentDisplayText")]
        [Display(Name = "SettlementDiscountVatAdjustmentDisplayText")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText { get; set; }

        [Column("pa_vatset1")]
        [Display(Name = "VatAftSettlementDiscount1")]
        public virtual decimal? VatAftSettlementDiscount1 { get; set; }

        [Column("pa_vatset2")]
        [Display(Name = "VatAftSettlementDiscount2")]
        public virtual decimal? VatAftSettlementDiscount2 { get; set; }

        [Column("pa_domrc")]
        [Display(Name = "DomesticReverseCharge")]
        public virtual bool? DomesticReverseCharge { get; set; }

        [Column("pa_pvaimp")]
        [Display(Name = "PvaImport")]
        public virtual bool? PvaImport { get; set; }

        [Column("pa_fcvat")]
        [Display(Name = "ForeignVat")]
        public virtual decimal? ForeignVat { get; set; }

        /// <summary>
        /// Navigation to the owning PurchaseAccount. No [ForeignKey] attribute is given, so the
        /// join columns come from EF Core conventions or fluent configuration, and the property
        /// stays null unless the query includes it or lazy loading fills it.
        /// </summary>
        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }


        /// <summary>
        /// Navigation to a SystemExchangeRate, loaded on the same terms as PurchaseAccountsPl;
        /// being virtual lets EF Core lazy-loading proxies override it when that feature is on.
        /// </summary>
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }
    }

}
