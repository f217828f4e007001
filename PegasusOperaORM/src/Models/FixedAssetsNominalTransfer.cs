/*
 * Maps rows of the fixed-assets-to-nominal transfer table "fnoml" onto an entity with readable
 * property names, each paired with a compile-time-blocked alias named after the raw column. A
 * parent context set at construction drives optional default values and a new record id. It also
 * drives a lazy, cached lookup of the matching nominal account in the context's
 * FixedAssetsToNominalCompany. When that account is fetched or assigned and is not null, PreSave
 * writes its codes back into NominalAccountCode and CostCentreCode. A nested builder copies a
 * chosen subset of fields into another instance, and computed properties turn the RecordStatus and
 * Transferred codes into enums and display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.Entity.Core.Objects;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The same table name appears in this attribute and in both methods below, so keep all three
    /// in step when editing.
    /// </summary>
    [Table("fnoml")]
    public class FixedAssetsNominalTransfer : CoreModelClass
    {
        public override string GetTableName() { return "fnoml"; }


        /// <summary>
        /// Static counterpart of GetTableName, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "fnoml";
        }



        /// <summary>
        /// Leaves every field at its type default, so the string properties stay null until set.
        /// TransferredEnum and TransferredDisplayText call Trim on Transferred, so set it before
        /// reading either.
        /// </summary>
        public FixedAssetsNominalTransfer() { }

        /// <summary>
        /// The context is stored before the helpers run, and it is the one IntendedNominalAccount
        /// and AsFixedAssetsNominalTransfer later cast to CompanyDatabase.
        /// </summary>
        public FixedAssetsNominalTransfer(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Strings become empty rather than null, so the Trim-based Transferred properties work and
        /// TransferredEnum reads Current. Dates, Value, JournalNumber and BalanceSheetAccnt keep
        /// their type defaults.
        /// </summary>
        public void SetDefaultValues()
        {
            NominalAccountCode = "";
            CostCentreCode = "";
            Reference = "";
            Comments = "";
            Transferred = "";
            this.NominalProject = "";
            this.NominalDepartment = "";
            UniqueId = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;
        }


        /// <summary>
        /// Cache for IntendedNominalAccount. The flag below tells "never looked up" apart from
        /// "looked up or assigned as null", so an empty result is not queried again.
        /// </summary>
        private NominalAccount __IntendedNominalAccount = null;
        private bool __FetchedIntendedNominalAccount = false;

        /// <summary>
        /// Copies both codes only when the account was fetched or assigned and is not null. A
        /// lookup that found nothing, or an assigned null, leaves the stored codes untouched. For
        /// example, assigning an account with code X and cost centre Y writes X and Y into fx_nacnt
        /// and fx_ncntr here.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (__FetchedIntendedNominalAccount && __IntendedNominalAccount != null)
            {
                this.NominalAccountCode = this.__IntendedNominalAccount.NominalAccountCode;
                this.CostCentreCode = this.__IntendedNominalAccount.CostCentreCode;
            }
        }

        /// <summary>
        /// Replaces RecordId with a fresh NewId value. The constructor calls this when
        /// setRecordNewId is true.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a builder without copying anything; fields move only when Into or
        /// AsFixedAssetsNominalTransfer is called on it.
        /// </summary>
        public FixedAssetsNominalTransferCopyRecordRequest CopyRecord()
        {
            return new FixedAssetsNominalTransferCopyRecordRequest(this);
        }

        /// <summary>
        /// Names the fields the copy builder can move. RecordId, RecordCreationDate and
        /// RecordLastModifiedDate are absent, so a copy never carries them. A new member needs a
        /// matching check in Into to have any effect.
        /// </summary>
        public enum Fields
        {
            BalanceSheetAccnt,
            Comments,
            CostCentreCode,
            Date,
            JournalNumber,
            NominalAccountCode,
            NominalDepartment,
            NominalLedgerPostingDate,
            NominalProject,
            RecordStatus,
            Reference,
            Transferred,
            UniqueId,
            Value,
        }

        public class FixedAssetsNominalTransferCopyRecordRequest
        {
            private FixedAssetsNominalTransfer ParentEntity { get; set; }
            private FixedAssetsNominalTransfer TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty inclusion list means every field is eligible; exclusions are always applied
            /// on top.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public FixedAssetsNominalTransferCopyRecordRequest(FixedAssetsNominalTransfer entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list rather than adding to it, so only the last call
            /// counts. The required first argument guarantees a non-empty list, which switches off
            /// the copy-everything default.
            /// </summary>
            public FixedAssetsNominalTransferCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Also replaces the previous list. Exclusions override inclusions, so a field named in
            /// both is not copied.
            /// </summary>
            public FixedAssetsNominalTransferCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each field is copied when it is not excluded and either no inclusion list exists or
            /// the field is on it. For example, WithFields(Value, Date).ExceptFields(Date) copies
            /// only Value. Plain property writes are used, so the target's cached intended account
            /// is not touched.
            /// </summary>
            public void Into(FixedAssetsNominalTransfer template)
            {
                if (!ExcludedFields.Contains(Fields.BalanceSheetAccnt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceSheetAccnt)))
                    template.BalanceSheetAccnt = ParentEntity.BalanceSheetAccnt;
                if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments)))
                    template.Comments = ParentEntity.Comments;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
                    template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalNumber)))
                    template.JournalNumber = ParentEntity.JournalNumber;
                if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode)))
                    template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if (!ExcludedFields.Contains(Fields.NominalDepartment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartment)))
                    template.NominalDepartment = ParentEntity.NominalDepartment;
                if (!ExcludedFields.Contains(Fields.NominalLedgerPostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerPostingDate)))
                    template.NominalLedgerPostingDate = ParentEntity.NominalLedgerPostingDate;
                if (!ExcludedFields.Contains(Fields.NominalProject) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProject)))
                    template.NominalProject = ParentEntity.NominalProject;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
                    template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.Transferred) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Transferred)))
                    template.Transferred = ParentEntity.Transferred;
                if (!ExcludedFields.Contains(Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueId)))
                    template.UniqueId = ParentEntity.UniqueId;
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value)))
                    template.Value = ParentEntity.Value;
            }

            /// <summary>
            /// With a parent context, the new entity comes from the context's
            /// GetNewFixedAssetsNominalTransfer(false, true). Without one, the parameterless
            /// constructor is used, so fields left out of the copy stay null or zero, and the
            /// result has no context.
            /// </summary>
            public FixedAssetsNominalTransfer AsFixedAssetsNominalTransfer()
            {
                FixedAssetsNominalTransfer ReturnEntity;
                if (ParentEntity.ParentContext != null)
                    ReturnEntity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewFixedAssetsNominalTransfer(false, true);
                else
                    ReturnEntity = new FixedAssetsNominalTransfer();

                Into(ReturnEntity);
                return ReturnEntity;
            }
        }
        #region Properties


        [Column("fx_nacnt")]
        [Display(Name = "Account")]
        public virtual string NominalAccountCode { get; set; }
        /// <summary>
        /// Every alias like this one is NotMapped and marked Obsolete with error set to true, so
        /// any use of the raw column name fails to compile and callers must use the mapped property
        /// above it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual string _fx_nacnt { get; set; }


        [Column("fx_ncntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _fx_ncntr { get; set; }


        [Column("fx_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _fx_date { get; set; }


        /// <summary>
        /// Validation rejects values outside -999999999999 to 9999999999999.
        /// </summary>
        [Column("fx_value")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _fx_value { get; set; }


        [Column("fx_tref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _fx_tref { get; set; }


        [Column("fx_comment")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _fx_comment { get; set; }


        [Column("fx_done")]
        [Display(Name = "Transferred")]
        public virtual string Transferred { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Transferred' instead.", true)]
        public virtual string _fx_done { get; set; }


        [Column("fx_bsacc")]
        [Display(Name = "Balance Sheet Accnt")]
        public virtual bool BalanceSheetAccnt { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BalanceSheetAccnt' instead.", true)]
        public virtual bool _fx_bsacc { get; set; }


        [Column("fx_nlpdate")]
        [Display(Name = "NL Posting Date")]
        public virtual DateTime? NominalLedgerPostingDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerPostingDate' instead.", true)]
        public virtual DateTime? _fx_nlpdate { get; set; }


        [Column("fx_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProject { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalProject' instead.", true)]
        public virtual string _fx_project { get; set; }


        [Column("fx_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalDepartment' instead.", true)]
        public virtual string _fx_job { get; set; }


        /// <summary>
        /// Validated as required text through OperaRequired.
        /// </summary>
        [Column("fx_unique")]
        [Display(Name = "Unique ID")]
        [OperaRequired(ErrorMessage = "Unique ID must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string UniqueId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UniqueId' instead.", true)]
        public virtual string _fx_unique { get; set; }


        /// <summary>
        /// Validation rejects journal numbers outside -9999999 to 99999999.
        /// </summary>
        [Column("fx_jrnl")]
        [Display(Name = "Journal Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'JournalNumber' instead.", true)]
        public virtual decimal _fx_jrnl { get; set; }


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


        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }




        /// <summary>
        /// Not mapped to a column; it reaches the database only through PreSave copying its codes.
        /// </summary>
        [NotMapped]
        [Display(Name = "Intended Nominal Account")]
        public virtual NominalAccount IntendedNominalAccount
        {
            get
            {
                // The lookup runs at most once, and only when a context and its
                // FixedAssetsToNominalCompany both exist. Without them it returns null and leaves
                // the flag unset, so a later read can still query. It matches on the codes current
                // at first read; changing NominalAccountCode afterwards does not refresh the
                // cached account.
                if (!__FetchedIntendedNominalAccount && ParentContext != null && ((CompanyDatabase)ParentContext).FixedAssetsToNominalCompany != null && __IntendedNominalAccount == null)
                {
                    var db = (CompanyDatabase)ParentContext;
                    if (db == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Takes the first account whose code and cost centre both equal this row's; if
                    // none match, the cache stays null and the flag still marks it as fetched.
                    __IntendedNominalAccount = (db.FixedAssetsToNominalCompany.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == NominalAccountCode && p.CostCentreCode == CostCentreCode));
                    __FetchedIntendedNominalAccount = true;
                }
                return __IntendedNominalAccount;
            }
            set
            {
                // Assigning only this unmapped property changes no tracked column, so an Unchanged
                // entry is marked Modified to include the row in the next save. Rows in other
                // states keep theirs.
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }
                // Setting the flag even for a null value stops the getter from querying later, and
                // PreSave then leaves the codes as they are.
                __FetchedIntendedNominalAccount = true;
                __IntendedNominalAccount = value;
            }
        }




        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short RECORD_ACTIVE = 1;
                short RECORD_DELETED = 2;
                short RECORD_TRANSACTION = 3;

                // Codes 1, 2 and 3 map to Active, Deleted and Transaction; any other value, such
                // as 0 on an instance built without defaults, reads as UnknownType.
                if (RecordStatus == RECORD_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == RECORD_DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == RECORD_TRANSACTION) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
                // RecordStatus unchanged.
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
        [Display(Name = "Transferred")]
        public FixedAssetsNominalTransferTransferredEnums TransferredEnum
        {
            get
            {
                // The code is trimmed before comparing, so "Y " reads as Done. The comparison is
                // case-sensitive, so "y" reads as Unknown.
                if (Transferred.Trim() == "") return FixedAssetsNominalTransferTransferredEnums.Current;
                else if (Transferred.Trim() == "A") return FixedAssetsNominalTransferTransferredEnums.Advanced;
                else if (Transferred.Trim() == "Y") return FixedAssetsNominalTransferTransferredEnums.Done;
                else return FixedAssetsNominalTransferTransferredEnums.Unknown;
            }
            set
            {
                // Assigning Unknown matches no case and leaves Transferred unchanged.
                switch (value)
                {
                    case FixedAssetsNominalTransferTransferredEnums.Current:
                        Transferred = "";
                        break;

                    case FixedAssetsNominalTransferTransferredEnums.Advanced:
                        Transferred = "A";
                        break;

                    case FixedAssetsNominalTransferTransferredEnums.Done:
                        Transferred = "Y";
                        break;
                }
            }
        }


        [Computed]
        [Display(Name = "Transferred")]
        public virtual string TransferredDisplayText
        {
            get
            {
                // Uses the same trimmed codes as TransferredEnum; an unrecognised code yields an
                // empty string rather than a label.
                if (Transferred.Trim() == "") return "Current";
                else if (Transferred.Trim() == "A") return "Advanced";
                else if (Transferred.Trim() == "Y") return "Done";
                else return "";
            }
        }
        #endregion
    }
}
