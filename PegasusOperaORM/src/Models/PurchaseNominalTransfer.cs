/*
 * Maps one row of the pnoml table to an entity, with a typed property for each column and three
 * lazily loaded lookups: nominal account, department and project, all read from the context's
 * PurchaseToNominalCompany. A constructor that takes a context can fill blank defaults and assign
 * a new record id. PreSave then writes codes back from any lookup that was fetched or assigned, so
 * an assigned related object overrides the matching code columns at save time. CopyRecord starts a
 * fluent request that copies a chosen subset of columns into another instance, or into a new
 * record made through the same context. The calculated properties turn the one-letter Type and
 * Transferred columns and the numeric RecordStatus into enums and display text.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("pnoml")]
    public class PurchaseNominalTransfer : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the Table attribute and GetDatabaseTableName, so all three
        /// must be changed together to keep the mapping and any name-based callers on one table.
        /// </summary>
        public override string GetTableName()
        {
            return "pnoml";
        }

        /// <summary>
        /// Static form of the table name, for callers that have no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "pnoml";
        }

        /// <summary>
        /// Cache for IntendedNominalAccount. The paired flag records that a lookup ran or the
        /// setter was used, so a null result is not queried again, and PreSave uses it to decide
        /// whether to copy codes back.
        /// </summary>
        private NominalAccount __IntendedNominalAccount = null;
        private Boolean __FetchedIntendedNominalAccount = false;

        /// <summary>
        /// Department cache and flag, used the same way as the nominal account pair.
        /// </summary>
        private NominalDepartment __NominalDepartment = null;
        private Boolean __FetchedNominalDepartment = false;

        /// <summary>
        /// Project cache and flag, used the same way as the nominal account pair.
        /// </summary>
        private NominalProject __NominalProject = null;
        private Boolean __FetchedNominalProject = false;

        public PurchaseNominalTransfer()
        {
        }

        /// <summary>
        /// ParentContext is stored first because the relationship getters and setters and
        /// AsPurchaseNominalTransfer all read it. Defaults are applied before the id, and each step
        /// is optional.
        /// </summary>
        public PurchaseNominalTransfer(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Strings start blank rather than null because TransferredEnum and TransferredDisplayText
        /// call Trim on Transferred, which would throw on null. Decimals stay 0,
        /// ForeignCurrencyMultiply stays false, and the nullable dates stay null. RecordId is not
        /// touched here.
        /// </summary>
        public void SetDefaultValues()
        {
            NominalAccountCode = "";
            CostCentreCode = "";
            Type = "";
            Reference = "";
            Comment = "";
            Transferred = "";
            CurrencyCode = "";
            SourceCompany = "";
            UniqueId = "";
            ItemDescription = "";
            NominalProjectCode = "";
            NominalDepartmentCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// Copies codes back only from lookups whose flag is set and whose object is non-null.
        /// Assigning null to a relationship therefore leaves the existing codes alone. Example: if
        /// IntendedNominalAccount is set to an account with code X and cost centre Y, and
        /// NominalAccountCode is later set to Z, the row is saved with X and Y, because this step
        /// overwrites the direct edit.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (__FetchedIntendedNominalAccount && __IntendedNominalAccount != null)
            {
                NominalAccountCode = __IntendedNominalAccount.NominalAccountCode;
                CostCentreCode = __IntendedNominalAccount.CostCentreCode;
            }

            if (__FetchedNominalDepartment && __NominalDepartment != null)
            {
                NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
            }

            if (__FetchedNominalProject && __NominalProject != null)
            {
                NominalProjectCode = __NominalProject.NominalProjectCode;
            }
        }

        /// <summary>
        /// Overwrites any existing RecordId. A copied record should get its own id before saving.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied yet; the returned request only collects the field filters until Into
        /// or AsPurchaseNominalTransfer is called.
        /// </summary>
        public PurchaseNominalTransferCopyRecordRequest CopyRecord()
        {
            return new PurchaseNominalTransferCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source entity and two filter lists. A field is copied when it is not excluded
        /// and either the include list is empty or the field is in it, so an exclusion always beats
        /// an inclusion.
        /// </summary>
        public class PurchaseNominalTransferCopyRecordRequest
        {
            PurchaseNominalTransfer ParentEntity { get; set; }
            PurchaseNominalTransfer TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field in Fields is eligible.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchaseNominalTransferCopyRecordRequest(PurchaseNominalTransfer entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list instead of adding to it, so a second call discards the
            /// fields from the first. The required first parameter guarantees at least one field.
            /// Order does not matter because Into only checks membership.
            /// </summary>
            public PurchaseNominalTransferCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way as WithFields. Example: WithFields(Value,
            /// Date).ExceptFields(Date) copies only Value.
            /// </summary>
            public PurchaseNominalTransferCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the column properties of the source, not its cached relationships. If the
            /// source has an assigned relationship that has not yet been through PreSave, the copy
            /// gets the older codes. RecordId and the creation and modified dates are not copied.
            /// The target keeps its own relationship caches, so if any were fetched or set, the
            /// target's PreSave will overwrite the copied codes.
            /// </summary>
            public void Into(PurchaseNominalTransfer template)
            {
                if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment))) template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeRate))) template.ExchangeRate = ParentEntity.ExchangeRate;
                if (!ExcludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces))) template.ForeignCurrencyDecimalPlaces = ParentEntity.ForeignCurrencyDecimalPlaces;
                if (!ExcludedFields.Contains(Fields.ForeignCurrencyMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyMultiply))) template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;
                if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue))) template.ForeignValue = ParentEntity.ForeignValue;
                if (!ExcludedFields.Contains(Fields.ItemDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemDescription))) template.ItemDescription = ParentEntity.ItemDescription;
                if (!ExcludedFields.Contains(Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalNumber))) template.JournalNumber = ParentEntity.JournalNumber;
                if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.NominalLedgerPostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerPostingDate))) template.NominalLedgerPostingDate = ParentEntity.NominalLedgerPostingDate;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.SourceCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SourceCompany))) template.SourceCompany = ParentEntity.SourceCompany;
                if (!ExcludedFields.Contains(Fields.Transferred) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Transferred))) template.Transferred = ParentEntity.Transferred;
                if (!ExcludedFields.Contains(Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) template.Type = ParentEntity.Type;
                if (!ExcludedFields.Contains(Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueId))) template.UniqueId = ParentEntity.UniqueId;
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
            }

            /// <summary>
            /// Builds the target record and fills it with Into. With a context, the record comes
            /// from the context's factory, called with false and true. Without one, the
            /// parameterless constructor leaves every string null and both record dates at
            /// DateTime's default, unless Into fills them. In that case, excluding Transferred
            /// leaves it null, and TransferredEnum would then throw.
            /// </summary>
            public PurchaseNominalTransfer AsPurchaseNominalTransfer()
            {
                PurchaseNominalTransfer newRecord;

                // ParentContext must be a CompanyDatabase here, or the cast throws
                // InvalidCastException.
                if (ParentEntity.ParentContext != null) newRecord = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseNominalTransfer(false, true);
                else newRecord = new PurchaseNominalTransfer();

                Into(newRecord);

                return newRecord;
            }
        }

        /// <summary>
        /// One member for each column that Into can copy. A new copyable column needs both a member
        /// here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            Comment,
            CostCentreCode,
            CurrencyCode,
            Date,
            ExchangeRate,
            ForeignCurrencyDecimalPlaces,
            ForeignCurrencyMultiply,
            ForeignValue,
            ItemDescription,
            JournalNumber,
            NominalAccountCode,
            NominalDepartmentCode,
            NominalLedgerPostingDate,
            NominalProjectCode,
            RecordStatus,
            Reference,
            SourceCompany,
            Transferred,
            Type,
            UniqueId,
            Value,
        }

        #region Database Fields

        /// <summary>
        /// Each mapped property has an unmapped twin named after the raw column. Its Obsolete
        /// attribute is marked as an error, so any use of the raw name fails to compile and points
        /// to the mapped property.
        /// </summary>
        [Column("px_nacnt")]
        [Display(Name = "Account")]
        public virtual string NominalAccountCode { get; set; }

        [NotMapped, Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual string _px_nacnt { get; set; }

        [Column("px_ncntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }

        [NotMapped, Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _px_ncntr { get; set; }

        [Column("px_type")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }

        [NotMapped, Obsolete("Use property 'Type' instead.", true)]
        public virtual string _px_type { get; set; }

        [Column("px_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

        [NotMapped, Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _px_date { get; set; }

        /// <summary>
        /// The Range bounds are checked only by data-annotation validation; the setter accepts any
        /// decimal.
        /// </summary>
        [Column("px_value")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }

        [NotMapped, Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _px_value { get; set; }

        [Column("px_tref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [NotMapped, Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _px_tref { get; set; }

        [Column("px_comment")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }

        [NotMapped, Obsolete("Use property 'Comment' instead.", true)]
        public virtual string _px_comment { get; set; }

        [Column("px_done")]
        [Display(Name = "Transferred")]
        public virtual string Transferred { get; set; }

        [NotMapped, Obsolete("Use property 'Transferred' instead.", true)]
        public virtual string _px_done { get; set; }

        [Column("px_fcurr")]
        [Display(Name = "Currency")]
        public virtual string CurrencyCode { get; set; }

        [NotMapped, Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _px_fcurr { get; set; }

        [Column("px_fvalue")]
        [Display(Name = "Foreign Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue { get; set; }

        [NotMapped, Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _px_fvalue { get; set; }

        /// <summary>
        /// The exchange rate has narrower validation bounds than Value and ForeignValue.
        /// </summary>
        [Column("px_fcrate")]
        [Display(Name = "Exchange Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExchangeRate { get; set; }

        [NotMapped, Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual decimal _px_fcrate { get; set; }

        /// <summary>
        /// The bool column is copied as-is by Into and gets no default in SetDefaultValues, so it
        /// starts false.
        /// </summary>
        [Column("px_fcmult")]
        [Display(Name = "FC.Multiply")]
        public virtual bool ForeignCurrencyMultiply { get; set; }

        [NotMapped, Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
        public virtual bool _px_fcmult { get; set; }

        /// <summary>
        /// Validation limits the foreign currency decimal places to 0 through 9, although the
        /// property type is decimal.
        /// </summary>
        [Column("px_fcdec")]
        [Display(Name = "FC.Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyDecimalPlaces { get; set; }

        [NotMapped, Obsolete("Use property 'ForeignCurrencyDecimalPlaces' instead.", true)]
        public virtual decimal _px_fcdec { get; set; }

        [Column("px_srcco")]
        [Display(Name = "Source Company")]
        public virtual string SourceCompany { get; set; }

        [NotMapped, Obsolete("Use property 'SourceCompany' instead.", true)]
        public virtual string _px_srcco { get; set; }

        [Column("px_unique")]
        [Display(Name = "Unique ID")]
        public virtual string UniqueId { get; set; }

        [NotMapped, Obsolete("Use property 'UniqueId' instead.", true)]
        public virtual string _px_unique { get; set; }

        [Column("px_cdesc")]
        [Display(Name = "Item description")]
        public virtual string ItemDescription { get; set; }

        [NotMapped, Obsolete("Use property 'ItemDescription' instead.", true)]
        public virtual string _px_cdesc { get; set; }

        [Column("px_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode { get; set; }

        [NotMapped, Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _px_project { get; set; }

        [Column("px_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode { get; set; }

        [NotMapped, Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _px_job { get; set; }

        /// <summary>
        /// The journal number is stored as a decimal and validated between -9999999 and 99999999.
        /// </summary>
        [Column("px_jrnl")]
        [Display(Name = "Journal Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalNumber { get; set; }

        [NotMapped, Obsolete("Use property 'JournalNumber' instead.", true)]
        public virtual decimal _px_jrnl { get; set; }

        [Column("px_nlpdate")]
        [Display(Name = "NL Posting Date")]
        public virtual DateTime? NominalLedgerPostingDate { get; set; }

        [NotMapped, Obsolete("Use property 'NominalLedgerPostingDate' instead.", true)]
        public virtual DateTime? _px_nlpdate { get; set; }

        /// <summary>
        /// Non-nullable and required. SetDefaultValues fills it, but the parameterless constructor
        /// leaves it at DateTime's default value.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw status code. Use RecordStatusType for its meaning: 1 is active, 2 deleted, 3
        /// transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Relationships

        /// <summary>
        /// Unmapped, so it is never loaded by the mapping. It is resolved on demand from
        /// NominalAccountCode and CostCentreCode together.
        /// </summary>
        [NotMapped]
        [Display(Name = "Intended Nominal Account")]
        public virtual NominalAccount IntendedNominalAccount {
            get
            {
                // Queries only when nothing has been fetched or set, a context exists, its
                // PurchaseToNominalCompany is present and the cache is empty. If
                // PurchaseToNominalCompany is null, the flag stays false and a later read tries
                // again. Once fetched, later changes to the code columns do not refresh the cache.
                if (!__FetchedIntendedNominalAccount && (object)ParentContext != null && (object)((CompanyDatabase)ParentContext).PurchaseToNominalCompany != null && __IntendedNominalAccount == null)
                {
                    var parentContext = (CompanyDatabase)ParentContext;

                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // Both code and cost centre must match. FirstOrDefault yields null when
                    // nothing matches, and that null is cached because the flag is set next.
                    __IntendedNominalAccount = parentContext.PurchaseToNominalCompany.NominalAccounts.Where(p => p.NominalAccountCode == NominalAccountCode && p.CostCentreCode == CostCentreCode).FirstOrDefault();
                    __FetchedIntendedNominalAccount = true;
                }

                return __IntendedNominalAccount;
            }
            // Because this property is unmapped, the change tracker cannot see the assignment.
            // Moving an Unchanged entry to Modified makes the row count as changed. The code
            // columns themselves only change later, in PreSave.
            set
            {
                if ((object)ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }

                __FetchedIntendedNominalAccount = true;
                __IntendedNominalAccount = value;
            }
        }

        [NotMapped]
        [Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment {
            get
            {
                // Same lazy conditions as the nominal account lookup, but the match is on the
                // department code alone.
                if (!__FetchedNominalDepartment && (object)ParentContext != null && (object)((CompanyDatabase)ParentContext).PurchaseToNominalCompany != null && __NominalDepartment == null)
                {
                    var parentContext = (CompanyDatabase)ParentContext;

                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    __NominalDepartment = parentContext.PurchaseToNominalCompany.NominalDepartments.Where(p => p.NominalDepartmentCode == NominalDepartmentCode).FirstOrDefault();
                    __FetchedNominalDepartment = true;
                }

                return __NominalDepartment;
            }
            // Marks the entity modified and sets the flag, so PreSave copies the department code
            // back when a non-null department was assigned.
            set
            {
                if ((object)ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }

                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        [NotMapped]
        [Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject {
            get
            {
                // Same lazy conditions as the other lookups, but the match is on the project code
                // alone.
                if (!__FetchedNominalProject && (object)ParentContext != null && (object)((CompanyDatabase)ParentContext).PurchaseToNominalCompany != null && __NominalProject == null)
                {
                    var parentContext = (CompanyDatabase)ParentContext;

                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    __NominalProject = parentContext.PurchaseToNominalCompany.NominalProjects.Where(p => p.NominalProjectCode == NominalProjectCode).FirstOrDefault();
                    __FetchedNominalProject = true;
                }

                return __NominalProject;
            }
            // Marks the entity modified and sets the flag, so PreSave copies the project code back
            // when a non-null project was assigned.
            set
            {
                if ((object)ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }

                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }

        #endregion

        #region Calculated Fields

        /// <summary>
        /// The getter maps 1, 2 and 3, and any other value reads as UnknownType.
        /// </summary>
        [Computed, NotMapped]
        public RecordStatusTypes RecordStatusType {
            get
            {
                Int16 ACTIVE = 1;
                Int16 DELETED = 2;
                Int16 TRANSACTION = 3;

                if (RecordStatus == ACTIVE)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DELETED)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == TRANSACTION)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so a status of 3 cannot be set through this property.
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

        [Computed]
        [NotMapped]
        [Display(Name = "Type")]
        public PurchaseNominalTransferTypeEnums TypeEnum {
            // Compares the raw Type exactly, with no trimming or case folding, so "i" or "I "
            // reads as Unknown. Transferred, by contrast, is trimmed before matching.
            get
            {
                if (Type == "I")
                    return PurchaseNominalTransferTypeEnums.Invoice;
                else if (Type == "C")
                    return PurchaseNominalTransferTypeEnums.CreditNote;
                else if (Type == "A")
                    return PurchaseNominalTransferTypeEnums.Adjust;
                else if (Type == "D")
                    return PurchaseNominalTransferTypeEnums.Discount;
                else if (Type == "P")
                    return PurchaseNominalTransferTypeEnums.Payment;
                else if (Type == "F")
                    return PurchaseNominalTransferTypeEnums.Refund;
                else if (Type == "B")
                    return PurchaseNominalTransferTypeEnums.BroughtForward;
                else
                    return PurchaseNominalTransferTypeEnums.Unknown;
            }
            set
            {
                // Assigning Unknown matches no case and leaves Type unchanged. Each other member
                // writes its single letter, which the getter reads back to the same member.
                switch (value)
                {
                    case PurchaseNominalTransferTypeEnums.Invoice:
                        Type = "I";
                        break;
                    case PurchaseNominalTransferTypeEnums.CreditNote:
                        Type = "C";
                        break;
                    case PurchaseNominalTransferTypeEnums.Adjust:
                        Type = "A";
                        break;
                    case PurchaseNominalTransferTypeEnums.Discount:
                        Type = "D";
                        break;
                    case PurchaseNominalTransferTypeEnums.Payment:
                        Type = "P";
                        break;
                    case PurchaseNominalTransferTypeEnums.Refund:
                        Type = "F";
                        break;
                    case PurchaseNominalTransferTypeEnums.BroughtForward:
                        Type = "B";
                        break;
                }
            }
        }
        /// <summary>
        /// Read-only label using the same exact letter matching as TypeEnum. Any other value,
        /// including blank, gives an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText {
            get
            {
                if (Type == "I")
                    return "Invoice";
                else if (Type == "C")
                    return "Cr.Note";
                else if (Type == "A")
                    return "Adjust";
                else if (Type == "D")
                    return "Discount";
                else if (Type == "P")
                    return "Payment";
                else if (Type == "F")
                    return "Refund";
                else if (Type == "B")
                    return "Brought Forward";
                else
                    return "";
            }
        }

        [Computed]
        [NotMapped]
        [Display(Name = "Transferred")]
        public PurchaseNominalTransferTransferredEnums TransferredEnum {
            // Trims first, so "Y " reads as Yes. Blank maps to the lowercase member no, which
            // stays distinct from "N" and No even though both display as "No". A null Transferred
            // throws on Trim.
            get
            {
                if (Transferred.Trim() == "")
                    return PurchaseNominalTransferTransferredEnums.no;
                else if (Transferred.Trim() == "N")
                    return PurchaseNominalTransferTransferredEnums.No;
                else if (Transferred.Trim() == "Y")
                    return PurchaseNominalTransferTransferredEnums.Yes;
                else if (Transferred.Trim() == "A")
                    return PurchaseNominalTransferTransferredEnums.Advanced;
                else
                    return PurchaseNominalTransferTransferredEnums.Unknown;
            }
            set
            {
                // Assigning Unknown leaves Transferred unchanged. Assigning no writes a blank
                // string, matching SetDefaultValues.
                switch (value)
                {
                    case PurchaseNominalTransferTransferredEnums.no:
                        Transferred = "";
                        break;
                    case PurchaseNominalTransferTransferredEnums.No:
                        Transferred = "N";
                        break;
                    case PurchaseNominalTransferTransferredEnums.Yes:
                        Transferred = "Y";
                        break;
                    case PurchaseNominalTransferTransferredEnums.Advanced:
                        Transferred = "A";
                        break;
                }
            }
        }
        /// <summary>
        /// Blank and "N" both display "No", so this text cannot tell them apart; use
        /// TransferredEnum when the difference matters. Unrecognised values display as an empty
        /// string.
        /// </summary>
        [Computed]
        [Display(Name = "Transferred")]
        public virtual string TransferredDisplayText {
            get
            {
                if (Transferred.Trim() == "")
                    return "No";
                else if (Transferred.Trim() == "N")
                    return "No";
                else if (Transferred.Trim() == "Y")
                    return "Yes";
                else if (Transferred.Trim() == "A")
                    return "Advanced";
                else
                    return "";
            }
        }

        #endregion
    }
}
