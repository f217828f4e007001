/*
 * Maps one row of the ptran table to a PurchaseTransaction entity. Its properties carry Column,
 * Display, Range and OperaRequired attributes that bind columns and drive validation. A record is
 * built either bare or inside a Context.CompanyDatabase, where the constructor can fill defaults
 * and assign a new RecordId. Computed, unmapped properties turn the letter and small-number codes
 * stored in Type, Paid, Advanced, Held, SettlementDiscountVatAdjustment, PaymentRoute and
 * RecordStatus into enums and display text, and write codes back. CopyRecord starts a nested
 * request that copies a chosen subset of mapped columns into an existing record or into a new one
 * from the same context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// Represents the original purchase transaction record
    /// </summary>
    [Table("ptran")]
    [DebuggerDisplay("PurchaseTransaction [PurchaseAccountCode={PurchaseAccountCode}, Date={Date}, Reference={Reference}]")]
    public class PurchaseTransaction : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName. All three must
        /// change together, or callers of these methods would name a different table from the one
        /// the mapping uses.
        /// </summary>
        public override string GetTableName()
        {
            return "ptran";
        }

        /// <summary>
        /// Static counterpart of GetTableName for callers that need the table name without an
        /// instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ptran";
        }

        /// <summary>
        /// Initiaites a new instance of this class without a parent database
        /// </summary>
        public PurchaseTransaction()
        {
        }

        /// <summary>
        /// Initiaites a new instance of this class within the parent <see cref="Context.CompanyDatabase" />
        /// </summary>
        /// <param name="parentContext"><see cref="Context.CompanyDatabase" /> this record belongs to</param>
        /// <param name="setDefaultValues"><see langword="true" /> to set initial default values, otherwse <see langword="false" />.</param>
        /// <param name="setRecordNewId"><see langword="true" /> to assign a new id, otherwse <see langword="false" />.</param>
        public PurchaseTransaction(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before either optional step runs, so SetDefaultValues and
            // SetNewRecordId both act on a record already attached to its parent.
            ParentContext = parentContext;
            // Defaults are applied before the id, and the two flags are independent. Passing false
            // for both gives an attached record whose string columns are still null, and the
            // Trim-based enum getters throw on a null Paid, Advanced or Held.
            if (setDefaultValues)
                SetDefaultValues();
            // When false, RecordId is not touched by this constructor.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Set default values as prescribed by the system
        /// </summary>
        public void SetDefaultValues()
        {
            // Each string column is set to an empty string rather than left null. PaidEnum,
            // AdvancedEnum, HeldEnum and their display texts call Trim on Paid, Advanced and Held,
            // so after this call they read NotPaid, no and no instead of throwing. Decimal, bool
            // and nullable date columns are not assigned here and keep their current values.
            this.PurchaseAccountCode = "";
            this.Reference = "";
            this.SuppsReference = "";
            // An empty Type reads as Unknown through TypeEnum and as an empty string through
            // TypeDisplayText until a real code is set.
            this.Type = "";
            this.Paid = "";
            this.Advanced = "";
            this.Held = "";
            this.CurrencyCode = "";
            this.Memo = "";
            this.CashbookTypeCode = "";
            this.CashbookEntryReference = "";
            this.UniqueId = "";
            this.PurchaseTypeCode = "";
            this.HoldsOriginalCurry = "";
            this.EuroConversionFlag = "";
            this.ReasonCode = "";
            this.HeldBy = "";
            this.ApReference = "";
            this.ApImage = "";
			// The two audit dates each come from their own Now() call. They are the only dates
			// this method assigns; Date, DueDate and the other nullable dates stay as they were.
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			// Status 1 is the value RecordStatusType reads as Active.
			this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets a new Id unique to this record
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any RecordId already present with the value from NewId(), so calling it on
            // a loaded record gives that record a different RecordId.
            this.RecordId = NewId();
        }

        /// <summary>
        /// Start the copy of this entity to an existing or new entity instance.
        /// </summary>
        /// <returns>Options to customise the copy process</returns>
        public PurchaseTransactionCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this record, not a snapshot. Values are read when
            // Into runs, so changes made here between CopyRecord and Into appear in the copy.
            return new PurchaseTransactionCopyRecordRequest(this);
        }

        /// <summary>
        /// Column binds each property to its ptran column, Display supplies the caption, and
        /// OperaRequired marks the columns that validation requires, with the data type it should
        /// check as.
        /// </summary>
        [Column("pt_account")]
        [Display(Name = "Account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PurchaseAccountCode { get; set; }

        /// <summary>
        /// Each NotMapped twin marked Obsolete with error true keeps the raw column name as a
        /// property. The ORM ignores it, and any reference to it fails compilation with a message
        /// naming the mapped property to use instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _pt_account { get; set; }

        /// <summary>
        /// Date, like every nullable DateTime column here, stays null unless set. Neither
        /// constructor nor SetDefaultValues fills it, even though OperaRequired lists it.
        /// </summary>
        [Column("pt_trdate")]
        [Display(Name = "Date")]
        [OperaRequired(ErrorMessage = "Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime? Date { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _pt_trdate { get; set; }

        [Column("pt_trref")]
        [Display(Name = "Reference")]
        [OperaRequired(ErrorMessage = "Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Reference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _pt_trref { get; set; }

        [Column("pt_supref")]
        [Display(Name = "Supp's Reference")]
        public virtual string SuppsReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SuppsReference' instead.", true)]
        public virtual string _pt_supref { get; set; }

        /// <summary>
        /// Holds the one-letter code read by TypeEnum and TypeDisplayText. It is compared exactly
        /// with no Trim, unlike Paid, Advanced and Held.
        /// </summary>
        [Column("pt_trtype")]
        [Display(Name = "Type")]
        [OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Type { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Type' instead.", true)]
        public virtual string _pt_trtype { get; set; }

        /// <summary>
        /// Range compares the value with these bounds parsed as Decimal. The upper bound
        /// 999999999999 has twelve digits, so 1000000000000 fails. The lower bound is -99999999999,
        /// so -100000000000 fails.
        /// </summary>
        [Column("pt_trvalue")]
        [Display(Name = "Value")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _pt_trvalue { get; set; }

        [Column("pt_vatval")]
        [Display(Name = "VAT Value")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VatValue' instead.", true)]
        public virtual decimal _pt_vatval { get; set; }

        /// <summary>
        /// Balance is a plain stored value; nothing in this class recomputes it from Value or from
        /// the allocation collections.
        /// </summary>
        [Column("pt_trbal")]
        [Display(Name = "Balance")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Balance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Balance' instead.", true)]
        public virtual decimal _pt_trbal { get; set; }

        /// <summary>
        /// Paid is read through Trim by PaidEnum and PaidDisplayText, so it must not be null when
        /// those getters run. Blank means not paid.
        /// </summary>
        [Column("pt_paid")]
        [Display(Name = "Paid")]
        public virtual string Paid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Paid' instead.", true)]
        public virtual string _pt_paid { get; set; }

        [Column("pt_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _pt_crdate { get; set; }

        [Column("pt_advance")]
        [Display(Name = "Advanced")]
        public virtual string Advanced { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Advanced' instead.", true)]
        public virtual string _pt_advance { get; set; }

        /// <summary>
        /// PaidFlag has no enum wrapper in this class; only its range is checked.
        /// </summary>
        [Column("pt_payflag")]
        [Display(Name = "Paid Flag")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PaidFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaidFlag' instead.", true)]
        public virtual decimal _pt_payflag { get; set; }

        /// <summary>
        /// The discount-day counts are bounded -9 to 99 by Range alone. A fractional value such as
        /// 7.5 lies inside the range and is not rejected by this attribute.
        /// </summary>
        [Column("pt_set1day")]
        [Display(Name = "S1 Discount Days")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal S1DiscountDays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'S1DiscountDays' instead.", true)]
        public virtual decimal _pt_set1day { get; set; }

        [Column("pt_set1")]
        [Display(Name = "Sett.1 Disc. Percent")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement1DiscountPercent { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Settlement1DiscountPercent' instead.", true)]
        public virtual decimal _pt_set1 { get; set; }

        [Column("pt_set2day")]
        [Display(Name = "S2 Discount Days")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal S2DiscountDays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'S2DiscountDays' instead.", true)]
        public virtual decimal _pt_set2day { get; set; }

        [Column("pt_set2")]
        [Display(Name = "Sett.2 Disc. Percent")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement2DiscountPercent { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Settlement2DiscountPercent' instead.", true)]
        public virtual decimal _pt_set2 { get; set; }

        [Column("pt_payday")]
        [Display(Name = "Pay Date")]
        public virtual DateTime? PayDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayDate' instead.", true)]
        public virtual DateTime? _pt_payday { get; set; }

        [Column("pt_dueday")]
        [Display(Name = "Due Date")]
        public virtual DateTime? DueDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DueDate' instead.", true)]
        public virtual DateTime? _pt_dueday { get; set; }

        [Column("pt_held")]
        [Display(Name = "Held")]
        public virtual string Held { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Held' instead.", true)]
        public virtual string _pt_held { get; set; }

        [Column("pt_fcurr")]
        [Display(Name = "F.Currency")]
        public virtual string CurrencyCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _pt_fcurr { get; set; }

        /// <summary>
        /// Exchange rate, decimal places, foreign value and foreign balance describe the
        /// foreign-currency side. Nothing in this class converts between Value and ForeignValue or
        /// applies ForeignMultiply.
        /// </summary>
        [Column("pt_fcrate")]
        [Display(Name = "F.Exch. Rate")]
        [Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignExchangeRate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignExchangeRate' instead.", true)]
        public virtual decimal _pt_fcrate { get; set; }

        [Column("pt_fcdec")]
        [Display(Name = "F.Decimal Places")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignDecimalPlaces { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignDecimalPlaces' instead.", true)]
        public virtual decimal _pt_fcdec { get; set; }

        [Column("pt_fcval")]
        [Display(Name = "Foreign Value")]
        [Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _pt_fcval { get; set; }

        [Column("pt_fcbal")]
        [Display(Name = "Foreign Balance")]
        [Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignBalance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignBalance' instead.", true)]
        public virtual decimal _pt_fcbal { get; set; }

        [Column("pt_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _pt_memo { get; set; }

        [Column("pt_adval")]
        [Display(Name = "Adv.Allocated Value")]
        [Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdvAllocatedValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdvAllocatedValue' instead.", true)]
        public virtual decimal _pt_adval { get; set; }

        [Column("pt_fadval")]
        [Display(Name = "Adv.Allocated Val. F")]
        [Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdvAllocatedValF { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdvAllocatedValF' instead.", true)]
        public virtual decimal _pt_fadval { get; set; }

        /// <summary>
        /// Stored as a bool with no range or required check, so it is false until set.
        /// </summary>
        [Column("pt_fcmult")]
        [Display(Name = "F.Multiply")]
        public virtual bool ForeignMultiply { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignMultiply' instead.", true)]
        public virtual bool _pt_fcmult { get; set; }

        [Column("pt_cbtype")]
        [Display(Name = "Cashbook Type")]
        public virtual string CashbookTypeCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual string _pt_cbtype { get; set; }

        [Column("pt_entry")]
        [Display(Name = "Cashbook Entry Ref")]
        public virtual string CashbookEntryReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookEntryReference' instead.", true)]
        public virtual string _pt_entry { get; set; }

        [Column("pt_unique")]
        [Display(Name = "Unique ID")]
        public virtual string UniqueId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UniqueId' instead.", true)]
        public virtual string _pt_unique { get; set; }

        [Column("pt_suptype")]
        [Display(Name = "Purchase Type")]
        public virtual string PurchaseTypeCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseTypeCode' instead.", true)]
        public virtual string _pt_suptype { get; set; }

        [Column("pt_euro")]
        [Display(Name = "Euro Value")]
        [Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EuroValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EuroValue' instead.", true)]
        public virtual decimal _pt_euro { get; set; }

        [Column("pt_payadvl")]
        [Display(Name = "Bal hold for adv pay")]
        [Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BalanceHoldForAdvPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BalanceHoldForAdvPay' instead.", true)]
        public virtual decimal _pt_payadvl { get; set; }

        [Column("pt_origcur")]
        [Display(Name = "Holds original currency")]
        public virtual string HoldsOriginalCurry { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HoldsOriginalCurry' instead.", true)]
        public virtual string _pt_origcur { get; set; }

        [Column("pt_eurind")]
        [Display(Name = "Euro Conversion flag")]
        public virtual string EuroConversionFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EuroConversionFlag' instead.", true)]
        public virtual string _pt_eurind { get; set; }

        [Column("pt_pedate")]
        [Display(Name = "Period End Date")]
        public virtual DateTime? PeriodEndDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodEndDate' instead.", true)]
        public virtual DateTime? _pt_pedate { get; set; }

        [Column("pt_rcode")]
        [Display(Name = "Reason")]
        public virtual string ReasonCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReasonCode' instead.", true)]
        public virtual string _pt_rcode { get; set; }

        [Column("pt_ruser")]
        [Display(Name = "Held By")]
        public virtual string HeldBy { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HeldBy' instead.", true)]
        public virtual string _pt_ruser { get; set; }

        /// <summary>
        /// HeldBy and HeldDate are separate from Held. Setting HeldEnum writes only Held and leaves
        /// these two unchanged.
        /// </summary>
        [Column("pt_rdate")]
        [Display(Name = "Held Date")]
        public virtual DateTime? HeldDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HeldDate' instead.", true)]
        public virtual DateTime? _pt_rdate { get; set; }

        [Column("pt_revchrg")]
        [Display(Name = "Reverse Charge")]
        public virtual bool ReverseCharge { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReverseCharge' instead.", true)]
        public virtual bool _pt_revchrg { get; set; }

        [Column("pt_nlpdate")]
        [Display(Name = "NL Posting Date")]
        public virtual DateTime? NominalLedgerPostingDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalLedgerPostingDate' instead.", true)]
        public virtual DateTime? _pt_nlpdate { get; set; }

        /// <summary>
        /// Range allows 0 to 9, but SettlementDiscountVatAdjustmentEnum names only 0, 1 and 2. A
        /// stored 3 to 9 passes validation and then reads as Unknown, with empty display text.
        /// </summary>
        [Column("pt_adjsv")]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SettlementDiscountVatAdjustment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", true)]
        public virtual decimal _pt_adjsv { get; set; }

        [Column("pt_vatset1")]
        [Display(Name = "VAT Aft. Sett. Disc. 1")]
        [Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAftSettlementDiscount1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VatAftSettlementDiscount1' instead.", true)]
        public virtual decimal _pt_vatset1 { get; set; }

        [Column("pt_vatset2")]
        [Display(Name = "VAT Aft. Sett. Disc. 2")]
        [Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAftSettlementDiscount2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VatAftSettlementDiscount2' instead.", true)]
        public virtual decimal _pt_vatset2 { get; set; }

        /// <summary>
        /// Same pattern as the VAT adjustment column: validation accepts 0 to 9, while
        /// PaymentRouteEnum names only 0, 1 and 2.
        /// </summary>
        [Column("pt_pyroute")]
        [Display(Name = "Payment Route")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PaymentRoute { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentRoute' instead.", true)]
        public virtual decimal _pt_pyroute { get; set; }

        [Column("pt_lastpay")]
        [Display(Name = "Last Payment")]
        public virtual DateTime? LastPayment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LastPayment' instead.", true)]
        public virtual DateTime? _pt_lastpay { get; set; }

        [Column("pt_fcvat")]
        [Display(Name = "Foreign VAT")]
        [Range(typeof(Decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignVat { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignVat' instead.", true)]
        public virtual decimal _pt_fcvat { get; set; }

        [Column("pt_apadoc")]
        [Display(Name = "AP Reference")]
        public virtual string ApReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ApReference' instead.", true)]
        public virtual string _pt_apadoc { get; set; }

        [Column("pt_plimage")]
        [Display(Name = "AP Image")]
        public virtual string ApImage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ApImage' instead.", true)]
        public virtual string _pt_plimage { get; set; }

        /// <summary>
        /// The two audit dates are non-nullable DateTime. A record never passed through
        /// SetDefaultValues holds DateTime.MinValue in them rather than null.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// <see cref="RecordStatusTypes" />
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// RecordStatus above holds the raw short that RecordStatusType maps: 1 is active, 2
        /// deleted, 3 transaction.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #region Parent links

        /// <summary>
        /// Navigation properties carry no Column attribute and have no member in Fields, so
        /// CopyRecord never copies them.
        /// </summary>
        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<PurchaseAllocation> PurchaseAllocations { get; set; }

        [Display(Name = "Collection of Rectfd Alloc. Trans.s")]
        public virtual ICollection<PurchaseRectfdAllocTran> PurchaseRectfdAllocTrans { get; set; }

        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }

        [Display(Name = "Exchange Rate")]
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }

        [Display(Name = "Reasons for Holding")]
        public virtual PurchaseReasonsForHolding PurchaseReasonsForHolding { get; set; }
        #endregion

        #region Custom Fields
        /// <summary>
        /// Gets/sets if the record is active or deleted
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var deletedValue = (short)2;
                var activeValue = (short)1;
                var transactionValue = (short)3;

                if (this.RecordStatus == activeValue)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deletedValue)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transactionValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus as it was, so on a record holding 1, setting Transaction still reads
            // back as Active.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2; break;
                }
            }
        }

        /// <summary>
        /// Get/set the enumeration "PurchaseTransactionTypeEnums" using strong-typing
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Type")]
        public PurchaseTransactionTypeEnums TypeEnum
        {
            // Uses exact string comparison: "I" reads Invoice, while "i", "I " or a null Type
            // reads Unknown.
            get
            {
                if (this.Type == "I")
                    return PurchaseTransactionTypeEnums.Invoice;
                else if (this.Type == "C")
                    return PurchaseTransactionTypeEnums.CreditNote;
                else if (this.Type == "A")
                    return PurchaseTransactionTypeEnums.Adjust;
                else if (this.Type == "D")
                    return PurchaseTransactionTypeEnums.Discount;
                else if (this.Type == "P")
                    return PurchaseTransactionTypeEnums.Payment;
                else if (this.Type == "F")
                    return PurchaseTransactionTypeEnums.Refund;
                else if (this.Type == "B")
                    return PurchaseTransactionTypeEnums.BroughtForward;
                else
                    return PurchaseTransactionTypeEnums.Unknown;
            }
            // Unknown has no case, so assigning it keeps the current Type code. Every other member
            // writes the letter its getter branch tests, so each known member round-trips.
            set
            {
                switch (value)
                {
                    case PurchaseTransactionTypeEnums.Invoice:
                        this.Type = "I"; break;
                    case PurchaseTransactionTypeEnums.CreditNote:
                        this.Type = "C"; break;
                    case PurchaseTransactionTypeEnums.Adjust:
                        this.Type = "A"; break;
                    case PurchaseTransactionTypeEnums.Discount:
                        this.Type = "D"; break;
                    case PurchaseTransactionTypeEnums.Payment:
                        this.Type = "P"; break;
                    case PurchaseTransactionTypeEnums.Refund:
                        this.Type = "F"; break;
                    case PurchaseTransactionTypeEnums.BroughtForward:
                        this.Type = "B"; break;
                }
            }
        }

        [DelegateDecompiler.Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                // Uses the same letter table as TypeEnum but shows CreditNote as "Cr.Note". It
                // returns an empty string, not a label, for any unmatched code, including null.
                string emptyText = "";

                if (this.Type == "I")
                    return "Invoice";
                else if (this.Type == "C")
                    return "Cr.Note";
                else if (this.Type == "A")
                    return "Adjust";
                else if (this.Type == "D")
                    return "Discount";
                else if (this.Type == "P")
                    return "Payment";
                else if (this.Type == "F")
                    return "Refund";
                else if (this.Type == "B")
                    return "Brought Forward";
                else
                    return emptyText;
            }
        }

        /// <summary>
        /// Get/set the enumeration "PurchaseTransactionPaidEnums" using strong-typing
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Paid")]
        public PurchaseTransactionPaidEnums PaidEnum
        {
            get
            {
                // Trim makes padding irrelevant, so "P " reads Paid and a string of spaces reads
                // NotPaid. A null Paid throws from Trim, which SetDefaultValues prevents by
                // setting an empty string.
                if (this.Paid.Trim() == "")
                    return PurchaseTransactionPaidEnums.NotPaid;
                else if (this.Paid.Trim() == "A")
                    return PurchaseTransactionPaidEnums.Alloc;
                else if (this.Paid.Trim() == "B")
                    return PurchaseTransactionPaidEnums.Balance;
                else if (this.Paid.Trim() == "P")
                    return PurchaseTransactionPaidEnums.Paid;
                else
                    return PurchaseTransactionPaidEnums.Unknown;
            }
            set
            {
                // NotPaid writes an empty string, which the getter reads back as NotPaid. Unknown
                // has no case and leaves Paid unchanged.
                switch (value)
                {
                    case PurchaseTransactionPaidEnums.NotPaid:
                        this.Paid = ""; break;
                    case PurchaseTransactionPaidEnums.Alloc:
                        this.Paid = "A"; break;
                    case PurchaseTransactionPaidEnums.Balance:
                        this.Paid = "B"; break;
                    case PurchaseTransactionPaidEnums.Paid:
                        this.Paid = "P"; break;
                }
            }
        }

        [DelegateDecompiler.Computed]
        [Display(Name = "Paid")]
        public virtual string PaidDisplayText
        {
            get
            {
                string emptyText = "";

                // Repeats PaidEnum's trimmed comparisons, so it has the same non-null
                // precondition. Unknown codes give an empty string rather than a label.
                if (this.Paid.Trim() == "")
                    return "Not Paid";
                else if (this.Paid.Trim() == "A")
                    return "Alloc";
                else if (this.Paid.Trim() == "B")
                    return "Balance";
                else if (this.Paid.Trim() == "P")
                    return "Paid";
                else
                    return emptyText;
            }
        }

        /// <summary>
        /// Get/set the enumeration "PurchaseTransactionAdvancedEnums" using strong-typing
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Advanced")]
        public PurchaseTransactionAdvancedEnums AdvancedEnum
        {
            get
            {
                // Blank and "N" map to two distinct members, no and No, so code testing for "not
                // advanced" has to accept both. "Y" is Yes and anything else is Unknown.
                if (this.Advanced.Trim() == "")
                    return PurchaseTransactionAdvancedEnums.no;
                else if (this.Advanced.Trim() == "N")
                    return PurchaseTransactionAdvancedEnums.No;
                else if (this.Advanced.Trim() == "Y")
                    return PurchaseTransactionAdvancedEnums.Yes;
                else
                    return PurchaseTransactionAdvancedEnums.Unknown;
            }
            set
            {
                // Writes back the code each member came from: no stores "" and No stores "N", so
                // the two stored forms are kept apart. Unknown writes nothing.
                switch (value)
                {
                    case PurchaseTransactionAdvancedEnums.no:
                        this.Advanced = ""; break;
                    case PurchaseTransactionAdvancedEnums.No:
                        this.Advanced = "N"; break;
                    case PurchaseTransactionAdvancedEnums.Yes:
                        this.Advanced = "Y"; break;
                }
            }
        }

        [DelegateDecompiler.Computed]
        [Display(Name = "Advanced")]
        public virtual string AdvancedDisplayText
        {
            get
            {
                string emptyText = "";

                // Both blank and "N" display as "No", so the text cannot tell apart the two stored
                // forms that AdvancedEnum distinguishes.
                if (this.Advanced.Trim() == "")
                    return "No";
                else if (this.Advanced.Trim() == "N")
                    return "No";
                else if (this.Advanced.Trim() == "Y")
                    return "Yes";
                else
                    return emptyText;
            }
        }

        /// <summary>
        /// Get/set the enumeration "PurchaseTransactionHeldEnums" using strong-typing
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Held")]
        public PurchaseTransactionHeldEnums HeldEnum
        {
            get
            {
                // Applies AdvancedEnum's three-way scheme to Held, including Trim and its non-null
                // precondition.
                if (this.Held.Trim() == "")
                    return PurchaseTransactionHeldEnums.no;
                else if (this.Held.Trim() == "N")
                    return PurchaseTransactionHeldEnums.No;
                else if (this.Held.Trim() == "Y")
                    return PurchaseTransactionHeldEnums.Yes;
                else
                    return PurchaseTransactionHeldEnums.Unknown;
            }
            set
            {
                // no writes "", No writes "N" and Yes writes "Y". Unknown leaves Held unchanged.
                switch (value)
                {
                    case PurchaseTransactionHeldEnums.no:
                        this.Held = ""; break;
                    case PurchaseTransactionHeldEnums.No:
                        this.Held = "N"; break;
                    case PurchaseTransactionHeldEnums.Yes:
                        this.Held = "Y"; break;
                }
            }
        }

        [DelegateDecompiler.Computed]
        [Display(Name = "Held")]
        public virtual string HeldDisplayText
        {
            get
            {
                string emptyText = "";

                // Blank and "N" both display "No"; unmatched codes give an empty string.
                if (this.Held.Trim() == "")
                    return "No";
                else if (this.Held.Trim() == "N")
                    return "No";
                else if (this.Held.Trim() == "Y")
                    return "Yes";
                else
                    return emptyText;
            }
        }

        /// <summary>
        /// Get/set the enumeration "PurchaseTransactionSettlementDiscountVatAdjustmentEnums" using strong-typing
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public PurchaseTransactionSettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
        {
            get
            {
                // Decimal equality ignores scale, so a stored 1.00 matches 1.0m and reads
                // SettDiscVATAdjustment. A fractional value such as 0.5 matches no branch and
                // reads Unknown.
                if (this.SettlementDiscountVatAdjustment == 0.0m)
                    return PurchaseTransactionSettlementDiscountVatAdjustmentEnums.NoAdjustment;
                else if (this.SettlementDiscountVatAdjustment == 1.0m)
                    return PurchaseTransactionSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment;
                else if (this.SettlementDiscountVatAdjustment == 2.0m)
                    return PurchaseTransactionSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment;
                else
                    return PurchaseTransactionSettlementDiscountVatAdjustmentEnums.Unknown;
            }
            set
            {
                // Writes 0, 1 or 2 for the three named members. Unknown has no case and leaves the
                // stored number unchanged.
                switch (value)
                {
                    case PurchaseTransactionSettlementDiscountVatAdjustmentEnums.NoAdjustment:
                        this.SettlementDiscountVatAdjustment = 0.0m; break;
                    case PurchaseTransactionSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
                        this.SettlementDiscountVatAdjustment = 1.0m; break;
                    case PurchaseTransactionSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
                        this.SettlementDiscountVatAdjustment = 2.0m; break;
                }
            }
        }

        [DelegateDecompiler.Computed]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText
        {
            get
            {
                string emptyText = "";

                // Uses the same three numeric tests as the enum getter; any other value, such as
                // 3, gives an empty string.
                if (this.SettlementDiscountVatAdjustment == 0.0m)
                    return "No Adjustment";
                else if (this.SettlementDiscountVatAdjustment == 1.0m)
                    return "Settlement DiscountountVAT Adjustment";
                else if (this.SettlementDiscountVatAdjustment == 2.0m)
                    return "General VAT Adjustment";
                else
                    return emptyText;
            }
        }

        /// <summary>
        /// Get/set the enumeration "PurchaseTransactionPaymentRouteEnums" using strong-typing
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Payment Route")]
        public PurchaseTransactionPaymentRouteEnums PaymentRouteEnum
        {
            get
            {
                // Maps 0 to Manual, 1 to AuthoriseCheques and 2 to AuthoriseBACS by decimal
                // equality; anything else, such as 2.5, reads Unknown.
                if (this.PaymentRoute == 0.0m)
                    return PurchaseTransactionPaymentRouteEnums.Manual;
                else if (this.PaymentRoute == 1.0m)
                    return PurchaseTransactionPaymentRouteEnums.AuthoriseCheques;
                else if (this.PaymentRoute == 2.0m)
                    return PurchaseTransactionPaymentRouteEnums.AuthoriseBACS;
                else
                    return PurchaseTransactionPaymentRouteEnums.Unknown;
            }
            set
            {
                // Each named member writes its number back, so it round-trips through the getter.
                // Unknown leaves PaymentRoute as it was.
                switch (value)
                {
                    case PurchaseTransactionPaymentRouteEnums.Manual:
                        this.PaymentRoute = 0.0m; break;
                    case PurchaseTransactionPaymentRouteEnums.AuthoriseCheques:
                        this.PaymentRoute = 1.0m; break;
                    case PurchaseTransactionPaymentRouteEnums.AuthoriseBACS:
                        this.PaymentRoute = 2.0m; break;
                }
            }
        }

        [DelegateDecompiler.Computed]
        [Display(Name = "Payment Route")]
        public virtual string PaymentRouteDisplayText
        {
            get
            {
                string emptyText = "";

                // Labels follow the enum getter's numeric tests; values outside 0, 1 and 2 give an
                // empty string.
                if (this.PaymentRoute == 0.0m)
                    return "Manual";
                else if (this.PaymentRoute == 1.0m)
                    return "Authorise Cheques";
                else if (this.PaymentRoute == 2.0m)
                    return "Authorise BACS";
                else
                    return emptyText;
            }
        }
        #endregion

        #region Copy Record Fields

        /// <summary>
        /// Specifies fields to copy onto the new instance
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// There is one member for each mapped column that a copy request can transfer.
            /// RecordId, RecordCreationDate, RecordLastModifiedDate and the navigation properties
            /// have none, so a copy keeps its own id and audit dates. A newly mapped column needs
            /// both a member here and a matching block in Into, or it is never copied.
            /// </summary>
            AdvAllocatedValF,
            AdvAllocatedValue,
            Advanced,
            ApImage,
            ApReference,
            Balance,
            BalanceHoldForAdvPay,
            CashbookEntryReference,
            CashbookTypeCode,
            /// <summary>
            /// CreationDate is the pt_crdate column and is copied. It is distinct from
            /// RecordCreationDate, which has no member and is never copied.
            /// </summary>
            CreationDate,
            CurrencyCode,
            Date,
            DueDate,
            EuroConversionFlag,
            EuroValue,
            ForeignBalance,
            ForeignDecimalPlaces,
            ForeignExchangeRate,
            ForeignMultiply,
            ForeignValue,
            ForeignVat,
            Held,
            HeldBy,
            HeldDate,
            HoldsOriginalCurry,
            LastPayment,
            Memo,
            NominalLedgerPostingDate,
            Paid,
            PaidFlag,
            PayDate,
            PaymentRoute,
            PeriodEndDate,
            PurchaseAccountCode,
            PurchaseTypeCode,
            ReasonCode,
            /// <summary>
            /// RecordStatus is copied by default, so copying a deleted record (status 2) gives a
            /// deleted copy unless this member is excluded.
            /// </summary>
            RecordStatus,
            Reference,
            ReverseCharge,
            S1DiscountDays,
            S2DiscountDays,
            Settlement1DiscountPercent,
            Settlement2DiscountPercent,
            SettlementDiscountVatAdjustment,
            SuppsReference,
            Type,
            /// <summary>
            /// The copy gets the source's UniqueId string unless this member is excluded.
            /// </summary>
            UniqueId,
            Value,
            VatAftSettlementDiscount1,
            VatAftSettlementDiscount2,
            VatValue,
        }

        /// <summary>
        /// Fluent request built by CopyRecord. WithFields and ExceptFields are optional and come
        /// first, then Into or AsPurchaseTransaction performs the copy. The lists persist on the
        /// request, so Into can run again with the same filter against another target.
        /// </summary>
        public class PurchaseTransactionCopyRecordRequest
        {
            /// <summary>
            /// The source record, held by reference; Into reads its current values each time it
            /// runs.
            /// </summary>
            private PurchaseTransaction ParentEntity { get; set; }

            private PurchaseTransaction TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no inclusion filter and every field passes. Once the list is
            /// non-empty, only the listed fields can be copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Tested first in every Into block, so an excluded field is skipped even when it is
            /// also included.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchaseTransactionCopyRecordRequest(PurchaseTransaction entity)
            {
                // Nothing is copied yet; the constructor only records the source.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Restrict the copy to include specificed table fields
            /// </summary>
            /// <param name="field">Filed</param>
            /// <param name="fields">Optional fields to include</param>
            /// <returns>This current instance</returns>
            public PurchaseTransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier inclusion list rather than adding to it, so
                // WithFields(Fields.Memo) followed by WithFields(Fields.Reference) leaves only
                // Reference. Because the first argument is required, the list is never empty after
                // a call, and the request no longer copies every field.
                IncludedFields = fields.ToList();
                // The first argument is appended after the params array, so WithFields(Memo,
                // Reference, Date) gives [Reference, Date, Memo]. Order does not matter, and
                // duplicates are harmless, because Into only tests membership.
                IncludedFields.Add(field);
                // Returning the request lets calls chain, for example
                // record.CopyRecord().WithFields(Fields.Memo).Into(target).
                return this;
            }

            /// <summary>
            /// Restrict the copy to exclude specificed table fields
            /// </summary>
            /// <param name="field">Filed</param>
            /// <param name="fields">Optional fields to exclude</param>
            /// <returns>This current instance</returns>
            public PurchaseTransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces, not extends, any earlier exclusion list. Calling ExceptFields
                // twice keeps only the second call's fields.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                // Returning the request allows ExceptFields and WithFields to be chained in either
                // order before the copy.
                return this;
            }

            /// <summary>
            /// Copy the fields
            /// </summary>
            /// <param name="template">Copy to this target instance of this entity</param>
            public void Into(PurchaseTransaction template)
            {
                // Each block applies one rule: copy when the field is not excluded and either no
                // inclusions were given or the field is included. With
                // WithFields(Fields.AdvAllocatedValF, Fields.Memo) and ExceptFields(Fields.Memo),
                // this block copies AdvAllocatedValF and the Memo block skips Memo. template must
                // not be null, since every assigned block dereferences it.
                if (!ExcludedFields.Contains(Fields.AdvAllocatedValF) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvAllocatedValF)))
                    template.AdvAllocatedValF = this.ParentEntity.AdvAllocatedValF;

                if (!ExcludedFields.Contains(Fields.AdvAllocatedValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvAllocatedValue)))
                    template.AdvAllocatedValue = this.ParentEntity.AdvAllocatedValue;

                // String columns are assigned as references. Strings are immutable, so later
                // changes to either record replace the reference and do not affect the other.
                if (!ExcludedFields.Contains(Fields.Advanced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Advanced)))
                    template.Advanced = this.ParentEntity.Advanced;

                if (!ExcludedFields.Contains(Fields.ApImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApImage)))
                    template.ApImage = this.ParentEntity.ApImage;

                if (!ExcludedFields.Contains(Fields.ApReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApReference)))
                    template.ApReference = this.ParentEntity.ApReference;

                if (!ExcludedFields.Contains(Fields.Balance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Balance)))
                    template.Balance = this.ParentEntity.Balance;

                if (!ExcludedFields.Contains(Fields.BalanceHoldForAdvPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceHoldForAdvPay)))
                    template.BalanceHoldForAdvPay = this.ParentEntity.BalanceHoldForAdvPay;

                if (!ExcludedFields.Contains(Fields.CashbookEntryReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookEntryReference)))
                    template.CashbookEntryReference = this.ParentEntity.CashbookEntryReference;

                if (!ExcludedFields.Contains(Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookTypeCode)))
                    template.CashbookTypeCode = this.ParentEntity.CashbookTypeCode;

                // Copies pt_crdate only; the copy's RecordCreationDate keeps whatever the target
                // already had.
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = this.ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
                    template.CurrencyCode = this.ParentEntity.CurrencyCode;

                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
                    template.Date = this.ParentEntity.Date;

                if (!ExcludedFields.Contains(Fields.DueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDate)))
                    template.DueDate = this.ParentEntity.DueDate;

                if (!ExcludedFields.Contains(Fields.EuroConversionFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EuroConversionFlag)))
                    template.EuroConversionFlag = this.ParentEntity.EuroConversionFlag;

                if (!ExcludedFields.Contains(Fields.EuroValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EuroValue)))
                    template.EuroValue = this.ParentEntity.EuroValue;

                if (!ExcludedFields.Contains(Fields.ForeignBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignBalance)))
                    template.ForeignBalance = this.ParentEntity.ForeignBalance;

                if (!ExcludedFields.Contains(Fields.ForeignDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimalPlaces)))
                    template.ForeignDecimalPlaces = this.ParentEntity.ForeignDecimalPlaces;

                if (!ExcludedFields.Contains(Fields.ForeignExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignExchangeRate)))
                    template.ForeignExchangeRate = this.ParentEntity.ForeignExchangeRate;

                if (!ExcludedFields.Contains(Fields.ForeignMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignMultiply)))
                    template.ForeignMultiply = this.ParentEntity.ForeignMultiply;

                if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue)))
                    template.ForeignValue = this.ParentEntity.ForeignValue;

                if (!ExcludedFields.Contains(Fields.ForeignVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignVat)))
                    template.ForeignVat = this.ParentEntity.ForeignVat;

                if (!ExcludedFields.Contains(Fields.Held) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Held)))
                    template.Held = this.ParentEntity.Held;

                if (!ExcludedFields.Contains(Fields.HeldBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HeldBy)))
                    template.HeldBy = this.ParentEntity.HeldBy;

                if (!ExcludedFields.Contains(Fields.HeldDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HeldDate)))
                    template.HeldDate = this.ParentEntity.HeldDate;

                if (!ExcludedFields.Contains(Fields.HoldsOriginalCurry) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoldsOriginalCurry)))
                    template.HoldsOriginalCurry = this.ParentEntity.HoldsOriginalCurry;

                if (!ExcludedFields.Contains(Fields.LastPayment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastPayment)))
                    template.LastPayment = this.ParentEntity.LastPayment;

                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = this.ParentEntity.Memo;

                if (!ExcludedFields.Contains(Fields.NominalLedgerPostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerPostingDate)))
                    template.NominalLedgerPostingDate = this.ParentEntity.NominalLedgerPostingDate;

                if (!ExcludedFields.Contains(Fields.Paid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Paid)))
                    template.Paid = this.ParentEntity.Paid;

                if (!ExcludedFields.Contains(Fields.PaidFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidFlag)))
                    template.PaidFlag = this.ParentEntity.PaidFlag;

                if (!ExcludedFields.Contains(Fields.PayDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDate)))
                    template.PayDate = this.ParentEntity.PayDate;

                if (!ExcludedFields.Contains(Fields.PaymentRoute) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentRoute)))
                    template.PaymentRoute = this.ParentEntity.PaymentRoute;

                if (!ExcludedFields.Contains(Fields.PeriodEndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodEndDate)))
                    template.PeriodEndDate = this.ParentEntity.PeriodEndDate;

                if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = this.ParentEntity.PurchaseAccountCode;

                if (!ExcludedFields.Contains(Fields.PurchaseTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseTypeCode)))
                    template.PurchaseTypeCode = this.ParentEntity.PurchaseTypeCode;

                if (!ExcludedFields.Contains(Fields.ReasonCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReasonCode)))
                    template.ReasonCode = this.ParentEntity.ReasonCode;

                // Copies the raw status, including 3 (Transaction), which the RecordStatusType
                // setter alone cannot write.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
                    template.Reference = this.ParentEntity.Reference;

                if (!ExcludedFields.Contains(Fields.ReverseCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseCharge)))
                    template.ReverseCharge = this.ParentEntity.ReverseCharge;

                if (!ExcludedFields.Contains(Fields.S1DiscountDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.S1DiscountDays)))
                    template.S1DiscountDays = this.ParentEntity.S1DiscountDays;

                if (!ExcludedFields.Contains(Fields.S2DiscountDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.S2DiscountDays)))
                    template.S2DiscountDays = this.ParentEntity.S2DiscountDays;

                if (!ExcludedFields.Contains(Fields.Settlement1DiscountPercent) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement1DiscountPercent)))
                    template.Settlement1DiscountPercent = this.ParentEntity.Settlement1DiscountPercent;

                if (!ExcludedFields.Contains(Fields.Settlement2DiscountPercent) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement2DiscountPercent)))
                    template.Settlement2DiscountPercent = this.ParentEntity.Settlement2DiscountPercent;

                if (!ExcludedFields.Contains(Fields.SettlementDiscountVatAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscountVatAdjustment)))
                    template.SettlementDiscountVatAdjustment = this.ParentEntity.SettlementDiscountVatAdjustment;

                if (!ExcludedFields.Contains(Fields.SuppsReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppsReference)))
                    template.SuppsReference = this.ParentEntity.SuppsReference;

                // Copies the letter code as stored, without passing through TypeEnum, so an
                // unrecognised code is carried over unchanged.
                if (!ExcludedFields.Contains(Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type)))
                    template.Type = this.ParentEntity.Type;

                if (!ExcludedFields.Contains(Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueId)))
                    template.UniqueId = this.ParentEntity.UniqueId;

                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value)))
                    template.Value = this.ParentEntity.Value;

                if (!ExcludedFields.Contains(Fields.VatAftSettlementDiscount1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatAftSettlementDiscount1)))
                    template.VatAftSettlementDiscount1 = this.ParentEntity.VatAftSettlementDiscount1;

                if (!ExcludedFields.Contains(Fields.VatAftSettlementDiscount2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatAftSettlementDiscount2)))
                    template.VatAftSettlementDiscount2 = this.ParentEntity.VatAftSettlementDiscount2;

                // This is the last block. Columns not written keep whatever the target held, so
                // Into on an existing record with WithFields updates only the listed columns and
                // leaves the rest as they were.
                if (!ExcludedFields.Contains(Fields.VatValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatValue)))
                    template.VatValue = this.ParentEntity.VatValue;
            }

            /// <summary>
            /// Copy this record to a new instance of this type of entity
            /// </summary>
            /// <returns><see cref="PurchaseTransaction" /></returns>
            public PurchaseTransaction AsPurchaseTransaction()
            {
                // The new instance comes from the source's context when it has one. A source with
                // no context gives a bare instance from the parameterless constructor, which here
                // neither sets defaults nor assigns an id.
                PurchaseTransaction template;

                // ParentContext is cast to Context.CompanyDatabase, so a context of any other type
                // throws InvalidCastException at this point.
                if (this.ParentEntity.ParentContext != null)
                    template = ((Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewPurchaseTransaction(false, true);
                else
                    template = new PurchaseTransaction();

                // Applies the same include and exclude lists as a direct Into call, so they must
                // be set before this method. Copied columns overwrite what the new instance was
                // given on creation, while RecordId and the audit dates stay as created.
                Into(template);

                // This method returns the copy without saving it anywhere itself.
                return template;
            }
        }
        #endregion
    }
}
