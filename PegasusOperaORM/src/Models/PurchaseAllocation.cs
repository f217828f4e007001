#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Maps to the "palloc" table. GetTableName and GetDatabaseTableName return the same literal,
    /// so all three must change together.
    /// </summary>
    [Table("palloc")]
    [DebuggerDisplay("PurchaseAllocation [PurchaseAccountCode={PurchaseAccountCode}, Date={Date}, Reference={Reference}]")]
    public class PurchaseAllocation : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name, overriding the base model. It must match the Table
        /// attribute above.
        /// </summary>
        public override string GetTableName()
        {
            return "palloc";
        }

        /// <summary>
        /// Static form of the table name, for callers that have no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "palloc";
        }

         /// <summary>
         /// Leaves every property at its CLR default, so string columns stay null and no record id
         /// is assigned.
         /// </summary>
         public PurchaseAllocation() {
        }

        
        /// <summary>
        /// The context is stored before either step runs. The two flags are independent, so a
        /// caller can ask for a new id without defaults, as AsPurchaseAllocation does.
        /// </summary>
        public PurchaseAllocation(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// The string columns start as "" rather than null because the CrType, Remark and Cheque
        /// getters below call Trim() on them. The creation and modification stamps share the same
        /// moment, and RecordStatus 1 reads back as RecordStatusTypes.Active.
        /// </summary>
        public void SetDefaultValues()
        {
            PurchaseAccountCode = "";
            Reference = "";
            SecondReference = "";
            Type = "";
            PaidIndicator = "";
            CrType = "";
            Remark = "";
            Cheque = "";
            PayeeName = "";
            CurrencyCode = "";
            BankAccountCode = "";
            CostCentreCode = "";
            HoldsCancelledCheques = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any existing RecordId, so calling it on a loaded record gives that record a
        /// different identity.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy. Nothing is written until Into or AsPurchaseAllocation is called.
        /// </summary>
        public PurchaseAllocationCopyRecordRequest CopyRecord()
        {
            return new PurchaseAllocationCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source record and the field filters for one copy. A field is copied only if it
        /// is not excluded and the include list is either empty or names it.
        /// </summary>
        public class PurchaseAllocationCopyRecordRequest
        {
            private PurchaseAllocation ParentEntity { get; set; }

            private PurchaseAllocation TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The entity given here is the source of every copied value.
            /// </summary>
            public PurchaseAllocationCopyRecordRequest(PurchaseAllocation entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any include list set earlier rather than adding to it. The first argument
            /// is appended after the params array, and order has no effect because only Contains is
            /// used. Once this is called, only the fields named here are copied.
            /// </summary>
            public PurchaseAllocationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any exclude list set earlier. Exclusion wins over inclusion, so a field
            /// given to both WithFields and ExceptFields is not copied.
            /// </summary>
            public PurchaseAllocationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

             /// <summary>
             /// Writes the chosen fields of ParentEntity onto the target and leaves the others
             /// untouched. RecordId, RecordCreationDate, RecordLastModifiedDate and the navigation
             /// properties have no Fields member, so they are never copied. For example,
             /// WithFields(Fields.Date, Fields.Value).ExceptFields(Fields.Value) copies Date only.
             /// </summary>
             public void Into(PurchaseAllocation template)
            {
                // Each block applies the same rule: it skips the field if it is excluded, and
                // otherwise copies it when there is no include list or the list contains it.
                if (!ExcludedFields.Contains(Fields.AdvancedIndicator) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvancedIndicator))) template.AdvancedIndicator = ParentEntity.AdvancedIndicator;
                if (!ExcludedFields.Contains(Fields.AdvancedSourceTran) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvancedSourceTran))) template.AdvancedSourceTran = ParentEntity.AdvancedSourceTran;
                if (!ExcludedFields.Contains(Fields.BacsSystem) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsSystem))) template.BacsSystem = ParentEntity.BacsSystem;
                if (!ExcludedFields.Contains(Fields.BankAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode))) template.BankAccountCode = ParentEntity.BankAccountCode;
                if (!ExcludedFields.Contains(Fields.Cheque) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Cheque))) template.Cheque = ParentEntity.Cheque;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.CrType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CrType))) template.CrType = ParentEntity.CrType;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.Date) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.DebitValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DebitValue))) template.DebitValue = ParentEntity.DebitValue;
                if (!ExcludedFields.Contains(Fields.ForeignDecimalPlaces) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimalPlaces))) template.ForeignDecimalPlaces = ParentEntity.ForeignDecimalPlaces;
                if (!ExcludedFields.Contains(Fields.ForeignDiscountValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDiscountValue))) template.ForeignDiscountValue = ParentEntity.ForeignDiscountValue;
                if (!ExcludedFields.Contains(Fields.ForeignOrignalValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignOrignalValue))) template.ForeignOrignalValue = ParentEntity.ForeignOrignalValue;
                if (!ExcludedFields.Contains(Fields.ForeignValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue))) template.ForeignValue = ParentEntity.ForeignValue;
                if (!ExcludedFields.Contains(Fields.HoldsCancelledCheques) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoldsCancelledCheques))) template.HoldsCancelledCheques = ParentEntity.HoldsCancelledCheques;
                if (!ExcludedFields.Contains(Fields.OriginalValue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalValue))) template.OriginalValue = ParentEntity.OriginalValue;
                if (!ExcludedFields.Contains(Fields.PaidDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidDate))) template.PaidDate = ParentEntity.PaidDate;
                if (!ExcludedFields.Contains(Fields.PaidFlag) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidFlag))) template.PaidFlag = ParentEntity.PaidFlag;
                if (!ExcludedFields.Contains(Fields.PaidIndicator) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidIndicator))) template.PaidIndicator = ParentEntity.PaidIndicator;
                if (!ExcludedFields.Contains(Fields.PayeeName) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayeeName))) template.PayeeName = ParentEntity.PayeeName;
                if (!ExcludedFields.Contains(Fields.PreviousPeriodIndicator) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousPeriodIndicator))) template.PreviousPeriodIndicator = ParentEntity.PreviousPeriodIndicator;
                if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.Remark) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Remark))) template.Remark = ParentEntity.Remark;
                if (!ExcludedFields.Contains(Fields.SecondReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SecondReference))) template.SecondReference = ParentEntity.SecondReference;
                if (!ExcludedFields.Contains(Fields.SettlementDiscountVatAdjustment) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscountVatAdjustment))) template.SettlementDiscountVatAdjustment = ParentEntity.SettlementDiscountVatAdjustment;
                if (!ExcludedFields.Contains(Fields.Type) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) template.Type = ParentEntity.Type;
                if (!ExcludedFields.Contains(Fields.UniqueField) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueField))) template.UniqueField = ParentEntity.UniqueField;
                if (!ExcludedFields.Contains(Fields.Value) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
            }

             /// <summary>
             /// Builds a fresh record and fills it through Into.
             /// </summary>
             public PurchaseAllocation AsPurchaseAllocation()
            {
                PurchaseAllocation purchaseAllocation;
                // With a context, the new record comes from the context with a new id but without
                // defaults, so every field not copied keeps its CLR default. Without a context,
                // the parameterless constructor is used and no id is assigned.
                if (ParentEntity.ParentContext != null) purchaseAllocation = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseAllocation(false, true); else purchaseAllocation = new PurchaseAllocation();
                Into(purchaseAllocation);
                return purchaseAllocation;
            }
        }

        [Column("al_account")]
        [Display(Name = "Account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PurchaseAccountCode { get; set; }

        /// <summary>
        /// Each underscore-named property is an error-level Obsolete alias of the raw column name,
        /// so any use of it fails to compile. It is NotMapped, so it never reaches the database.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _al_account { get; set; }

        [Column("al_date")]
        [Display(Name = "Date")]
        [OperaRequired(ErrorMessage = "Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime? Date { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _al_date { get; set; }

        [Column("al_ref1")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _al_ref1 { get; set; }

        [Column("al_ref2")]
        [Display(Name = "Second Reference")]
        public virtual string SecondReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SecondReference' instead.", true)]
        public virtual string _al_ref2 { get; set; }

        [Column("al_type")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Type' instead.", true)]
        public virtual string _al_type { get; set; }

        /// <summary>
        /// The Range attribute allows -99999999999 to 999999999999. The lower bound has one digit
        /// fewer than the upper bound. The same bounds are used for DebitValue, OriginalValue and
        /// the foreign values.
        /// </summary>
        [Column("al_val")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _al_val { get; set; }

        [Column("al_dval")]
        [Display(Name = "Debit Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DebitValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DebitValue' instead.", true)]
        public virtual decimal _al_dval { get; set; }

        [Column("al_origval")]
        [Display(Name = "Original Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OriginalValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalValue' instead.", true)]
        public virtual decimal _al_origval { get; set; }

        [Column("al_payind")]
        [Display(Name = "Paid Indicator")]
        public virtual string PaidIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaidIndicator' instead.", true)]
        public virtual string _al_payind { get; set; }

        /// <summary>
        /// The allowed range is -9999 to 99999, narrower than the value columns.
        /// </summary>
        [Column("al_payflag")]
        [Display(Name = "Paid Flag")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PaidFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaidFlag' instead.", true)]
        public virtual decimal _al_payflag { get; set; }

        [Column("al_payday")]
        [Display(Name = "Paid Date")]
        public virtual DateTime? PaidDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaidDate' instead.", true)]
        public virtual DateTime? _al_payday { get; set; }

        [Column("al_ctype")]
        [Display(Name = "Cr.Type")]
        public virtual string CrType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CrType' instead.", true)]
        public virtual string _al_ctype { get; set; }

        [Column("al_rem")]
        [Display(Name = "Remark")]
        public virtual string Remark { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Remark' instead.", true)]
        public virtual string _al_rem { get; set; }

        [Column("al_cheq")]
        [Display(Name = "Cheque")]
        public virtual string Cheque { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Cheque' instead.", true)]
        public virtual string _al_cheq { get; set; }

        [Column("al_payee")]
        [Display(Name = "Payee Name")]
        public virtual string PayeeName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayeeName' instead.", true)]
        public virtual string _al_payee { get; set; }

        [Column("al_fcurr")]
        [Display(Name = "F.Currency")]
        public virtual string CurrencyCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _al_fcurr { get; set; }

        [Column("al_fval")]
        [Display(Name = "Foreign Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _al_fval { get; set; }

        [Column("al_fdval")]
        [Display(Name = "Foreign Disc. Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignDiscountValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignDiscountValue' instead.", true)]
        public virtual decimal _al_fdval { get; set; }

        [Column("al_forigvl")]
        [Display(Name = "Foreign Orignal Val")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignOrignalValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignOrignalValue' instead.", true)]
        public virtual decimal _al_forigvl { get; set; }

        /// <summary>
        /// The decimal place count is limited to 0 to 9.
        /// </summary>
        [Column("al_fdec")]
        [Display(Name = "F.Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignDecimalPlaces { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignDecimalPlaces' instead.", true)]
        public virtual decimal _al_fdec { get; set; }

        /// <summary>
        /// UniqueField is copied by Into like any other field, so a copy carries the source's value
        /// unless it is excluded.
        /// </summary>
        [Column("al_unique")]
        [Display(Name = "Unique field")]
        public virtual int UniqueField { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UniqueField' instead.", true)]
        public virtual int _al_unique { get; set; }

        [Column("al_acnt")]
        [Display(Name = "Bank Account")]
        public virtual string BankAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BankAccountCode' instead.", true)]
        public virtual string _al_acnt { get; set; }

        [Column("al_cntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _al_cntr { get; set; }

        [Column("al_advind")]
        [Display(Name = "Advanced Indicator")]
        public virtual bool AdvancedIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdvancedIndicator' instead.", true)]
        public virtual bool _al_advind { get; set; }

        [Column("al_advtran")]
        [Display(Name = "Advanced Source Tran")]
        public virtual bool AdvancedSourceTran { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdvancedSourceTran' instead.", true)]
        public virtual bool _al_advtran { get; set; }

        [Column("al_preprd")]
        [Display(Name = "Previous Period Indicator")]
        public virtual bool PreviousPeriodIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PreviousPeriodIndicator' instead.", true)]
        public virtual bool _al_preprd { get; set; }

        [Column("al_cnclchq")]
        [Display(Name = "Holds Cancelled Cheques")]
        public virtual string HoldsCancelledCheques { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HoldsCancelledCheques' instead.", true)]
        public virtual string _al_cnclchq { get; set; }

        /// <summary>
        /// The allowed range is -9 to 99.
        /// </summary>
        [Column("al_bacsid")]
        [Display(Name = "BACS System")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BacsSystem { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BacsSystem' instead.", true)]
        public virtual decimal _al_bacsid { get; set; }

        /// <summary>
        /// The Range attribute accepts 0 to 9, but only 0, 1 and 2 have an enum member and a
        /// display text. Values 3 to 9 pass validation yet read as Unknown and "".
        /// </summary>
        [Column("al_adjsv")]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SettlementDiscountVatAdjustment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", true)]
        public virtual decimal _al_adjsv { get; set; }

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
        /// Stored codes are 1 = Active, 2 = Deleted, 3 = updated during a transaction. See
        /// RecordStatusType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }

        [Display(Name = "Exchange Rate")]
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }

        [Display(Name = "Transaction")]
        public virtual PurchaseTransaction PurchaseTransaction { get; set; }
        
        /// <summary>
        /// Translates the numeric state. Any value other than 1, 2 or 3 reads as UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var state_Active = 1;
                var state_Deleted = 2;
                var state_UpdatedDuringTransaction = 3;

                if (RecordStatus == state_Active) return RecordStatusTypes.Active;
                if (RecordStatus == state_Deleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == state_UpdatedDuringTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
            // RecordStatus as it was.
            set
            {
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
         /// Compares Type exactly without trimming, unlike the CrType, Remark and Cheque getters,
         /// so "I " or " I" reads as Unknown.
         /// </summary>
         [Computed]
        [NotMapped]
        [Display(Name = "Type")]
        public PurchaseAllocationTypeEnums TypeEnum
        {
            get
            {
                if (Type == "I") return PurchaseAllocationTypeEnums.Invoice;
                else if (Type == "C") return PurchaseAllocationTypeEnums.CreditNote;
                else if (Type == "A") return PurchaseAllocationTypeEnums.Adjust;
                else if (Type == "D") return PurchaseAllocationTypeEnums.Discount;
                else if (Type == "P") return PurchaseAllocationTypeEnums.Payment;
                else if (Type == "F") return PurchaseAllocationTypeEnums.Refund;
                else if (Type == "B") return PurchaseAllocationTypeEnums.BroughtForward;
                else return PurchaseAllocationTypeEnums.Unknown;
            }
            // Setting Unknown writes nothing and keeps the stored code. Each other member writes
            // its single-letter code, so a round trip gives back the same member.
            set
            {
                switch (value)
                {
                    case PurchaseAllocationTypeEnums.Invoice:
                        Type = "I";
                        break;
                    case PurchaseAllocationTypeEnums.CreditNote:
                        Type = "C";
                        break;
                    case PurchaseAllocationTypeEnums.Adjust:
                        Type = "A";
                        break;
                    case PurchaseAllocationTypeEnums.Discount:
                        Type = "D";
                        break;
                    case PurchaseAllocationTypeEnums.Payment:
                        Type = "P";
                        break;
                    case PurchaseAllocationTypeEnums.Refund:
                        Type = "F";
                        break;
                    case PurchaseAllocationTypeEnums.BroughtForward:
                        Type = "B";
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same exact, untrimmed match as TypeEnum. An unrecognised code gives "" rather
        /// than a label.
        /// </summary>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                if (Type == "I") return "Invoice";
                else if (Type == "C") return "Cr.Note";
                else if (Type == "A") return "Adjust";
                else if (Type == "D") return "Discount";
                else if (Type == "P") return "Payment";
                else if (Type == "F") return "Refund";
                else if (Type == "B") return "Brought Forward";
                else return "";
            }
        }

         /// <summary>
         /// Compares PaidIndicator exactly without trimming. The default "" reads as Unknown.
         /// </summary>
         [Computed]
        [NotMapped]
        [Display(Name = "Paid Indicator")]
        public PurchaseAllocationPaidIndicatorEnums PaidIndicatorEnum
        {
            get
            {
                if (PaidIndicator == "A") return PurchaseAllocationPaidIndicatorEnums.Alloc;
                else if (PaidIndicator == "B") return PurchaseAllocationPaidIndicatorEnums.Balance;
                else if (PaidIndicator == "P") return PurchaseAllocationPaidIndicatorEnums.Paid;
                else if (PaidIndicator == "F") return PurchaseAllocationPaidIndicatorEnums.FinalPayment;
                else return PurchaseAllocationPaidIndicatorEnums.Unknown;
            }
            // Unknown leaves PaidIndicator unchanged.
            set
            {
                switch (value)
                {
                    case PurchaseAllocationPaidIndicatorEnums.Alloc:
                        PaidIndicator = "A";
                        break;
                    case PurchaseAllocationPaidIndicatorEnums.Balance:
                        PaidIndicator = "B";
                        break;
                    case PurchaseAllocationPaidIndicatorEnums.Paid:
                        PaidIndicator = "P";
                        break;
                    case PurchaseAllocationPaidIndicatorEnums.FinalPayment:
                        PaidIndicator = "F";
                        break;
                }
            }
        }

        /// <summary>
        /// An unrecognised code, including the default "", displays as "".
        /// </summary>
        [Computed]
        [Display(Name = "Paid Indicator")]
        public virtual string PaidIndicatorDisplayText
        {
            get
            {
                if (PaidIndicator == "A") return "Alloc";
                else if (PaidIndicator == "B") return "Balance";
                else if (PaidIndicator == "P") return "Paid";
                else if (PaidIndicator == "F") return "Final payment";
                else return "";
            }
        }

         /// <summary>
         /// Trims before comparing, so a blank or space-padded code reads as Unallocated and " A"
         /// reads as Allocated.
         /// </summary>
         [Computed]
        [NotMapped]
        [Display(Name = "Cr.Type")]
        public PurchaseAllocationCrTypeEnums CrTypeEnum
        {
            get
            {
                if (CrType.Trim() == "") return PurchaseAllocationCrTypeEnums.Unallocated;
                else if (CrType.Trim() == "A") return PurchaseAllocationCrTypeEnums.Allocated;
                else if (CrType.Trim() == "C") return PurchaseAllocationCrTypeEnums.Cheque;
                else if (CrType.Trim() == "O") return PurchaseAllocationCrTypeEnums.OnAccount;
                else if (CrType.Trim() == "P") return PurchaseAllocationCrTypeEnums.Payment;
                else return PurchaseAllocationCrTypeEnums.Unknown;
            }
            // Unallocated writes "", which is also the value set by SetDefaultValues. Unknown
            // writes nothing.
            set
            {
                switch (value)
                {
                    case PurchaseAllocationCrTypeEnums.Unallocated:
                        CrType = "";
                        break;
                    case PurchaseAllocationCrTypeEnums.Allocated:
                        CrType = "A";
                        break;
                    case PurchaseAllocationCrTypeEnums.Cheque:
                        CrType = "C";
                        break;
                    case PurchaseAllocationCrTypeEnums.OnAccount:
                        CrType = "O";
                        break;
                    case PurchaseAllocationCrTypeEnums.Payment:
                        CrType = "P";
                        break;
                }
            }
        }

        /// <summary>
        /// A blank code displays as "Unallocated". Only codes outside the five known ones give "".
        /// </summary>
        [Computed]
        [Display(Name = "Cr.Type")]
        public virtual string CrTypeDisplayText
        {
            get
            {
                if (CrType.Trim() == "") return "Unallocated";
                else if (CrType.Trim() == "A") return "Allocated";
                else if (CrType.Trim() == "C") return "Cheque";
                else if (CrType.Trim() == "O") return "On Account";
                else if (CrType.Trim() == "P") return "Payment";
                else return "";
            }
        }

         /// <summary>
         /// A blank code and "N" are distinct members, no and No, even though both display as "No".
         /// Setting no writes "", and setting No writes "N".
         /// </summary>
         [Computed]
        [NotMapped]
        [Display(Name = "Remark")]
        public PurchaseAllocationRemarkEnums RemarkEnum
        {
            get
            {
                if (Remark.Trim() == "") return PurchaseAllocationRemarkEnums.no;
                else if (Remark.Trim() == "N") return PurchaseAllocationRemarkEnums.No;
                else if (Remark.Trim() == "Y") return PurchaseAllocationRemarkEnums.Yes;
                else if (Remark.Trim() == "X") return PurchaseAllocationRemarkEnums.Locked;
                else return PurchaseAllocationRemarkEnums.Unknown;
            }
            // Unknown leaves Remark unchanged.
            set
            {
                switch (value)
                {
                    case PurchaseAllocationRemarkEnums.no:
                        Remark = "";
                        break;
                    case PurchaseAllocationRemarkEnums.No:
                        Remark = "N";
                        break;
                    case PurchaseAllocationRemarkEnums.Yes:
                        Remark = "Y";
                        break;
                    case PurchaseAllocationRemarkEnums.Locked:
                        Remark = "X";
                        break;
                }
            }
        }

        /// <summary>
        /// Both "" and "N" display "No", so the display text cannot tell RemarkEnum.no from
        /// RemarkEnum.No.
        /// </summary>
        [Computed]
        [Display(Name = "Remark")]
        public virtual string RemarkDisplayText
        {
            get
            {
                if (Remark.Trim() == "") return "No";
                else if (Remark.Trim() == "N") return "No";
                else if (Remark.Trim() == "Y") return "Yes";
                else if (Remark.Trim() == "X") return "Locked";
                else return "";
            }
        }

         /// <summary>
         /// Trims before comparing. A blank code reads as Other, which is the state
         /// SetDefaultValues leaves.
         /// </summary>
         [Computed]
        [NotMapped]
        [Display(Name = "Cheque")]
        public PurchaseAllocationChequeEnums ChequeEnum
        {
            get
            {
                if (Cheque.Trim() == "") return PurchaseAllocationChequeEnums.Other;
                else if (Cheque.Trim() == "B") return PurchaseAllocationChequeEnums.BACS;
                else if (Cheque.Trim() == "C") return PurchaseAllocationChequeEnums.Cheque;
                else if (Cheque.Trim() == "E") return PurchaseAllocationChequeEnums.ECB;
                else if (Cheque.Trim() == "L") return PurchaseAllocationChequeEnums.Cancelled;
                else if (Cheque.Trim() == "S") return PurchaseAllocationChequeEnums.BACSOnAccount;
                else return PurchaseAllocationChequeEnums.Unknown;
            }
            // Other writes "". Unknown writes nothing.
            set
            {
                switch (value)
                {
                    case PurchaseAllocationChequeEnums.Other:
                        Cheque = "";
                        break;
                    case PurchaseAllocationChequeEnums.BACS:
                        Cheque = "B";
                        break;
                    case PurchaseAllocationChequeEnums.Cheque:
                        Cheque = "C";
                        break;
                    case PurchaseAllocationChequeEnums.ECB:
                        Cheque = "E";
                        break;
                    case PurchaseAllocationChequeEnums.Cancelled:
                        Cheque = "L";
                        break;
                    case PurchaseAllocationChequeEnums.BACSOnAccount:
                        Cheque = "S";
                        break;
                }
            }
        }

        /// <summary>
        /// The code "E" displays as "ECashbook" while its enum member is ECB. An unrecognised code
        /// gives "".
        /// </summary>
        [Computed]
        [Display(Name = "Cheque")]
        public virtual string ChequeDisplayText
        {
            get
            {
                if (Cheque.Trim() == "") return "Other";
                else if (Cheque.Trim() == "B") return "BACS";
                else if (Cheque.Trim() == "C") return "Cheque";
                else if (Cheque.Trim() == "E") return "ECashbook";
                else if (Cheque.Trim() == "L") return "Cancelled";
                else if (Cheque.Trim() == "S") return "BACS on account";
                else return "";
            }
        }

         /// <summary>
         /// Compares the decimal column with the numbers 0, 1 and 2. A stored value such as 1.5
         /// matches none of them and reads as Unknown.
         /// </summary>
         [Computed]
        [NotMapped]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public PurchaseAllocationSettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
        {
            get
            {
                if (SettlementDiscountVatAdjustment == 0) return PurchaseAllocationSettlementDiscountVatAdjustmentEnums.NoAdjustment;
                else if (SettlementDiscountVatAdjustment == 1) return PurchaseAllocationSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment;
                else if (SettlementDiscountVatAdjustment == 2) return PurchaseAllocationSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment;
                else return PurchaseAllocationSettlementDiscountVatAdjustmentEnums.Unknown;
            }
            // Unknown leaves the stored number unchanged.
            set
            {
                switch (value)
                {
                    case PurchaseAllocationSettlementDiscountVatAdjustmentEnums.NoAdjustment:
                        SettlementDiscountVatAdjustment = 0;
                        break;
                    case PurchaseAllocationSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
                        SettlementDiscountVatAdjustment = 1;
                        break;
                    case PurchaseAllocationSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
                        SettlementDiscountVatAdjustment = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Values outside 0 to 2 display as "".
        /// </summary>
        [Computed]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText
        {
            get
            {
                if (SettlementDiscountVatAdjustment == 0) return "No Adjustment";
                else if (SettlementDiscountVatAdjustment == 1) return "Settlement Discount VAT Adjustment";
                else if (SettlementDiscountVatAdjustment == 2) return "General VAT Adjustment";
                else return "";
            }
        }

        /// <summary>
        /// Fields that can be specified in a Copy operation
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member gates one assignment in Into. A column added here without a matching
            /// block there is never copied.
            /// </summary>
            AdvancedIndicator,
            AdvancedSourceTran,
            BacsSystem,
            BankAccountCode,
            Cheque,
            CostCentreCode,
            CrType,
            CurrencyCode,
            Date,
            DebitValue,
            ForeignDecimalPlaces,
            ForeignDiscountValue,
            ForeignOrignalValue,
            ForeignValue,
            HoldsCancelledCheques,
            OriginalValue,
            PaidDate,
            PaidFlag,
            PaidIndicator,
            PayeeName,
            PreviousPeriodIndicator,
            PurchaseAccountCode,
            RecordStatus,
            Reference,
            Remark,
            SecondReference,
            SettlementDiscountVatAdjustment,
            Type,
            UniqueField,
            Value
        }
    }
#if false // repeats of the PurchaseAllocation*Enums in Enums.cs, which are built

    /// <summary>
    /// Unknown marks a code that none of the known letters matched. The TypeEnum setter never
    /// writes a code for it.
    /// </summary>
    public enum PurchaseAllocationTypeEnums
    {
        Invoice,
        CreditNote,
        Adjust,
        Discount,
        Payment,
        Refund,
        BroughtForward,
        Unknown
    }

    public enum PurchaseAllocationPaidIndicatorEnums
    {
        Alloc,
        Balance,
        Paid,
        FinalPayment,
        Unknown
    }

    public enum PurchaseAllocationCrTypeEnums
    {
        Unallocated,
        Allocated,
        Cheque,
        OnAccount,
        Payment,
        Unknown
    }

    /// <summary>
    /// no and No differ only by case. no stands for the blank code and No for "N".
    /// </summary>
    public enum PurchaseAllocationRemarkEnums
    {
        no,
        No,
        Yes,
        Locked,
        Unknown
    }

    public enum PurchaseAllocationChequeEnums
    {
        Other,
        BACS,
        Cheque,
        ECB,
        Cancelled,
        BACSOnAccount,
        Unknown
    }

    /// <summary>
    /// The explicit numbers equal the stored column values that the getter and setter compare
    /// against. Unknown takes the next value, 3, which is also a stored value the Range attribute
    /// allows.
    /// </summary>
    public enum PurchaseAllocationSettlementDiscountVatAdjustmentEnums
    {
        NoAdjustment = 0,
        SettDiscVATAdjustment = 1,
        GeneralVATAdjustment = 2,
        Unknown
    }
#endif
}

#pragma warning restore 1591
