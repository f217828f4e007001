/*
 * Maps each row of the atran table to a CashbookTransactionsLine for Entity Framework Core, keyed
 * on the integer id column. Most members are plain column mappings for posting details, currency,
 * payment-method flags and bank details. Navigation properties link each line to a cashbook entry,
 * a cashbook type and a payee name. Two amounts, Value and Discount, are stored raw in _INNER
 * columns. They are exposed through projectable properties that pass the raw number and the line's
 * ForeignCurrencyDecimalPlaces to OperaServiceHelper.PgfnFormatVal, so the same formula can be
 * used both in memory and in LINQ queries.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Formatter;
using EntityFrameworkCore.Projectables;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// [PrimaryKey] and [Key] both name RecordId, so changing the key means changing both
    /// attributes.
    /// </summary>
    [PrimaryKey("RecordId")]
    [Table("atran")]
    public class CashbookTransactionsLine
    {
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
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

        [Column("at_acnt")]
        [Display(Name = "NominalAccountCode")]
        public virtual String NominalAccountCode { get; set; }

        [Column("at_cntr")]
        [Display(Name = "CostCentreCode")]
        public virtual String CostCentreCode { get; set; }

        [Column("at_cbtype")]
        [Display(Name = "CashbookTypeCode")]
        public virtual String CashbookTypeCode { get; set; }

        [Column("at_entry")]
        [Display(Name = "EntryNumber")]
        public virtual String EntryNumber { get; set; }

        [Column("at_inputby")]
        [Display(Name = "InputBy")]
        public virtual String InputBy { get; set; }

        /// <summary>
        /// The entry type is stored as a decimal code, while TypeOfEntryDisplayText below is read
        /// from its own column.
        /// </summary>
        [Column("at_type")]
        [Display(Name = "TypeOfEntry")]
        public virtual decimal TypeOfEntry { get; set; }

        /// <summary>
        /// This is mapped and settable like any other column, and nothing in this class computes it
        /// from TypeOfEntry.
        /// </summary>
        [Column("_Calculation_enumdisplay_atran_TypeOfEntryDisplayText")]
        [Display(Name = "TypeOfEntryDisplayText")]
        public virtual String TypeOfEntryDisplayText { get; set; }

        [Column("at_pstdate")]
        [Display(Name = "PostingDate")]
        public virtual DateTime? PostingDate { get; set; }

        [Column("at_sysdate")]
        [Display(Name = "SystemDate")]
        public virtual DateTime? SystemDate { get; set; }

        [Column("at_tperiod")]
        [Display(Name = "ThisPeriod")]
        public virtual bool? ThisPeriod { get; set; }

        /// <summary>
        /// Raw stored amount, configured as precision 12 and scale 0, so the column holds whole
        /// numbers only. The [Display] name is Value, the same as the projectable property below
        /// that callers read for the adjusted amount.
        /// </summary>
        [Column("at_value")]
        [Precision(12, 0)]
        [Display(Name = "Value")]
        public virtual decimal Value_INNER { get; set; }
        /// <summary>
        /// Get-only and expression-bodied, so EF Core does not map it as a column. [Projectable]
        /// lets the Projectables library inline this body into query expressions when the library
        /// is enabled on the context, so filtering or sorting on Value can be translated to SQL.
        /// When ForeignCurrencyDecimalPlaces is null the helper gets 0; e.g. a raw 1250 with null
        /// places becomes the call PgfnFormatVal(1250, "y", 0, 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal Value => OperaServiceHelper.PgfnFormatVal(Value_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2);

        [Column("at_disc")]
        [Precision(12, 0)]
        [Display(Name = "Discount")]
        public virtual decimal Discount_INNER { get; set; }
        /// <summary>
        /// Uses the same call as Value, so a change to the arguments passed to PgfnFormatVal
        /// belongs in both properties to keep the two amounts consistent.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal Discount => OperaServiceHelper.PgfnFormatVal(Discount_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2);

        [Column("at_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual String CurrencyCode { get; set; }

        /// <summary>
        /// ExchangeRate and ForeignCurrencyMultiply are only mapped here. Of the currency fields,
        /// only ForeignCurrencyDecimalPlaces feeds into Value and Discount.
        /// </summary>
        [Column("at_fcexch")]
        [Display(Name = "ExchangeRate")]
        public virtual decimal? ExchangeRate { get; set; }

        [Column("at_fcmult")]
        [Display(Name = "ForeignCurrencyMultiply")]
        public virtual bool? ForeignCurrencyMultiply { get; set; }

        /// <summary>
        /// Nullable decimal. Value and Discount turn null into 0, and any other value, fractional
        /// or not, reaches the helper unchanged.
        /// </summary>
        [Column("at_fcdec")]
        [Display(Name = "ForeignCurrencyDecimalPlaces")]
        public virtual decimal? ForeignCurrencyDecimalPlaces { get; set; }

        [Column("at_account")]
        [Display(Name = "SourceAccountCode")]
        public virtual String SourceAccountCode { get; set; }

        [Column("at_name")]
        [Display(Name = "SourceName")]
        public virtual String SourceName { get; set; }

        [Column("at_comment")]
        [Display(Name = "Comment")]
        public virtual String Comment { get; set; }

        [Column("at_payee")]
        [Display(Name = "PayeeCode")]
        public virtual String PayeeCode { get; set; }

        [Column("at_payname")]
        [Display(Name = "PayeeName")]
        public virtual String PayeeName { get; set; }

        [Column("at_sort")]
        [Display(Name = "SortCode")]
        public virtual String SortCode { get; set; }

        [Column("at_number")]
        [Display(Name = "AccountNo")]
        public virtual String AccountNo { get; set; }

        [Column("at_remove")]
        [Display(Name = "RemoveFlag")]
        public virtual bool? RemoveFlag { get; set; }

        [Column("at_chqprn")]
        [Display(Name = "ChequePrintFlag")]
        public virtual bool? ChequePrintFlag { get; set; }

        [Column("at_chqlst")]
        [Display(Name = "ChequeListFlag")]
        public virtual bool? ChequeListFlag { get; set; }

        [Column("at_bacprn")]
        [Display(Name = "BacsPrintFlag")]
        public virtual bool? BacsPrintFlag { get; set; }

        [Column("at_ccdprn")]
        [Display(Name = "CreditCardPrintFlag")]
        public virtual bool? CreditCardPrintFlag { get; set; }

        [Column("at_ccdno")]
        [Display(Name = "CreditCardNumber")]
        public virtual String CreditCardNumber { get; set; }

        [Column("at_ccddate")]
        [Display(Name = "CreditCardExpiryDate")]
        public virtual DateTime? CreditCardExpiryDate { get; set; }

        [Column("at_payslp")]
        [Display(Name = "PayingInSlipReference")]
        public virtual decimal? PayingInSlipReference { get; set; }

        [Column("at_pysprn")]
        [Display(Name = "PayingInSlipPrint")]
        public virtual bool? PayingInSlipPrint { get; set; }

        [Column("at_cash")]
        [Display(Name = "CashFlag")]
        public virtual bool? CashFlag { get; set; }

        [Column("at_remit")]
        [Display(Name = "RemitFlag")]
        public virtual bool? RemitFlag { get; set; }

        [Column("at_unique")]
        [Display(Name = "UniqueId")]
        public virtual String UniqueId { get; set; }

        [Column("at_postgrp")]
        [Display(Name = "GroupPosting")]
        public virtual decimal? GroupPosting { get; set; }

        [Column("at_ccauth")]
        [Display(Name = "CreditCardAuthCode")]
        public virtual String CreditCardAuthCode { get; set; }

        [Column("at_refer")]
        [Display(Name = "Reference")]
        public virtual String Reference { get; set; }

        [Column("at_srcco")]
        [Display(Name = "SourceCompany")]
        public virtual String SourceCompany { get; set; }

        [Column("at_ecb")]
        [Display(Name = "ElectronicCashbookFlag")]
        public virtual bool? ElectronicCashbookFlag { get; set; }

        [Column("at_ecbtype")]
        [Display(Name = "ElectronicCashbookType")]
        public virtual String ElectronicCashbookType { get; set; }

        [Column("at_ecbpayd")]
        [Display(Name = "ElectronicCashbookPaymentValDate")]
        public virtual DateTime? ElectronicCashbookPaymentValDate { get; set; }

        [Column("at_atpycd")]
        [Display(Name = "BankReference")]
        public virtual String BankReference { get; set; }

        [Column("at_bsref")]
        [Display(Name = "BuildingSocietyReferenceBacs")]
        public virtual String BuildingSocietyReferenceBacs { get; set; }

        [Column("at_bsname")]
        [Display(Name = "BuildingSocietyNameBacs")]
        public virtual String BuildingSocietyNameBacs { get; set; }

        [Column("at_vattycd")]
        [Display(Name = "VatTypeCode")]
        public virtual String VatTypeCode { get; set; }

        [Column("at_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual String NominalProjectCode { get; set; }

        [Column("at_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual String NominalDepartmentCode { get; set; }

        [Column("at_bic")]
        [Display(Name = "Bic")]
        public virtual String Bic { get; set; }

        [Column("at_iban")]
        [Display(Name = "Iban")]
        public virtual String Iban { get; set; }

        [Column("at_memo")]
        [Display(Name = "Memo")]
        public virtual String Memo { get; set; }

        /// <summary>
        /// No foreign-key attribute is declared on these navigations, so their join columns come
        /// from the model configuration or EF Core conventions. They are virtual so lazy-loading
        /// proxies can override them when proxies are enabled.
        /// </summary>
        public virtual CashbookEntry CashbookEntry { get; set; }

        /// <summary>
        /// CashbookType's key is CashbookTypeCode. This class has a property of the same name,
        /// which EF Core's naming convention can take as the foreign key.
        /// CashbookType.CashbookTransactionsLines is the other side of this link.
        /// </summary>
        public virtual CashbookType CashbookType { get; set; }

        public virtual CashbookPayeeName CashbookPayeeName { get; set; }

    }
}
