/*
 * Maps one row of the "sdealloct" table to an entity with typed, range-checked properties, and
 * turns its coded columns into enums and display text. RecordSource, TransactionType,
 * AdvanceIndicator and RecordStatus each have a computed enum property that reads and writes the
 * stored code, plus a read-only text property for display. A nested builder, reached through
 * CopyRecord, copies a chosen set of column values from this record into another instance. Callers
 * give it an include list and an exclude list and then call Into or AsSalesRectfdAllocTran. The
 * record id and the two audit dates are not in the Fields enum, so a copy never carries them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;

    using DelegateDecompiler;

    using Pegasus.Opera3SE.Data.OperaORM;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;





    /// <summary>
    /// The table name comes from the TableName constant, so the mapping attribute and both name
    /// accessors share one literal.
    /// </summary>
    [Table(SalesRectfdAllocTran.TableName)]
    public class SalesRectfdAllocTran: CoreModelClass
    {
        /// <summary>
        /// This is the single source for the table name, used by the Table attribute, GetTableName
        /// and GetDatabaseTableName.
        /// </summary>
        public const string TableName = "sdealloct";

        #region Implementing Interface Use(s)
        
        /// <summary>
        /// This override lets code that holds only the base class get this entity's table name.
        /// </summary>
        public override string GetTableName()
        {
            return TableName;
        }
        
        /// <summary>
        /// The static version returns the same constant without needing an instance, for example
        /// when building a query by type.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return TableName;
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Sets no context, defaults or id. String columns stay null and numbers stay zero, so
        /// AdvanceIndicatorEnum and AdvanceIndicatorDisplayText, which call Trim on
        /// AdvanceIndicator, need it set to a string before they are read.
        /// </summary>
        public SalesRectfdAllocTran()
        {
        }

        /// <summary>
        /// The context is stored before the optional steps, so SetDefaultValues and SetNewRecordId
        /// run with ParentContext already set. Passing false for both flags gives an object that
        /// differs from the parameterless one only in its context.
        /// </summary>
        public SalesRectfdAllocTran(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Every string column becomes empty rather than null, both audit dates are stamped and the
        /// status is set to active. Numeric and boolean columns keep their CLR defaults of zero and
        /// false, and TransactionDate stays null.
        /// </summary>
        public void SetDefaultValues()
        {
            Reference1 = "";
            Reference2 = "";
            TransactionType = "";
            CashbookTypeCode = "";
            CashbookAccountCode = "";
            CashbookCostCentreCode = "";
            NominalAccountCode = "";
            NominalCostCentreCode = "";
            ForeignCurrencyCode = "";
            AdvanceIndicator = "";
            BankAccountCode = "";
            CostCentreCode = "";
            // The "this." qualifier names the string property explicitly, since CashbookEntry is
            // also the name of the type used by a navigation property further down.
            this.CashbookEntry = "";
            PostingUniqueId = "";
            // Each date takes its own Now() call from the base class.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // The value 1 reads back through RecordStatusType as Active, so a defaulted record
            // counts as an active one.
            RecordStatus = 1;
        }

        /// <summary>
        /// RecordId comes from the base class NewId(). This runs only when asked, either through
        /// the three-argument constructor or by a direct call.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion
        #region Enums

        /// <summary>
        /// Starts a copy builder that holds this record as its source. For example,
        /// CopyRecord().ExceptFields(Fields.RecordStatus).Into(other) copies every listed column
        /// except the status onto other.
        /// </summary>
        public SalesRectfdAllocTranCopyRecordRequest CopyRecord()
        {
            return new SalesRectfdAllocTranCopyRecordRequest(this);
        }

        #endregion
        #region Fields

        /// <summary>
        /// Validation allows 0 to 9. Only the values 1 to 4 map to a named RecordSourceEnum member,
        /// and any other value reads as Unknown.
        /// </summary>
        [Column("sg_source")]
        [Display(Name = "Record Source")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordSource { get; set; }

        /// <summary>
        /// Each underscore property named after a raw column is left out of the mapping. It is
        /// marked Obsolete with error set to true, so any reference to it fails to compile and the
        /// message names the mapped property to use instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordSource' instead.", true)]
        public virtual decimal _sg_source { get; set; }

        /// <summary>
        /// This is the only column here that is nullable, and SetDefaultValues leaves it null.
        /// </summary>
        [Column("sg_trdate")]
        [Display(Name = "Transaction Date")]
        public virtual DateTime? TransactionDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransactionDate' instead.", true)]
        public virtual DateTime? _sg_trdate { get; set; }

        /// <summary>
        /// SetDefaultValues sets both reference columns to an empty string.
        /// </summary>
        [Column("sg_ref1")]
        [Display(Name = "Reference 1")]
        public virtual string Reference1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Reference1' instead.", true)]
        public virtual string _sg_ref1 { get; set; }

        [Column("sg_ref2")]
        [Display(Name = "Reference 2")]
        public virtual string Reference2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Reference2' instead.", true)]
        public virtual string _sg_ref2 { get; set; }

        /// <summary>
        /// Holds a single-letter code that TransactionTypeEnum and TransactionTypeDisplayText
        /// decode. The match is exact and case-sensitive.
        /// </summary>
        [Column("sg_trtype")]
        [Display(Name = "Transaction Type")]
        public virtual string TransactionType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransactionType' instead.", true)]
        public virtual string _sg_trtype { get; set; }

        /// <summary>
        /// The cashbook type, account and cost centre codes all start as empty strings after
        /// SetDefaultValues.
        /// </summary>
        [Column("sg_cbtype")]
        [Display(Name = "Cashbook Type")]
        public virtual string CashbookTypeCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual string _sg_cbtype { get; set; }

        [Column("sg_aeacnt")]
        [Display(Name = "Cashbook Account")]
        public virtual string CashbookAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookAccountCode' instead.", true)]
        public virtual string _sg_aeacnt { get; set; }

        [Column("sg_aecntr")]
        [Display(Name = "Cashbook Cost Centre")]
        public virtual string CashbookCostCentreCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookCostCentreCode' instead.", true)]
        public virtual string _sg_aecntr { get; set; }

        /// <summary>
        /// Validation allows -99999999999 through 999999999999, so the negative bound has one digit
        /// fewer than the positive one. The same range is used for CashbookValueAfter.
        /// </summary>
        [Column("sg_aeval1")]
        [Display(Name = "Cashbook Value (Before)")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CashbookValueBefore { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookValueBefore' instead.", true)]
        public virtual decimal _sg_aeval1 { get; set; }

        [Column("sg_aeval2")]
        [Display(Name = "Cashbook Value (After)")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CashbookValueAfter { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookValueAfter' instead.", true)]
        public virtual decimal _sg_aeval2 { get; set; }

        /// <summary>
        /// A plain int column with no range attribute. It is left at zero by SetDefaultValues.
        /// </summary>
        [Column("sg_aeid")]
        [Display(Name = "Cashbook Unique ID")]
        public virtual int CashbookUniqueId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookUniqueId' instead.", true)]
        public virtual int _sg_aeid { get; set; }

        /// <summary>
        /// The nominal account and cost centre codes are stored as strings, and SetDefaultValues
        /// empties them.
        /// </summary>
        [Column("sg_nacnt")]
        [Display(Name = "Nominal Account")]
        public virtual string NominalAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual string _sg_nacnt { get; set; }

        [Column("sg_ncntr")]
        [Display(Name = "Nominal Cost Centre")]
        public virtual string NominalCostCentreCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalCostCentreCode' instead.", true)]
        public virtual string _sg_ncntr { get; set; }

        /// <summary>
        /// Validation allows -999999999999 through 9999999999999, one digit wider than the cashbook
        /// values. VatValue, both transaction balances and both nominal values use the same range.
        /// </summary>
        [Column("sg_trvalue")]
        [Display(Name = "Transaction Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TransactionValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransactionValue' instead.", true)]
        public virtual decimal _sg_trvalue { get; set; }

        [Column("sg_vatval")]
        [Display(Name = "VAT Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VatValue' instead.", true)]
        public virtual decimal _sg_vatval { get; set; }

        [Column("sg_trbal1")]
        [Display(Name = "Transaction Balance (Before)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TransactionBalanceBefore { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransactionBalanceBefore' instead.", true)]
        public virtual decimal _sg_trbal1 { get; set; }

        [Column("sg_trbal2")]
        [Display(Name = "Transaction Balance (After)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TransactionBalanceAfter { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransactionBalanceAfter' instead.", true)]
        public virtual decimal _sg_trbal2 { get; set; }

        /// <summary>
        /// SetDefaultValues sets this to an empty string, and the rate, decimal places and values
        /// that follow keep zero.
        /// </summary>
        [Column("sg_fcurr")]
        [Display(Name = "Foreign Currency")]
        public virtual string ForeignCurrencyCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyCode' instead.", true)]
        public virtual string _sg_fcurr { get; set; }

        /// <summary>
        /// Validation allows -9999999999 through 99999999999, the narrowest monetary range on the
        /// entity.
        /// </summary>
        [Column("sg_fcrate")]
        [Display(Name = "Foreign Currency Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyRate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyRate' instead.", true)]
        public virtual decimal _sg_fcrate { get; set; }

        /// <summary>
        /// Held as a decimal but limited to 0 through 9, the same range as RecordSource.
        /// </summary>
        [Column("sg_fcdec")]
        [Display(Name = "Foreign Currency Dec. Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyDecPlaces { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyDecPlaces' instead.", true)]
        public virtual decimal _sg_fcdec { get; set; }

        /// <summary>
        /// Uses the same -99999999999 to 999999999999 range as the foreign currency balances that
        /// follow.
        /// </summary>
        [Column("sg_fcval")]
        [Display(Name = "Foreign Currency Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyValue' instead.", true)]
        public virtual decimal _sg_fcval { get; set; }

        [Column("sg_fcbal1")]
        [Display(Name = "Foreign Currency Bal (Before)")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyBalanceBefore { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyBalanceBefore' instead.", true)]
        public virtual decimal _sg_fcbal1 { get; set; }

        [Column("sg_fcbal2")]
        [Display(Name = "Foreign Currency Bal (After)")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyBalanceAfter { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyBalanceAfter' instead.", true)]
        public virtual decimal _sg_fcbal2 { get; set; }

        /// <summary>
        /// A bool column that defaults to false because SetDefaultValues does not touch it.
        /// </summary>
        [Column("sg_fcmult")]
        [Display(Name = "Foreign Currency Multiplies")]
        public virtual bool ForeignCurrencyMultiplies { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyMultiplies' instead.", true)]
        public virtual bool _sg_fcmult { get; set; }

        /// <summary>
        /// AdvanceIndicatorEnum decodes this after trimming: blank gives no, "N" gives No and "Y"
        /// gives Yes. The value must not be null when those computed properties are read.
        /// </summary>
        [Column("sg_advance")]
        [Display(Name = "Advance Indicator")]
        public virtual string AdvanceIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdvanceIndicator' instead.", true)]
        public virtual string _sg_advance { get; set; }

        /// <summary>
        /// The bank account and cost centre columns are strings that SetDefaultValues empties.
        /// </summary>
        [Column("sg_nkacnt")]
        [Display(Name = "Bank Account")]
        public virtual string BankAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BankAccountCode' instead.", true)]
        public virtual string _sg_nkacnt { get; set; }

        [Column("sg_nkcntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _sg_nkcntr { get; set; }

        [Column("sg_nkbal1")]
        [Display(Name = "Nominal Value (Before)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NominalValueBefore { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalValueBefore' instead.", true)]
        public virtual decimal _sg_nkbal1 { get; set; }

        [Column("sg_nkbal2")]
        [Display(Name = "Nominal Value (After)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NominalValueAfter { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalValueAfter' instead.", true)]
        public virtual decimal _sg_nkbal2 { get; set; }

        /// <summary>
        /// A string column. The related entity is reached through CashbookEntrySalesRectify,
        /// because this class can only have one member named CashbookEntry.
        /// </summary>
        [Column("sg_entry")]
        [Display(Name = "Cashbook Entry")]
        public virtual string CashbookEntry { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookEntry' instead.", true)]
        public virtual string _sg_entry { get; set; }

        /// <summary>
        /// A bool column that defaults to false.
        /// </summary>
        [Column("sg_removed")]
        [Display(Name = "Transaction Removed")]
        public virtual bool TransactionRemoved { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransactionRemoved' instead.", true)]
        public virtual bool _sg_removed { get; set; }

        /// <summary>
        /// A string column that SetDefaultValues empties.
        /// </summary>
        [Column("sg_postid")]
        [Display(Name = "Posting Unique ID")]
        public virtual string PostingUniqueId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostingUniqueId' instead.", true)]
        public virtual string _sg_postid { get; set; }

        /// <summary>
        /// TransactionLineId and HeaderTableId are int columns with no range check, and both are
        /// left at zero by default.
        /// </summary>
        [Column("sg_trid")]
        [Display(Name = "Transaction Line ID")]
        public virtual int TransactionLineId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransactionLineId' instead.", true)]
        public virtual int _sg_trid { get; set; }

        [Column("sg_sfid")]
        [Display(Name = "Header Table ID")]
        public virtual int HeaderTableId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HeaderTableId' instead.", true)]
        public virtual int _sg_sfid { get; set; }

        /// <summary>
        /// A bool column that defaults to false and is included in the copyable Fields.
        /// </summary>
        [Column("sg_xratadj")]
        [Display(Name = "Exchange Rate Adjustment")]
        public virtual bool ExchangeRateAdjustment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ExchangeRateAdjustment' instead.", true)]
        public virtual bool _sg_xratadj { get; set; }

        /// <summary>
        /// Required as a date by the custom required attribute. It is set by SetDefaultValues, and
        /// because Fields does not list it, the copy builder never overwrites it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Required like the creation date and likewise left out of Fields, so a copy keeps the
        /// target's own value.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Required as a small integer. RecordStatusType reads 1 as Active, 2 as Deleted and 3 as
        /// Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion
        #region Navigation Properties

        /// <summary>
        /// Links to the header entity. Like the other navigation properties, the copy builder does
        /// not copy it.
        /// </summary>
        [Display(Name = "Rectified Allocation Header")]
        public virtual SalesRectfdAllocation Header { get; set; }

        /// <summary>
        /// Links to the sales transaction entity.
        /// </summary>
        [Display(Name = "Transaction")]
        public virtual SalesTransaction SalesTransaction { get; set; }

        /// <summary>
        /// The name differs from the CashbookEntry string column, which already takes that member
        /// name.
        /// </summary>
        [Display(Name = "Entry")]
        public virtual CashbookEntry CashbookEntrySalesRectify { get; set; }

        #endregion
        #region Computed Properties

        /// <summary>
        /// This value is computed from RecordStatus and is not stored, so setting it works only by
        /// changing RecordStatus.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The constants are declared as short so that each comparison is made against the
                // short RecordStatus without a conversion.
                short active = 1;
                short deleted = 2;
                short transaction = 3;
                // For example, a status of 3 returns Transaction, while 0 or 4 returns
                // UnknownType.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a status, as 1 and 2. Assigning Transaction or
                // UnknownType matches no case and leaves RecordStatus as it was.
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
        /// This property maps the decimal RecordSource to an enum and back, and is not stored.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Record Source")]
        public RectSalesfdAllocTranRecordSourceEnums RecordSourceEnum
        {
            get
            {
                // These are decimal comparisons, so a stored 2.0 equals 2m and returns Stran,
                // while 2.5 falls through to Unknown.
                if (RecordSource == 1m) return RectSalesfdAllocTranRecordSourceEnums.Salloc;
                else if (RecordSource == 2m) return RectSalesfdAllocTranRecordSourceEnums.Stran;
                else if (RecordSource == 3m) return RectSalesfdAllocTranRecordSourceEnums.Aentry;
                else if (RecordSource == 4m) return RectSalesfdAllocTranRecordSourceEnums.Atran;
                else return RectSalesfdAllocTranRecordSourceEnums.Unknown;
            }
            set
            {
                // Unknown matches no case, so assigning it leaves RecordSource unchanged.
                switch (value)
                {
                    case RectSalesfdAllocTranRecordSourceEnums.Salloc:
                        RecordSource = 1m;
                        break;
                    case RectSalesfdAllocTranRecordSourceEnums.Stran:
                        RecordSource = 2m;
                        break;
                    case RectSalesfdAllocTranRecordSourceEnums.Aentry:
                        RecordSource = 3m;
                        break;
                    case RectSalesfdAllocTranRecordSourceEnums.Atran:
                        RecordSource = 4m;
                        break;
                }
            }
        }

        /// <summary>
        /// This is the lowercase code text for RecordSource. It is an empty string for any value
        /// outside 1 to 4.
        /// </summary>
        [Computed]
        [Display(Name = "Record Source")]
        public virtual string RecordSourceDisplayText
        {
            get
            {
                if (RecordSource == 1m) return "salloc";
                else if (RecordSource == 2m) return "stran";
                else if (RecordSource == 3m) return "aentry";
                else if (RecordSource == 4m) return "atran";
                else return "";
            }
        }

        /// <summary>
        /// Maps the one-letter TransactionType to an enum. There is no trim, so "a" or "A " returns
        /// Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Transaction Type")]
        public RectSalesfdAllocTranTransactionTypeEnums TransactionTypeEnum
        {
            get
            {
                if (TransactionType == "A") return RectSalesfdAllocTranTransactionTypeEnums.Adjustment;
                else if (TransactionType == "B") return RectSalesfdAllocTranTransactionTypeEnums.BroughtForward;
                else if (TransactionType == "C") return RectSalesfdAllocTranTransactionTypeEnums.CreditNote;
                else if (TransactionType == "D") return RectSalesfdAllocTranTransactionTypeEnums.Discount;
                else if (TransactionType == "F") return RectSalesfdAllocTranTransactionTypeEnums.Refund;
                else if (TransactionType == "I") return RectSalesfdAllocTranTransactionTypeEnums.Invoice;
                else if (TransactionType == "R") return RectSalesfdAllocTranTransactionTypeEnums.Receipt;
                else return RectSalesfdAllocTranTransactionTypeEnums.Unknown;
            }
            set
            {
                // Each named member writes its single letter, and Unknown leaves TransactionType
                // unchanged. Round-tripping is exact, so setting Refund stores "F" and reading it
                // back returns Refund.
                switch (value)
                {
                    case RectSalesfdAllocTranTransactionTypeEnums.Adjustment:
                        TransactionType = "A";
                        break;
                    case RectSalesfdAllocTranTransactionTypeEnums.BroughtForward:
                        TransactionType = "B";
                        break;
                    case RectSalesfdAllocTranTransactionTypeEnums.CreditNote:
                        TransactionType = "C";
                        break;
                    case RectSalesfdAllocTranTransactionTypeEnums.Discount:
                        TransactionType = "D";
                        break;
                    case RectSalesfdAllocTranTransactionTypeEnums.Refund:
                        TransactionType = "F";
                        break;
                    case RectSalesfdAllocTranTransactionTypeEnums.Invoice:
                        TransactionType = "I";
                        break;
                    case RectSalesfdAllocTranTransactionTypeEnums.Receipt:
                        TransactionType = "R";
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same exact letter match as TransactionTypeEnum. "B" shows as "B/Fwd", and any
        /// unmatched code shows as an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Transaction Type")]
        public virtual string TransactionTypeDisplayText
        {
            get
            {
                if (TransactionType == "A") return "Adjustment";
                else if (TransactionType == "B") return "B/Fwd";
                else if (TransactionType == "C") return "Credit Note";
                else if (TransactionType == "D") return "Discount";
                else if (TransactionType == "F") return "Refund";
                else if (TransactionType == "I") return "Invoice";
                else if (TransactionType == "R") return "Receipt";
                else return "";
            }
        }

        /// <summary>
        /// Unlike the TransactionType decoders, this trims first, so "Y " reads as Yes. Both blank
        /// and "N" mean no, but they return different members: lowercase no and capitalised No.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Advance Indicator")]
        public RectSalesfdAllocTranAdvanceIndicatorEnums AdvanceIndicatorEnum
        {
            get
            {
                if (AdvanceIndicator.Trim() == "") return RectSalesfdAllocTranAdvanceIndicatorEnums.no;
                else if (AdvanceIndicator.Trim() == "N") return RectSalesfdAllocTranAdvanceIndicatorEnums.No;
                else if (AdvanceIndicator.Trim() == "Y") return RectSalesfdAllocTranAdvanceIndicatorEnums.Yes;
                else return RectSalesfdAllocTranAdvanceIndicatorEnums.Unknown;
            }
            // Writing no stores an empty string and writing No stores "N", so each of the two
            // members reads back as itself. Unknown writes nothing.
            set
            {
                switch (value)
                {
                    case RectSalesfdAllocTranAdvanceIndicatorEnums.no:
                        AdvanceIndicator = "";
                        break;
                    case RectSalesfdAllocTranAdvanceIndicatorEnums.No:
                        AdvanceIndicator = "N";
                        break;
                    case RectSalesfdAllocTranAdvanceIndicatorEnums.Yes:
                        AdvanceIndicator = "Y";
                        break;
                }
            }
        }

        /// <summary>
        /// Blank and "N" both display as "No", and any code other than blank, "N" or "Y" displays
        /// as an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Advance Indicator")]
        public virtual string AdvanceIndicatorDisplayText
        {
            get
            {
                if (AdvanceIndicator.Trim() == "") return "No";
                else if (AdvanceIndicator.Trim() == "N") return "No";
                else if (AdvanceIndicator.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        #endregion
        #region Copy Record
        
        /// <summary>
        /// Lists every column the copy builder can move. RecordId, RecordCreationDate and
        /// RecordLastModifiedDate are not members, so Into never copies them. The members are in
        /// alphabetical order, which is the order Into uses.
        /// </summary>
        public enum Fields
        {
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
            VatValue
        }
        

        /// <summary>
        /// A fluent builder. CopyRecord creates it, WithFields and ExceptFields choose the columns,
        /// and then Into or AsSalesRectfdAllocTran performs the copy from ParentEntity.
        /// </summary>
        public class SalesRectfdAllocTranCopyRecordRequest 
        {
            /// <summary>
            /// The record whose values are read. The constructor sets it and it is not changed
            /// afterwards.
            /// </summary>
            private SalesRectfdAllocTran ParentEntity { get; set; }
            
            private SalesRectfdAllocTran TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty. In Into, an empty include list means every field, and an
            /// empty exclude list removes nothing.
            /// </summary>
            private List<SalesRectfdAllocTran.Fields> IncludedFields { get; set; } = new List<SalesRectfdAllocTran.Fields>();
            private List<SalesRectfdAllocTran.Fields> ExcludedFields { get; set; } = new List<SalesRectfdAllocTran.Fields>();

            #region Constructors
            
            public SalesRectfdAllocTranCopyRecordRequest(SalesRectfdAllocTran entity)
            {
                this.ParentEntity = entity;
            }

            #endregion
            #region Builder Methods

            /// <summary>
            /// Replaces any earlier include list instead of adding to it, so only the last call
            /// counts. The required first argument keeps the list non-empty, and it is appended
            /// after the params array. Duplicates have no effect because Into only tests Contains.
            /// </summary>
            public SalesRectfdAllocTran.SalesRectfdAllocTranCopyRecordRequest WithFields(SalesRectfdAllocTran.Fields field, params SalesRectfdAllocTran.Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Also replaces the earlier exclude list, so calling ExceptFields(A) and then
            /// ExceptFields(B) excludes only B. The order of ExceptFields and WithFields does not
            /// matter, since Into reads both lists only when it runs.
            /// </summary>
            public SalesRectfdAllocTran.SalesRectfdAllocTranCopyRecordRequest ExceptFields(SalesRectfdAllocTran.Fields field, params SalesRectfdAllocTran.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// For each field, exclusion wins first, and then the field is copied if the include
            /// list is empty or contains it. For example, WithFields(Reference1,
            /// Reference2).ExceptFields(Reference2) copies only Reference1. Copied values overwrite
            /// the target, and columns that are not chosen keep the target's values.
            /// </summary>
            public void Into(SalesRectfdAllocTran template)
            {
                // The same test is repeated once for each Fields member. A new column therefore
                // needs both a Fields member and a matching line here before it can be copied.
                if(!ExcludedFields.Contains(Fields.AdvanceIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvanceIndicator))) template.AdvanceIndicator = ParentEntity.AdvanceIndicator;
                if(!ExcludedFields.Contains(Fields.BankAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode))) template.BankAccountCode = ParentEntity.BankAccountCode;
                if(!ExcludedFields.Contains(Fields.CashbookAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookAccountCode))) template.CashbookAccountCode = ParentEntity.CashbookAccountCode;
                if(!ExcludedFields.Contains(Fields.CashbookCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookCostCentreCode))) template.CashbookCostCentreCode = ParentEntity.CashbookCostCentreCode;
                if(!ExcludedFields.Contains(Fields.CashbookEntry) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookEntry))) template.CashbookEntry = ParentEntity.CashbookEntry;
                if(!ExcludedFields.Contains(Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookTypeCode))) template.CashbookTypeCode = ParentEntity.CashbookTypeCode;
                if(!ExcludedFields.Contains(Fields.CashbookUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookUniqueId))) template.CashbookUniqueId = ParentEntity.CashbookUniqueId;
                if(!ExcludedFields.Contains(Fields.CashbookValueAfter) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookValueAfter))) template.CashbookValueAfter = ParentEntity.CashbookValueAfter;
                if(!ExcludedFields.Contains(Fields.CashbookValueBefore) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookValueBefore))) template.CashbookValueBefore = ParentEntity.CashbookValueBefore;
                if(!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if(!ExcludedFields.Contains(Fields.ExchangeRateAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeRateAdjustment))) template.ExchangeRateAdjustment = ParentEntity.ExchangeRateAdjustment;
                if(!ExcludedFields.Contains(Fields.ForeignCurrencyBalanceAfter) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyBalanceAfter))) template.ForeignCurrencyBalanceAfter = ParentEntity.ForeignCurrencyBalanceAfter;
                if(!ExcludedFields.Contains(Fields.ForeignCurrencyBalanceBefore) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyBalanceBefore))) template.ForeignCurrencyBalanceBefore = ParentEntity.ForeignCurrencyBalanceBefore;
                if(!ExcludedFields.Contains(Fields.ForeignCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyCode))) template.ForeignCurrencyCode = ParentEntity.ForeignCurrencyCode;
                if(!ExcludedFields.Contains(Fields.ForeignCurrencyDecPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyDecPlaces))) template.ForeignCurrencyDecPlaces = ParentEntity.ForeignCurrencyDecPlaces;
                if(!ExcludedFields.Contains(Fields.ForeignCurrencyMultiplies) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyMultiplies))) template.ForeignCurrencyMultiplies = ParentEntity.ForeignCurrencyMultiplies;
                if(!ExcludedFields.Contains(Fields.ForeignCurrencyRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyRate))) template.ForeignCurrencyRate = ParentEntity.ForeignCurrencyRate;
                if(!ExcludedFields.Contains(Fields.ForeignCurrencyValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyValue))) template.ForeignCurrencyValue = ParentEntity.ForeignCurrencyValue;
                if(!ExcludedFields.Contains(Fields.HeaderTableId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HeaderTableId))) template.HeaderTableId = ParentEntity.HeaderTableId;
                if(!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if(!ExcludedFields.Contains(Fields.NominalCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalCostCentreCode))) template.NominalCostCentreCode = ParentEntity.NominalCostCentreCode;
                if(!ExcludedFields.Contains(Fields.NominalValueAfter) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalValueAfter))) template.NominalValueAfter = ParentEntity.NominalValueAfter;
                if(!ExcludedFields.Contains(Fields.NominalValueBefore) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalValueBefore))) template.NominalValueBefore = ParentEntity.NominalValueBefore;
                if(!ExcludedFields.Contains(Fields.PostingUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostingUniqueId))) template.PostingUniqueId = ParentEntity.PostingUniqueId;
                if(!ExcludedFields.Contains(Fields.RecordSource) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordSource))) template.RecordSource = ParentEntity.RecordSource;
                // RecordStatus is copied unless excluded, so a deleted source gives a deleted
                // target unless the caller uses ExceptFields(Fields.RecordStatus).
                if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if(!ExcludedFields.Contains(Fields.Reference1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference1))) template.Reference1 = ParentEntity.Reference1;
                if(!ExcludedFields.Contains(Fields.Reference2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference2))) template.Reference2 = ParentEntity.Reference2;
                if(!ExcludedFields.Contains(Fields.TransactionBalanceAfter) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionBalanceAfter))) template.TransactionBalanceAfter = ParentEntity.TransactionBalanceAfter;
                if(!ExcludedFields.Contains(Fields.TransactionBalanceBefore) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionBalanceBefore))) template.TransactionBalanceBefore = ParentEntity.TransactionBalanceBefore;
                // A null TransactionDate is copied as null, because no null check is made.
                if(!ExcludedFields.Contains(Fields.TransactionDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionDate))) template.TransactionDate = ParentEntity.TransactionDate;
                if(!ExcludedFields.Contains(Fields.TransactionLineId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionLineId))) template.TransactionLineId = ParentEntity.TransactionLineId;
                if(!ExcludedFields.Contains(Fields.TransactionRemoved) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionRemoved))) template.TransactionRemoved = ParentEntity.TransactionRemoved;
                if(!ExcludedFields.Contains(Fields.TransactionType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionType))) template.TransactionType = ParentEntity.TransactionType;
                if(!ExcludedFields.Contains(Fields.TransactionValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionValue))) template.TransactionValue = ParentEntity.TransactionValue;
                if(!ExcludedFields.Contains(Fields.VatValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatValue))) template.VatValue = ParentEntity.VatValue;
            }
            
            /// <summary>
            /// Builds a new target instance, copies the selected fields into it with Into, and
            /// returns it.
            /// </summary>
            public SalesRectfdAllocTran AsSalesRectfdAllocTran()
            {
                // With a context, the new instance comes from GetNewSalesRectfdAllocTran on the
                // CompanyDatabase. The cast throws if ParentContext holds some other type.
                var template = ParentEntity.ParentContext != null
                    ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesRectfdAllocTran(false, true)
                    : new SalesRectfdAllocTran();
                
                // Copying happens after creation, so the chosen fields override any values the new
                // instance started with, while fields not chosen keep them.
                Into(template);

                return template;
            }
            #endregion
        }
    #endregion
    }
}
