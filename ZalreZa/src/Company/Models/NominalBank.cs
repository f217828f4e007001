using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Represents the object NominalBank.
/// </summary>
[PrimaryKey(nameof(BankAccountCode), nameof(CostCentreCode))]
[Table("nbank")]
public class NominalBank
{    
    /// <summary>
    /// Gets or sets the unique id of the NominalBank.
    /// </summary>
    [Column(@"id")]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; }
    
    /// <summary>
    /// Gets or sets the date created of the NominalBank.
    /// </summary>
    [Column(@"datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual System.DateTime RecordCreationDate { get; set; }
    
    /// <summary>
    /// Gets or sets the date modified of the NominalBank.
    /// </summary>
    [Column(@"datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual System.DateTime RecordLastModifiedDate { get; set; }
    
    /// <summary>
    /// Gets or sets the state of the NominalBank.
    /// </summary>
    [Column(@"state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// Gets or sets the nominal account code.
    /// </summary>
    [Key]
    [Column(@"nk_acnt")]
    [Display(Name = "BankAccountCode")]
    public virtual string BankAccountCode { get; set; }

    /// <summary>
    /// Gets or sets the cost centre code.
    /// </summary>
    [Key]
    [Column(@"nk_cntr")]
    [Display(Name = "CostCentreCode")]
    public virtual string CostCentreCode { get; set; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    [Column(@"nk_desc")]
    [Display(Name = "Description")]
    public virtual string? Description { get; set; }

    /// <summary>
    /// Gets or sets the petty cash.
    /// </summary>
    [Column(@"nk_petty")]
    [Display(Name = "PettyCash")]
    public virtual bool? PettyCash { get; set; }

    /// <summary>
    /// Gets or sets the sort code.
    /// </summary>
    [Column(@"nk_sort")]
    [Display(Name = "SortCode")]
    public virtual string? SortCode { get; set; }

    /// <summary>
    /// Gets or sets the account no.
    /// </summary>
    [Column(@"nk_number")]
    [Display(Name = "AccountNo")]
    public virtual string? AccountNo { get; set; }

    /// <summary>
    /// Gets or sets the address line 1.
    /// </summary>
    [Column(@"nk_addr1")]
    [Display(Name = "AddressLine1")]
    public virtual string? AddressLine1 { get; set; }

    /// <summary>
    /// Gets or sets the address line 2.
    /// </summary>
    [Column(@"nk_addr2")]
    [Display(Name = "AddressLine2")]
    public virtual string? AddressLine2 { get; set; }

    /// <summary>
    /// Gets or sets the address line 3.
    /// </summary>
    [Column(@"nk_addr3")]
    [Display(Name = "AddressLine3")]
    public virtual string? AddressLine3 { get; set; }

    /// <summary>
    /// Gets or sets the address line 4.
    /// </summary>
    [Column(@"nk_addr4")]
    [Display(Name = "AddressLine4")]
    public virtual string? AddressLine4 { get; set; }

    /// <summary>
    /// Gets or sets the post code.
    /// </summary>
    [Column(@"nk_pstcode")]
    [Display(Name = "PostCode")]
    public virtual string? PostCode { get; set; }

    /// <summary>
    /// Gets or sets the telephone.
    /// </summary>
    [Column(@"nk_teleno")]
    [Display(Name = "Telephone")]
    public virtual string? Telephone { get; set; }

    /// <summary>
    /// Gets or sets the facsimile.
    /// </summary>
    [Column(@"nk_faxno")]
    [Display(Name = "Facsimile")]
    public virtual string? Facsimile { get; set; }

    /// <summary>
    /// Gets or sets the contact.
    /// </summary>
    [Column(@"nk_contact")]
    [Display(Name = "Contact")]
    public virtual string? Contact { get; set; }

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    [Column(@"nk_title")]
    [Display(Name = "Title")]
    public virtual string? Title { get; set; }

    /// <summary>
    /// Gets or sets the currency code.
    /// </summary>
    [Column(@"nk_fcurr")]
    [Display(Name = "CurrencyCode")]
    public virtual string? CurrencyCode { get; set; }

    /// <summary>
    /// Gets or sets the foreign currency decimal places.
    /// </summary>
    [Column(@"nk_fcdec")]
    [Display(Name = "ForeignCurrencyDecimalPlaces")]
    public virtual decimal? ForeignCurrencyDecimalPlaces { get; set; }

    /// <summary>
    /// Gets or sets the reconciled balance.
    /// </summary>
    [Column(@"nk_recbal")]    
    [Display(Name = "ReconciledBalance")]
    [Precision(12, 0)]
    public virtual decimal ReconciledBalance_INNER { get; set; }
    /// <summary>
    /// Marked projectable so the expression can be rewritten into the query rather than run in
    /// memory, which lets OData filter and order by the converted value. The raw column stays in
    /// ReconciledBalance_INNER with precision 12 and scale 0, so it holds whole numbers only; the
    /// conversion takes the raw value, the currency code, the decimal places (0 when null) and the
    /// fixed argument 2. Changing the body means it must still be translatable by the projectables
    /// rewriter, or queries that use this property will fail to translate.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual decimal ReconciledBalance => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ReconciledBalance_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2); 

    /// <summary>
    /// Gets or sets the current balance.
    /// </summary>
    [Column(@"nk_curbal")]    
    [Display(Name = "CurrentBalance")]
    [Precision(12, 0)]
    public virtual decimal CurrentBalance_INNER { get; set; }
    /// <summary>
    /// Same conversion as ReconciledBalance, applied to the raw current balance column. The three
    /// converted balances must keep passing the same currency code, decimal places and final
    /// argument, or the balances of one record would be shown on different scales. Since this
    /// property has no setter, writes go through CurrentBalance_INNER.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual decimal CurrentBalance => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(CurrentBalance_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2); 

    /// <summary>
    /// Gets or sets the overdraft limit.
    /// </summary>
    [Column(@"nk_ovrdrft")]
    [Display(Name = "OverdraftLimit")]
    public virtual decimal? OverdraftLimit { get; set; }

    /// <summary>
    /// Gets or sets the cheque report suffix.
    /// </summary>
    [Column(@"nk_chqrep")]
    [Display(Name = "ChequeReportSuffix")]
    public virtual string? ChequeReportSuffix { get; set; }

    /// <summary>
    /// Gets or sets the next reconcile number.
    /// </summary>
    [Column(@"nk_lstrecl")]
    [Display(Name = "NextReconcileNumber")]
    public virtual decimal? NextReconcileNumber { get; set; }

    /// <summary>
    /// Gets or sets the next statement number.
    /// </summary>
    [Column(@"nk_lststno")]
    [Display(Name = "NextStatementNumber")]
    public virtual decimal? NextStatementNumber { get; set; }

    /// <summary>
    /// Gets or sets the last statement date.
    /// </summary>
    [Column(@"nk_lststdt")]
    [Display(Name = "LastStatementDate")]
    public virtual System.DateTime? LastStatementDate { get; set; }

    /// <summary>
    /// Gets or sets the next cheque number.
    /// </summary>
    [Column(@"nk_lstchq")]
    [Display(Name = "NextChequeNumber")]
    public virtual decimal? NextChequeNumber { get; set; }

    /// <summary>
    /// Gets or sets the next paying in slip.
    /// </summary>
    [Column(@"nk_lstpslp")]
    [Display(Name = "NextPayingInSlip")]
    public virtual decimal? NextPayingInSlip { get; set; }

    /// <summary>
    /// Gets or sets the matching user lock.
    /// </summary>
    [Column(@"nk_matlock")]
    [Display(Name = "MatchingUserLock")]
    public virtual string? MatchingUserLock { get; set; }

    /// <summary>
    /// Gets or sets the reconciled user lock.
    /// </summary>
    [Column(@"nk_reclock")]
    [Display(Name = "ReconciledUserLock")]
    public virtual string? ReconciledUserLock { get; set; }

    /// <summary>
    /// Gets or sets the reconcile number.
    /// </summary>
    [Column(@"nk_reclnum")]
    [Display(Name = "ReconcileNumber")]
    public virtual decimal? ReconcileNumber { get; set; }

    /// <summary>
    /// Gets or sets the reconcile date.
    /// </summary>
    [Column(@"nk_recldte")]
    [Display(Name = "ReconcileDate")]
    public virtual System.DateTime? ReconcileDate { get; set; }

    /// <summary>
    /// Gets or sets the from statement.
    /// </summary>
    [Column(@"nk_recstfr")]
    [Display(Name = "FromStatement")]
    public virtual decimal? FromStatement { get; set; }

    /// <summary>
    /// Gets or sets the to statement.
    /// </summary>
    [Column(@"nk_recstto")]
    [Display(Name = "ToStatement")]
    public virtual decimal? ToStatement { get; set; }

    /// <summary>
    /// Gets or sets the statement date.
    /// </summary>
    [Column(@"nk_recstdt")]
    [Display(Name = "StatementDate")]
    public virtual System.DateTime? StatementDate { get; set; }

    /// <summary>
    /// Gets or sets the statement line.
    /// </summary>
    [Column(@"nk_recstln")]
    [Display(Name = "StatementLine")]
    public virtual decimal? StatementLine { get; set; }

    /// <summary>
    /// Gets or sets the reconcile carry forward balance.
    /// </summary>
    [Column(@"nk_reccfwd")]    
    [Display(Name = "ReconcileCarryForwardBalance")]
    [Precision(12, 0)]
    public virtual decimal ReconcileCarryForwardBalance_INNER { get; set; }
    /// <summary>
    /// Same projectable conversion for the carry forward balance. Null decimal places become 0
    /// here, whereas ToNominalBankMinimal uses 1 for the same null, so code that rebuilds a balance
    /// from the minimal object may not match this value.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual decimal ReconcileCarryForwardBalance => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ReconcileCarryForwardBalance_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2); 

    /// <summary>
    /// Gets or sets the key1 field.
    /// </summary>
    [Column(@"nk_key1")]
    [Display(Name = "Key1Field")]
    public virtual string? Key1Field { get; set; }

    /// <summary>
    /// Gets or sets the key2 field.
    /// </summary>
    [Column(@"nk_key2")]
    [Display(Name = "Key2Field")]
    public virtual string? Key2Field { get; set; }

    /// <summary>
    /// Gets or sets the key3 field.
    /// </summary>
    [Column(@"nk_key3")]
    [Display(Name = "Key3Field")]
    public virtual string? Key3Field { get; set; }

    /// <summary>
    /// Gets or sets the key4 field.
    /// </summary>
    [Column(@"nk_key4")]
    [Display(Name = "Key4Field")]
    public virtual string? Key4Field { get; set; }

    /// <summary>
    /// Gets or sets the memo.
    /// </summary>
    [Column(@"sq_memo")]
    [Display(Name = "Memo")]
    public virtual string? Memo { get; set; }

    /// <summary>
    /// Gets or sets the banking software code.
    /// </summary>
    [Column(@"nk_ecb")]
    [Display(Name = "BankingSoftwareCode")]
    public virtual string? BankingSoftwareCode { get; set; }

    /// <summary>
    /// Gets or sets the electronic cashbook reconciliations.
    /// </summary>
    [Column(@"nk_ecbrec")]
    [Display(Name = "ElectronicCashbookReconciliations")]
    public virtual bool? ElectronicCashbookReconciliations { get; set; }

    /// <summary>
    /// Gets or sets the electronic cashbook payments.
    /// </summary>
    [Column(@"nk_ecbpay")]
    [Display(Name = "ElectronicCashbookPayments")]
    public virtual bool? ElectronicCashbookPayments { get; set; }

    /// <summary>
    /// Gets or sets the electronic cashbook data downloads.
    /// </summary>
    [Column(@"nk_ecbdwn")]
    [Display(Name = "ElectronicCashbookDataDownloads")]
    public virtual bool? ElectronicCashbookDataDownloads { get; set; }

    /// <summary>
    /// Gets or sets the account notice reqd.
    /// </summary>
    [Column(@"nk_notice")]
    [Display(Name = "AccountNoticeReqd")]
    public virtual decimal? AccountNoticeReqd { get; set; }

    /// <summary>
    /// Gets or sets the electronic cashbook download lock.
    /// </summary>
    [Column(@"nk_dwnlck")]
    [Display(Name = "ElectronicCashbookDownloadLock")]
    public virtual string? ElectronicCashbookDownloadLock { get; set; }

    /// <summary>
    /// Gets or sets the BIC.
    /// </summary>
    [Column(@"nk_bic")]
    [Display(Name = "Bic")]
    public virtual string? Bic { get; set; }

    /// <summary>
    /// Gets or sets the IBAN.
    /// </summary>
    [Column(@"nk_iban")]
    [Display(Name = "Iban")]
    public virtual string? Iban { get; set; }

    /// <summary>
    /// Gets or sets the bank account name.
    /// </summary>
    [Column(@"nk_bkname")]
    [Display(Name = "BankAccountName")]
    public virtual string? BankAccountName { get; set; }

    /// <summary>
    /// Gets or sets the bank email.
    /// </summary>
    [Column(@"nk_email")]
    [Display(Name = "BankEmail")]
    public virtual string? BankEmail { get; set; }

    /// <summary>
    /// Gets or sets the bank web site.
    /// </summary>
    [Column(@"nk_wwwpage")]
    [Display(Name = "BankWebSite")]
    public virtual string? BankWebSite { get; set; }

    /// <summary>
    /// Gets or sets the use for sepa payments.
    /// </summary>
    [Column(@"nk_sepa")]
    [Display(Name = "UseForSepaPayments")]
    public virtual bool? UseForSepaPayments { get; set; }

    /// <summary>
    /// Gets or sets the private account.
    /// </summary>
    [Column(@"nk_private")]
    [Display(Name = "PrivateAccount")]
    public virtual bool? PrivateAccount { get; set; }

    /// <summary>
    /// Gets or sets the sepa country code.
    /// </summary>
    [Column(@"nk_sepctry")]
    [Display(Name = "SepaCountryCode")]
    public virtual string? SepaCountryCode { get; set; }

    /// <summary>
    /// Navigation to the cashbook entries of this bank. Its relationship and foreign key are
    /// configured outside this class, since no attribute here names them. Left without a
    /// null-forgiving initialiser, so it may be null when the entity is loaded without including
    /// it.
    /// </summary>
    public virtual ICollection<CashbookEntry> CashbookEntries { get; set; }

    /// <summary>
    /// Navigation to the nominal account record for this bank. It is not loaded unless the query
    /// includes it, so reading it without an include may give null even though the type is declared
    /// non-nullable.
    /// </summary>
    public virtual NominalAccount NominalAccountsNl { get; set; }

    /// <summary>
    /// Navigation to the exchange rate record for this bank. Like the other navigations it is null
    /// unless included in the query, so converted balances do not depend on it being loaded.
    /// </summary>
    public virtual SystemExchangeRate SystemExchangeRate { get; set; }

    /// <summary>
    /// Converts this instance to NominalBankMinimal.
    /// </summary>
    /// <returns>A NominalBankMinimal instance.</returns>
    public NominalBankMinimal ToNominalBankMinimal()
    {
        // ForeignCurrencyDecimalPlaces falls back to 1 here when the column is null, while the
        // balance properties above fall back to 0 via GetValueOrDefault(), so the same null record
        // yields different decimal-place values in the minimal object and in the balance
        // conversion. PrivateAccount becomes false when null, because the minimal type holds a
        // non-nullable bool. The minimal object carries only the key, privacy flag and currency
        // settings, so it holds no balances and no navigation properties.
        return new NominalBankMinimal()
        {
            BankAccountCode = BankAccountCode,
            CostCentreCode = CostCentreCode,
            PrivateAccount = PrivateAccount.GetValueOrDefault(),
            CurrencyCode = CurrencyCode,
            ForeignCurrencyDecimalPlaces = ForeignCurrencyDecimalPlaces.GetValueOrDefault(1)
        };
    }

}
