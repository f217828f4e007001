/*
 * Maps one row of the astat table to an Entity Framework entity, with typed properties over the
 * as_* columns plus two audit dates and a state flag. A new record is built with the
 * three-argument constructor, which stores the owning context and can then fill default values and
 * a fresh record id. CopyRecord starts a fluent copy where WithFields and ExceptFields narrow
 * which columns are copied, and Into or AsCashbookEcbStatement then writes them onto another
 * record. The Fields enum names the columns that can take part in a copy; RecordId and the two
 * audit dates are not among them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name here is repeated as a literal in GetTableName and GetDatabaseTableName, and
    /// all three must stay equal.
    /// </summary>
    [Table("astat")]
    public class CashbookEcbStatement : CoreModelClass
    {
        public override string GetTableName()
        {
            return "astat";
        }

        /// <summary>
        /// Static twin of GetTableName, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "astat";
        }

        /// <summary>
        /// Sets none of the columns itself, so strings stay null and RecordId stays unset until
        /// assigned; Entity Framework uses this constructor when it materialises rows.
        /// </summary>
        public CashbookEcbStatement() { }

        /// <summary>
        /// ParentContext is assigned first so it is already in place when the optional default and
        /// id steps run; passing false for both gives a record with only the context set.
        /// </summary>
        public CashbookEcbStatement(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Every string column becomes "" instead of null, while EntryDate and DateOfDownload stay
        /// null and the decimal and bool columns keep their type defaults of 0 and false.
        /// RecordStatus 1 reads back as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            BankAccountCode = "";
            CostCentreCode = "";
            EntryReference1 = "";
            TransactionType = "";
            ChequeNumber = "";
            TransactionTla = "";
            EntryStatus = "";
            EntryReference = "";
            CashbookTypeCode = "";
            TimeOfDownload = "";
            DownloadUser = "";
            TransactionCurrencyCode = "";
            ReconcilePointer = "";

            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any RecordId already set; the copy helpers never touch RecordId, so a copy
        /// keeps whatever id its target had.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a fresh request on each call, so filters set on one request do not carry into
        /// another. Example: record.CopyRecord().ExceptFields(Fields.LineNumber).Into(other) copies
        /// every column in Fields except LineNumber.
        /// </summary>
        public CashbookEcbStatementCopyRecordRequest CopyRecord()
        {
            return new CashbookEcbStatementCopyRecordRequest(this);
        }

        /// <summary>
        /// Each mapped property pairs with a NotMapped twin named after its raw column and marked
        /// Obsolete with error set to true, so code using the column name fails to compile while
        /// Entity Framework ignores the twin.
        /// </summary>
        [Column("as_acnt"), Display(Name = "Bank Account")]
        public virtual System.String BankAccountCode { get; set; }

        [NotMapped, Obsolete("Use property 'BankAccountCode' instead.", true)]
        public virtual System.String _as_acnt { get; set; }

        [Column("as_cntr"), Display(Name = "Cost Centre")]
        public virtual System.String CostCentreCode { get; set; }

        [NotMapped, Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual System.String _as_cntr { get; set; }

        [Column("as_ref1"), Display(Name = "Entry Reference")]
        public virtual System.String EntryReference1 { get; set; }

        [NotMapped, Obsolete("Use property 'EntryReference1' instead.", true)]
        public virtual System.String _as_ref1 { get; set; }

        [Column("as_type"), Display(Name = "Transaction Type")]
        public virtual System.String TransactionType { get; set; }

        [NotMapped, Obsolete("Use property 'TransactionType' instead.", true)]
        public virtual System.String _as_type { get; set; }

        [Column("as_date"), Display(Name = "Entry Date")]
        public virtual System.DateTime? EntryDate { get; set; }

        [NotMapped, Obsolete("Use property 'EntryDate' instead.", true)]
        public virtual System.DateTime? _as_date { get; set; }

        /// <summary>
        /// Range is checked by data-annotation validation, not on assignment; here the allowed span
        /// is -99999999999 to 999999999999.
        /// </summary>
        [Column("as_value"), Display(Name = "Transaction Amount")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal TransactionAmount { get; set; }

        [NotMapped, Obsolete("Use property 'TransactionAmount' instead.", true)]
        public virtual System.Decimal _as_value { get; set; }

        [Column("as_ref2"), Display(Name = "Cheque Number")]
        public virtual System.String ChequeNumber { get; set; }

        [NotMapped, Obsolete("Use property 'ChequeNumber' instead.", true)]
        public virtual System.String _as_ref2 { get; set; }

        [Column("as_trantla"), Display(Name = "Transaction TLA")]
        public virtual System.String TransactionTla { get; set; }

        [NotMapped, Obsolete("Use property 'TransactionTla' instead.", true)]
        public virtual System.String _as_trantla { get; set; }

        [Column("as_status"), Display(Name = "Entry Status")]
        public virtual System.String EntryStatus { get; set; }

        [NotMapped, Obsolete("Use property 'EntryStatus' instead.", true)]
        public virtual System.String _as_status { get; set; }

        /// <summary>
        /// ReconciliationNumber, StatementNumber and LineNumber are decimals with Range limits of
        /// five to seven digits, and SetDefaultValues leaves all three at 0.
        /// </summary>
        [Column("as_reclnum"), Display(Name = "Reconciliation No.")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal ReconciliationNumber { get; set; }

        [NotMapped, Obsolete("Use property 'ReconciliationNumber' instead.", true)]
        public virtual System.Decimal _as_reclnum { get; set; }

        [Column("as_entry"), Display(Name = "Entry Reference")]
        public virtual System.String EntryReference { get; set; }

        [NotMapped, Obsolete("Use property 'EntryReference' instead.", true)]
        public virtual System.String _as_entry { get; set; }

        [Column("as_cbtype"), Display(Name = "Cashbook Type")]
        public virtual System.String CashbookTypeCode { get; set; }

        [NotMapped, Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual System.String _as_cbtype { get; set; }

        [Column("as_statno"), Display(Name = "Statement Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal StatementNumber { get; set; }

        [NotMapped, Obsolete("Use property 'StatementNumber' instead.", true)]
        public virtual System.Decimal _as_statno { get; set; }

        [Column("as_lineno"), Display(Name = "Line Number")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal LineNumber { get; set; }

        [NotMapped, Obsolete("Use property 'LineNumber' instead.", true)]
        public virtual System.Decimal _as_lineno { get; set; }

        [Column("as_complet"), Display(Name = "Line Reconciled Flag")]
        public virtual System.Boolean LineReconciledFlag { get; set; }

        [NotMapped, Obsolete("Use property 'LineReconciledFlag' instead.", true)]
        public virtual System.Boolean _as_complet { get; set; }

        [Column("as_dldate"), Display(Name = "Date of Download")]
        public virtual System.DateTime? DateOfDownload { get; set; }

        [NotMapped, Obsolete("Use property 'DateOfDownload' instead.", true)]
        public virtual System.DateTime? _as_dldate { get; set; }

        [Column("as_dltime"), Display(Name = "Time of Download")]
        public virtual System.String TimeOfDownload { get; set; }

        [NotMapped, Obsolete("Use property 'TimeOfDownload' instead.", true)]
        public virtual System.String _as_dltime { get; set; }

        [Column("as_user"), Display(Name = "Download User")]
        public virtual System.String DownloadUser { get; set; }

        [NotMapped, Obsolete("Use property 'DownloadUser' instead.", true)]
        public virtual System.String _as_user { get; set; }

        [Column("as_payid"), Display(Name = "Payment ID - ECB")]
        [Range(typeof(decimal), "-9999999999999999999", "99999999999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal PaymentIdElectronicCashbook { get; set; }

        [NotMapped, Obsolete("Use property 'PaymentIdElectronicCashbook' instead.", true)]
        public virtual System.Decimal _as_payid { get; set; }

        [Column("as_fcurr"), Display(Name = "Transaction Currency")]
        public virtual System.String TransactionCurrencyCode { get; set; }

        [NotMapped, Obsolete("Use property 'TransactionCurrencyCode' instead.", true)]
        public virtual System.String _as_fcurr { get; set; }

        [Column("as_brwptr"), Display(Name = "Reconcile Pointer")]
        public virtual System.String ReconcilePointer { get; set; }

        [NotMapped, Obsolete("Use property 'ReconcilePointer' instead.", true)]
        public virtual System.String _as_brwptr { get; set; }

        /// <summary>
        /// SetDefaultValues fills both audit dates and RecordStatus; the copy helpers copy
        /// RecordStatus but never these two dates, so a copy keeps the target's own dates.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 activeRecordState = 1;
                const Int16 deletedRecordState = 2;
                const Int16 transactionRecordState = 3;

                // Example: RecordStatus 3 maps to Transaction, while 0 or 4 falls through to
                // UnknownType.
                if (RecordStatus == activeRecordState)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedRecordState)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionRecordState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus; assigning Transaction or
                // UnknownType leaves the stored value as it was, so reading back can return a
                // different value from the one set.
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
        /// Holds the source record and two filter lists; the filters are only read when Into runs,
        /// so they can be set in any order before it.
        /// </summary>
        public class CashbookEcbStatementCopyRecordRequest
        {
            /// <summary>
            /// The record whose values Into reads; it is never written to here.
            /// </summary>
            private CashbookEcbStatement ParentEntity { get; set; }
            private CashbookEcbStatement TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty IncludedFields means every field, and ExcludedFields always wins over
            /// IncludedFields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CashbookEcbStatementCopyRecordRequest(CashbookEcbStatement entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it, so
            /// WithFields(A).WithFields(B) copies only B. The required first argument keeps the
            /// list from being empty, so every call narrows the copy, and duplicates are harmless
            /// because only Contains is used.
            /// </summary>
            public CashbookEcbStatementCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces earlier exclusions in the same way, so calling it twice keeps only the
            /// second set.
            /// </summary>
            public CashbookEcbStatementCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A column is copied when it is not excluded and either no inclusion list was given or
            /// the column is in it. Example: WithFields(TransactionAmount,
            /// EntryDate).ExceptFields(EntryDate) copies only TransactionAmount. Columns not copied
            /// keep whatever the target already holds.
            /// </summary>
            public void Into(CashbookEcbStatement template)
            {
                if (!ExcludedFields.Contains(Fields.BankAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode)))
                    template.BankAccountCode = ParentEntity.BankAccountCode;

                if (!ExcludedFields.Contains(Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookTypeCode)))
                    template.CashbookTypeCode = ParentEntity.CashbookTypeCode;

                if (!ExcludedFields.Contains(Fields.ChequeNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChequeNumber)))
                    template.ChequeNumber = ParentEntity.ChequeNumber;

                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;

                if (!ExcludedFields.Contains(Fields.DateOfDownload) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateOfDownload)))
                    template.DateOfDownload = ParentEntity.DateOfDownload;

                if (!ExcludedFields.Contains(Fields.DownloadUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DownloadUser)))
                    template.DownloadUser = ParentEntity.DownloadUser;

                if (!ExcludedFields.Contains(Fields.EntryDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntryDate)))
                    template.EntryDate = ParentEntity.EntryDate;

                if (!ExcludedFields.Contains(Fields.EntryReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntryReference)))
                    template.EntryReference = ParentEntity.EntryReference;

                if (!ExcludedFields.Contains(Fields.EntryReference1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntryReference1)))
                    template.EntryReference1 = ParentEntity.EntryReference1;

                if (!ExcludedFields.Contains(Fields.EntryStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntryStatus)))
                    template.EntryStatus = ParentEntity.EntryStatus;

                if (!ExcludedFields.Contains(Fields.LineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNumber)))
                    template.LineNumber = ParentEntity.LineNumber;

                if (!ExcludedFields.Contains(Fields.LineReconciledFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineReconciledFlag)))
                    template.LineReconciledFlag = ParentEntity.LineReconciledFlag;

                if (!ExcludedFields.Contains(Fields.PaymentIdElectronicCashbook) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentIdElectronicCashbook)))
                    template.PaymentIdElectronicCashbook = ParentEntity.PaymentIdElectronicCashbook;

                if (!ExcludedFields.Contains(Fields.ReconcilePointer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconcilePointer)))
                    template.ReconcilePointer = ParentEntity.ReconcilePointer;

                if (!ExcludedFields.Contains(Fields.ReconciliationNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconciliationNumber)))
                    template.ReconciliationNumber = ParentEntity.ReconciliationNumber;

                // RecordStatus is copied like any other column, so a copy of a source in state 2
                // is also Deleted unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.StatementNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StatementNumber)))
                    template.StatementNumber = ParentEntity.StatementNumber;

                if (!ExcludedFields.Contains(Fields.TimeOfDownload) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeOfDownload)))
                    template.TimeOfDownload = ParentEntity.TimeOfDownload;

                if (!ExcludedFields.Contains(Fields.TransactionAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionAmount)))
                    template.TransactionAmount = ParentEntity.TransactionAmount;

                if (!ExcludedFields.Contains(Fields.TransactionCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionCurrencyCode)))
                    template.TransactionCurrencyCode = ParentEntity.TransactionCurrencyCode;

                if (!ExcludedFields.Contains(Fields.TransactionTla) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionTla)))
                    template.TransactionTla = ParentEntity.TransactionTla;

                if (!ExcludedFields.Contains(Fields.TransactionType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionType)))
                    template.TransactionType = ParentEntity.TransactionType;
            }
            /// <summary>
            /// With a parent context the new record comes from the context's
            /// GetNewCashbookEcbStatement; without one it comes from the parameterless constructor,
            /// so it gets no defaults or id and any column left out of the copy stays null or zero.
            /// </summary>
            public CashbookEcbStatement AsCashbookEcbStatement()
            {
                CashbookEcbStatement template = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbStatement(false, true) : new CashbookEcbStatement();

                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Names the columns Into can copy; a property added to the class needs a member here and a
        /// matching block in Into, or its value is never copied.
        /// </summary>
        public enum Fields
        {
            BankAccountCode,
            CashbookTypeCode,
            ChequeNumber,
            CostCentreCode,
            DateOfDownload,
            DownloadUser,
            EntryDate,
            EntryReference,
            EntryReference1,
            EntryStatus,
            LineNumber,
            LineReconciledFlag,
            PaymentIdElectronicCashbook,
            ReconcilePointer,
            ReconciliationNumber,
            RecordStatus,
            StatementNumber,
            TimeOfDownload,
            TransactionAmount,
            TransactionCurrencyCode,
            TransactionTla,
            TransactionType
        }
    }
}
