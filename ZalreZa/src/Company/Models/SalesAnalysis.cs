/*
 * Maps each row of the sanal table to an Entity Framework Core entity with RecordId as key. Many
 * stored codes are paired with a sibling column under the _Calculation_enumdisplay_ prefix that
 * carries display text for that code. Amounts mostly come in pairs, one in Value, CostValue,
 * SdValue or VatValue and a counterpart in ForeignValue, ForeignCost, ForeignSdValue or
 * ForeignVat, beside CurrencyCode. No field carries a validation attribute, so any check on the
 * values has to happen outside this class. Seven reference properties without [Column] act as
 * navigations to other entities.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// As in the other entities, the key is given both here as a literal and by [Key] on RecordId,
    /// and the two must name the same property.
    /// </summary>
    [Table(@"sanal")]
    [PrimaryKey(@"RecordId")]
    public class SalesAnalysis
    {
        /// <summary>
        /// RecordCreationDate, RecordLastModifiedDate, RecordStatus, RecordId and TransactionDate
        /// use non-nullable types, so a NULL in their columns cannot be read into them.
        /// CreationDate and TaxPoint are nullable.
        /// </summary>
        [Column(@"datecreated")]
        [Display(Name=nameof(RecordCreationDate))]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [Column(@"datemodified")]
        [Display(Name=nameof(RecordLastModifiedDate))]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        [Column(@"state")]
        [Display(Name=nameof(RecordStatus))]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        /// <summary>
        /// SalesAccountCode and DeliveryAccountCode are plain strings stored as written. Nothing in
        /// this class ties either one to the SalesAccountsSl navigation.
        /// </summary>
        [Column(@"sa_account")]
        [Display(Name=nameof(SalesAccountCode))]
        public virtual string SalesAccountCode
        {
            get;
            set;
        }

        [Column(@"sa_daccnt")]
        [Display(Name=nameof(DeliveryAccountCode))]
        public virtual string DeliveryAccountCode
        {
            get;
            set;
        }

        [Column(@"id")]
        [Key]
        [Display(Name=nameof(RecordId))]
        public virtual int RecordId
        {
            get;
            set;
        }

        [Column(@"sa_trdate")]
        [Display(Name=nameof(TransactionDate))]
        public virtual DateTime TransactionDate
        {
            get;
            set;
        }

        [Column(@"sa_crdate")]
        [Display(Name=nameof(CreationDate))]
        public virtual DateTime? CreationDate
        {
            get;
            set;
        }

        [Column(@"sa_taxdate")]
        [Display(Name=nameof(TaxPoint))]
        public virtual DateTime? TaxPoint
        {
            get;
            set;
        }

        [Column(@"sa_trref")]
        [Display(Name=nameof(Reference))]
        public virtual string Reference
        {
            get;
            set;
        }

        /// <summary>
        /// Type holds the stored code. TypeDisplayText below is a separately mapped column, so
        /// setting one leaves the other unchanged.
        /// </summary>
        [Column(@"sa_trtype")]
        [Display(Name=nameof(Type))]
        public virtual string Type
        {
            get;
            set;
        }

        [Column(@"_Calculation_enumdisplay_sanal_TypeDisplayText")]
        [Display(Name=nameof(TypeDisplayText))]
        public virtual string TypeDisplayText
        {
            get;
            set;
        }

        [Column(@"sa_region")]
        [Display(Name=nameof(RegionCode))]
        public virtual string RegionCode
        {
            get;
            set;
        }

        [Column(@"sa_terr")]
        [Display(Name=nameof(TerritoryCode))]
        public virtual string TerritoryCode
        {
            get;
            set;
        }

        [Column(@"sa_custype")]
        [Display(Name=nameof(CustomerTypeCode))]
        public virtual string CustomerTypeCode
        {
            get;
            set;
        }

        [Column(@"sa_cusanal")]
        [Display(Name=nameof(CustomerAnalysis))]
        public virtual string CustomerAnalysis
        {
            get;
            set;
        }

        [Column(@"sa_regctry")]
        [Display(Name=nameof(VatRegistrationCountryPreference))]
        public virtual string VatRegistrationCountryPreference
        {
            get;
            set;
        }

        [Column(@"sa_regvat")]
        [Display(Name=nameof(VatRegistration))]
        public virtual string VatRegistration
        {
            get;
            set;
        }

        /// <summary>
        /// Advanced is a string code with its own display-text column, unlike InterBranch and
        /// NorthernIrelandIndicator, which are nullable booleans.
        /// </summary>
        [Column(@"sa_advance")]
        [Display(Name=nameof(Advanced))]
        public virtual string Advanced
        {
            get;
            set;
        }

        [Column(@"_Calculation_enumdisplay_sanal_AdvancedDisplayText")]
        [Display(Name=nameof(AdvancedDisplayText))]
        public virtual string AdvancedDisplayText
        {
            get;
            set;
        }

        [Column(@"sa_interbr")]
        [Display(Name=nameof(InterBranch))]
        public virtual bool? InterBranch
        {
            get;
            set;
        }

        [Column(@"sa_country")]
        [Display(Name=nameof(DestinationCountryCode))]
        public virtual string DestinationCountryCode
        {
            get;
            set;
        }

        [Column(@"sa_nrthire")]
        [Display(Name=nameof(NorthernIrelandIndicator))]
        public virtual bool? NorthernIrelandIndicator
        {
            get;
            set;
        }

        [Column(@"sa_fcurr")]
        [Display(Name=nameof(CurrencyCode))]
        public virtual string CurrencyCode
        {
            get;
            set;
        }

        /// <summary>
        /// ForeignDecimals is mapped as decimal? rather than an integer type. Code that needs an
        /// integer from it, such as the digits argument of Math.Round, must convert it; for
        /// example, (int)2.0m gives 2.
        /// </summary>
        [Column(@"sa_fcdec")]
        [Display(Name=nameof(ForeignDecimals))]
        public virtual decimal? ForeignDecimals
        {
            get;
            set;
        }

        [Column(@"sa_setdisc")]
        [Display(Name=nameof(MaxSettlementDiscount))]
        public virtual decimal? MaxSettlementDiscount
        {
            get;
            set;
        }

        [Column(@"sa_ancode")]
        [Display(Name=nameof(AnalysisCode))]
        public virtual string AnalysisCode
        {
            get;
            set;
        }

        [Column(@"sa_product")]
        [Display(Name=nameof(ProductCode))]
        public virtual string ProductCode
        {
            get;
            set;
        }

        /// <summary>
        /// Value and ForeignValue are separate nullable columns. No conversion between them through
        /// CurrencyCode or SystemExchangeRate happens here, so each must be set explicitly, and
        /// null in one says nothing about the other.
        /// </summary>
        [Column(@"sa_trvalue")]
        [Display(Name=nameof(Value))]
        public virtual decimal? Value
        {
            get;
            set;
        }

        [Column(@"sa_fcval")]
        [Display(Name=nameof(ForeignValue))]
        public virtual decimal? ForeignValue
        {
            get;
            set;
        }

        /// <summary>
        /// VatValue is stored as written. Nothing here recomputes it from VatRate and Value, so
        /// changing the rate leaves VatValue as it was.
        /// </summary>
        [Column(@"sa_vatval")]
        [Display(Name=nameof(VatValue))]
        public virtual decimal? VatValue
        {
            get;
            set;
        }

        /// <summary>
        /// CostValue and ForeignCost follow the same pairing as the sale amounts. DiscardedCosts
        /// further down is a separate column and is not subtracted from either.
        /// </summary>
        [Column(@"sa_cost")]
        [Display(Name=nameof(CostValue))]
        public virtual decimal? CostValue
        {
            get;
            set;
        }

        [Column(@"sa_fccost")]
        [Display(Name=nameof(ForeignCost))]
        public virtual decimal? ForeignCost
        {
            get;
            set;
        }

        /// <summary>
        /// Each code with a _Calculation_enumdisplay_ sibling, such as VatCountryTypeCode,
        /// VatTypeCode and SettlementDiscountVatAdjustment, relies on whoever writes the row to
        /// keep the text in step, because this class does not link them.
        /// </summary>
        [Column(@"sa_vatctry")]
        [Display(Name=nameof(VatCountryTypeCode))]
        public virtual string VatCountryTypeCode
        {
            get;
            set;
        }

        [Column(@"_Calculation_enumdisplay_sanal_VatCountryTypeCodeDisplayText")]
        [Display(Name=nameof(VatCountryTypeCodeDisplayText))]
        public virtual string VatCountryTypeCodeDisplayText
        {
            get;
            set;
        }

        [Column(@"sa_vattype")]
        [Display(Name=nameof(VatTypeCode))]
        public virtual string VatTypeCode
        {
            get;
            set;
        }

        [Column(@"_Calculation_enumdisplay_sanal_VatTypeCodeDisplayText")]
        [Display(Name=nameof(VatTypeCodeDisplayText))]
        public virtual string VatTypeCodeDisplayText
        {
            get;
            set;
        }

        [Column(@"sa_anvat")]
        [Display(Name=nameof(VatCode))]
        public virtual string VatCode
        {
            get;
            set;
        }

        [Column(@"sa_vatrate")]
        [Display(Name=nameof(VatRate))]
        public virtual decimal? VatRate
        {
            get;
            set;
        }

        /// <summary>
        /// The box, Esl and Sd flags are bool?, so each has three states. A filter on == true skips
        /// rows where the column is NULL as well as rows where it is false.
        /// </summary>
        [Column(@"sa_box6")]
        [Display(Name=nameof(Outputs))]
        public virtual bool? Outputs
        {
            get;
            set;
        }

        [Column(@"sa_box8")]
        [Display(Name=nameof(EcSuppliesValue))]
        public virtual bool? EcSuppliesValue
        {
            get;
            set;
        }

        [Column(@"sa_box1")]
        [Display(Name=nameof(OutputTax))]
        public virtual bool? OutputTax
        {
            get;
            set;
        }

        [Column(@"sa_eslsupp")]
        [Display(Name=nameof(EslInclude))]
        public virtual bool? EslInclude
        {
            get;
            set;
        }

        [Column(@"sa_eslproc")]
        [Display(Name=nameof(ProcessItemEsl))]
        public virtual bool? ProcessItemEsl
        {
            get;
            set;
        }

        [Column(@"sa_ssdpre")]
        [Display(Name=nameof(PreProcessSd))]
        public virtual bool? PreProcessSd
        {
            get;
            set;
        }

        [Column(@"sa_ssdpost")]
        [Display(Name=nameof(PostProcessSd))]
        public virtual bool? PostProcessSd
        {
            get;
            set;
        }

        [Column(@"sa_ssdsupp")]
        [Display(Name=nameof(SdInclude))]
        public virtual bool? SdInclude
        {
            get;
            set;
        }

        [Column(@"sa_commod")]
        [Display(Name=nameof(CommodityCode))]
        public virtual string CommodityCode
        {
            get;
            set;
        }

        /// <summary>
        /// Quantity, NetMassInKgs and SuppUnits are independent nullable decimals, and none is
        /// computed from the others.
        /// </summary>
        [Column(@"sa_qty")]
        [Display(Name=nameof(Quantity))]
        public virtual decimal? Quantity
        {
            get;
            set;
        }

        [Column(@"sa_netmass")]
        [Display(Name=nameof(NetMassInKgs))]
        public virtual decimal? NetMassInKgs
        {
            get;
            set;
        }

        [Column(@"sa_suppqty")]
        [Display(Name=nameof(SuppUnits))]
        public virtual decimal? SuppUnits
        {
            get;
            set;
        }

        [Column(@"sa_delterm")]
        [Display(Name=nameof(DeliveryTerms))]
        public virtual string DeliveryTerms
        {
            get;
            set;
        }

        [Column(@"sa_transac")]
        [Display(Name=nameof(NatureOfTransaction))]
        public virtual string NatureOfTransaction
        {
            get;
            set;
        }

        [Column(@"sa_transpt")]
        [Display(Name=nameof(ModeOfTransport))]
        public virtual string ModeOfTransport
        {
            get;
            set;
        }

        [Column(@"sa_ssdval")]
        [Display(Name=nameof(SdValue))]
        public virtual decimal? SdValue
        {
            get;
            set;
        }

        [Column(@"sa_ssdfval")]
        [Display(Name=nameof(ForeignSdValue))]
        public virtual decimal? ForeignSdValue
        {
            get;
            set;
        }

        [Column(@"sa_sentvat")]
        [Display(Name=nameof(TransferredToVat))]
        public virtual bool? TransferredToVat
        {
            get;
            set;
        }

        [Column(@"sa_desc")]
        [Display(Name=nameof(Description))]
        public virtual string Description
        {
            get;
            set;
        }

        [Column(@"sa_exten")]
        [Display(Name=nameof(ExtendedDescription))]
        public virtual string ExtendedDescription
        {
            get;
            set;
        }

        /// <summary>
        /// JobNumber, Phase, CostCode and JobLineNumber are all strings, including JobLineNumber.
        /// Ordering by it therefore compares text, so "10" sorts before "9".
        /// </summary>
        [Column(@"sa_jcstdoc")]
        [Display(Name=nameof(JobNumber))]
        public virtual string JobNumber
        {
            get;
            set;
        }

        [Column(@"sa_jphase")]
        [Display(Name=nameof(Phase))]
        public virtual string Phase
        {
            get;
            set;
        }

        [Column(@"sa_jccode")]
        [Display(Name=nameof(CostCode))]
        public virtual string CostCode
        {
            get;
            set;
        }

        [Column(@"sa_jline")]
        [Display(Name=nameof(JobLineNumber))]
        public virtual string JobLineNumber
        {
            get;
            set;
        }

        [Column(@"sa_esltrig")]
        [Display(Name=nameof(TriangItemEsl))]
        public virtual bool? TriangItemEsl
        {
            get;
            set;
        }

        /// <summary>
        /// Property and column names differ here: NominalProjectCode reads sa_project and
        /// NominalDepartmentCode reads sa_job. Raw SQL against the table must use the column names.
        /// </summary>
        [Column(@"sa_project")]
        [Display(Name=nameof(NominalProjectCode))]
        public virtual string NominalProjectCode
        {
            get;
            set;
        }

        [Column(@"sa_job")]
        [Display(Name=nameof(NominalDepartmentCode))]
        public virtual string NominalDepartmentCode
        {
            get;
            set;
        }

        /// <summary>
        /// Despite its name, this property is mapped as bool? from sa_serv, so it holds a flag
        /// rather than a code string.
        /// </summary>
        [Column(@"sa_serv")]
        [Display(Name=nameof(ReverseChargeServicesVatCode))]
        public virtual bool? ReverseChargeServicesVatCode
        {
            get;
            set;
        }

        [Column(@"sa_discost")]
        [Display(Name=nameof(DiscardedCosts))]
        public virtual decimal? DiscardedCosts
        {
            get;
            set;
        }

        /// <summary>
        /// This is a decimal? yet, like the string codes, it has its own display-text column just
        /// below.
        /// </summary>
        [Column(@"sa_adjsv")]
        [Display(Name=nameof(SettlementDiscountVatAdjustment))]
        public virtual decimal? SettlementDiscountVatAdjustment
        {
            get;
            set;
        }

        [Column(@"_Calculation_enumdisplay_sanal_SettlementDiscountVatAdjustmentDisplayText")]
        [Display(Name=nameof(SettlementDiscountVatAdjustmentDisplayText))]
        public virtual string SettlementDiscountVatAdjustmentDisplayText
        {
            get;
            set;
        }

        [Column(@"sa_domrc")]
        [Display(Name=nameof(DomesticReverseCharge))]
        public virtual bool? DomesticReverseCharge
        {
            get;
            set;
        }

        [Column(@"sa_ctryorg")]
        [Display(Name=nameof(OriginCountryCode))]
        public virtual string OriginCountryCode
        {
            get;
            set;
        }

        [Column(@"sa_fcvat")]
        [Display(Name=nameof(ForeignVat))]
        public virtual decimal? ForeignVat
        {
            get;
            set;
        }

        /// <summary>
        /// These navigations are not columns. Each stays null until EF Core loads the related
        /// entity, and nothing here fills them from the matching code fields such as
        /// SalesAccountCode or VatCode.
        /// </summary>
        public virtual SalesAccount SalesAccountsSl
        {
            get;
            set;
        }

        public virtual SalesCode SalesCode
        {
            get;
            set;
        }

        public virtual SystemVatRate SystemVatRate
        {
            get;
            set;
        }

        public virtual ECVATCommodity ECVATCommodity
        {
            get;
            set;
        }

        public virtual ECVATCountry ECVATCountry
        {
            get;
            set;
        }

        public virtual SystemExchangeRate SystemExchangeRate
        {
            get;
            set;
        }

        /// <summary>
        /// Product is the StockItem navigation, and ProductCode is a separate property, so changing
        /// one in memory does not update the other.
        /// </summary>
        public virtual StockItem Product
        {
            get;
            set;
        }
    }
}
