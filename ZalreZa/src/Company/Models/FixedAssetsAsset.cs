/*
 * Maps each row of the fasset table to one FixedAssetsAsset object for Entity Framework Core,
 * giving every column a readable property name while SQL keeps the table's short column names.
 * RecordId is the key, declared both at class level and on the property. Display attributes give
 * each property a label for metadata-driven consumers. Every property is virtual and the class is
 * partial, so EF Core proxies, when enabled, can override the members and other parts of the class
 * can add to it. One navigation property links an asset to a PurchaseAccount.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("fasset")]
    [PrimaryKey("RecordId")]
    public partial class FixedAssetsAsset
    {  
        /// <summary>
        /// The class-level PrimaryKey attribute and this Key attribute both name RecordId, so a key
        /// change has to update both or EF Core sees two conflicting key definitions. As a single
        /// int key it gets EF Core's value-generated-on-add convention: a new entity left at 0
        /// takes its id from the database on insert.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key()]
        public virtual int RecordId  { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a NULL in datecreated cannot be materialized and the
        /// read fails. A new entity that never sets it is saved as default(DateTime). The same
        /// holds for RecordLastModifiedDate below.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate  { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate  { get; set; }
        /// <summary>
        /// This is a non-nullable short, so an unset value is saved as 0. The meaning of each
        /// number is not defined in this class.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus  { get; set; }
        /// <summary>
        /// AssetCode and SubAssetCode identify the asset to users but are not the key, and no
        /// attribute here makes the pair unique or required.
        /// </summary>
        [Column("fa_asset")]
        [Display(Name = "AssetCode")]
        public virtual string? AssetCode  { get; set; }
        [Column("fa_sub")]
        [Display(Name = "SubAssetCode")]
        public virtual string? SubAssetCode  { get; set; }
        [Column("fa_desc")]
        [Display(Name = "Description")]
        public virtual string? Description  { get; set; }
        [Column("fa_status")]
        [Display(Name = "Status")]
        public virtual string? Status  { get; set; }
        /// <summary>
        /// Nothing in this class links this text to Status: changing Status in memory leaves
        /// StatusDisplayText as it was loaded until the row is read again.
        /// </summary>
        [Column("_Calculation_enumdisplay_fasset_StatusDisplayText")]
        [Display(Name = "StatusDisplayText")]
        public virtual string? StatusDisplayText  { get; set; }
        [Column("fa_catg")]
        [Display(Name = "CategoryCode")]
        public virtual string? CategoryCode  { get; set; }
        /// <summary>
        /// The method is stored as a decimal code, with its readable text in DeprMethodDisplayText.
        /// Like StatusDisplayText, that text is never refreshed from the code by this class.
        /// </summary>
        [Column("fa_depmeth")]
        [Display(Name = "DeprMethod")]
        public virtual decimal? DeprMethod  { get; set; }
        [Column("_Calculation_enumdisplay_fasset_DeprMethodDisplayText")]
        [Display(Name = "DeprMethodDisplayText")]
        public virtual string? DeprMethodDisplayText  { get; set; }
        /// <summary>
        /// A NULL fa_orgcost becomes null, not 0. Totals over many assets therefore have to decide
        /// how to treat nulls, for example with Sum over a nullable selector, which skips them.
        /// </summary>
        [Column("fa_orgcost")]
        [Display(Name = "OriginalPrice")]
        public virtual decimal? OriginalPrice  { get; set; }
        /// <summary>
        /// The generic name Date maps to fa_orgdate, which belongs with OriginalPrice. Do not
        /// confuse it with StartDate and EndDate further down, which map to separate columns.
        /// </summary>
        [Column("fa_orgdate")]
        [Display(Name = "Date")]
        public virtual DateTime? Date  { get; set; }
        [Column("fa_resdval")]
        [Display(Name = "ResidualValue")]
        public virtual decimal? ResidualValue  { get; set; }
        /// <summary>
        /// Original and current quantity are separate columns. The class does no arithmetic between
        /// them, so a disposal has to update CurrQuantity explicitly.
        /// </summary>
        [Column("fa_orgqty")]
        [Display(Name = "OrigQuantity")]
        public virtual decimal? OrigQuantity  { get; set; }
        [Column("fa_curqty")]
        [Display(Name = "CurrQuantity")]
        public virtual decimal? CurrQuantity  { get; set; }
        [Column("fa_deprst")]
        [Display(Name = "StartDepr")]
        public virtual DateTime? StartDepr  { get; set; }
        /// <summary>
        /// Expected life, remaining life, rate, accumulated depreciation, net book value and
        /// capital cost are all stored independently. This class computes none of them from the
        /// others. If CapitalCost is 1000 and AccumDepr is 300, CurrentNbv still reads whatever was
        /// saved, not 700, unless the caller writes 700.
        /// </summary>
        [Column("fa_explife")]
        [Display(Name = "ExpectedLife")]
        public virtual decimal? ExpectedLife  { get; set; }
        [Column("fa_remlife")]
        [Display(Name = "RemainingLife")]
        public virtual decimal? RemainingLife  { get; set; }
        [Column("fa_deprate")]
        [Display(Name = "DeprRate")]
        public virtual decimal? DeprRate  { get; set; }
        [Column("fa_deprtd")]
        [Display(Name = "AccumDepr")]
        public virtual decimal? AccumDepr  { get; set; }
        [Column("fa_curnbv")]
        [Display(Name = "CurrentNbv")]
        public virtual decimal? CurrentNbv  { get; set; }
        [Column("fa_curcost")]
        [Display(Name = "CapitalCost")]
        public virtual decimal? CapitalCost  { get; set; }
        /// <summary>
        /// Each of these four account codes has matching department and project columns further
        /// down, under the same fa_nlca, fa_nldt, fa_nlda and fa_nldp prefixes.
        /// </summary>
        [Column("fa_nlca")]
        [Display(Name = "OriginalCostAccountCode")]
        public virtual string? OriginalCostAccountCode  { get; set; }
        [Column("fa_nldt")]
        [Display(Name = "DepreciationToDateAccountCode")]
        public virtual string? DepreciationToDateAccountCode  { get; set; }
        [Column("fa_nlda")]
        [Display(Name = "DisposalAdjustmentAccountCode")]
        public virtual string? DisposalAdjustmentAccountCode  { get; set; }
        [Column("fa_nldp")]
        [Display(Name = "DepreciationAccountCode")]
        public virtual string? DepreciationAccountCode  { get; set; }
        /// <summary>
        /// PurchaseType holds a string code, and PurchaseTypeDisplayText is its separately stored
        /// text. The class keeps no link between the two.
        /// </summary>
        [Column("fa_purtype")]
        [Display(Name = "PurchaseType")]
        public virtual string? PurchaseType  { get; set; }
        [Column("_Calculation_enumdisplay_fasset_PurchaseTypeDisplayText")]
        [Display(Name = "PurchaseTypeDisplayText")]
        public virtual string? PurchaseTypeDisplayText  { get; set; }
        /// <summary>
        /// These flags are bool?, so a row can be true, false or NULL. A NULL is not the same as
        /// false, and filters on == false skip it.
        /// </summary>
        [Column("fa_inter")]
        [Display(Name = "InterGroupPurchase")]
        public virtual bool? InterGroupPurchase  { get; set; }
        [Column("fa_captlse")]
        [Display(Name = "CapitaliseLease")]
        public virtual bool? CapitaliseLease  { get; set; }
        /// <summary>
        /// The property name says account while the column is fa_supplr. No ForeignKey attribute
        /// links this string to the PurchaseAccount navigation, so EF Core resolves that
        /// relationship from its own conventions or model configuration, not from this attribute.
        /// </summary>
        [Column("fa_supplr")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string? PurchaseAccountCode  { get; set; }
        [Column("fa_suppnam")]
        [Display(Name = "SupplierName")]
        public virtual string? SupplierName  { get; set; }
        [Column("fa_supppo")]
        [Display(Name = "POrderNumber")]
        public virtual string? POrderNumber  { get; set; }
        [Column("fa_podate")]
        [Display(Name = "PoDate")]
        public virtual DateTime? PoDate  { get; set; }
        /// <summary>
        /// The purchase order image is held only as a string, and no attribute constrains its
        /// length or format.
        /// </summary>
        [Column("fa_poimage")]
        [Display(Name = "PoImage")]
        public virtual string? PoImage  { get; set; }
        [Column("fa_suppref")]
        [Display(Name = "SupplyReference")]
        public virtual string? SupplyReference  { get; set; }
        [Column("fa_serial")]
        [Display(Name = "SerialNumber")]
        public virtual string? SerialNumber  { get; set; }
        [Column("fa_insrcom")]
        [Display(Name = "InsuranceCompany")]
        public virtual string? InsuranceCompany  { get; set; }
        [Column("fa_insrno")]
        [Display(Name = "InsurancePolicyNo")]
        public virtual string? InsurancePolicyNo  { get; set; }
        /// <summary>
        /// The insurance renewal date is nullable: an asset with no policy simply leaves it null.
        /// </summary>
        [Column("fa_insrdat")]
        [Display(Name = "InsrRenewal")]
        public virtual DateTime? InsrRenewal  { get; set; }
        [Column("fa_insrtel")]
        [Display(Name = "InsuranceTel")]
        public virtual string? InsuranceTel  { get; set; }
        [Column("fa_insrval")]
        [Display(Name = "InsuranceValue")]
        public virtual decimal? InsuranceValue  { get; set; }
        [Column("fa_fcomp")]
        [Display(Name = "FinanceCompany")]
        public virtual string? FinanceCompany  { get; set; }
        [Column("fa_fstdt")]
        [Display(Name = "StartDate")]
        public virtual DateTime? StartDate  { get; set; }
        [Column("fa_fendt")]
        [Display(Name = "EndDate")]
        public virtual DateTime? EndDate  { get; set; }
        [Column("fa_fref")]
        [Display(Name = "Reference")]
        public virtual string? Reference  { get; set; }
        /// <summary>
        /// None of the bank fields, including Bic and Iban below, carries MaxLength or format
        /// attributes. EF Core therefore saves any string, and length limits exist only where the
        /// database itself enforces them.
        /// </summary>
        [Column("fa_fbnkacc")]
        [Display(Name = "BankAccountNumber")]
        public virtual string? BankAccountNumber  { get; set; }
        [Column("fa_fbnkdsc")]
        [Display(Name = "BankAccountDesc")]
        public virtual string? BankAccountDesc  { get; set; }
        [Column("fa_fbnksrt")]
        [Display(Name = "BankSortCode")]
        public virtual string? BankSortCode  { get; set; }
        [Column("fa_fbnknam")]
        [Display(Name = "BankName")]
        public virtual string? BankName  { get; set; }
        [Column("fa_foblacc")]
        [Display(Name = "ObligationNominal")]
        public virtual string? ObligationNominal  { get; set; }
        [Column("fa_fddbsto")]
        [Display(Name = "DdbSoReference")]
        public virtual string? DdbSoReference  { get; set; }
        [Column("fa_fmemo")]
        [Display(Name = "AdditionalText")]
        public virtual string? AdditionalText  { get; set; }
        [Column("fa_fgross")]
        [Display(Name = "GrossEarnings")]
        public virtual decimal? GrossEarnings  { get; set; }
        [Column("fa_ffreqtp")]
        [Display(Name = "FrequencyType")]
        public virtual string? FrequencyType  { get; set; }
        [Column("fa_ffreqam")]
        [Display(Name = "FrequencyAmount")]
        public virtual decimal? FrequencyAmount  { get; set; }
        /// <summary>
        /// The payment counts are decimals. With 12 payments and NumberOfPaymentsMade at 4, nothing
        /// here derives the 8 still due or the RemainingObligation, so whatever code records a
        /// payment has to update these columns itself.
        /// </summary>
        [Column("fa_fnumpay")]
        [Display(Name = "NumberOfPayments")]
        public virtual decimal? NumberOfPayments  { get; set; }
        [Column("fa_fpaymnt")]
        [Display(Name = "PaymentAmount")]
        public virtual decimal? PaymentAmount  { get; set; }
        [Column("fa_f1stpay")]
        [Display(Name = "FirstPaymentAmount")]
        public virtual decimal? FirstPaymentAmount  { get; set; }
        [Column("fa_flstpay")]
        [Display(Name = "FinalPaymentAmount")]
        public virtual decimal? FinalPaymentAmount  { get; set; }
        [Column("fa_fnxtdue")]
        [Display(Name = "NextPaymentDate")]
        public virtual DateTime? NextPaymentDate  { get; set; }
        [Column("fa_fpaymde")]
        [Display(Name = "NumberOfPaymentsMade")]
        public virtual decimal? NumberOfPaymentsMade  { get; set; }
        [Column("fa_fchrgt")]
        [Display(Name = "TotalFinanceCharge")]
        public virtual decimal? TotalFinanceCharge  { get; set; }
        [Column("fa_fothrt")]
        [Display(Name = "TotalOtherCosts")]
        public virtual decimal? TotalOtherCosts  { get; set; }
        [Column("fa_foblig")]
        [Display(Name = "RemainingObligation")]
        public virtual decimal? RemainingObligation  { get; set; }
        [Column("fa_fchrgr")]
        [Display(Name = "RemainingFinCharge")]
        public virtual decimal? RemainingFinCharge  { get; set; }
        [Column("fa_fothrr")]
        [Display(Name = "RemainingOtherCost")]
        public virtual decimal? RemainingOtherCost  { get; set; }
        /// <summary>
        /// The details type is a decimal code whose values are not defined in this class.
        /// </summary>
        [Column("fa_ctype")]
        [Display(Name = "AssetDetailsType")]
        public virtual decimal? AssetDetailsType  { get; set; }
        /// <summary>
        /// These three nullable flags govern depreciation in the first period, the disposal period
        /// and full periods. They are stored and returned unchanged.
        /// </summary>
        [Column("fa_dep1st")]
        [Display(Name = "FirstPeriodDepr")]
        public virtual bool? FirstPeriodDepr  { get; set; }
        [Column("fa_deplst")]
        [Display(Name = "DisposalPeriodDepr")]
        public virtual bool? DisposalPeriodDepr  { get; set; }
        [Column("fa_depfull")]
        [Display(Name = "FullPeriodsDepr")]
        public virtual bool? FullPeriodsDepr  { get; set; }
        [Column("fa_deprun")]
        [Display(Name = "DepRunThisMonth")]
        public virtual decimal? DepRunThisMonth  { get; set; }
        /// <summary>
        /// Periods and years are stored as decimals. Comparisons against int values convert them,
        /// so a fractional value in the database would not match any integer period.
        /// </summary>
        [Column("fa_addper")]
        [Display(Name = "AdditionPeriod")]
        public virtual decimal? AdditionPeriod  { get; set; }
        [Column("fa_addyear")]
        [Display(Name = "AdditionYear")]
        public virtual decimal? AdditionYear  { get; set; }
        [Column("fa_depper")]
        [Display(Name = "DeprStartPeriod")]
        public virtual decimal? DeprStartPeriod  { get; set; }
        [Column("fa_depyear")]
        [Display(Name = "DeprStartYear")]
        public virtual decimal? DeprStartYear  { get; set; }
        /// <summary>
        /// The year-start cost, quantity and net book value are kept separately from the current
        /// values above. Once a year's movements are posted, the current and year-start values
        /// differ.
        /// </summary>
        [Column("fa_yrcost")]
        [Display(Name = "CostYearStart")]
        public virtual decimal? CostYearStart  { get; set; }
        [Column("fa_yrqty")]
        [Display(Name = "QuantityYearStart")]
        public virtual decimal? QuantityYearStart  { get; set; }
        [Column("fa_yrnbv")]
        [Display(Name = "NbvYearStart")]
        public virtual decimal? NbvYearStart  { get; set; }
        /// <summary>
        /// The depreciation and disposal figures are split into this period, this year and to date.
        /// They are not rolled up here, so a period's amount has to be added to the year and
        /// to-date totals by whatever code posts it.
        /// </summary>
        [Column("fa_deprtp")]
        [Display(Name = "DeprThisPeriod")]
        public virtual decimal? DeprThisPeriod  { get; set; }
        [Column("fa_deprty")]
        [Display(Name = "DeprThisYear")]
        public virtual decimal? DeprThisYear  { get; set; }
        [Column("fa_dpdstp")]
        [Display(Name = "DeprDispThisPeriod")]
        public virtual decimal? DeprDispThisPeriod  { get; set; }
        [Column("fa_dpdsty")]
        [Display(Name = "DeprDispThisYear")]
        public virtual decimal? DeprDispThisYear  { get; set; }
        [Column("fa_dpdstd")]
        [Display(Name = "DeprDispToDate")]
        public virtual decimal? DeprDispToDate  { get; set; }
        [Column("fa_dspvtp")]
        [Display(Name = "DispThisPeriodValue")]
        public virtual decimal? DispThisPeriodValue  { get; set; }
        [Column("fa_dspvty")]
        [Display(Name = "DispThisYearValue")]
        public virtual decimal? DispThisYearValue  { get; set; }
        [Column("fa_dspvtd")]
        [Display(Name = "DispToDateValue")]
        public virtual decimal? DispToDateValue  { get; set; }
        [Column("fa_details")]
        [Display(Name = "AssetDetails")]
        public virtual string? AssetDetails  { get; set; }
        [Column("fa_comment")]
        [Display(Name = "Comments")]
        public virtual string? Comments  { get; set; }
        [Column("fa_dispno")]
        [Display(Name = "DisposalNumber")]
        public virtual decimal? DisposalNumber  { get; set; }
        [Column("fa_opdisp")]
        [Display(Name = "DisposalOpenBal")]
        public virtual bool? DisposalOpenBal  { get; set; }
        /// <summary>
        /// The sq_ columns hold their own creation and amendment stamps, with date and time in
        /// separate columns and the time as a string. They are not synchronised with datecreated
        /// and datemodified above, so a full timestamp needs both parts combined.
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual string? Memo  { get; set; }
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated  { get; set; }
        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string? TimeCreated  { get; set; }
        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string? UserCreated  { get; set; }
        [Column("sq_amdate")]
        [Display(Name = "DateLastAmendment")]
        public virtual DateTime? DateLastAmendment  { get; set; }
        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmendment")]
        public virtual string? TimeLastAmendment  { get; set; }
        [Column("sq_amuser")]
        [Display(Name = "UserLastAmended")]
        public virtual string? UserLastAmended  { get; set; }
        [Column("fa_insr")]
        [Display(Name = "InsuranceCode")]
        public virtual string? InsuranceCode  { get; set; }
        [Column("fa_opdisty")]
        [Display(Name = "DisposalThisYearOpenBalance")]
        public virtual bool? DisposalThisYearOpenBalance  { get; set; }
        /// <summary>
        /// Together, the invoice reference and the line number point to one line of a purchase
        /// invoice. Either can be null on its own.
        /// </summary>
        [Column("fa_plinvrf")]
        [Display(Name = "PurchaseInvoiceRegisterInvoiceReference")]
        public virtual string? PurchaseInvoiceRegisterInvoiceReference  { get; set; }
        [Column("fa_plinvln")]
        [Display(Name = "PurchaseInvoiceRegisterInvoiceLineNo")]
        public virtual decimal? PurchaseInvoiceRegisterInvoiceLineNo  { get; set; }
        [Column("fa_bic")]
        [Display(Name = "Bic")]
        public virtual string? Bic  { get; set; }
        [Column("fa_iban")]
        [Display(Name = "Iban")]
        public virtual string? Iban  { get; set; }
        /// <summary>
        /// The department and project codes pair with the four nominal account codes above. Each
        /// pair is stored and returned independently, with no cross-check.
        /// </summary>
        [Column("fa_nlcajob")]
        [Display(Name = "OriginalCostNominalLedgerDepartment")]
        public virtual string? OriginalCostNominalLedgerDepartment  { get; set; }
        [Column("fa_nlcaprj")]
        [Display(Name = "OriginalCostNominalLedgerProject")]
        public virtual string? OriginalCostNominalLedgerProject  { get; set; }
        [Column("fa_nldtjob")]
        [Display(Name = "DepreciationToDateNominalLedgerDepartment")]
        public virtual string? DepreciationToDateNominalLedgerDepartment  { get; set; }
        [Column("fa_nldtprj")]
        [Display(Name = "DepreciationToDateNominalLedgerProject")]
        public virtual string? DepreciationToDateNominalLedgerProject  { get; set; }
        [Column("fa_nldajob")]
        [Display(Name = "DisposalAdjNominalLedgerDepartment")]
        public virtual string? DisposalAdjNominalLedgerDepartment  { get; set; }
        [Column("fa_nldaprj")]
        [Display(Name = "DisposalAdjNominalLedgerProject")]
        public virtual string? DisposalAdjNominalLedgerProject  { get; set; }
        [Column("fa_nldpjob")]
        [Display(Name = "DepreciationNominalLedgerDepartment")]
        public virtual string? DepreciationNominalLedgerDepartment  { get; set; }
        [Column("fa_nldpprj")]
        [Display(Name = "DepreciationNominalLedgerProject")]
        public virtual string? DepreciationNominalLedgerProject  { get; set; }
        /// <summary>
        /// The old reference pair mirrors AssetCode and SubAssetCode. Nothing in this class fills
        /// it in automatically when those codes change.
        /// </summary>
        [Column("fa_oasset")]
        [Display(Name = "OldAssetReference")]
        public virtual string? OldAssetReference  { get; set; }
        [Column("fa_osub")]
        [Display(Name = "OldAssetSubref")]
        public virtual string? OldAssetSubref  { get; set; }

        /// <summary>
        /// This is the only navigation property. It is declared non-nullable, yet EF Core leaves it
        /// null unless it is loaded with Include, explicit loading or lazy-loading proxies.
        /// </summary>
        public virtual PurchaseAccount PurchaseAccount { get; set; }
  }
}
