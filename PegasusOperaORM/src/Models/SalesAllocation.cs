/*
 * Maps rows of the salloc table to SalesAllocation objects, with one property per column and a
 * computed layer that turns single-letter and numeric codes into enums and display text. The
 * three-argument constructor can attach a CompanyDatabase context, fill blank defaults and assign
 * a record id, and its flags decide which of those steps run. CopyRecord starts a fluent request:
 * WithFields and ExceptFields choose which Fields members to copy, then Into writes them onto an
 * existing record or AsSalesAllocation builds a new one. The Table and Column attributes give the
 * ORM its table and column names, while GetTableName and GetDatabaseTableName return the same
 * table name as a string. SalesAnalysisSettlementDiscountVatAdjustmentCodes holds the numeric
 * codes that the settlement-discount wrappers compare against and write.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    // ReSharper disable once RedundantUsingDirective
    using Opera3SE.Data.OperaORM.Core;
    using Opera3SE.Data.OperaORM.Company.Context;
    using DelegateDecompiler;

    /// <summary>
    /// The table name "salloc" is spelled out three times: in this attribute, in GetTableName and
    /// in GetDatabaseTableName. Renaming the table means changing all three together, or the ORM
    /// mapping and the string callers will disagree.
    /// </summary>
    [Table("salloc")]
    public class SalesAllocation : CoreModelClass
    {
        /// <summary>
        /// Returns the database table name for the entity
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // Instance override of the base member, so code holding only a CoreModelClass
            // reference can still get this entity's table name.
            return "salloc";
        }

        /// <summary>
        /// Returns the database table name for the entity
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName for callers that need the name without creating an
            // instance; it must return the same string.
            return "salloc";
        }
        #region Constructors
        /// <summary>
        /// Does no initialisation of its own: strings stay null, Date and PaidDate stay null, the
        /// record dates stay at DateTime's default and no context is attached. Callers that want
        /// the blank-string defaults must call SetDefaultValues themselves.
        /// </summary>
        public SalesAllocation() { }

        /// <summary>
        /// The two flags are independent. For example, (db, true, false) gives blank defaults but
        /// no record id, and (db, false, true) gives an id while every string stays null.
        /// </summary>
        public SalesAllocation(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before either optional step runs. AsSalesAllocation on a later
            // copy request reads this same ParentContext to decide how to build its target.
            this.ParentContext = parentContext;
            // When this flag is false, the string columns keep their null default.
            if (setDefaultValues)
                this.SetDefaultValues();

            // When this flag is false, RecordId is left as the base class leaves it.
            if (setRecordNewId)
                this.SetNewRecordId();
        }
        #endregion
        
        #region Utility Methods

        /// <summary>
        /// Sets the default values for the fields in this class
        /// </summary>
        public void SetDefaultValues()
        {
            // Every string column starts as "" rather than null. Only strings, the two record
            // dates and RecordStatus are set here: decimals stay 0, bools stay false, UniqueField
            // stays 0 and Date and PaidDate stay null. With Type and PaidIndicator at "", TypeEnum
            // and PaidIndicatorEnum read Unknown and their display texts read "" until real codes
            // are stored. SettlementDiscountVatAdjustment left at 0 reads as NoAdjustment.
            this.SalesAccountCode = "";
            this.Reference = "";
            this.SecondReference = "";
            this.Type = "";
            this.PaidIndicator = "";
            this.CurrencyCode = "";
            this.BankAccountCode = "";
            this.CostCentreCode = "";
            // The creation and modification stamps each come from their own Now() call on the base
            // class.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Code 1 is the value RecordStatusType reads back as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets a new record id for this entity
        /// </summary>
        public void SetNewRecordId()
        {
            // Only RecordId changes here. The value comes from the base NewId, and no other field
            // is touched.
            this.RecordId = NewId();
        }

        /// <summary>
        /// Create an instance of the <see cref="SalesAllocationCopyRecordRequest"/> class to copy values to a template record
        /// </summary>
        /// <returns></returns>
        public SalesAllocationCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty include and exclude lists, so filters
            // chosen on an earlier request never carry over to a new one.
            return new SalesAllocationCopyRecordRequest(this);
        }

        // Copy From/To methods are code generator insert point
        // DO NOT REMOVE THIS COMMENT

        /// <summary>
        /// Specifies the class to use when executing the 'CopyRecord()' method
        /// </summary>
        public class SalesAllocationCopyRecordRequest
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="SalesAllocationCopyRecordRequest"/> class.
            /// </summary>
            /// <param name="entity">The entity.</param>
            public SalesAllocationCopyRecordRequest(SalesAllocation entity)
            {
                // Keeps a reference to the source entity, not a snapshot of it. Into reads the
                // source values only when it runs, so any change made to the source between
                // CopyRecord and Into is what gets copied.
                ParentEntity = entity;
            }

            #endregion Constructors

            #region Properties

            /// <summary>
            /// Gets or sets the fields to include.
            /// </summary>
            /// <value>
            /// The included fields.
            /// </value>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Gets or sets the fields to exclude
            /// </summary>
            /// <value>
            /// The excluded fields.
            /// </value>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Gets or sets the parent entity containing the fields to use in the copy operation
            /// </summary>
            /// <value>
            /// The parent entity.
            /// </value>
            private SalesAllocation ParentEntity { get; set; }

            /// <summary>
            /// Gets or sets a "template" record
            /// </summary>
            /// <value>
            /// The template record.
            /// </value>
            private SalesAllocation TemplateSalesAccount { get; set; }

            #endregion Properties

            #region Fluid Methods

            /// <summary>
            /// Specifies the fields to include in the 'Copy()' method.
            /// </summary>
            /// <param name="field">The field to include</param>
            /// <param name="fields">Additional fields to include</param>
            /// <returns></returns>
            /// <seealso cref="IncludedFields" />
            public SalesAllocationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces the whole include list instead of adding to it: calling
                // WithFields(Date) and then WithFields(Value) leaves only Value. The required
                // first parameter means the list is never empty after this call, which switches
                // Into from copying every field to copying only the listed ones. Duplicates do no
                // harm because the list is only tested with Contains.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                // Returning the same request allows chaining, as in
                // CopyRecord().WithFields(Fields.Value).Into(target).
                return this;
            }

            /// <summary>
            /// Specifies the fields to exclude in the 'Copy()' method.
            /// </summary>
            /// <param name="field">The field to exclude</param>
            /// <param name="fields">Additional fields to exclude</param>
            /// <returns></returns>
            /// <seealso cref="ExcludedFields" />
            public SalesAllocationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, this replaces the exclude list on every call rather than adding
                // to it. Exclusion is checked first in Into, so a field named here is never
                // copied, even if WithFields also names it.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                // Returns the same request so ExceptFields can chain before or after WithFields in
                // either order.
                return this;
            }

            #endregion Fluid Methods

            #region Target Methods

            /// <summary>
            /// Copy the values of the specified fields from our parent record to a template record
            /// </summary>
            /// <param name="template">The template record to copy the field values to</param>
            public void Into(SalesAllocation template)
            {
                // Dynamically generated code
                if (!ExcludedFields.Contains(Fields.AdvancedIndicator) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvancedIndicator)))
                    template.AdvancedIndicator = ParentEntity.AdvancedIndicator;
                // Every field follows the same test: copy it when it is not excluded and the
                // include list is either empty or names it. Example: WithFields(Value,
                // Date).ExceptFields(Date) copies only Value, and ExceptFields(Value) on its own
                // copies all 18 other fields. RecordId, RecordCreationDate, RecordLastModifiedDate
                // and the navigation properties have no Fields member, so the target always keeps
                // its own values for them.
                if (!ExcludedFields.Contains(Fields.BankAccountCode) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode)))
                    template.BankAccountCode = ParentEntity.BankAccountCode;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
                    template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.Date) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
                    template.Date = ParentEntity.Date;
                // ForeignDecimalPlc and ForeignValue are filtered separately, so a caller can copy
                // one without the other.
                if (!ExcludedFields.Contains(Fields.ForeignDecimalPlc) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimalPlc)))
                    template.ForeignDecimalPlc = ParentEntity.ForeignDecimalPlc;
                if (!ExcludedFields.Contains(Fields.ForeignValue) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue)))
                    template.ForeignValue = ParentEntity.ForeignValue;
                if (!ExcludedFields.Contains(Fields.PaidDate) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidDate)))
                    template.PaidDate = ParentEntity.PaidDate;
                if (!ExcludedFields.Contains(Fields.PaidFlag) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidFlag)))
                    template.PaidFlag = ParentEntity.PaidFlag;
                if (!ExcludedFields.Contains(Fields.PaidIndicator) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidIndicator)))
                    template.PaidIndicator = ParentEntity.PaidIndicator;
                if (!ExcludedFields.Contains(Fields.PreviousPeriodIndicator) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousPeriodIndicator)))
                    template.PreviousPeriodIndicator = ParentEntity.PreviousPeriodIndicator;
                // RecordStatus is in the default set. A copy made from a record with status 2
                // therefore reads as Deleted unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
                    template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode)))
                    template.SalesAccountCode = ParentEntity.SalesAccountCode;
                if (!ExcludedFields.Contains(Fields.SecondReference) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SecondReference)))
                    template.SecondReference = ParentEntity.SecondReference;
                if (!ExcludedFields.Contains(Fields.SettlementDiscountVatAdjustment) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscountVatAdjustment)))
                    template.SettlementDiscountVatAdjustment = ParentEntity.SettlementDiscountVatAdjustment;
                if (!ExcludedFields.Contains(Fields.Type) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type)))
                    template.Type = ParentEntity.Type;
                // UniqueField is also copied by default. Callers that need the copy to carry a
                // different key must exclude it or set it afterwards.
                if (!ExcludedFields.Contains(Fields.UniqueField) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueField)))
                    template.UniqueField = ParentEntity.UniqueField;
                if (!ExcludedFields.Contains(Fields.Value) && (this.IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value)))
                    template.Value = ParentEntity.Value;
            }

            /// <summary>
            /// Copy the values of the specified fields from our parent record to a new record
            /// </summary>
            /// <returns>A new SalesAllocation instance</returns>
            public SalesAllocation AsSalesAllocation()
            {
                // With no context, the target is a bare new SalesAllocation: no defaults and no
                // new id, so every field the filter skips stays null or zero. With a context, the
                // CompanyDatabase builds the target through GetNewSalesAllocation. The cast
                // assumes the context is a CompanyDatabase.
                var saveSalesAllocation = ParentEntity.ParentContext == null ? new SalesAllocation() : ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesAllocation(false, true);
                // Into runs only after the target exists, so any field the filter skips keeps
                // whatever value the target started with.
                Into(saveSalesAllocation);
                // Returns the new record. Nothing here saves it or adds it to any context.
                return saveSalesAllocation;
            }
            #endregion Target Methods 
        }

        #region Fields
        /// <summary>
        /// A list of valid fields for include or exclude
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member is named exactly like the property it stands for, and Into tests each
            /// one by name. Adding a copyable column therefore needs both a new member here and a
            /// matching branch in Into.
            /// </summary>
            AdvancedIndicator,

            BankAccountCode,

            CostCentreCode,

            CurrencyCode,

            Date,

            ForeignDecimalPlc,

            ForeignValue,

            PaidDate,

            PaidFlag,

            PaidIndicator,

            PreviousPeriodIndicator,

            RecordStatus,

            Reference,

            SalesAccountCode,

            SecondReference,

            SettlementDiscountVatAdjustment,

            Type,

            UniqueField,

            Value
        }
        #endregion Fields
        #endregion
        
        #region Properties

        #region Opera Database Mapped Fields
            /// <summary>
            /// Sales ledger account number
            /// </summary>
            [Column("al_account")]
            [Display(Name = "Account")]
            [OperaRequired(ErrorMessage="Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
            public virtual string SalesAccountCode { get; set; }

            /// <summary>
            /// Obsolete with error set to true makes any use of _al_account a compile error, and
            /// NotMapped keeps it out of the table mapping. Every underscore-prefixed twin below
            /// works the same way for its own column.
            /// </summary>
            [NotMapped]
            [Obsolete("Use property 'SalesAccountCode' instead.", true)]
            public virtual string _al_account { get; set; }

            /// <summary>
            /// Transaction date
            /// </summary>
            [Column("al_date")]
            [Display(Name = "Date")]
            [OperaRequired(ErrorMessage="Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
            public virtual DateTime? Date { get; set; }

            [NotMapped]
            [Obsolete("Use property 'Date' instead.", true)]
            public virtual DateTime? _al_date { get; set; }

            /// <summary>
            /// First Reference
            /// </summary>
            [Column("al_ref1")]
            [Display(Name = "Reference")]
            public virtual string Reference { get; set; }

            [NotMapped]
            [Obsolete("Use property 'Reference' instead.", true)]
            public virtual string _al_ref1 { get; set; }

            /// <summary>
            /// Second Reference
            /// </summary>
            [Column("al_ref2")]
            [Display(Name = "Second Reference")]
            public virtual string SecondReference { get; set; }

            [NotMapped]
            [Obsolete("Use property 'SecondReference' instead.", true)]
            public virtual string _al_ref2 { get; set; }

            /// <summary>
            /// Transaction type
            /// </summary>
            [Column("al_type")]
            [Display(Name = "Type")]
            public virtual string Type { get; set; }

            [NotMapped]
            [Obsolete("Use property 'Type' instead.", true)]
            public virtual string _al_type { get; set; }

            /// <summary>
            /// Allocated value
            /// </summary>
            [Column("al_val")]
            [Display(Name = "Value")]
            [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal Value { get; set; }

            /// <summary>
            /// The Value property above is limited by its Range attribute to -99999999999 through
            /// 999999999999; ForeignValue carries the same limits.
            /// </summary>
            [NotMapped]
            [Obsolete("Use property 'Value' instead.", true)]
            public virtual decimal _al_val { get; set; }

            /// <summary>
            /// Paid indicator
            /// </summary>
            [Column("al_payind")]
            [Display(Name = "Paid Indicator")]
            public virtual string PaidIndicator { get; set; }

            [NotMapped]
            [Obsolete("Use property 'PaidIndicator' instead.", true)]
            public virtual string _al_payind { get; set; }

            /// <summary>
            /// Paid flag
            /// </summary>
            [Column("al_payflag")]
            [Display(Name = "Paid Flag")]
            [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal PaidFlag { get; set; }

            [NotMapped]
            [Obsolete("Use property 'PaidFlag' instead.", true)]
            public virtual decimal _al_payflag { get; set; }

            /// <summary>
            /// Paid date
            /// </summary>
            [Column("al_payday")]
            [Display(Name = "Paid Date")]
            public virtual DateTime? PaidDate { get; set; }

            [NotMapped]
            [Obsolete("Use property 'PaidDate' instead.", true)]
            public virtual DateTime? _al_payday { get; set; }

            /// <summary>
            /// Foreign currency code
            /// </summary>
            [Column("al_fcurr")]
            [Display(Name = "F.Currency")]
            public virtual string CurrencyCode { get; set; }

            [NotMapped]
            [Obsolete("Use property 'CurrencyCode' instead.", true)]
            public virtual string _al_fcurr { get; set; }

            /// <summary>
            /// Foreign equivalent of Value defined in Value
            /// </summary>
            [Column("al_fval")]
            [Display(Name = "Foreign Value")]
            [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal ForeignValue { get; set; }

            [NotMapped]
            [Obsolete("Use property 'ForeignValue' instead.", true)]
            public virtual decimal _al_fval { get; set; }

            /// <summary>
            /// Number of decimal places for currency - foreign
            /// </summary>
            [Column("al_fdec")]
            [Display(Name = "F.Decimal Plc")]
            [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal ForeignDecimalPlc { get; set; }

            /// <summary>
            /// ForeignDecimalPlc, like SettlementDiscountVatAdjustment, is limited by its Range
            /// attribute to 0 through 9.
            /// </summary>
            [NotMapped]
            [Obsolete("Use property 'ForeignDecimalPlc' instead.", true)]
            public virtual decimal _al_fdec { get; set; }

            /// <summary>
            /// Advanced receipt indicator
            /// </summary>
            [Column("al_advind")]
            [Display(Name = "Advanced Indicator")]
            public virtual bool AdvancedIndicator { get; set; }

            [NotMapped]
            [Obsolete("Use property 'AdvancedIndicator' instead.", true)]
            public virtual bool _al_advind { get; set; }

            /// <summary>
            /// Bank account
            /// </summary>
            [Column("al_acnt")]
            [Display(Name = "Bank Account")]
            public virtual string BankAccountCode { get; set; }

            [NotMapped]
            [Obsolete("Use property 'BankAccountCode' instead.", true)]
            public virtual string _al_acnt { get; set; }

            /// <summary>
            /// Cost centre
            /// </summary>
            [Column("al_cntr")]
            [Display(Name = "Cost Centre")]
            public virtual string CostCentreCode { get; set; }

            [NotMapped]
            [Obsolete("Use property 'CostCentreCode' instead.", true)]
            public virtual string _al_cntr { get; set; }

            /// <summary>
            /// Previous period transaction indicator
            /// </summary>
            [Column("al_preprd")]
            [Display(Name = "Previous Period Indicator")]
            public virtual bool PreviousPeriodIndicator { get; set; }

            [NotMapped]
            [Obsolete("Use property 'PreviousPeriodIndicator' instead.", true)]
            public virtual bool _al_preprd { get; set; }

            /// <summary>
            /// Unique key for each sales transaction record
            /// </summary>
            [Column("al_unique")]
            [Display(Name = "Unique Field")]
            public virtual int UniqueField { get; set; }

            [NotMapped]
            [Obsolete("Use property 'UniqueField' instead.", true)]
            public virtual int _al_unique { get; set; }

            /// <summary>
            /// Settlement discount VAT adjustment indicator
            /// </summary>
            [Column("al_adjsv")]
            [Display(Name = "Sett. Disc. VAT Adj.")]
            [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
            public virtual decimal SettlementDiscountVatAdjustment { get; set; }

            [NotMapped]
            [Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", true)]
            public virtual decimal _al_adjsv { get; set; }

    #endregion
            
            #region Self-Managed Fields
            /// <summary>
            /// Date created.
            /// </summary>
            [Column("datecreated")]
            [Display(Name = "Date created")]
            [OperaRequired(ErrorMessage="Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
            public virtual DateTime RecordCreationDate { get; set; }

            /// <summary>
            /// The self-managed record columns have underscore twins just like the mapped Opera
            /// columns. None of these three columns can be chosen in the copy filter.
            /// </summary>
            [NotMapped]
            [Obsolete("Use property 'RecordCreationDate' instead.", true)]
            public virtual DateTime _datecreated { get; set; }

            /// <summary>
            /// Date modified.
            /// </summary>
            [Column("datemodified")]
            [Display(Name = "Date modified")]
            [OperaRequired(ErrorMessage="Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
            public virtual DateTime RecordLastModifiedDate { get; set; }

            [NotMapped]
            [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
            public virtual DateTime _datemodified { get; set; }

            /// <summary>
            /// State.
            /// </summary>
            [Column("state")]
            [Display(Name = "State")]
            [OperaRequired(ErrorMessage="State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
            public virtual short RecordStatus { get; set; }

            [NotMapped]
            [Obsolete("Use property 'RecordStatus' instead.", true)]
            public virtual short _state { get; set; }

            #endregion
        #endregion

        #region Navigation Properties

        /// <summary>
        /// Related sales account, exchange rate and transaction objects. Into and AsSalesAllocation
        /// never copy them.
        /// </summary>
        [Display(Name = "Accounts (SL)")]
            public virtual SalesAccount SalesAccountsSl { get; set; }

            [Display(Name = "Exchange Rate")]
            public virtual SystemExchangeRate SystemExchangeRate { get; set; }

            [Display(Name = "Transaction")]
            public virtual SalesTransaction SalesTransaction { get; set; }

        #endregion

        #region Calculated Properties

        #region RecordStatus
        /// <summary>
        /// Wrapper for property 'RecordStatus'. 
        /// </summary>
        [NotMapped]
        [ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            // Reads the stored short code: 1 gives Active, 2 gives Deleted, 3 gives Transaction,
            // and any other value, including the 0 a parameterless instance holds, gives
            // UnknownType.
            get
            {
                // Local constants give names to the three stored codes. VALIDATING_CONST holds the
                // code that maps to Active.
                const short VALIDATING_CONST = 1; const short DELETED_CONST = 2; const short TRANSACTION_CONST = 3;
                return this.RecordStatus == VALIDATING_CONST ? RecordStatusTypes.Active :  
                    this.RecordStatus == DELETED_CONST ? RecordStatusTypes.Deleted :  
                    this.RecordStatus == TRANSACTION_CONST ? RecordStatusTypes.Transaction : RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a code. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so code 3 can only be stored by setting RecordStatus
            // directly.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
        #endregion

        #region Type
        /// <summary>
        /// Wrapper for property 'Type'. 
        /// </summary>
        [ComputedAttribute]
        [NotMapped]
        [Display(Name = "Type")]
        public SalesAllocationTypeEnums TypeEnum
        {
            // The comparisons are exact and case-sensitive, so "i", "", null or any other letter
            // reads as Unknown. Example: Type "F" gives Refund, and "B" gives BroughtForward.
            get
            {
                return this.Type == "I" ? SalesAllocationTypeEnums.Invoice :  
                this.Type == "C" ? SalesAllocationTypeEnums.CreditNote :  
                this.Type == "A" ? SalesAllocationTypeEnums.Adjust :  
                this.Type == "R" ? SalesAllocationTypeEnums.Receipt :  
                this.Type == "D" ? SalesAllocationTypeEnums.Discount :  
                this.Type == "F" ? SalesAllocationTypeEnums.Refund :  
                this.Type == "B" ? SalesAllocationTypeEnums.BroughtForward : SalesAllocationTypeEnums.Unknown;
            }
            // Each named value writes the same letter the getter reads, so the values round-trip,
            // as in Refund to "F" and back to Refund. Unknown matches no case and leaves Type
            // unchanged.
            set
            {
                switch (value)
                {
                    case SalesAllocationTypeEnums.Invoice:
                        this.Type = "I";
                        break;
                    case SalesAllocationTypeEnums.CreditNote:
                        this.Type = "C";
                        break;
                    case SalesAllocationTypeEnums.Adjust:
                        this.Type = "A";
                        break;
                    case SalesAllocationTypeEnums.Receipt:
                        this.Type = "R";
                        break;
                    case SalesAllocationTypeEnums.Discount:
                        this.Type = "D";
                        break;
                    case SalesAllocationTypeEnums.Refund:
                        this.Type = "F";
                        break;
                    case SalesAllocationTypeEnums.BroughtForward:
                        this.Type = "B";
                        break;
                }
            }
        }

        /// <summary>
        /// Wrapper for property 'Type'. 
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            // Uses the same letters as TypeEnum but returns text. An unmatched code gives ""
            // rather than a word such as Unknown.
            get
            {
                return this.Type == "I" ? "Invoice" :  
                this.Type == "C" ? "Cr.Note" :  
                this.Type == "A" ? "Adjust" :  
                this.Type == "R" ? "Receipt" :  
                this.Type == "D" ? "Discount" :  
                this.Type == "F" ? "Refund" :  
                this.Type == "B" ? "Brought Forward" : "";
            }
        }
        #endregion

        #region PaidIndicator
        /// <summary>
        /// Wrapper for property 'PaidIndicator'. 
        /// </summary>
        [ComputedAttribute]
        [NotMapped]
        [Display(Name = "Paid Indicator")]
        public SalesAllocationPaidIndicatorEnums PaidIndicatorEnum
        {
            // Maps A, B, P and F to the four paid states. The "" written by SetDefaultValues, or
            // any other value, reads as Unknown.
            get
            {
                return this.PaidIndicator == "A" ? SalesAllocationPaidIndicatorEnums.Alloc :  
                this.PaidIndicator == "B" ? SalesAllocationPaidIndicatorEnums.Balance :  
                this.PaidIndicator == "P" ? SalesAllocationPaidIndicatorEnums.Paid :  
                this.PaidIndicator == "F" ? SalesAllocationPaidIndicatorEnums.FinalReceipt : SalesAllocationPaidIndicatorEnums.Unknown;
            }
            // Writes back the same single letters the getter reads. Assigning Unknown leaves
            // PaidIndicator as it was.
            set
            {
                switch (value)
                {
                    case SalesAllocationPaidIndicatorEnums.Alloc:
                        this.PaidIndicator = "A";
                        break;
                    case SalesAllocationPaidIndicatorEnums.Balance:
                        this.PaidIndicator = "B";
                        break;
                    case SalesAllocationPaidIndicatorEnums.Paid:
                        this.PaidIndicator = "P";
                        break;
                    case SalesAllocationPaidIndicatorEnums.FinalReceipt:
                        this.PaidIndicator = "F";
                        break;
                }
            }
        }

        /// <summary>
        /// Wrapper for property 'PaidIndicator'. 
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Paid Indicator")]
        public virtual string PaidIndicatorDisplayText
        {
            // Display counterpart of PaidIndicatorEnum. It returns "" for any code other than A,
            // B, P or F.
            get
            {
                return this.PaidIndicator == "A" ? "Alloc" :  
                this.PaidIndicator == "B" ? "Balance" :  
                this.PaidIndicator == "P" ? "Paid" :  
                this.PaidIndicator == "F" ? "Final receipt" : "";
            }
        }
        #endregion

        #region SettlementDiscountVatAdjustment
        /// <summary>
        /// Wrapper for property 'SettlementDiscountVatAdjustment'. 
        /// </summary>
        [ComputedAttribute]
        [NotMapped]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public SalesAllocationSettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
        {
            // Decimal equality ignores scale, so a stored 1.00 matches the code 1M. Values the
            // Range attribute allows but no code names, such as 3 through 9, read as Unknown.
            get
            {
                return this.SettlementDiscountVatAdjustment == SalesAnalysisSettlementDiscountVatAdjustmentCodes.NoAdjustment ? SalesAllocationSettlementDiscountVatAdjustmentEnums.NoAdjustment :  
                this.SettlementDiscountVatAdjustment == SalesAnalysisSettlementDiscountVatAdjustmentCodes.SettDiscVATAdjustment ? SalesAllocationSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment :  
                this.SettlementDiscountVatAdjustment == SalesAnalysisSettlementDiscountVatAdjustmentCodes.GeneralVATAdjustment ? SalesAllocationSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment : SalesAllocationSettlementDiscountVatAdjustmentEnums.Unknown;
            }
            // Writes the matching code from SalesAnalysisSettlementDiscountVatAdjustmentCodes.
            // Unknown matches no case and leaves the stored number unchanged.
            set
            {
                switch (value)
                {
                    case SalesAllocationSettlementDiscountVatAdjustmentEnums.NoAdjustment:
                        this.SettlementDiscountVatAdjustment = SalesAnalysisSettlementDiscountVatAdjustmentCodes.NoAdjustment;
                        break;
                    case SalesAllocationSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
                        this.SettlementDiscountVatAdjustment = SalesAnalysisSettlementDiscountVatAdjustmentCodes.SettDiscVATAdjustment;
                        break;
                    case SalesAllocationSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
                        this.SettlementDiscountVatAdjustment = SalesAnalysisSettlementDiscountVatAdjustmentCodes.GeneralVATAdjustment;
                        break;
                }
            }
        }

        /// <summary>
        /// Wrapper for property 'SettlementDiscountVatAdjustment'. 
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText
        {
            // Shares its tests with SettlementDiscountVatAdjustmentEnum and returns "" for any
            // value other than 0, 1 or 2.
            get
            {
                return this.SettlementDiscountVatAdjustment == SalesAnalysisSettlementDiscountVatAdjustmentCodes.NoAdjustment ? "No Adjustment" :  
                this.SettlementDiscountVatAdjustment == SalesAnalysisSettlementDiscountVatAdjustmentCodes.SettDiscVATAdjustment ? "Settlement DiscountountVAT Adjustment" :  
                this.SettlementDiscountVatAdjustment == SalesAnalysisSettlementDiscountVatAdjustmentCodes.GeneralVATAdjustment ? "General VAT Adjustment" : "";
            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Enumeration containing the valid values for this field
    /// </summary>
    public static class SalesAnalysisSettlementDiscountVatAdjustmentCodes
    {
        /// <summary>
        /// These constants are decimals so they compare directly with the decimal column. 0 is also
        /// what a new record holds, because SetDefaultValues never sets this column, so new records
        /// read as NoAdjustment.
        /// </summary>
        public const decimal NoAdjustment = 0M;

        /// <summary>
        /// Written by the enum setter for SettDiscVATAdjustment and matched by both settlement
        /// wrappers' getters.
        /// </summary>
        public const decimal SettDiscVATAdjustment = 1M;

        /// <summary>
        /// The highest named code. Stored values above 2, even within the column's 0 to 9 range,
        /// map to Unknown and to empty display text.
        /// </summary>
        public const decimal GeneralVATAdjustment = 2M;

    }
}
