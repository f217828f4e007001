/*
 * Maps one row of the atran table to an entity whose properties mirror its columns, adding
 * validation attributes, defaults for a new row, a cached link to a parent CashbookEntry, and enum
 * and text views of two numeric codes. A new line normally comes from the context constructor,
 * which stores the CompanyDatabase, then fills defaults, then assigns a record id. The parent link
 * is found on first read by matching four key fields and kept in two private fields that the
 * getter, the setter and PreSave share; PreSave copies those keys back from the parent before a
 * save. CopyRecord opens a nested request that gathers include and exclude lists of Fields members
 * and copies the chosen values onto another line or onto a new one.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// ParentContext and RecordId are not declared in this class and come from CoreModelClass, and
    /// PreSave and GetTableName override members of it. Every mapped property is virtual with a
    /// plain get and set, except CashbookEntry, whose accessors hold the caching logic.
    /// </summary>
    [Table("atran")]
    public class CashbookTransactionsLine : CoreModelClass
    {
        /// <summary>
        /// Must return the same table name as the Table attribute and GetDatabaseTableName.
        /// </summary>
        public override String GetTableName()
        {
            // Returns a literal instead of reading the Table attribute, so the attribute, this
            // method and GetDatabaseTableName each hold their own copy of the name.
            return "atran";
        }

        /// <summary>
        /// Static, so a caller can obtain the table name without creating a line or a context.
        /// </summary>
        public static String GetDatabaseTableName()
        {
            return "atran";
        }

        /// <summary>
        /// Cached parent entry, filled either by assignment or by the first lookup in the
        /// CashbookEntry getter.
        /// </summary>
        private CashbookEntry __CashbookEntry = null;

        /// <summary>
        /// True once the parent has been assigned or looked up, even when the result was null.
        /// </summary>
        private Boolean __FetchedCashbookEntry = false;

        /// <summary>
        /// Calls neither SetDefaultValues nor SetNewRecordId, so this class applies no defaults and
        /// no id. AsCashbookTransactionsLine falls back to this constructor when the source line
        /// has no context.
        /// </summary>
        public CashbookTransactionsLine()
        {
        }

        /// <summary>
        /// The context is stored first because the default values and the new record id may rely on
        /// it; either step can be skipped when loading an existing row.
        /// </summary>
        public CashbookTransactionsLine(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            // SetDefaultValues never touches RecordId, so the two flags are independent; passing
            // false for both yields a line that holds its context and nothing set by this class.
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Text fields default to empty strings rather than null, both dates to the current time,
        /// and the state to 1, which the status property reads as an active record.
        /// </summary>
        public void SetDefaultValues()
        {
            // Only text columns, the two record dates and the state are set here. Decimal and
            // Boolean columns are left at zero and false and the nullable dates at null. A new
            // line therefore has TypeOfEntry 0, which TypeOfEntryEnum reads as Unknown and
            // TypeOfEntryDisplayText as an empty string, and Value, Discount and ExchangeRate all
            // at 0.
            this.NominalAccountCode = "";
            this.CostCentreCode = "";
            this.CashbookTypeCode = "";
            this.EntryNumber = "";
            this.InputBy = "";
            this.CurrencyCode = "";
            this.SourceAccountCode = "";
            this.SourceName = "";
            this.Comment = "";
            this.PayeeCode = "";
            this.PayeeName = "";
            this.SortCode = "";
            this.AccountNo = "";
            this.CreditCardNumber = "";
            this.UniqueId = "";
            this.CreditCardAuthCode = "";
            this.Reference = "";
            this.SourceCompany = "";
            this.ElectronicCashbookType = "";
            this.BankReference = "";
            this.BuildingSocietyReferenceBacs = "";
            this.BuildingSocietyNameBacs = "";
            this.VatTypeCode = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            // The BIC pattern needs at least eight characters and the IBAN pattern at least five
            // (ABCDEF2A and AB12C are shortest matches), so these empty defaults would fail both
            // patterns if the validator tested empty text.
            this.Bic = "";
            this.Iban = "";
            this.Memo = "";
            // Each date gets its own Now() call. Together with the state below, these give the
            // three required non-text fields a value on a new line.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // State 1 maps to RecordStatusTypes.Active in RecordStatusType below.
            this.RecordStatus = (short)1;
        }

        /// <summary>
        /// Runs before the record is saved and copies the four key fields from an assigned or
        /// fetched parent, so those fields always match the linked entry on save and any direct
        /// edits to them are overwritten.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Update parent key values from linked entity
            if (__FetchedCashbookEntry && __CashbookEntry != null)
            {
                // Reached only with a non-null cached parent; a parent explicitly set to null, or
                // a lookup that found nothing, sets the flag but leaves the four key fields
                // exactly as they are.
                NominalAccountCode = __CashbookEntry.NominalAccountCode;
                CostCentreCode = __CashbookEntry.CostCentreCode;
                CashbookTypeCode = __CashbookEntry.CashbookTypeCode;
                EntryNumber = __CashbookEntry.EntryNumber;
            }
        }

        /// <summary>
        /// Replaces any existing record id, so calling it on a loaded record gives it a new
        /// identity.
        /// </summary>
        public void SetNewRecordId()
        {
            // Called by the context constructor when setRecordNewId is true; NewId and RecordId
            // both come from the base class.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Initial call method to copy record, which will initially open the fluent call methods containing the field copy actions
        /// </summary>
        /// <returns>Returns copy record request object from which user may select which fields to copy to or from</returns>
        public CashbookTransactionsLineCopyRecordRequest CopyRecord()
        {
            // The request holds a reference to this line rather than a snapshot, so values are
            // read only when Into or AsCashbookTransactionsLine runs; edits made to this line
            // between CopyRecord and that call end up in the copy.
            return new CashbookTransactionsLineCopyRecordRequest(this);
        }

        /// <summary>
        /// First of the four fields, with CostCentreCode, CashbookTypeCode and EntryNumber, that
        /// tie a line to its parent entry: the CashbookEntry getter matches on all four, and
        /// PreSave overwrites all four from a cached parent.
        /// </summary>
        [Column("at_acnt"), Display(Name = "Account")] 
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String NominalAccountCode { get; set; }

        /// <summary>
        /// Obsolete with error set to true, so any use of the old column-style name fails to
        /// compile; the same holds for each such alias below.
        /// </summary>
        [NotMapped, Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual String _at_acnt { get; set; }

        /// <summary>
        /// The only one of the four key fields without OperaRequired, so an empty cost centre still
        /// takes part in the parent match as an empty string.
        /// </summary>
        [Column("at_cntr"), Display(Name = "Cost Centre")]
        public virtual String CostCentreCode { get; set; }

        [NotMapped, Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual String _at_cntr { get; set; }

        /// <summary>
        /// Key field as well; the CashbookType navigation property further down is a separate
        /// member, and nothing in this class fills it from this code or writes this code from it.
        /// </summary>
        [Column("at_cbtype"), Display(Name = "Cashbook Type")] 
        [OperaRequired(ErrorMessage = "Cashbook Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String CashbookTypeCode { get; set; }

        [NotMapped, Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual String _at_cbtype { get; set; }

        /// <summary>
        /// Held as text, so the parent lookup compares it as a string: an entry stored with 01 does
        /// not match a line holding 1.
        /// </summary>
        [Column("at_entry"), Display(Name = "Entry Number")] 
        [OperaRequired(ErrorMessage = "Entry Number must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String EntryNumber { get; set; }

        [NotMapped, Obsolete("Use property 'EntryNumber' instead.", true)]
        public virtual String _at_entry { get; set; }

        [Column("at_inputby"), Display(Name = "Input By")]
        public virtual String InputBy { get; set; }

        [NotMapped, Obsolete("Use property 'InputBy' instead.", true)]
        public virtual String _at_inputby { get; set; }

        /// <summary>
        /// The range allows 0 to 9, but only 1 to 8 have names in TypeOfEntryEnum and
        /// TypeOfEntryDisplayText.
        /// </summary>
        [Column("at_type"), Display(Name = "Type of Entry")]
        [OperaRequired(ErrorMessage = "Type of Entry must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType)]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal TypeOfEntry { get; set; }

        [NotMapped, Obsolete("Use property 'TypeOfEntry' instead.", true)]
        public virtual Decimal _at_type { get; set; }

        /// <summary>
        /// Nullable and left null by SetDefaultValues, unlike RecordCreationDate and
        /// RecordLastModifiedDate, which are non-nullable and always receive a value there;
        /// SystemDate below behaves the same way.
        /// </summary>
        [Column("at_pstdate"), Display(Name = "Posting Date")]
        public virtual DateTime? PostingDate { get; set; }

        [NotMapped, Obsolete("Use property 'PostingDate' instead.", true)]
        public virtual DateTime? _at_pstdate { get; set; }

        [Column("at_sysdate"), Display(Name = "System Date")]
        public virtual DateTime? SystemDate { get; set; }

        [NotMapped, Obsolete("Use property 'SystemDate' instead.", true)]
        public virtual DateTime? _at_sysdate { get; set; }

        [Column("at_tperiod"), Display(Name = "This Period")]
        public virtual Boolean ThisPeriod { get; set; }

        [NotMapped, Obsolete("Use property 'ThisPeriod' instead.", true)]
        public virtual Boolean _at_tperiod { get; set; }

        /// <summary>
        /// Bounds are asymmetric, for example -99999999999 up to 999999999999, one digit wider on
        /// the positive side.
        /// </summary>
        [Column("at_value"), Display(Name = "Value")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Value { get; set; }

        [NotMapped, Obsolete("Use property 'Value' instead.", true)]
        public virtual Decimal _at_value { get; set; }

        /// <summary>
        /// Same bounds as Value; no rule in this class ties Discount to Value, so a discount larger
        /// than the value passes these checks.
        /// </summary>
        [Column("at_disc"), Display(Name = "Discount")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Discount { get; set; }

        [NotMapped, Obsolete("Use property 'Discount' instead.", true)]
        public virtual Decimal _at_disc { get; set; }

        /// <summary>
        /// Defaults to an empty string; nothing here checks it against ExchangeRate,
        /// ForeignCurrencyMultiply or ForeignCurrencyDecimalPlaces, which are independent columns
        /// that SetDefaultValues does not set.
        /// </summary>
        [Column("at_fcurr"), Display(Name = "Currency")]
        public virtual String CurrencyCode { get; set; }

        [NotMapped, Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual String _at_fcurr { get; set; }

        /// <summary>
        /// One digit narrower on each side than Value: -9999999999 up to 99999999999.
        /// SetDefaultValues does not set it, so it starts at 0 on a line built through the context
        /// constructor.
        /// </summary>
        [Column("at_fcexch"), Display(Name = "Exchange Rate")]
        [Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ExchangeRate { get; set; }

        [NotMapped, Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual Decimal _at_fcexch { get; set; }

        [Column("at_fcmult"), Display(Name = "FC.Multiply")]
        public virtual Boolean ForeignCurrencyMultiply { get; set; }

        [NotMapped, Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
        public virtual Boolean _at_fcmult { get; set; }

        /// <summary>
        /// Limited to 0 to 9 decimal places for the foreign currency amount.
        /// </summary>
        [Column("at_fcdec"), Display(Name = "FC.Decimal Places")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ForeignCurrencyDecimalPlaces { get; set; }

        [NotMapped, Obsolete("Use property 'ForeignCurrencyDecimalPlaces' instead.", true)]
        public virtual Decimal _at_fcdec { get; set; }

        [Column("at_account"), Display(Name = "Source Account")]
        public virtual String SourceAccountCode { get; set; }

        [NotMapped, Obsolete("Use property 'SourceAccountCode' instead.", true)]
        public virtual String _at_account { get; set; }

        [Column("at_name"), Display(Name = "Source Name")]
        public virtual String SourceName { get; set; }

        [NotMapped, Obsolete("Use property 'SourceName' instead.", true)]
        public virtual String _at_name { get; set; }

        [Column("at_comment"), Display(Name = "Comment")]
        public virtual String Comment { get; set; }

        [NotMapped, Obsolete("Use property 'Comment' instead.", true)]
        public virtual String _at_comment { get; set; }

        /// <summary>
        /// A plain code column; the CashbookPayeeName navigation property below is a separate
        /// member, and nothing in this class derives one from the other or from PayeeName.
        /// </summary>
        [Column("at_payee"), Display(Name = "Payee Code")]
        public virtual String PayeeCode { get; set; }

        [NotMapped, Obsolete("Use property 'PayeeCode' instead.", true)]
        public virtual String _at_payee { get; set; }

        /// <summary>
        /// Copied separately from PayeeCode, so an include list naming only one of the two can
        /// leave a target with a code and a name taken from different lines.
        /// </summary>
        [Column("at_payname"), Display(Name = "Payee Name")]
        public virtual String PayeeName { get; set; }

        [NotMapped, Obsolete("Use property 'PayeeName' instead.", true)]
        public virtual String _at_payname { get; set; }

        /// <summary>
        /// Accepts digits as 12-34-56, an all-blank pattern of spaces around dashes, or a shorter
        /// blank form; the whole text must be one of these forms.
        /// </summary>
        [Column("at_sort"), Display(Name = "Sort Code")] 
        [OperaRegularExpression("[0-9]{2}-[0-9]{2}-[0-9]{2}|[ ]{2}-[ ]{2}-[ ]{2}|-[ ]{2}-", ErrorMessage = "Value of Sort Code (SortCode) does not match the required text pattern")]
        public virtual String SortCode { get; set; }

        [NotMapped, Obsolete("Use property 'SortCode' instead.", true)]
        public virtual String _at_sort { get; set; }

        /// <summary>
        /// No pattern or length check is declared here, unlike SortCode, Bic and Iban; the field
        /// defaults to an empty string.
        /// </summary>
        [Column("at_number"), Display(Name = "Account No")]
        public virtual String AccountNo { get; set; }

        [NotMapped, Obsolete("Use property 'AccountNo' instead.", true)]
        public virtual String _at_number { get; set; }

        /// <summary>
        /// This and the other Boolean flags carry no validation attributes and are not set by
        /// SetDefaultValues, so they start false on a new line.
        /// </summary>
        [Column("at_remove"), Display(Name = "Remove Flag")]
        public virtual Boolean RemoveFlag { get; set; }

        [NotMapped, Obsolete("Use property 'RemoveFlag' instead.", true)]
        public virtual Boolean _at_remove { get; set; }

        [Column("at_chqprn"), Display(Name = "Cheque Print Flag")]
        public virtual Boolean ChequePrintFlag { get; set; }

        [NotMapped, Obsolete("Use property 'ChequePrintFlag' instead.", true)]
        public virtual Boolean _at_chqprn { get; set; }

        [Column("at_chqlst"), Display(Name = "Cheque List Flag")]
        public virtual Boolean ChequeListFlag { get; set; }

        [NotMapped, Obsolete("Use property 'ChequeListFlag' instead.", true)]
        public virtual Boolean _at_chqlst { get; set; }

        [Column("at_bacprn"), Display(Name = "BACS Print Flag")]
        public virtual Boolean BacsPrintFlag { get; set; }

        [NotMapped, Obsolete("Use property 'BacsPrintFlag' instead.", true)]
        public virtual Boolean _at_bacprn { get; set; }

        [Column("at_ccdprn"), Display(Name = "C/Card Print Flag")]
        public virtual Boolean CreditCardPrintFlag { get; set; }

        [NotMapped, Obsolete("Use property 'CreditCardPrintFlag' instead.", true)]
        public virtual Boolean _at_ccdprn { get; set; }

        /// <summary>
        /// Stored and copied as plain text with no pattern check; CreditCardAuthCode and
        /// CreditCardExpiryDate are separate Fields members, so each can be included or excluded on
        /// its own.
        /// </summary>
        [Column("at_ccdno"), Display(Name = "C/Card Number")]
        public virtual String CreditCardNumber { get; set; }

        [NotMapped, Obsolete("Use property 'CreditCardNumber' instead.", true)]
        public virtual String _at_ccdno { get; set; }

        [Column("at_ccddate"), Display(Name = "C/Card Expiry Date")]
        public virtual DateTime? CreditCardExpiryDate { get; set; }

        [NotMapped, Obsolete("Use property 'CreditCardExpiryDate' instead.", true)]
        public virtual DateTime? _at_ccddate { get; set; }

        /// <summary>
        /// Numeric, with the same pattern of a positive bound one digit wider: -99999 up to 999999.
        /// Not set by SetDefaultValues.
        /// </summary>
        [Column("at_payslp"), Display(Name = "Paying in Slip Ref")]
        [Range(typeof(Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PayingInSlipReference { get; set; }

        [NotMapped, Obsolete("Use property 'PayingInSlipReference' instead.", true)]
        public virtual Decimal _at_payslp { get; set; }

        [Column("at_pysprn"), Display(Name = "Paying in Slip Print")]
        public virtual Boolean PayingInSlipPrint { get; set; }

        [NotMapped, Obsolete("Use property 'PayingInSlipPrint' instead.", true)]
        public virtual Boolean _at_pysprn { get; set; }

        [Column("at_cash"), Display(Name = "Cash Flag")]
        public virtual Boolean CashFlag { get; set; }

        [NotMapped, Obsolete("Use property 'CashFlag' instead.", true)]
        public virtual Boolean _at_cash { get; set; }

        [Column("at_remit"), Display(Name = "Remit Flag")]
        public virtual Boolean RemitFlag { get; set; }

        [NotMapped, Obsolete("Use property 'RemitFlag' instead.", true)]
        public virtual Boolean _at_remit { get; set; }

        /// <summary>
        /// SetDefaultValues leaves this empty and nothing in this class fills or checks it, so
        /// lines created with defaults all share the empty value until a caller sets one.
        /// </summary>
        [Column("at_unique"), Display(Name = "Unique Id")]
        public virtual String UniqueId { get; set; }

        [NotMapped, Obsolete("Use property 'UniqueId' instead.", true)]
        public virtual String _at_unique { get; set; }

        /// <summary>
        /// Bounds -9999 up to 99999, again one digit wider above zero; not set by SetDefaultValues.
        /// </summary>
        [Column("at_postgrp"), Display(Name = "Group Posting")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal GroupPosting { get; set; }

        [NotMapped, Obsolete("Use property 'GroupPosting' instead.", true)]
        public virtual Decimal _at_postgrp { get; set; }

        [Column("at_ccauth"), Display(Name = "C/Card Auth. Code")]
        public virtual String CreditCardAuthCode { get; set; }

        [NotMapped, Obsolete("Use property 'CreditCardAuthCode' instead.", true)]
        public virtual String _at_ccauth { get; set; }

        [Column("at_refer"), Display(Name = "Reference")]
        public virtual String Reference { get; set; }

        [NotMapped, Obsolete("Use property 'Reference' instead.", true)]
        public virtual String _at_refer { get; set; }

        [Column("at_srcco"), Display(Name = "Source Company")]
        public virtual String SourceCompany { get; set; }

        [NotMapped, Obsolete("Use property 'SourceCompany' instead.", true)]
        public virtual String _at_srcco { get; set; }

        [Column("at_ecb"), Display(Name = "ECB Flag")]
        public virtual Boolean ElectronicCashbookFlag { get; set; }

        [NotMapped, Obsolete("Use property 'ElectronicCashbookFlag' instead.", true)]
        public virtual Boolean _at_ecb { get; set; }

        /// <summary>
        /// Text type code kept apart from the Boolean ElectronicCashbookFlag; nothing here keeps
        /// the two consistent, and a new line has an empty type with the flag false.
        /// </summary>
        [Column("at_ecbtype"), Display(Name = "ECB Type")]
        public virtual String ElectronicCashbookType { get; set; }

        [NotMapped, Obsolete("Use property 'ElectronicCashbookType' instead.", true)]
        public virtual String _at_ecbtype { get; set; }

        /// <summary>
        /// Nullable and left null by SetDefaultValues, like the other optional dates.
        /// </summary>
        [Column("at_ecbpayd"), Display(Name = "ECB Payment Val.Date")]
        public virtual DateTime? ElectronicCashbookPaymentValDate { get; set; }

        [NotMapped, Obsolete("Use property 'ElectronicCashbookPaymentValDate' instead.", true)]
        public virtual DateTime? _at_ecbpayd { get; set; }

        [Column("at_atpycd"), Display(Name = "Bank Reference")]
        public virtual String BankReference { get; set; }

        [NotMapped, Obsolete("Use property 'BankReference' instead.", true)]
        public virtual String _at_atpycd { get; set; }

        [Column("at_bsref"), Display(Name = "B/S Ref (BACS)")]
        public virtual String BuildingSocietyReferenceBacs { get; set; }

        [NotMapped, Obsolete("Use property 'BuildingSocietyReferenceBacs' instead.", true)]
        public virtual String _at_bsref { get; set; }

        [Column("at_bsname"), Display(Name = "B/S Name (BACS)")]
        public virtual String BuildingSocietyNameBacs { get; set; }

        [NotMapped, Obsolete("Use property 'BuildingSocietyNameBacs' instead.", true)]
        public virtual String _at_bsname { get; set; }

        [Column("at_vattycd"), Display(Name = "VAT TYPE CODE")]
        public virtual String VatTypeCode { get; set; }

        [NotMapped, Obsolete("Use property 'VatTypeCode' instead.", true)]
        public virtual String _at_vattycd { get; set; }

        [Column("at_project"), Display(Name = "Nominal Project")]
        public virtual String NominalProjectCode { get; set; }

        [NotMapped, Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual String _at_project { get; set; }

        [Column("at_job"), Display(Name = "Nominal Department")]
        public virtual String NominalDepartmentCode { get; set; }

        [NotMapped, Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual String _at_job { get; set; }

        /// <summary>
        /// Six letters, then a letter or digit 2 to 9, then a letter other than O or a digit, then
        /// an optional three-character suffix; trailing spaces are allowed to cover padded column
        /// values.
        /// </summary>
        [Column("at_bic"), Display(Name = "BIC")] 
        [OperaRegularExpression("^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
        public virtual String Bic { get; set; }

        [NotMapped, Obsolete("Use property 'Bic' instead.", true)]
        public virtual String _at_bic { get; set; }

        /// <summary>
        /// Two letters, two digits, then 1 to 30 letters or digits, with trailing spaces allowed;
        /// mixed case is accepted after the first four characters.
        /// </summary>
        [Column("at_iban"), Display(Name = "IBAN")] 
        [OperaRegularExpression("^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
        public virtual String Iban { get; set; }

        [NotMapped, Obsolete("Use property 'Iban' instead.", true)]
        public virtual String _at_iban { get; set; }

        [Column("at_memo"), Display(Name = "Memo")]
        public virtual String Memo { get; set; }

        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual String _at_memo { get; set; }

        /// <summary>
        /// Non-nullable and required; a line built without SetDefaultValues holds
        /// default(DateTime), which is DateTime.MinValue, unless something sets it, and Into never
        /// copies it from a source line.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// No member of this class other than SetDefaultValues writes it; PreSave leaves it
        /// unchanged.
        /// </summary>
        [Column("datemodified"), Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw state code; RecordStatusType below is the only code in this class that interprets
        /// it, and its setter writes only 1 or 2.
        /// </summary>
        [Column("state"), Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Nullable key column; when it holds a value the getter of CashbookEntry does not run the
        /// lookup by the four key fields.
        /// </summary>
        [Column("_fk_company_atran_aentry_cashbookentry_id"), Display(Name = "Foreign key field for aentry to atran - CashbookEntry to CashbookTransactionsLines")]
        public virtual Int32? _VirtualForeignKeyForfkcompanyatranaentrycashbookentryid { get; set; }

        /// <summary>
        /// NotMapped keeps this alias out of the atran mapping, so the property above is the only
        /// one that reads or writes the foreign key column.
        /// </summary>
        [NotMapped, Obsolete("Use property '_VirtualForeignKeyForfkcompanyatranaentrycashbookentryid' instead.", true)]
        public virtual Int32? __fk_company_atran_aentry_cashbookentry_id { get; set; }



        /// <summary>
        /// Navigation to the parent entry. Its accessors share __CashbookEntry and
        /// __FetchedCashbookEntry with PreSave, which is why assigning a parent here is enough for
        /// its key fields to reach this line at save time.
        /// </summary>
        [Display(Name = "Entry")] 
        public virtual CashbookEntry CashbookEntry
        {
            get
            {
                // The parent is looked up only when no parent has been assigned or fetched and the
                // foreign key column is null; once a fetch has run, a null result is cached and
                // never retried, so changing the four key fields afterwards does not reload the
                // parent.
                if(!__FetchedCashbookEntry &&  _VirtualForeignKeyForfkcompanyatranaentrycashbookentryid == null && (__CashbookEntry == null))
                {
                    // The explicit cast means a context of another type throws
                    // InvalidCastException here instead of producing null.
                    var parentContext = (CompanyDatabase)this.ParentContext;
                    if (parentContext == null)
                    {
                        // A line created with the parameterless constructor has no context, so
                        // reading the parent before the four key fields or a parent are supplied
                        // throws here rather than returning null.
                        throw new Exception($"Unable to obtain parent context");
                    }
                    // The parent is matched on the four shared key fields, so these must be set
                    // before the first read of this property; with blank keys the lookup matches
                    // any entry whose keys are also blank.
                    __CashbookEntry = parentContext.CashbookEntries.FirstOrDefault(p => p.NominalAccountCode == NominalAccountCode && p.CostCentreCode == CostCentreCode && p.CashbookTypeCode == CashbookTypeCode && p.EntryNumber == EntryNumber);
                    // Set only after FirstOrDefault returns, so if the query throws, the flag
                    // stays false and the next read runs the lookup again.
                    __FetchedCashbookEntry = true;
                }
                return __CashbookEntry;
            }
            set
            {
                // Assigning the parent, even null, marks it as fetched, so the getter will not
                // query the database afterwards and returns exactly what was assigned.
                __FetchedCashbookEntry = true;
                // The four key fields of this line are not changed until PreSave, so between this
                // assignment and a save they can still differ from the assigned entry's keys, and
                // code reading them in that window sees the old values.
                __CashbookEntry = value;
            }
        }




        /// <summary>
        /// Plain auto-property with none of the caching used by CashbookEntry; PreSave does not
        /// read it, so setting it does not change CashbookTypeCode.
        /// </summary>
        [Display(Name = "Cashbook Type")] 
        public virtual CashbookType CashbookType { get; set; }

        /// <summary>
        /// Also a plain auto-property; PreSave does not read it, so PayeeCode and PayeeName keep
        /// whatever was set on them directly.
        /// </summary>
        [Display(Name = "Payee Name")]
        public virtual CashbookPayeeName CashbookPayeeName { get; set; }

        /// <summary>
        /// Not stored; derived from RecordStatus on each read.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType { get 
              { 
                     // Same codes that SetDefaultValues and the setter below write; 1 is the state
                     // a new line starts with.
                     const Int16 activeRecord = 1;
                     const Int16 deletedRecord = 2;
                     const Int16 transactionRecord = 3;

                     // States 1, 2 and 3 map to Active, Deleted and Transaction; every other
                     // stored value, including 0, reads as UnknownType.
                     if (RecordStatus == activeRecord) return RecordStatusTypes.Active;
                    else if (RecordStatus == deletedRecord) return RecordStatusTypes.Deleted;
                    else if (RecordStatus == transactionRecord) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted can be set; assigning Transaction or UnknownType leaves
            // RecordStatus unchanged.
            set
            {
                 // For example, setting Deleted on a line in state 1 changes RecordStatus to 2,
                 // and setting Active afterwards brings it back to 1; a line in state 3 can only
                 // leave that state through this setter by becoming 1 or 2.
                 switch(value)
                 {
                     case RecordStatusTypes.Active:
                     RecordStatus = 1;
                          break;
                     case RecordStatusTypes.Deleted:
                     RecordStatus = 2;
                          break;
                 }
            }
        }


        /// <summary>
        /// Not stored; reads and writes TypeOfEntry through the code mapping below.
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Type of Entry")]
        public CashbookTransactionsLineTypeOfEntryEnums TypeOfEntryEnum
        {
            // Codes 1 to 8 map to named entry types; 0 and 9, which the range on TypeOfEntry still
            // allows, and any fractional value read as Unknown.
            get
            { 
                // Decimal equality ignores scale, so a stored 4.0 equals 4M and reads as
                // SalesReceipt, while 4.5 fails every test and reads as Unknown.
                if (TypeOfEntry == 1M) return CashbookTransactionsLineTypeOfEntryEnums.NominalPayment;
                else if (TypeOfEntry == 2M) return CashbookTransactionsLineTypeOfEntryEnums.NominalReceipt;
                else if (TypeOfEntry == 3M) return CashbookTransactionsLineTypeOfEntryEnums.SalesRefund;
                else if (TypeOfEntry == 4M) return CashbookTransactionsLineTypeOfEntryEnums.SalesReceipt;
                else if (TypeOfEntry == 5M) return CashbookTransactionsLineTypeOfEntryEnums.PurchasePayment;
                else if (TypeOfEntry == 6M) return CashbookTransactionsLineTypeOfEntryEnums.PurchaseRefund;
                else if (TypeOfEntry == 7M) return CashbookTransactionsLineTypeOfEntryEnums.PayrollPayment;
                else if (TypeOfEntry == 8M) return CashbookTransactionsLineTypeOfEntryEnums.BankTransfer;
                else return CashbookTransactionsLineTypeOfEntryEnums.Unknown;
            }
            // Assigning Unknown or any unlisted value leaves TypeOfEntry unchanged, so setting the
            // enum is not a way to clear the code.
            set
            {
                // Always writes whole numbers from 1 to 8, so any value set here reads back
                // through the getter as the same member and stays inside the 0 to 9 range on
                // TypeOfEntry.
                switch (value)
                {
                    case CashbookTransactionsLineTypeOfEntryEnums.NominalPayment:
                        this.TypeOfEntry = 1M;
                        break;
                    case CashbookTransactionsLineTypeOfEntryEnums.NominalReceipt:
                        this.TypeOfEntry = 2M;
                        break;
                    case CashbookTransactionsLineTypeOfEntryEnums.SalesRefund:
                        this.TypeOfEntry = 3M;
                        break;
                    case CashbookTransactionsLineTypeOfEntryEnums.SalesReceipt:
                        this.TypeOfEntry = 4M;
                        break;
                    case CashbookTransactionsLineTypeOfEntryEnums.PurchasePayment:
                        this.TypeOfEntry = 5M;
                        break;
                    case CashbookTransactionsLineTypeOfEntryEnums.PurchaseRefund:
                        this.TypeOfEntry = 6M;
                        break;
                    case CashbookTransactionsLineTypeOfEntryEnums.PayrollPayment:
                        this.TypeOfEntry = 7M;
                        break;
                    case CashbookTransactionsLineTypeOfEntryEnums.BankTransfer:
                        this.TypeOfEntry = 8M;
                        break;
                }
            }
        }


        /// <summary>
        /// Read-only and virtual, with Computed but no NotMapped, unlike TypeOfEntryEnum; with no
        /// setter, changing what it shows means setting TypeOfEntry or TypeOfEntryEnum.
        /// </summary>
        [Computed]
        [Display(Name = "Type of Entry")]
        public virtual String TypeOfEntryDisplayText
        {
            // Uses the same 1 to 8 mapping as TypeOfEntryEnum and returns an empty string for any
            // other code; both lists need to change together.
            get
            {
                // For a stored 8 this returns Bank Transfer; for 0, 9 or 2.5 it returns an empty
                // string rather than null.
                if (TypeOfEntry == 1M) return "Nominal Payment";
                else if (TypeOfEntry == 2M) return "Nominal Receipt";
                else if (TypeOfEntry == 3M) return "Sales Refund";
                else if (TypeOfEntry == 4M) return "Sales Receipt";
                else if (TypeOfEntry == 5M) return "Purchase Payment";
                else if (TypeOfEntry == 6M) return "Purchase Refund";
                else if (TypeOfEntry == 7M) return "Payroll Payment";
                else if (TypeOfEntry == 8M) return "Bank Transfer";
                else return "";
            }
        }

        /// <summary>
        /// Copy Record Request class containing fluent methods to configure to and from field copy actions
        /// </summary>
        public class CashbookTransactionsLineCopyRecordRequest
        {
            /// <summary>
            /// The source line for every copy; set once by the constructor and read afresh on each
            /// Into call, so one request can copy into several targets.
            /// </summary>
            private CashbookTransactionsLine ParentEntity { get; set; }

            /// <summary>
            /// Not read or written by any member shown here.
            /// </summary>
            private CashbookTransactionsLine TemplateSalesAccount { get; set; }

            /// <summary>
            /// Starts empty and is only ever replaced by WithFields, never cleared, so once
            /// WithFields has run there is no way back to copying all fields on this request.
            /// </summary>
            private List<CashbookTransactionsLine.Fields> IncludedFields { get; set; } = new List<CashbookTransactionsLine.Fields>();

            /// <summary>
            /// Starts empty, so nothing is excluded until ExceptFields runs; duplicate members do
            /// not matter because only Contains is used on the list.
            /// </summary>
            private List<CashbookTransactionsLine.Fields> ExcludedFields { get; set; } = new List<CashbookTransactionsLine.Fields>();

            public CashbookTransactionsLineCopyRecordRequest(CashbookTransactionsLine entity)
            {
                // The entity is stored as given; with null, the failure appears later as a
                // NullReferenceException when Into or AsCashbookTransactionsLine reads from it.
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the previous include list rather than adding to it; the required
            /// first argument ensures at least one field is named.
            /// </summary>
            public CashbookTransactionsLineCopyRecordRequest WithFields(CashbookTransactionsLine.Fields field, params CashbookTransactionsLine.Fields[] fields)
            {
                // The list is built from the params array and the first argument is appended, so
                // it ends up last: WithFields(Value, Memo, Comment) gives Memo, Comment, Value.
                // Order does not matter because Into only calls Contains. An explicit null array
                // makes ToList throw ArgumentNullException.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each call replaces the previous exclude list; exclusion wins over inclusion when a
            /// field is in both lists.
            /// </summary>
            public CashbookTransactionsLineCopyRecordRequest ExceptFields(CashbookTransactionsLine.Fields field, params CashbookTransactionsLine.Fields[] fields)
            {
                // Combined example: after WithFields(Bic, Value) and ExceptFields(Bic, Iban), Into
                // copies only Value, since Bic is excluded and Iban was never included.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// With an empty include list every field in Fields is copied except excluded ones;
            /// RecordId, the creation and modified dates and the parent link are never copied, so
            /// the target keeps its own identity and timestamps.
            /// </summary>
            public void Into(CashbookTransactionsLine template)
            {
                // Each field follows the same rule: skip when excluded, otherwise copy when no
                // include list was given or the field is listed.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.AccountNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.AccountNo)))
                    template.AccountNo = ParentEntity.AccountNo;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.BacsPrintFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.BacsPrintFlag)))
                    template.BacsPrintFlag = ParentEntity.BacsPrintFlag;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.BankReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.BankReference)))
                    template.BankReference = ParentEntity.BankReference;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.Bic) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.Bic)))
                    template.Bic = ParentEntity.Bic;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.BuildingSocietyNameBacs) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.BuildingSocietyNameBacs)))
                    template.BuildingSocietyNameBacs = ParentEntity.BuildingSocietyNameBacs;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.BuildingSocietyReferenceBacs) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.BuildingSocietyReferenceBacs)))
                    template.BuildingSocietyReferenceBacs = ParentEntity.BuildingSocietyReferenceBacs;

                // One of the four parent key fields; if the target has not yet read or been given
                // its parent, copying it changes which entry a later CashbookEntry lookup on the
                // target matches, for example when only CashbookTypeCode is included.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.CashbookTypeCode)))
                    template.CashbookTypeCode = ParentEntity.CashbookTypeCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.CashFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.CashFlag)))
                    template.CashFlag = ParentEntity.CashFlag;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ChequeListFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ChequeListFlag)))
                    template.ChequeListFlag = ParentEntity.ChequeListFlag;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ChequePrintFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ChequePrintFlag)))
                    template.ChequePrintFlag = ParentEntity.ChequePrintFlag;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.Comment)))
                    template.Comment = ParentEntity.Comment;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.CreditCardAuthCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.CreditCardAuthCode)))
                    template.CreditCardAuthCode = ParentEntity.CreditCardAuthCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.CreditCardExpiryDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.CreditCardExpiryDate)))
                    template.CreditCardExpiryDate = ParentEntity.CreditCardExpiryDate;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.CreditCardNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.CreditCardNumber)))
                    template.CreditCardNumber = ParentEntity.CreditCardNumber;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.CreditCardPrintFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.CreditCardPrintFlag)))
                    template.CreditCardPrintFlag = ParentEntity.CreditCardPrintFlag;

                // Currency code, exchange rate, multiply flag and decimal places are separate
                // Fields members, so an include list naming only CurrencyCode changes the target's
                // currency and leaves its rate, multiply flag and decimal places as they were.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.CurrencyCode)))
                    template.CurrencyCode = ParentEntity.CurrencyCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.Discount)))
                    template.Discount = ParentEntity.Discount;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ElectronicCashbookFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ElectronicCashbookFlag)))
                    template.ElectronicCashbookFlag = ParentEntity.ElectronicCashbookFlag;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ElectronicCashbookPaymentValDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ElectronicCashbookPaymentValDate)))
                    template.ElectronicCashbookPaymentValDate = ParentEntity.ElectronicCashbookPaymentValDate;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ElectronicCashbookType) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ElectronicCashbookType)))
                    template.ElectronicCashbookType = ParentEntity.ElectronicCashbookType;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.EntryNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.EntryNumber)))
                    template.EntryNumber = ParentEntity.EntryNumber;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ExchangeRate)))
                    template.ExchangeRate = ParentEntity.ExchangeRate;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ForeignCurrencyDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ForeignCurrencyDecimalPlaces)))
                    template.ForeignCurrencyDecimalPlaces = ParentEntity.ForeignCurrencyDecimalPlaces;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ForeignCurrencyMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ForeignCurrencyMultiply)))
                    template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.GroupPosting) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.GroupPosting)))
                    template.GroupPosting = ParentEntity.GroupPosting;

                // Assigned directly, so no pattern check runs during the copy; a source value that
                // fails the IBAN pattern is carried over as it is, and the same holds for Bic and
                // SortCode.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.Iban) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.Iban)))
                    template.Iban = ParentEntity.Iban;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.InputBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.InputBy)))
                    template.InputBy = ParentEntity.InputBy;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.Memo)))
                    template.Memo = ParentEntity.Memo;

                // Copying the four key fields does not relink the target; a parent already held by
                // the target overwrites them again in PreSave.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.NominalAccountCode)))
                    template.NominalAccountCode = ParentEntity.NominalAccountCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.NominalDepartmentCode)))
                    template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.NominalProjectCode)))
                    template.NominalProjectCode = ParentEntity.NominalProjectCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.PayeeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.PayeeCode)))
                    template.PayeeCode = ParentEntity.PayeeCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.PayeeName) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.PayeeName)))
                    template.PayeeName = ParentEntity.PayeeName;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.PayingInSlipPrint) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.PayingInSlipPrint)))
                    template.PayingInSlipPrint = ParentEntity.PayingInSlipPrint;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.PayingInSlipReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.PayingInSlipReference)))
                    template.PayingInSlipReference = ParentEntity.PayingInSlipReference;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.PostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.PostingDate)))
                    template.PostingDate = ParentEntity.PostingDate;

                // The raw state value is copied, so a Transaction or unknown state carries over
                // even though the status setter cannot produce it.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.Reference)))
                    template.Reference = ParentEntity.Reference;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.RemitFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.RemitFlag)))
                    template.RemitFlag = ParentEntity.RemitFlag;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.RemoveFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.RemoveFlag)))
                    template.RemoveFlag = ParentEntity.RemoveFlag;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.SortCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.SortCode)))
                    template.SortCode = ParentEntity.SortCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.SourceAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.SourceAccountCode)))
                    template.SourceAccountCode = ParentEntity.SourceAccountCode;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.SourceCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.SourceCompany)))
                    template.SourceCompany = ParentEntity.SourceCompany;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.SourceName) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.SourceName)))
                    template.SourceName = ParentEntity.SourceName;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.SystemDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.SystemDate)))
                    template.SystemDate = ParentEntity.SystemDate;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.ThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.ThisPeriod)))
                    template.ThisPeriod = ParentEntity.ThisPeriod;

                // Copying the numeric code also changes what TypeOfEntryEnum and
                // TypeOfEntryDisplayText report on the target, since both are derived from it;
                // neither has a Fields member of its own.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.TypeOfEntry) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.TypeOfEntry)))
                    template.TypeOfEntry = ParentEntity.TypeOfEntry;

                // Copied like any other text field, so unless UniqueId is excluded or left out of
                // an include list the target ends up with the same value as the source.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.UniqueId)))
                    template.UniqueId = ParentEntity.UniqueId;

                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.Value)))
                    template.Value = ParentEntity.Value;

                // Fields has 51 members and this method has one check for each, in the same
                // alphabetical order; a member added to Fields copies nothing until a matching
                // check is added here.
                if (!ExcludedFields.Contains(CashbookTransactionsLine.Fields.VatTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookTransactionsLine.Fields.VatTypeCode)))
                    template.VatTypeCode = ParentEntity.VatTypeCode;

            }

            /// <summary>
            /// With a context, the new line gets a fresh record id but no default values, so fields
            /// left out of the copy stay null; without a context a bare line is created with no id.
            /// </summary>
            public CashbookTransactionsLine AsCashbookTransactionsLine()
            {
                // The new line is requested from the source's own CompanyDatabase, so it comes
                // from the same context as the source; the cast behaves as in the CashbookEntry
                // getter if the context is of another type.
                var copy = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookTransactionsLine(false, true) : new CashbookTransactionsLine();
                // Into never copies RecordId, so whatever id the new line received on creation is
                // kept rather than replaced by the source's.
                this.Into(copy);
                return copy;
            }
        }

        /// <summary>
        /// Represents the fields that can be used in copy fields actions
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Members follow the property names exactly and are listed alphabetically; Into tests
            /// each with Contains, so within this class only which member is named matters, not its
            /// numeric value.
            /// </summary>
            AccountNo,

            BacsPrintFlag,

            BankReference,

            Bic,

            BuildingSocietyNameBacs,

            BuildingSocietyReferenceBacs,

            CashbookTypeCode,

            CashFlag,

            ChequeListFlag,

            ChequePrintFlag,

            Comment,

            CostCentreCode,

            CreditCardAuthCode,

            CreditCardExpiryDate,

            CreditCardNumber,

            CreditCardPrintFlag,

            CurrencyCode,

            Discount,

            ElectronicCashbookFlag,

            ElectronicCashbookPaymentValDate,

            ElectronicCashbookType,

            EntryNumber,

            ExchangeRate,

            ForeignCurrencyDecimalPlaces,

            ForeignCurrencyMultiply,

            GroupPosting,

            Iban,

            InputBy,

            Memo,

            /// <summary>
            /// With CashbookTypeCode, CostCentreCode and EntryNumber, one of the four parent key
            /// fields; including any of them alters the key the target would use in its own parent
            /// lookup.
            /// </summary>
            NominalAccountCode,

            NominalDepartmentCode,

            NominalProjectCode,

            PayeeCode,

            PayeeName,

            PayingInSlipPrint,

            PayingInSlipReference,

            PostingDate,

            /// <summary>
            /// Covers only the raw state; RecordStatusType has no member here and follows from
            /// whatever value this copies.
            /// </summary>
            RecordStatus,

            Reference,

            RemitFlag,

            RemoveFlag,

            SortCode,

            SourceAccountCode,

            SourceCompany,

            SourceName,

            SystemDate,

            ThisPeriod,

            TypeOfEntry,

            UniqueId,

            Value,

            VatTypeCode,
        }
    }
}
