using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security.AccessControl;
using System.Diagnostics;

using System.Data.Entity;
using System.Data.Entity.Infrastructure.Annotations;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Represents the entity class for the entity type <see cref="CashbookEntry" /> within the company's database context.<br />
    /// Cash Book Entry File
    /// </summary>
    [Table("aentry")]
    [DebuggerDisplay("CashbookEntry [NominalAccountCode={NominalAccountCode}, CostCentreCode={CostCentreCode}, CashbookTypeCode={CashbookTypeCode}, EntryNumber={EntryNumber}]")]
    public class CashbookEntry : CoreModelClass
    {
        /// <summary>
        /// See <see cref="CoreModelClass.GetTableName()"/>
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // This must stay equal to the Table attribute and to GetDatabaseTableName, or the
            // instance and static lookups disagree with the mapped table.
            return "aentry";
        }
        
        /// <summary>
        /// See <see cref="CoreModelClass.GetDatabaseTableName()"/>
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            return "aentry";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CashbookEntry" /> class.
        /// </summary>
        public CashbookEntry()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CashbookEntry" /> class.
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public CashbookEntry(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            : base()
        {
            // The context is stored before the optional steps, so both run with ParentContext
            // already set.
            ParentContext = parentContext;
            // Defaults run before the new id is assigned. SetDefaultValues does not touch
            // RecordId, so the id set next is not cleared.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        #region Functions

        /// <summary>
        /// Set field default values using the native database defaults.
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null. The required-field checks on
            // NominalAccountCode, CashbookTypeCode and EntryNumber still have to be met by the
            // caller, since an empty value is what these defaults leave behind.
            this.NominalAccountCode = "";
            this.CostCentreCode = "";
            this.CashbookTypeCode = "";
            this.EntryNumber = "";
            this.EntryReference = "";
            this.TimeCreated = "";
            this.UserCreated = "";
            this.TimeLastAmendment = "";
            this.UserLastAmended = "";
            this.Comment = "";
            this.ReconcilePointer = "";
            // Creation and modification dates both start at Now(). They are required, non-nullable
            // columns, so an entity built without defaults carries DateTime's default value until
            // they are set.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // A status of 1 is what RecordStatusType reads back as Active.
            this.RecordStatus = 1;
        }

        internal override void PreSave(CoreContext context)
        {
            // The IsLoaded check comes first, so lines that were never loaded are not fetched just
            // to be rewritten. If the collection is not loaded, PreSave changes nothing, even for
            // lines attached some other way. The null check covers a loaded collection that was
            // later set to null.
            if (context.Entry(this).Collection(p => p.CashbookTransactionsLines).IsLoaded && this.CashbookTransactionsLines != null)
            {
                // Each line gets the header's four key parts: nominal account, cost centre,
                // cashbook type and entry number. If a key field on the header is edited before
                // saving, the loaded lines follow it. For example, changing EntryNumber to "E2"
                // rewrites every loaded line to "E2".
                foreach (var record in this.CashbookTransactionsLines)
                {
                    // The values are overwritten, not merged. Whatever a line held in these four
                    // fields before the save is lost.
                    record.NominalAccountCode = this.NominalAccountCode;
                    record.CostCentreCode = this.CostCentreCode;
                    record.CashbookTypeCode = this.CashbookTypeCode;
                    record.EntryNumber = this.EntryNumber;
                }
            }
        }

        /// <summary>
        /// Generates and sets a new unique record identifier for the entity.
        /// </summary>
        public void SetNewRecordId()
        {
            // Only RecordId is changed. Calling this again on an existing entity gives it a
            // different identifier.
            this.RecordId = NewId();
        }

        /// <summary>
        /// Creates a new copy record request for this configured entity instance.<br />
        /// By default, all fields will be copied when the machine copies this entity instance into the provided template.
        /// Use the request builder's methods to chain requests to include the required fields to be copied into the template.
        /// </summary>
        public CashbookEntryCopyRecordRequest CopyRecord()
        {
            return new CashbookEntryCopyRecordRequest(this);
        }

        /// <summary>
        /// Provides a service to copy properties from this entity instance to a target entity instance.
        /// </summary>
        public class CashbookEntryCopyRecordRequest
        {
            private CashbookEntry ParentEntity { get; set; }

            private CashbookEntry TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Provides a service to copy properties from this entity instance to a target entity instance.
            /// </summary>
            public CashbookEntryCopyRecordRequest(CashbookEntry entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Defines the properties which are included when copying the record into the target.<br />
            /// If no properties are defined using <see cref="WithFields"/> or <see cref="ExceptFields"/>, the all properties are included by default.
            /// </summary>
            /// <param name="fields"></param>
            public CashbookEntryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // A second call replaces the earlier inclusion list rather than adding to it. The
                // required first argument means the list is never empty after this call. Order
                // does not matter because Into only tests membership, and a repeated field is
                // harmless.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Defines the properties which are excluded when copying the record into the target.<br />
            /// If no properties are defined using <see cref="WithFields"/> or <see cref="ExceptFields"/>, the all properties are included by default.
            /// </summary>
            /// <param name="fields"></param>
            public CashbookEntryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As with WithFields, a later call replaces the earlier exclusion list. The
                // exclusion list is checked before the inclusion list in Into, so a field named in
                // both is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies the defined properties to the target entity.
            /// </summary>
            /// <param name="template"></param>
            public void Into(CashbookEntry template)
            {
                // Each field follows one rule: exclusion wins over inclusion, and an empty
                // inclusion list means every field. For example, WithFields(Comment,
                // Value).ExceptFields(Value) copies only Comment. ExceptFields(Value) on its own
                // copies every field except Value.
                if (!ExcludedFields.Contains(Fields.BatchIdElectronicCashbook) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchIdElectronicCashbook))) template.BatchIdElectronicCashbook = ParentEntity.BatchIdElectronicCashbook;
                if (!ExcludedFields.Contains(Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookTypeCode))) template.CashbookTypeCode = ParentEntity.CashbookTypeCode;
                if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment))) template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(Fields.CompletedBatch) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletedBatch))) template.CompletedBatch = ParentEntity.CompletedBatch;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!ExcludedFields.Contains(Fields.EntryNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntryNumber))) template.EntryNumber = ParentEntity.EntryNumber;
                if (!ExcludedFields.Contains(Fields.EntryReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntryReference))) template.EntryReference = ParentEntity.EntryReference;
                if (!ExcludedFields.Contains(Fields.FromStatement) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromStatement))) template.FromStatement = ParentEntity.FromStatement;
                if (!ExcludedFields.Contains(Fields.GroupPosting) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupPosting))) template.GroupPosting = ParentEntity.GroupPosting;
                if (!ExcludedFields.Contains(Fields.LastPostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastPostingDate))) template.LastPostingDate = ParentEntity.LastPostingDate;
                if (!ExcludedFields.Contains(Fields.NlpDateImporterUseOnly) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NlpDateImporterUseOnly))) template.NlpDateImporterUseOnly = ParentEntity.NlpDateImporterUseOnly;
                if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if (!ExcludedFields.Contains(Fields.PaymentIdElectronicCashbook) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentIdElectronicCashbook))) template.PaymentIdElectronicCashbook = ParentEntity.PaymentIdElectronicCashbook;
                if (!ExcludedFields.Contains(Fields.ReconcileDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconcileDate))) template.ReconcileDate = ParentEntity.ReconcileDate;
                if (!ExcludedFields.Contains(Fields.ReconciledBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconciledBalance))) template.ReconciledBalance = ParentEntity.ReconciledBalance;
                if (!ExcludedFields.Contains(Fields.ReconcileNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconcileNumber))) template.ReconcileNumber = ParentEntity.ReconcileNumber;
                if (!ExcludedFields.Contains(Fields.ReconcilePointer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconcilePointer))) template.ReconcilePointer = ParentEntity.ReconcilePointer;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RemoveFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RemoveFlag))) template.RemoveFlag = ParentEntity.RemoveFlag;
                if (!ExcludedFields.Contains(Fields.StatementLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StatementLine))) template.StatementLine = ParentEntity.StatementLine;
                if (!ExcludedFields.Contains(Fields.TempStatementLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TempStatementLine))) template.TempStatementLine = ParentEntity.TempStatementLine;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (!ExcludedFields.Contains(Fields.ToStatement) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToStatement))) template.ToStatement = ParentEntity.ToStatement;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended))) template.UserLastAmended = ParentEntity.UserLastAmended;
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
            }

            /// <summary>
            /// Converts this request into a new <see cref="CashbookEntry"/>.
            /// </summary>
            /// <returns></returns>
            public CashbookEntry AsCashbookEntry()
            {
                // With a parent context, the new entry is created through the company database
                // with the arguments false and true. Without one, the parameterless constructor is
                // used, which sets neither default values nor a record id. In both cases Into then
                // overwrites only the fields selected on this request.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEntry(false, true) : new CashbookEntry();
                // Into runs after creation, so any values the creation step set are overwritten
                // for the selected fields and kept for the rest.
                Into(template);

                return template;
            }
        }

        /// <summary>
        /// The members match the copyable properties one for one and are used only as selectors in
        /// the copy request. Adding a property here without a matching line in Into means it is
        /// never copied.
        /// </summary>
        public enum Fields
        {
            BatchIdElectronicCashbook,
            CashbookTypeCode,
            Comment,
            CompletedBatch,
            CostCentreCode,
            DateCreated,
            DateLastAmendment,
            EntryNumber,
            EntryReference,
            FromStatement,
            GroupPosting,
            LastPostingDate,
            NlpDateImporterUseOnly,
            NominalAccountCode,
            PaymentIdElectronicCashbook,
            ReconcileDate,
            ReconciledBalance,
            ReconcileNumber,
            ReconcilePointer,
            RecordStatus,
            RemoveFlag,
            StatementLine,
            TempStatementLine,
            TimeCreated,
            TimeLastAmendment,
            ToStatement,
            UserCreated,
            UserLastAmended,
            Value
        }

        #endregion

        #region Fields

        /// <summary>
        /// Account<br />
        /// <br />
        /// The bank account code (Foreign Key field to the anoml (Nominal Ledger Master File)  table column / (Link to the nominal account master account file - only valid if posting type is Bank) (ae_acnt))
        /// </summary>
        [Column("ae_acnt")]
        [Display(Name = "Account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String NominalAccountCode { get; set; }

        /// <summary>
        /// These underscore properties carry the raw column names. NotMapped keeps them out of the
        /// Entity Framework model, and Obsolete with error set to true makes any use a compile
        /// error, steering callers to the named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual String _ae_acnt { get; set; }

        /// <summary>
        /// Cost Centre<br />
        /// <br />
        /// The cost centre code on this entry (ae_cntr)
        /// </summary>
        [Column("ae_cntr")]
        [Display(Name = "Cost Centre")]
        public virtual String CostCentreCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual String _ae_cntr { get; set; }

        /// <summary>
        /// Cashbook Type<br />
        /// <br />
        /// The cashbook type of the entry (Foreign Key field to the atype (Cash Book Payment/Receipt Type) table column / (Cash book type - user defined) (ae_cbtype), Receipt/Payment)
        /// </summary>
        [Column("ae_cbtype")]
        [Display(Name = "Cashbook Type")]
        [OperaRequired(ErrorMessage = "Cashbook Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String CashbookTypeCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        public virtual String _ae_cbtype { get; set; }

        /// <summary>
        /// Entry Number<br />
        /// <br />
        /// Entry number got an entry is a cashbook transaction (ae_entry)
        /// </summary>
        [Column("ae_entry")]
        [Display(Name = "Entry Number")]
        [OperaRequired(ErrorMessage = "Entry Number must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String EntryNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EntryNumber' instead.", true)]
        public virtual String _ae_entry { get; set; }

        /// <summary>
        /// Reconcile Number<br />
        /// <br />
        /// Numeric sequence number of the reconciliation, that is the number of the current period, this is incremented each time a reconciliation is run (ae_reclnum)
        /// </summary>
        [Column("ae_reclnum")]
        [Display(Name = "Reconcile Number")]
        [Range(typeof(Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ReconcileNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReconcileNumber' instead.", true)]
        public virtual Decimal _ae_reclnum { get; set; }

        /// <summary>
        /// Reconcile Date<br />
        /// <br />
        /// Last reconcile date for bank statement (ae_recdate)
        /// </summary>
        [Column("ae_recdate")]
        [Display(Name = "Reconcile Date")]
        public virtual DateTime? ReconcileDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReconcileDate' instead.", true)]
        public virtual DateTime? _ae_recdate { get; set; }

        /// <summary>
        /// Last Posting Date<br />
        /// <br />
        /// Last transaction posting date included in the reconcilation (ae_lstdate)
        /// </summary>
        [Column("ae_lstdate")]
        [Display(Name = "Last Posting Date")]
        public virtual DateTime? LastPostingDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LastPostingDate' instead.", true)]
        public virtual DateTime? _ae_lstdate { get; set; }

        /// <summary>
        /// From Statement<br />
        /// <br />
        /// Statement number of previous period (first statment number at the start of the current reconciliation) (ae_frstat)
        /// </summary>
        [Column("ae_frstat")]
        [Display(Name = "From Statement")]
        [Range(typeof(Decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal FromStatement { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FromStatement' instead.", true)]
        public virtual Decimal _ae_frstat { get; set; }

        /// <summary>
        /// To Statement<br />
        /// <br />
        /// Last bank statement number during the current reconciliation period (ae_tostat)
        /// </summary>
        [Column("ae_tostat")]
        [Display(Name = "To Statement")]
        [Range(typeof(Decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ToStatement { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ToStatement' instead.", true)]
        public virtual Decimal _ae_tostat { get; set; }

        /// <summary>
        /// Statement Line<br />
        /// <br />
        /// Statement line number (ae_statln)
        /// </summary>
        [Column("ae_statln")]
        [Display(Name = "Statement Line")]
        [Range(typeof(Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal StatementLine { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StatementLine' instead.", true)]
        public virtual Decimal _ae_statln { get; set; }

        /// <summary>
        /// Entry Reference<br />
        /// <br />
        /// The cashbook entry reference is copied from the reference field of the header (header line 0 of the entry) of the cashbook entry  (ae_entref, CHR(10)+CHR(13))
        /// </summary>
        [Column("ae_entref")]
        [Display(Name = "Entry Reference")]
        public virtual String EntryReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EntryReference' instead.", true)]
        public virtual String _ae_entref { get; set; }

        /// <summary>
        /// Value<br />
        /// <br />
        /// The cashbook transaction entry header total (i.e. the total value of the cashbook entry) (ae_value, Decimal)
        /// </summary>
        [Column("ae_value")]
        [Display(Name = "Value")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Value { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual Decimal _ae_value { get; set; }

        /// <summary>
        /// Reconciled Balance<br />
        /// <br />
        /// Cashbook entry reconciled balance (ae_recbal)
        /// </summary>
        [Column("ae_recbal")]
        [Display(Name = "Reconciled Balance")]
        [Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ReconciledBalance { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReconciledBalance' instead.", true)]
        public virtual Decimal _ae_recbal { get; set; }

        /// <summary>
        /// Remove Flag<br />
        /// <br />
        /// A temporary flag used to remove cashbook entries from a bank statement if the reconciliation is cancelled and initiated again from the start, i.e. any cashbook entries which are then used in the new reconciliation will have this flag set to true, and the temporary reconciliation pointer code (used for the current bank reconciliation) will be updated as each bank statement is co- (ae_remove)
        /// </summary>
        [Column("ae_remove")]
        [Display(Name = "Remove Flag")]
        public virtual Boolean RemoveFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RemoveFlag' instead.", true)]
        public virtual Boolean _ae_remove { get; set; }

        /// <summary>
        /// Temp Statement Line<br />
        /// <br />
        /// Temporary statement line number during reconciliation (ae_tmpstat)
        /// </summary>
        [Column("ae_tmpstat")]
        [Display(Name = "Temp Statement Line")]
        [Range(typeof(Decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal TempStatementLine { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TempStatementLine' instead.", true)]
        public virtual Decimal _ae_tmpstat { get; set; }

        /// <summary>
        /// Completed Batch<br />
        /// <br />
        /// Flag to indicate that this entry is the last entry in a transaction batch, i.e. the last entry in a supplier invoice or set of supplier credit notes being processed by a payment run (&amp;#39;Y&amp;#39;,&amp;#39;N&amp;#39;) (ae_complet, true)
        /// </summary>
        [Column("ae_complet")]
        [Display(Name = "Completed Batch")]
        public virtual Boolean CompletedBatch { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CompletedBatch' instead.", true)]
        public virtual Boolean _ae_complet { get; set; }

        /// <summary>
        /// Group Posting<br />
        /// <br />
        /// Group number link to the table anoml which groups all the journals entries in this batch (ae_postgrp)
        /// </summary>
        [Column("ae_postgrp")]
        [Display(Name = "Group Posting")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal GroupPosting { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GroupPosting' instead.", true)]
        public virtual Decimal _ae_postgrp { get; set; }

        /// <summary>
        /// Date Created<br />
        /// <br />
        /// The original record creation date. If this is the first time this record has been saved, populated with the transaction date at the time of creation. If the record has been saved before, this will be populated with the original value representing the time the system first saved the record. This field is populated from a table trigger internally and cannot be assigned to. To assign the value for this field, see the related field Record Creation Date. (sq_crdate)
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Time Created<br />
        /// <br />
        /// The original record creation time. If this is the first time this record has been saved, populated with the transaction time at the time of creation. If the record has been saved before, this will be populated with the original value representing the time the system first saved the record. This field is populated from a table trigger internally and cannot be assigned to. To assign the value for this field, see the related field Record Creation Date. (sq_crtime)
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual String TimeCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual String _sq_crtime { get; set; }

        /// <summary>
        /// User Created<br />
        /// <br />
        /// This field is populated from the Active User property when the account is created and cannot be assigned to. (sq_cruser)
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual String UserCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual String _sq_cruser { get; set; }

        /// <summary>
        /// Date Last Amendment<br />
        /// <br />
        /// The date of the last amendment. This field is populated from a table trigger internally and cannot be assigned to. To assign the value for this field, see the related field Last Amended Date. (sq_amdate)
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Time Last Amendment<br />
        /// <br />
        /// The time the record was last saved. This field is populated from a table trigger internally and cannot be assigned to. To assign the value for this field, see the related field Last Amended Date. (sq_amtime)
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual String TimeLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual String _sq_amtime { get; set; }

        /// <summary>
        /// User Last Amended<br />
        /// <br />
        /// This field is populated from the Active User property when the account is created and cannot be assigned to. (sq_amuser)
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "User Last Amended")]
        public virtual String UserLastAmended { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual String _sq_amuser { get; set; }

        /// <summary>
        /// Comment<br />
        /// <br />
        /// Cashbook transaction comment (ae_comment)
        /// </summary>
        [Column("ae_comment")]
        [Display(Name = "Comment")]
        public virtual String Comment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Comment' instead.", true)]
        public virtual String _ae_comment { get; set; }

        /// <summary>
        /// Payment ID - ECB<br />
        /// <br />
        /// Electronic cashbook payment ID (ae_payid, Decimal)
        /// </summary>
        [Column("ae_payid")]
        [Display(Name = "Payment ID - ECB")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PaymentIdElectronicCashbook { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentIdElectronicCashbook' instead.", true)]
        public virtual Decimal _ae_payid { get; set; }

        /// <summary>
        /// Batch ID - ECB<br />
        /// <br />
        /// Electronic cashbook batch ID (ae_batchid, Decimal)
        /// </summary>
        [Column("ae_batchid")]
        [Display(Name = "Batch ID - ECB")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal BatchIdElectronicCashbook { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BatchIdElectronicCashbook' instead.", true)]
        public virtual Decimal _ae_batchid { get; set; }

        /// <summary>
        /// Reconcile Pointer<br />
        /// <br />
        /// Temporary reconciliation pointer (ae_brwptr)
        /// </summary>
        [Column("ae_brwptr")]
        [Display(Name = "Reconcile Pointer")]
        public virtual String ReconcilePointer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReconcilePointer' instead.", true)]
        public virtual String _ae_brwptr { get; set; }

        /// <summary>
        /// NLP Date Importer Use Only<br />
        /// <br />
        /// Natural Language Processing (NLP) importer use only date (ae_nlpdate)
        /// </summary>
        [Column("ae_nlpdate")]
        [Display(Name = "NLP Date Importer Use Only")]
        public virtual DateTime? NlpDateImporterUseOnly { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NlpDateImporterUseOnly' instead.", true)]
        public virtual DateTime? _ae_nlpdate { get; set; }

        /// <summary>
        /// Date created<br />
        /// <br />
        /// The date the record's data was created. (datecreated)
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date modified<br />
        /// <br />
        /// The date of the last data modification. (datemodified)
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State<br />
        /// <br />
        /// Internal state. Used to sync the record with the parent company database using the provided Web API facilities. (state)
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion

        #region Relationships

        /// <summary>
        /// Collection of Transactions Lines
        /// </summary>
        [Display(Name = "Collection of Transactions Lines")]
        public virtual ICollection<CashbookTransactionsLine> CashbookTransactionsLines { get; set; }

        /// <summary>
        /// Collection of Rectfd Alloc. Trans.s
        /// </summary>
        [Display(Name = "Collection of Rectfd Alloc. Trans.s")]
        public virtual ICollection<SalesRectfdAllocTran> SalesRectfdAllocTrans { get; set; }

        /// <summary>
        /// Collection of Rectfd Alloc. Trans.s
        /// </summary>
        [Display(Name = "Collection of Rectfd Alloc. Trans.s")]
        public virtual ICollection<PurchaseRectfdAllocTran> PurchaseRectfdAllocTrans { get; set; }

        /// <summary>
        /// Bank
        /// </summary>
        [Display(Name = "Bank")]
        public virtual NominalBank NominalBank { get; set; }

        /// <summary>
        /// Cashbook Type
        /// </summary>
        [Display(Name = "Cashbook Type")]
        public virtual CashbookType CashbookType { get; set; }

        #endregion

        #region Contexual Fields

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get {
                /* Map the value of the RecordStatus into the approved "RecordStatusTypes" enumeration */

                const Int16 _recordStatusActive = 1;
                const Int16 _recordStatusDeleted = 2;
                const Int16 _recordStatusTransaction = 3;

                // The numbers 1, 2 and 3 map to Active, Deleted and Transaction. Any other stored
                // value, such as 0 or 4, reads back as UnknownType instead of failing.
                if (this.RecordStatus == _recordStatusActive)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == _recordStatusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == _recordStatusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set {
                /* Map the value of the RecordStatusTypes into the RecordStatus */

                switch (value)
                {
                    // Active writes 1 and Deleted writes 2, the same numbers the getter reads
                    // back.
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
    }
}
