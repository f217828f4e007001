/*
 * Maps one row of the pdealloct table to an entity and adds helpers for reading its coded columns
 * and copying it. The constructors can fill defaults and a new record id before the object is
 * used. Each mapped column property is paired with an unmapped twin that carries the raw column
 * name and is marked obsolete as an error. Computed properties turn coded values (a short status,
 * a decimal source, a one-letter type and a Y/N flag) into enums and display text. To copy, call
 * CopyRecord, optionally narrow the field set with WithFields or ExceptFields, then finish with
 * Into or AsPurchaseRectfdAllocTran.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name appears three times: in this attribute, in GetTableName and in
    /// GetDatabaseTableName. If the name changes, all three must change together so the mapping and
    /// the callers of both methods agree.
    /// </summary>
    [Table("pdealloct")]
    public class PurchaseRectfdAllocTran : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base member. It returns the same literal as the static method
        /// below, so callers with or without an instance get the same name.
        /// </summary>
        public override string GetTableName()
        {
            return "pdealloct";
        }

        /// <summary>
        /// Static twin of GetTableName, for callers that have no instance to hand.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "pdealloct";
        }

        /// <summary>
        /// Leaves ParentContext unset and skips SetDefaultValues, so every string column starts
        /// null, numbers start at zero and both audit dates at DateTime.MinValue. Such an instance
        /// reads RecordStatusType as UnknownType and RecordSourceEnum as Unknown until values are
        /// assigned.
        /// </summary>
        public PurchaseRectfdAllocTran() : base() { }

        /// <summary>
        /// The two flags are independent, and defaults are applied before the id. The stored
        /// context is what AsPurchaseRectfdAllocTran later uses to create copies through the
        /// database instead of through the bare constructor.
        /// </summary>
        public PurchaseRectfdAllocTran(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }


        /// <summary>
        /// Sets every mapped string column to an empty string rather than null. The Trim calls in
        /// AdvanceIndicatorEnum and AdvanceIndicatorDisplayText need a non-null AdvanceIndicator,
        /// or they throw NullReferenceException. Decimal, int and bool columns keep their CLR
        /// defaults (0 and false), and TransactionDate stays null.
        /// </summary>
        public void SetDefaultValues()
        {
            this.Reference1 = "";
            this.Reference2 = "";
            this.TransactionType = "";
            this.CashbookTypeCode = "";
            this.CashbookAccountCode = "";
            this.CashbookCostCentreCode = "";
            this.NominalAccountCode = "";
            this.NominalCostCentreCode = "";
            this.ForeignCurrencyCode = "";
            this.AdvanceIndicator = "";
            this.BankAccountCode = "";
            this.CostCentreCode = "";
            this.CashbookEntry = "";
            this.PostingUniqueId = "";
            // Both audit dates come from the base Now() member. Each has its own call, so each
            // gets its own value.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 is the value RecordStatusType reads as Active. A defaulted record therefore
            // starts Active, with TransactionType and AdvanceIndicator empty, which read as
            // Unknown and as the lower-case no member.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Assigns RecordId from the base NewId member. The copy request never touches RecordId, so
        /// a copy made through AsPurchaseRectfdAllocTran keeps the id its factory gave it.
        /// </summary>
        public void SetNewRecordId() {
            RecordId = this.NewId();
        }

        /// <summary>
        /// Only binds this entity as the source. Nothing is copied until Into or
        /// AsPurchaseRectfdAllocTran runs on the returned request, so changes made to this entity
        /// before that call are included in the copy.
        /// </summary>
        public PurchaseRectfdAllocTranCopyRecordRequest CopyRecord()
        {
            return new PurchaseRectfdAllocTranCopyRecordRequest(this);
        }

        /// <summary>
        /// Stored as a decimal limited to 0–9 by the Range attribute, which takes effect only when
        /// DataAnnotations validation runs. Only 1 to 4 have meanings, given by RecordSourceEnum
        /// and RecordSourceDisplayText.
        /// </summary>
        [Column("pg_source")]
        [Display(Name = "Record Source")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordSource { get; set; }
        /// <summary>
        /// NotMapped keeps each raw-name twin out of the database model. The true flag on Obsolete
        /// turns any use of it in source into a compile error, so all code must go through the
        /// descriptive property above it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordSource' instead.", true)]
        public virtual decimal _pg_source { get; set; }

        /// <summary>
        /// Nullable and not set by SetDefaultValues, so a new record has no date until one is
        /// assigned. The copy request copies the null as well.
        /// </summary>
        [Column("pg_trdate")]
        [Display(Name = "Transaction Date")]
        public virtual System.DateTime? TransactionDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransactionDate' instead.", true)]
        public virtual System.DateTime? _pg_trdate { get; set; }

        [Column("pg_ref1")]
        [Display(Name = "Reference 1")]
        public virtual string Reference1 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Reference1' instead.", true)]
        public virtual string _pg_ref1 { get; set; }

        [Column("pg_ref2")]
        [Display(Name = "Reference 2")]
        public virtual string Reference2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Reference2' instead.", true)]
        public virtual string _pg_ref2 { get; set; }

        [Column("pg_trtype")]
        [Display(Name = "Transaction Type")]
        public virtual string TransactionType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransactionType' instead.", true)]
        public virtual string _pg_trtype { get; set; }

        [Column("pg_cbtype")]
        [Display(Name = "Cashbook Type")]
        public virtual string CashbookTypeCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual string _pg_cbtype { get; set; }

        /// <summary>
        /// This cashbook account code and the cost centre below are plain strings. SetDefaultValues
        /// sets both to empty strings.
        /// </summary>
        [Column("pg_aeacnt")]
        [Display(Name = "Cashbook Account")]
        public virtual string CashbookAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CashbookAccountCode' instead.", true)]
        public virtual string _pg_aeacnt { get; set; }

        [Column("pg_aecntr")]
        [Display(Name = "Cashbook Cost Centre")]
        public virtual string CashbookCostCentreCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CashbookCostCentreCode' instead.", true)]
        public virtual string _pg_aecntr { get; set; }

        /// <summary>
        /// The Range bounds are not symmetric: eleven nines below zero and twelve nines above. For
        /// example, -99999999999 passes, but -100000000000 fails validation.
        /// </summary>
        [Column("pg_aeval1")]
        [Display(Name = "Cashbook Value (Before)")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CashbookValueBefore { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CashbookValueBefore' instead.", true)]
        public virtual decimal _pg_aeval1 { get; set; }

        [Column("pg_aeval2")]
        [Display(Name = "Cashbook Value (After)")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CashbookValueAfter { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CashbookValueAfter' instead.", true)]
        public virtual decimal _pg_aeval2 { get; set; }

        /// <summary>
        /// Plain int column with no range attribute. It is zero unless assigned, and it is one of
        /// the fields the copy request can carry across.
        /// </summary>
        [Column("pg_aeid")]
        [Display(Name = "Cashbook Unique ID")]
        public virtual int CashbookUniqueId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CashbookUniqueId' instead.", true)]
        public virtual int _pg_aeid { get; set; }

        [Column("pg_nacnt")]
        [Display(Name = "Nominal Account")]
        public virtual string NominalAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual string _pg_nacnt { get; set; }

        [Column("pg_ncntr")]
        [Display(Name = "Nominal Cost Centre")]
        public virtual string NominalCostCentreCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalCostCentreCode' instead.", true)]
        public virtual string _pg_ncntr { get; set; }

        /// <summary>
        /// Range is one digit wider than the cashbook values on both sides: twelve nines below zero
        /// and thirteen nines above. The same bounds apply to VatValue and to both transaction
        /// balances.
        /// </summary>
        [Column("pg_trvalue")]
        [Display(Name = "Transaction Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TransactionValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransactionValue' instead.", true)]
        public virtual decimal _pg_trvalue { get; set; }

        [Column("pg_vatval")]
        [Display(Name = "VAT Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatValue' instead.", true)]
        public virtual decimal _pg_vatval { get; set; }

        [Column("pg_trbal1")]
        [Display(Name = "Transaction Balance (Before)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TransactionBalanceBefore { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransactionBalanceBefore' instead.", true)]
        public virtual decimal _pg_trbal1 { get; set; }

        [Column("pg_trbal2")]
        [Display(Name = "Transaction Balance (After)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TransactionBalanceAfter { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransactionBalanceAfter' instead.", true)]
        public virtual decimal _pg_trbal2 { get; set; }

        [Column("pg_fcurr")]
        [Display(Name = "Foreign currency")]
        public virtual string ForeignCurrencyCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyCode' instead.", true)]
        public virtual string _pg_fcurr { get; set; }

        /// <summary>
        /// The rate has the narrowest monetary range in this class: ten nines below zero and eleven
        /// nines above.
        /// </summary>
        [Column("pg_fcrate")]
        [Display(Name = "Foreign Currency Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyRate' instead.", true)]
        public virtual decimal _pg_fcrate { get; set; }

        /// <summary>
        /// Held as a decimal but limited to 0–9 by its Range attribute. No code in this class
        /// rounds values to this many places.
        /// </summary>
        [Column("pg_fcdec")]
        [Display(Name = "Foreign Currency Dec. Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyDecPlaces { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyDecPlaces' instead.", true)]
        public virtual decimal _pg_fcdec { get; set; }

        [Column("pg_fcval")]
        [Display(Name = "Foreign Currency Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyValue' instead.", true)]
        public virtual decimal _pg_fcval { get; set; }

        [Column("pg_fcbal1")]
        [Display(Name = "Foreign Currency Bal (Before)")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyBalanceBefore { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyBalanceBefore' instead.", true)]
        public virtual decimal _pg_fcbal1 { get; set; }

        [Column("pg_fcbal2")]
        [Display(Name = "Foreign Currency Bal (After)")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyBalanceAfter { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyBalanceAfter' instead.", true)]
        public virtual decimal _pg_fcbal2 { get; set; }

        [Column("pg_fcmult")]
        [Display(Name = "Foreign Currency Multiplies")]
        public virtual bool ForeignCurrencyMultiplies { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyMultiplies' instead.", true)]
        public virtual bool _pg_fcmult { get; set; }

        /// <summary>
        /// Raw flag read by AdvanceIndicatorEnum after trimming. An empty string, "N" and "Y" are
        /// recognised; any other content maps to Unknown.
        /// </summary>
        [Column("pg_advance")]
        [Display(Name = "Advance Indicator")]
        public virtual string AdvanceIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AdvanceIndicator' instead.", true)]
        public virtual string _pg_advance { get; set; }

        [Column("pg_nkacnt")]
        [Display(Name = "Bank Account")]
        public virtual string BankAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BankAccountCode' instead.", true)]
        public virtual string _pg_nkacnt { get; set; }

        [Column("pg_nkcntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _pg_nkcntr { get; set; }

        [Column("pg_nkbal1")]
        [Display(Name = "Nominal Value (Before)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NominalValueBefore { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalValueBefore' instead.", true)]
        public virtual decimal _pg_nkbal1 { get; set; }

        [Column("pg_nkbal2")]
        [Display(Name = "Nominal Value (After)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NominalValueAfter { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalValueAfter' instead.", true)]
        public virtual decimal _pg_nkbal2 { get; set; }

        [Column("pg_entry")]
        [Display(Name = "Cashbook Entry")]
        public virtual string CashbookEntry { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CashbookEntry' instead.", true)]
        public virtual string _pg_entry { get; set; }

        /// <summary>
        /// Plain bool column that defaults to false. The copy request copies it like any other
        /// field.
        /// </summary>
        [Column("pg_removed")]
        [Display(Name = "Transaction Removed")]
        public virtual bool TransactionRemoved { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransactionRemoved' instead.", true)]
        public virtual bool _pg_removed { get; set; }

        [Column("pg_postid")]
        [Display(Name = "Posting Unique ID")]
        public virtual string PostingUniqueId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PostingUniqueId' instead.", true)]
        public virtual string _pg_postid { get; set; }

        [Column("pg_trid")]
        [Display(Name = "Transaction Line ID")]
        public virtual int TransactionLineId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TransactionLineId' instead.", true)]
        public virtual int _pg_trid { get; set; }

        [Column("pg_pfid")]
        [Display(Name = "Header Table ID")]
        public virtual int HeaderTableId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HeaderTableId' instead.", true)]
        public virtual int _pg_pfid { get; set; }

        [Column("pg_xratadj")]
        [Display(Name = "Exchange Rate Adjustment")]
        public virtual bool ExchangeRateAdjustment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ExchangeRateAdjustment' instead.", true)]
        public virtual bool _pg_xratadj { get; set; }

        /// <summary>
        /// Required by OperaRequired as a date. SetDefaultValues fills it, but Fields has no member
        /// for it, so copies never take the source's creation date.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Filled by SetDefaultValues alongside the creation date. Like it, this date is left out
        /// of the Fields list and so is never copied.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw status code translated by RecordStatusType. Unlike the audit dates, it is in Fields,
        /// so a full copy also inherits the source's status.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Navigation properties have no Column attribute and no Fields member. The copy request
        /// therefore never copies them, and a copy starts without these related objects set.
        /// </summary>
        [Display(Name = "Purchase Rectified Allocations Header")]
        public virtual PurchaseRectfdAllocation Header { get; set; }

        [Display(Name = "Transaction")]
        public virtual PurchaseTransaction PurchaseTransaction { get; set; }

        [Display(Name = "Entry")]
        public virtual CashbookEntry CashbookEntryPurchaseRectify { get; set; }

        [NotMapped] // This annotation is required otherwise the decompiled delegate will try to map this to the database
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short validatedStatus = 1;
                short deletedStatus = 2;
                short transactionStatus = 3;

                if (RecordStatus == validatedStatus)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedStatus)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionStatus)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back. Assigning Transaction or UnknownType
                // leaves RecordStatus as it was, so status 3 can be stored only by setting
                // RecordStatus directly.
                switch (value)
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
        /// Compares the decimal column with integer literals, so 1.0 matches Palloc but a
        /// fractional value such as 1.5 gives Unknown. The setter ignores Unknown and leaves
        /// RecordSource unchanged.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped] // This annotation is required otherwise the decompiled delegate will try to map this to the database
        [Display(Name = "Record Source")]
        public RectfdAllocTranRecordSourceEnums RecordSourceEnum
        {
            get
            {
                if (RecordSource == 1) return RectfdAllocTranRecordSourceEnums.Palloc;
                if (RecordSource == 2) return RectfdAllocTranRecordSourceEnums.Ptran;
                if (RecordSource == 3) return RectfdAllocTranRecordSourceEnums.Aentry;
                if (RecordSource == 4) return RectfdAllocTranRecordSourceEnums.Atran;
                return RectfdAllocTranRecordSourceEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case RectfdAllocTranRecordSourceEnums.Palloc:
                        RecordSource = 1;
                        break;
                    case RectfdAllocTranRecordSourceEnums.Ptran:
                        RecordSource = 2;
                        break;
                    case RectfdAllocTranRecordSourceEnums.Aentry:
                        RecordSource = 3;
                        break;
                    case RectfdAllocTranRecordSourceEnums.Atran:
                        RecordSource = 4;
                        break;
                }
            }
        }
        /// <summary>
        /// Read-only, lower-case counterpart of RecordSourceEnum using the same 1–4 mapping. It
        /// returns an empty string for any other value, including the 0 left by SetDefaultValues.
        /// </summary>
        [Computed]
        [Display(Name = "Record Source")]
        public virtual string RecordSourceDisplayText
        {
            get
            {
                if (RecordSource == 1) return "palloc";
                if (RecordSource == 2) return "ptran";
                if (RecordSource == 3) return "aentry";
                if (RecordSource == 4) return "atran";
                return "";
            }
        }

        /// <summary>
        /// Uses exact, case-sensitive comparisons with no trimming, unlike AdvanceIndicatorEnum.
        /// "i" or "I " with a trailing space gives Unknown. A null TransactionType also gives
        /// Unknown rather than throwing, because string equality accepts null.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped] // This annotation is required otherwise the decompiled delegate will try to map this to the database
        [Display(Name = "Transaction Type")]
        public RectfdAllocTranTransactionTypeEnums TransactionTypeEnum
        {
            get
            {
                if (TransactionType == "A") return RectfdAllocTranTransactionTypeEnums.Adjustment;
                if (TransactionType == "B") return RectfdAllocTranTransactionTypeEnums.BroughtForward;
                if (TransactionType == "C") return RectfdAllocTranTransactionTypeEnums.CreditNote;
                if (TransactionType == "D") return RectfdAllocTranTransactionTypeEnums.Discount;
                if (TransactionType == "F") return RectfdAllocTranTransactionTypeEnums.Refund;
                if (TransactionType == "I") return RectfdAllocTranTransactionTypeEnums.Invoice;
                if (TransactionType == "P") return RectfdAllocTranTransactionTypeEnums.Payment;
                return RectfdAllocTranTransactionTypeEnums.Unknown;
            }
            set
            {
                // Each enum member writes back its single letter, so a value set here reads back
                // as the same member. Unknown is not handled, so assigning it keeps the previous
                // letter.
                switch (value)
                {
                    case RectfdAllocTranTransactionTypeEnums.Adjustment:
                        TransactionType = "A";
                        break;
                    case RectfdAllocTranTransactionTypeEnums.BroughtForward:
                        TransactionType = "B";
                        break;
                    case RectfdAllocTranTransactionTypeEnums.CreditNote:
                        TransactionType = "C";
                        break;
                    case RectfdAllocTranTransactionTypeEnums.Discount:
                        TransactionType = "D";
                        break;
                    case RectfdAllocTranTransactionTypeEnums.Refund:
                        TransactionType = "F";
                        break;
                    case RectfdAllocTranTransactionTypeEnums.Invoice:
                        TransactionType = "I";
                        break;
                    case RectfdAllocTranTransactionTypeEnums.Payment:
                        TransactionType = "P";
                        break;
                }
            }
        }
        /// <summary>
        /// Uses the same one-letter codes as TransactionTypeEnum, with "B" shown abbreviated as
        /// "B/Fwd". Anything unrecognised, including the empty default, shows as an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Transaction Type")]
        public virtual string TransactionTypeDisplayText
        {
            get
            {
                if (TransactionType == "A") return "Adjustment";
                if (TransactionType == "B") return "B/Fwd";
                if (TransactionType == "C") return "Credit Note";
                if (TransactionType == "D") return "Discount";
                if (TransactionType == "F") return "Refund";
                if (TransactionType == "I") return "Invoice";
                if (TransactionType == "P") return "Payment";
                return "";
            }
        }

        /// <summary>
        /// Trims before comparing, so " Y" reads as Yes. A blank value maps to the lower-case no
        /// member and "N" to No, which keeps the two stored forms apart. Lower-case letters give
        /// Unknown. A null AdvanceIndicator makes Trim throw NullReferenceException, so this getter
        /// relies on the value having been set, for example by SetDefaultValues.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped] // This annotation is required otherwise the decompiled delegate will try to map this to the database
        [Display(Name = "Advance Indicator")]
        public RectfdAllocTranAdvanceIndicatorEnums AdvanceIndicatorEnum
        {
            get
            {
                if (AdvanceIndicator.Trim() == "") return RectfdAllocTranAdvanceIndicatorEnums.no;
                if (AdvanceIndicator.Trim() == "N") return RectfdAllocTranAdvanceIndicatorEnums.No;
                if (AdvanceIndicator.Trim() == "Y") return RectfdAllocTranAdvanceIndicatorEnums.Yes;
                return RectfdAllocTranAdvanceIndicatorEnums.Unknown;
            }
            set
            {
                // Writing no stores an empty string and writing No stores "N". Reading either back
                // returns the same member, so a round trip keeps the original form. Unknown is
                // ignored.
                switch (value)
                {
                    case RectfdAllocTranAdvanceIndicatorEnums.No:
                        AdvanceIndicator = "N";
                        break;
                    case RectfdAllocTranAdvanceIndicatorEnums.Yes:
                        AdvanceIndicator = "Y";
                        break;
                    case RectfdAllocTranAdvanceIndicatorEnums.no:
                        AdvanceIndicator = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Blank and "N" both display as "No", while the enum getter above keeps them apart. Like
        /// that getter, this one calls Trim, so it needs a non-null AdvanceIndicator.
        /// </summary>
        [Computed]
        [Display(Name = "Advance Indicator")]
        public virtual string AdvanceIndicatorDisplayText
        {
            get
            {
                if (AdvanceIndicator.Trim() == "") return "No";
                if (AdvanceIndicator.Trim() == "N") return "No";
                if (AdvanceIndicator.Trim() == "Y") return "Yes";
                return "";
            }
        }

        /// <summary>
        /// Builder that copies selected columns from the source entity given to its constructor. An
        /// empty include list means every field in Fields; the exclude list always takes priority.
        /// </summary>
        public class PurchaseRectfdAllocTranCopyRecordRequest
        {
            private PurchaseRectfdAllocTran ParentEntity { get; set; }
            private PurchaseRectfdAllocTran TemplateSalesAccount { get; set; }
            /// <summary>
            /// Starts empty, and an empty list means "copy everything". The list is replaced, not
            /// extended, by each WithFields call.
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            /// <summary>
            /// Starts empty, so nothing is excluded until ExceptFields is called. It is replaced by
            /// each ExceptFields call.
            /// </summary>
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();

            public PurchaseRectfdAllocTranCopyRecordRequest(PurchaseRectfdAllocTran entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it. The required first
            /// argument ensures at least one field is named. For example, WithFields(VatValue)
            /// followed by WithFields(Reference1, Reference2) leaves only Reference1 and Reference2
            /// included. Duplicates are harmless because Into only tests membership.
            /// </summary>
            public PurchaseRectfdAllocTranCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-on-each-call behaviour as WithFields. A field named in both lists is
            /// not copied, because every test in Into checks the exclusion first.
            /// </summary>
            public PurchaseRectfdAllocTranCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes onto an existing instance and overwrites only the fields that pass the test;
            /// every other field on the target stays as it was. For example,
            /// WithFields(TransactionValue, VatValue).ExceptFields(VatValue) copies
            /// TransactionValue alone.
            /// </summary>
            public void Into(PurchaseRectfdAllocTran template)
            {
                // Same test for every field: not excluded, and either no include list or named in
                // it. A new column added to this class needs both a Fields member and a block like
                // this one, or it will not be copied.
                if (!this.ExcludedFields.Contains(Fields.AdvanceIndicator) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AdvanceIndicator)))
                    template.AdvanceIndicator = this.ParentEntity.AdvanceIndicator;

                if (!this.ExcludedFields.Contains(Fields.BankAccountCode) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BankAccountCode)))
                    template.BankAccountCode = this.ParentEntity.BankAccountCode;

                if (!this.ExcludedFields.Contains(Fields.CashbookAccountCode) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookAccountCode)))
                    template.CashbookAccountCode = this.ParentEntity.CashbookAccountCode;

                if (!this.ExcludedFields.Contains(Fields.CashbookCostCentreCode) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookCostCentreCode)))
                    template.CashbookCostCentreCode = this.ParentEntity.CashbookCostCentreCode;

                if (!this.ExcludedFields.Contains(Fields.CashbookEntry) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookEntry)))
                    template.CashbookEntry = this.ParentEntity.CashbookEntry;

                if (!this.ExcludedFields.Contains(Fields.CashbookTypeCode) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookTypeCode)))
                    template.CashbookTypeCode = this.ParentEntity.CashbookTypeCode;

                if (!this.ExcludedFields.Contains(Fields.CashbookUniqueId) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookUniqueId)))
                    template.CashbookUniqueId = this.ParentEntity.CashbookUniqueId;

                if (!this.ExcludedFields.Contains(Fields.CashbookValueAfter) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookValueAfter)))
                    template.CashbookValueAfter = this.ParentEntity.CashbookValueAfter;

                if (!this.ExcludedFields.Contains(Fields.CashbookValueBefore) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookValueBefore)))
                    template.CashbookValueBefore = this.ParentEntity.CashbookValueBefore;

                if (!this.ExcludedFields.Contains(Fields.CostCentreCode) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = this.ParentEntity.CostCentreCode;

                if (!this.ExcludedFields.Contains(Fields.ExchangeRateAdjustment) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExchangeRateAdjustment)))
                    template.ExchangeRateAdjustment = this.ParentEntity.ExchangeRateAdjustment;

                if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyBalanceAfter) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyBalanceAfter)))
                    template.ForeignCurrencyBalanceAfter = this.ParentEntity.ForeignCurrencyBalanceAfter;

                if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyBalanceBefore) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyBalanceBefore)))
                    template.ForeignCurrencyBalanceBefore = this.ParentEntity.ForeignCurrencyBalanceBefore;

                if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyCode) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyCode)))
                    template.ForeignCurrencyCode = this.ParentEntity.ForeignCurrencyCode;

                if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyDecPlaces) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyDecPlaces)))
                    template.ForeignCurrencyDecPlaces = this.ParentEntity.ForeignCurrencyDecPlaces;

                if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyMultiplies) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyMultiplies)))
                    template.ForeignCurrencyMultiplies = this.ParentEntity.ForeignCurrencyMultiplies;

                if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyRate) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyRate)))
                    template.ForeignCurrencyRate = this.ParentEntity.ForeignCurrencyRate;

                if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyValue) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyValue)))
                    template.ForeignCurrencyValue = this.ParentEntity.ForeignCurrencyValue;

                // HeaderTableId is copied as a plain int. The Header navigation property is not
                // copied, so a copy keeps only the id value.
                if (!this.ExcludedFields.Contains(Fields.HeaderTableId) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.HeaderTableId)))
                    template.HeaderTableId = this.ParentEntity.HeaderTableId;

                if (!this.ExcludedFields.Contains(Fields.NominalAccountCode) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalAccountCode)))
                    template.NominalAccountCode = this.ParentEntity.NominalAccountCode;

                if (!this.ExcludedFields.Contains(Fields.NominalCostCentreCode) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalCostCentreCode)))
                    template.NominalCostCentreCode = this.ParentEntity.NominalCostCentreCode;

                if (!this.ExcludedFields.Contains(Fields.NominalValueAfter) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalValueAfter)))
                    template.NominalValueAfter = this.ParentEntity.NominalValueAfter;

                if (!this.ExcludedFields.Contains(Fields.NominalValueBefore) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalValueBefore)))
                    template.NominalValueBefore = this.ParentEntity.NominalValueBefore;

                if (!this.ExcludedFields.Contains(Fields.PostingUniqueId) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostingUniqueId)))
                    template.PostingUniqueId = this.ParentEntity.PostingUniqueId;

                // RecordSource is copied as its raw decimal, so an unrecognised value stays
                // unrecognised in the copy.
                if (!this.ExcludedFields.Contains(Fields.RecordSource) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordSource)))
                    template.RecordSource = this.ParentEntity.RecordSource;

                // Copying the status makes a deleted source produce a deleted copy. Exclude
                // RecordStatus to keep the status the target already has.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!this.ExcludedFields.Contains(Fields.Reference1) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Reference1)))
                    template.Reference1 = this.ParentEntity.Reference1;

                if (!this.ExcludedFields.Contains(Fields.Reference2) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Reference2)))
                    template.Reference2 = this.ParentEntity.Reference2;

                if (!this.ExcludedFields.Contains(Fields.TransactionBalanceAfter) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionBalanceAfter)))
                    template.TransactionBalanceAfter = this.ParentEntity.TransactionBalanceAfter;

                if (!this.ExcludedFields.Contains(Fields.TransactionBalanceBefore) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionBalanceBefore)))
                    template.TransactionBalanceBefore = this.ParentEntity.TransactionBalanceBefore;

                // A null date on the source overwrites any date the target already holds, because
                // the copy does not check for null.
                if (!this.ExcludedFields.Contains(Fields.TransactionDate) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionDate)))
                    template.TransactionDate = this.ParentEntity.TransactionDate;

                if (!this.ExcludedFields.Contains(Fields.TransactionLineId) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionLineId)))
                    template.TransactionLineId = this.ParentEntity.TransactionLineId;

                if (!this.ExcludedFields.Contains(Fields.TransactionRemoved) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionRemoved)))
                    template.TransactionRemoved = this.ParentEntity.TransactionRemoved;

                if (!this.ExcludedFields.Contains(Fields.TransactionType) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionType)))
                    template.TransactionType = this.ParentEntity.TransactionType;

                if (!this.ExcludedFields.Contains(Fields.TransactionValue) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionValue)))
                    template.TransactionValue = this.ParentEntity.TransactionValue;

                // Last field in the same alphabetical order as Fields. The entity keys, audit
                // dates, context and navigation properties are not copied, because none of them
                // has a Fields member.
                if (!this.ExcludedFields.Contains(Fields.VatValue) &&
                    (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatValue)))
                    template.VatValue = this.ParentEntity.VatValue;

            }

            /// <summary>
            /// When the source has a context, the new entity comes from the context's
            /// GetNewPurchaseRectfdAllocTran(false, true); the cast throws if the context is not a
            /// CompanyDatabase. Otherwise the bare constructor is used, so the copy has no context,
            /// defaults or id. On that path an excluded AdvanceIndicator stays null, and reading
            /// AdvanceIndicatorEnum on the copy would throw.
            /// </summary>
            public PurchaseRectfdAllocTran AsPurchaseRectfdAllocTran()
            {
                var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseRectfdAllocTran(false, true) : new PurchaseRectfdAllocTran();
                this.Into(entity);
                return entity;
            }
        }

        /// <summary>
        /// Names the columns the copy request can copy: every pg_ column plus RecordStatus, but
        /// neither audit date. The members are alphabetical, and Into checks them in the same
        /// order.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// AdvanceIndicator is the first member, so it has value 0 and the rest follow in
            /// order. Inserting a member shifts the numeric values of every member after it.
            /// </summary>
            AdvanceIndicator,
            BankAccountCode,
            CashbookAccountCode,
            CashbookCostCentreCode,
            CashbookEntry,
            CashbookTypeCode,
            CashbookUniqueId,
            CashbookValueAfter,
            CashbookValueBefore,
            CostCentreCode,
            ExchangeRateAdjustment,
            ForeignCurrencyBalanceAfter,
            ForeignCurrencyBalanceBefore,
            ForeignCurrencyCode,
            ForeignCurrencyDecPlaces,
            ForeignCurrencyMultiplies,
            ForeignCurrencyRate,
            ForeignCurrencyValue,
            HeaderTableId,
            NominalAccountCode,
            NominalCostCentreCode,
            NominalValueAfter,
            NominalValueBefore,
            PostingUniqueId,
            RecordSource,
            RecordStatus,
            Reference1,
            Reference2,
            TransactionBalanceAfter,
            TransactionBalanceBefore,
            TransactionDate,
            TransactionLineId,
            TransactionRemoved,
            TransactionType,
            TransactionValue,
            /// <summary>
            /// VatValue is the final member. Any member added later must also get its own block in
            /// Into before the copy request will copy it.
            /// </summary>
            VatValue,
        }
    }
}
