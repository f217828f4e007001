/*
 * Maps one row of the ahpout table, a payment header with bank, cashbook, status, currency and
 * amount columns, onto typed properties with column names, display labels and validation ranges.
 * The three-argument constructor stores the parent CompanyDatabase first, then optionally fills
 * defaults and a new record id. CopyRecord starts a request bound to the source record. WithFields
 * and ExceptFields narrow which Fields members are copied, and Into or AsCashbookEcbPaymentHeader
 * carry the copy out. RecordStatusType converts the numeric state column to and from
 * RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears here, in GetTableName and in GetDatabaseTableName as three separate
    /// literals, so renaming the table means changing all three.
    /// </summary>
    [Table("ahpout")]
    public class CashbookEcbPaymentHeader : CoreModelClass
    {
        public override string GetTableName() => "ahpout";

        public static string GetDatabaseTableName() => "ahpout";

        /// <summary>
        /// Leaves ParentContext unset, strings null, dates at their default and RecordId
        /// unassigned. AsCashbookEcbPaymentHeader falls back to this constructor when the source
        /// record has no context.
        /// </summary>
        public CashbookEcbPaymentHeader() { }

        /// <summary>
        /// Either flag can be false to skip that step, for example to build an entity that is
        /// filled entirely by a copy or by loaded data.
        /// </summary>
        public CashbookEcbPaymentHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Assigned before the optional steps so the context is already in place when they run.
            // AsCashbookEcbPaymentHeader later tests it to decide how copies are created.
            ParentContext = parentContext;

            // Set default values
            if (setDefaultValues)
                SetDefaultValues();

            // Generate Unique Id
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Every string column gets an empty string rather than null, and both audit dates come
        /// from Now(). The nullable dates stay null, the decimals stay 0 and ProcessingLock stays
        /// false, as on any new object. RecordStatus 1 reads back through RecordStatusType as
        /// Active.
        /// </summary>
        public void SetDefaultValues()
        {
            BankAccountCode = "";
            CostCentreCode = "";
            CashbookTypeCode = "";
            CashbookEntryReference = "";
            PaymentStatusTla = "";
            PaymentStatusDescription = "";
            TimeOfStatusUpd = "";
            ReasonForRejection = "";
            CurrencyCode = "";
            ElectronicCashbookType = "";
            BankSwErrorNo = "";
            TransactionReference = "";
            PaymentInputBy = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Calling this again replaces RecordId with a fresh NewId() result, so call it only on
        /// records that have not been saved yet.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Each call returns a new request, so inclusion and exclusion lists set on one request
        /// never carry over to the next.
        /// </summary>
        public CashbookEcbPaymentHeaderCopyRecordRequest CopyRecord()
        {
            return new CashbookEcbPaymentHeaderCopyRecordRequest(this);
        }

        public class CashbookEcbPaymentHeaderCopyRecordRequest
        {
            /// <summary>
            /// The record whose values are read; Into only reads from it and writes to the target.
            /// </summary>
            private CashbookEcbPaymentHeader ParentEntity { get; set; }

            private CashbookEcbPaymentHeader TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty inclusion list means copy every field that is not excluded, while a
            /// non-empty list limits the copy to its members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CashbookEcbPaymentHeaderCopyRecordRequest(CashbookEcbPaymentHeader entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces IncludedFields rather than extending it, so WithFields(A).WithFields(B)
            /// copies only B. The mandatory first argument is appended after the params array, so
            /// the list always has at least one entry afterwards. Duplicates do nothing because
            /// Into only tests Contains.
            /// </summary>
            public CashbookEcbPaymentHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-extend behaviour as WithFields, applied to the exclusion list. An
            /// exclusion removes a field even when that field is also included.
            /// </summary>
            public CashbookEcbPaymentHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each line copies one property when its field is not excluded and either no inclusion
            /// list exists or the field is in it. For example, WithFields(HomeValue,
            /// ForeignValue).ExceptFields(HomeValue) copies only ForeignValue, and with no filters
            /// all 24 Fields members are copied. RecordId, RecordCreationDate,
            /// RecordLastModifiedDate and ParentContext are not Fields members, so the target keeps
            /// its own values.
            /// </summary>
            public void Into(CashbookEcbPaymentHeader template)
            {
                if (!ExcludedFields.Contains(Fields.ActualPaymentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActualPaymentDate))) template.ActualPaymentDate = ParentEntity.ActualPaymentDate;
                if (!ExcludedFields.Contains(Fields.BankAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode))) template.BankAccountCode = ParentEntity.BankAccountCode;
                if (!ExcludedFields.Contains(Fields.BankSwErrorNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankSwErrorNo))) template.BankSwErrorNo = ParentEntity.BankSwErrorNo;
                if (!ExcludedFields.Contains(Fields.CashbookEntryReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookEntryReference))) template.CashbookEntryReference = ParentEntity.CashbookEntryReference;
                if (!ExcludedFields.Contains(Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookTypeCode))) template.CashbookTypeCode = ParentEntity.CashbookTypeCode;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.CurrencyDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyDecimals))) template.CurrencyDecimals = ParentEntity.CurrencyDecimals;
                if (!ExcludedFields.Contains(Fields.DateOfStatusUpd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateOfStatusUpd))) template.DateOfStatusUpd = ParentEntity.DateOfStatusUpd;
                if (!ExcludedFields.Contains(Fields.DatePaymentRaised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DatePaymentRaised))) template.DatePaymentRaised = ParentEntity.DatePaymentRaised;
                if (!ExcludedFields.Contains(Fields.ElectronicCashbookType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ElectronicCashbookType))) template.ElectronicCashbookType = ParentEntity.ElectronicCashbookType;
                if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue))) template.ForeignValue = ParentEntity.ForeignValue;
                if (!ExcludedFields.Contains(Fields.HomeValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeValue))) template.HomeValue = ParentEntity.HomeValue;
                if (!ExcludedFields.Contains(Fields.PaymentBatchId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentBatchId))) template.PaymentBatchId = ParentEntity.PaymentBatchId;
                if (!ExcludedFields.Contains(Fields.PaymentIdElectronicCashbook) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentIdElectronicCashbook))) template.PaymentIdElectronicCashbook = ParentEntity.PaymentIdElectronicCashbook;
                if (!ExcludedFields.Contains(Fields.PaymentInputBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentInputBy))) template.PaymentInputBy = ParentEntity.PaymentInputBy;
                if (!ExcludedFields.Contains(Fields.PaymentStatusDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentStatusDescription))) template.PaymentStatusDescription = ParentEntity.PaymentStatusDescription;
                if (!ExcludedFields.Contains(Fields.PaymentStatusTla) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentStatusTla))) template.PaymentStatusTla = ParentEntity.PaymentStatusTla;
                if (!ExcludedFields.Contains(Fields.ProcessingLock) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessingLock))) template.ProcessingLock = ParentEntity.ProcessingLock;
                if (!ExcludedFields.Contains(Fields.ReasonForRejection) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReasonForRejection))) template.ReasonForRejection = ParentEntity.ReasonForRejection;
                // RecordStatus is copied like any data column, so copying a record whose state is
                // 2 gives a copy in the same state unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TimeOfStatusUpd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeOfStatusUpd))) template.TimeOfStatusUpd = ParentEntity.TimeOfStatusUpd;
                if (!ExcludedFields.Contains(Fields.TotalAmountDebited) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalAmountDebited))) template.TotalAmountDebited = ParentEntity.TotalAmountDebited;
                if (!ExcludedFields.Contains(Fields.TransactionReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionReference))) template.TransactionReference = ParentEntity.TransactionReference;
            }

            /// <summary>
            /// Builds the target record and runs the same filtered copy as Into, so the request's
            /// inclusion and exclusion lists apply here too.
            /// </summary>
            public CashbookEcbPaymentHeader AsCashbookEcbPaymentHeader()
            {
                // With a context, the new record comes from that context's
                // GetNewCashbookEcbPaymentHeader(false, true). Without one, the parameterless
                // constructor is used, so fields the copy skips stay null or at their default and
                // the record has no context.
                var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbPaymentHeader(false, true) : new CashbookEcbPaymentHeader();

                Into(entity);

                return entity;
            }
        }

        /// <summary>
        /// Names the properties that the copy request can include or exclude. A new copyable column
        /// needs both a member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            ActualPaymentDate,
            BankAccountCode,
            BankSwErrorNo,
            CashbookEntryReference,
            CashbookTypeCode,
            CostCentreCode,
            CurrencyCode,
            CurrencyDecimals,
            DateOfStatusUpd,
            DatePaymentRaised,
            ElectronicCashbookType,
            ForeignValue,
            HomeValue,
            PaymentBatchId,
            PaymentIdElectronicCashbook,
            PaymentInputBy,
            PaymentStatusDescription,
            PaymentStatusTla,
            ProcessingLock,
            ReasonForRejection,
            RecordStatus,
            TimeOfStatusUpd,
            TotalAmountDebited,
            TransactionReference
        }

        /// <summary>
        /// Column ties the property to the ahpout column ao_acnt, and Display supplies the label
        /// shown for it; the same pairing repeats for each column below.
        /// </summary>
        [Column("ao_acnt"), Display(Name = "Bank Account")]
        public virtual string BankAccountCode { get; set; }
        
        /// <summary>
        /// Each underscore-named shadow is NotMapped, so it is not stored, and Obsolete with error
        /// set to true makes any reference to it a compile error that points to the descriptive
        /// property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BankAccountCode' instead.", true)]
        public virtual string _ao_acnt { get; set; }

        [Column("ao_cntr"), Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _ao_cntr { get; set; }

        [Column("ao_cbtype"), Display(Name = "Cashbook Type")]
        public virtual string CashbookTypeCode { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual string _ao_cbtype { get; set; }

        [Column("ao_entry"), Display(Name = "Cashbook Entry Ref.")]
        public virtual string CashbookEntryReference { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CashbookEntryReference' instead.", true)]
        public virtual string _ao_entry { get; set; }

        [Column("ao_status"), Display(Name = "Payment Status TLA")]
        public virtual string PaymentStatusTla { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'PaymentStatusTla' instead.", true)]
        public virtual string _ao_status { get; set; }

        [Column("ao_stattxt"), Display(Name = "Payment Status Desc.")]
        public virtual string PaymentStatusDescription { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'PaymentStatusDescription' instead.", true)]
        public virtual string _ao_stattxt { get; set; }

        /// <summary>
        /// The status update date is a nullable DateTime, while its time of day is held separately
        /// as a string in ao_sttime.
        /// </summary>
        [Column("ao_stdate"), Display(Name = "Date of Status Upd.")]
        public virtual DateTime? DateOfStatusUpd { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'DateOfStatusUpd' instead.", true)]
        public virtual DateTime? _ao_stdate { get; set; }

        [Column("ao_sttime"), Display(Name = "Time of Status Upd.")]
        public virtual string TimeOfStatusUpd { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'TimeOfStatusUpd' instead.", true)]
        public virtual string _ao_sttime { get; set; }

        [Column("ao_reason"), Display(Name = "Reason for Rejection")]
        public virtual string ReasonForRejection { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'ReasonForRejection' instead.", true)]
        public virtual string _ao_reason { get; set; }

        [Column("ao_actpay"), Display(Name = "Actual Payment Date")]
        public virtual DateTime? ActualPaymentDate { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'ActualPaymentDate' instead.", true)]
        public virtual DateTime? _ao_actpay { get; set; }

        /// <summary>
        /// Range validation accepts values from -99999999999 up to 999999999999. The same bounds
        /// are used on HomeValue, TotalAmountDebited, PaymentIdElectronicCashbook and
        /// PaymentBatchId.
        /// </summary>
        [Column("ao_fcval"), Display(Name = "Foreign Value"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _ao_fcval { get; set; }

        [Column("ao_fcurr"), Display(Name = "Foreign Currency")]
        public virtual string CurrencyCode { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _ao_fcurr { get; set; }

        /// <summary>
        /// Stored as a decimal but limited by validation to whole-number-style values from 0 to 9.
        /// </summary>
        [Column("ao_fcdec"), Display(Name = "Currency Decimals"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrencyDecimals { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CurrencyDecimals' instead.", true)]
        public virtual decimal _ao_fcdec { get; set; }

        [Column("ao_home"), Display(Name = "Home Value"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HomeValue { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'HomeValue' instead.", true)]
        public virtual decimal _ao_home { get; set; }

        [Column("ao_totdeb"), Display(Name = "Total Amount Debited"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalAmountDebited { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'TotalAmountDebited' instead.", true)]
        public virtual decimal _ao_totdeb { get; set; }

        /// <summary>
        /// SetDefaultValues does not touch this flag, so a new record starts with false.
        /// </summary>
        [Column("ao_lock"), Display(Name = "Processing Lock")]
        public virtual bool ProcessingLock { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'ProcessingLock' instead.", true)]
        public virtual bool _ao_lock { get; set; }

        /// <summary>
        /// Both identifier columns are decimals with the same validation range as the money
        /// columns.
        /// </summary>
        [Column("ao_payid"), Display(Name = "Payment ID - ECB"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PaymentIdElectronicCashbook { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'PaymentIdElectronicCashbook' instead.", true)]
        public virtual decimal _ao_payid { get; set; }

        [Column("ao_batchid"), Display(Name = "Payment Batch ID"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PaymentBatchId { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'PaymentBatchId' instead.", true)]
        public virtual decimal _ao_batchid { get; set; }

        [Column("ao_ecbtype"), Display(Name = "ECB Type")]
        public virtual string ElectronicCashbookType { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'ElectronicCashbookType' instead.", true)]
        public virtual string _ao_ecbtype { get; set; }

        [Column("ao_raised"), Display(Name = "Date Payment Raised")]
        public virtual DateTime? DatePaymentRaised { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'DatePaymentRaised' instead.", true)]
        public virtual DateTime? _ao_raised { get; set; }

        [Column("ao_errno"), Display(Name = "Bank SW Error No")]
        public virtual string BankSwErrorNo { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'BankSwErrorNo' instead.", true)]
        public virtual string _ao_errno { get; set; }

        [Column("ao_refer"), Display(Name = "Transaction Ref.")]
        public virtual string TransactionReference { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'TransactionReference' instead.", true)]
        public virtual string _ao_refer { get; set; }

        [Column("ao_inputby"), Display(Name = "Payment Input By")]
        public virtual string PaymentInputBy { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'PaymentInputBy' instead.", true)]
        public virtual string _ao_inputby { get; set; }

        /// <summary>
        /// SetDefaultValues is the only shown code that sets both audit dates. Into never copies
        /// them, so a copy made without a context keeps DateTime's default value here.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// The values 1, 2 and 3 have meaning through RecordStatusType; SetDefaultValues starts new
        /// records at 1.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// NotMapped keeps this property out of the table, while Computed lets the getter's logic
        /// be expanded when the property is used inside LINQ queries.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // For example, a RecordStatus of 3 returns Transaction, while 0 or 4 returns
                // UnknownType.
                const short Active = 1, Deleted = 2, Transaction = 3;

                if (RecordStatus == Active) return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == Transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are written. Assigning Transaction or UnknownType
            // falls through the switch and leaves RecordStatus unchanged, so reading the property
            // back returns the previous state.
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
    }
}
