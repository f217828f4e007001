/*
 * Maps one row of the cnoml table to an Entity Framework entity for a stock-to-nominal transfer,
 * and adds helpers for creating, copying and preparing such rows. A new instance can take a parent
 * CompanyDatabase, which is then used for the lookups of department, nominal account and project
 * in that database's StockToNominalCompany. Those lookups are cached in private fields, and
 * PreSave writes any fetched entity's codes back into the mapped columns before a save. CopyRecord
 * starts a fluent request that copies chosen fields into another instance or a fresh one.
 * Single-letter codes in StockType and Transferred are turned into enums and display text, both
 * ways.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    ///     Company Database Class: StockNominalTransfers
    /// </summary>
    [Table("cnoml")]
    public class StockNominalTransfer : CoreModelClass
    {
        /// <summary>
        /// Entity's Context Database table name
        /// </summary>
        public override string GetTableName() { return "cnoml"; }

        /// <summary>
        /// Static helper method. Retrieves Context Database table name
        /// </summary>
        public static string GetDatabaseTableName() { return "cnoml"; }

        /// <summary>
        /// Initialise properties to appropriate defaults.
        /// </summary>

        public StockNominalTransfer() { }
        /// <summary>
        /// Stores the context first, so the lazy lookups and AsStockNominalTransfer can reach the
        /// company database afterwards; either flag may be false to leave the instance bare, as the
        /// parameterless constructor does.
        /// </summary>
        public StockNominalTransfer(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            // Defaults are applied before the new id, so SetDefaultValues cannot overwrite
            // RecordId, which it never touches.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets every string column to an empty string rather than null, which TransferredEnum and
        /// TransferredDisplayText need because they call Trim on Transferred. Value and
        /// JournalNumber stay 0, and StockTranDate and NominalLedgerPostingDate stay null.
        /// </summary>
        public void SetDefaultValues()
        {
            NominalAccountCode = "";
            CostCentreCode = "";
            StockType = "";
            Reference = "";
            Comment = "";
            Transferred = "";
            SourceCompany = "";
            ItemDescription = "";
            UniqueId = "";
            TransactionId = "";
            NominalProjectCode = "";
            NominalDepartmentCode = "";
            MovementType = "";
            // Both timestamps come from the same base helper, and both carry OperaRequired, so an
            // instance built without defaults has to set them by hand.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// Prepare the entity prior to update/save operation
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Codes are only copied when the navigation was fetched or assigned and is not null,
            // so setting a navigation to null leaves the existing code in the column unchanged.
            if (__FetchedNominalDepartment && __NominalDepartment != null)
            {
                NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
            }

            // The account lookup matches on code and cost centre together, so both columns are
            // taken from the account to keep the pair consistent.
            if (__FetchedIntendedNominalAccount && __IntendedNominalAccount != null)
            {
                NominalAccountCode = __IntendedNominalAccount.NominalAccountCode;
                CostCentreCode = __IntendedNominalAccount.CostCentreCode;
            }

            if (__FetchedNominalProject && __NominalProject != null)
            {
                NominalProjectCode = __NominalProject.NominalProjectCode;
            }
        }
        /// <summary>
        /// Replaces any existing RecordId; calling it on a row that is already stored would give
        /// the entity a different key.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy chain, for example CopyRecord().ExceptFields(Fields.UniqueId).Into(other)
        /// or CopyRecord().WithFields(Fields.Value).AsStockNominalTransfer(); nothing is copied
        /// until Into or AsStockNominalTransfer runs.
        /// </summary>
        public StockNominalTransferCopyRecordRequest CopyRecord()
        {
            return new StockNominalTransferCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source entity plus include and exclude lists that are only read when Into
        /// runs, so the filters can be set in any order before that.
        /// </summary>
        public class StockNominalTransferCopyRecordRequest
        {
            private StockNominalTransfer ParentEntity { get; set; }
            private StockNominalTransfer TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field in Fields is a candidate; the exclude list
            /// is then applied on top.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public StockNominalTransferCopyRecordRequest(StockNominalTransfer entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Replaces any earlier include list instead of adding to it, so a second WithFields
            /// call discards the fields named in the first.
            /// </summary>
            public StockNominalTransferCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Like WithFields, this replaces the previous exclude list rather than extending it.
            /// </summary>
            public StockNominalTransferCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// A field is copied when it is not excluded and the include list is either empty or
            /// names it, so exclusion wins. With WithFields(Comment, Value) and
            /// ExceptFields(Value), only Comment is copied; with no filters, all eighteen fields
            /// are copied.
            /// </summary>
            public void Into(StockNominalTransfer template)
            {
                // RecordId, RecordCreationDate and RecordLastModifiedDate have no member in
                // Fields, so the target keeps its own id and timestamps whatever filters are set.
                if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment))) template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.ItemDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemDescription))) template.ItemDescription = ParentEntity.ItemDescription;
                if (!ExcludedFields.Contains(Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalNumber))) template.JournalNumber = ParentEntity.JournalNumber;
                if (!ExcludedFields.Contains(Fields.MovementType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MovementType))) template.MovementType = ParentEntity.MovementType;
                if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.NominalLedgerPostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerPostingDate))) template.NominalLedgerPostingDate = ParentEntity.NominalLedgerPostingDate;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.SourceCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SourceCompany))) template.SourceCompany = ParentEntity.SourceCompany;
                if (!ExcludedFields.Contains(Fields.StockTranDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockTranDate))) template.StockTranDate = ParentEntity.StockTranDate;
                if (!ExcludedFields.Contains(Fields.StockType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockType))) template.StockType = ParentEntity.StockType;
                if (!ExcludedFields.Contains(Fields.TransactionId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionId))) template.TransactionId = ParentEntity.TransactionId;
                if (!ExcludedFields.Contains(Fields.Transferred) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Transferred))) template.Transferred = ParentEntity.Transferred;
                if (!ExcludedFields.Contains(Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueId))) template.UniqueId = ParentEntity.UniqueId;
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
            }
            /// <summary>
            /// Builds the target and fills it through Into, so the same include and exclude rules
            /// apply as for an existing target.
            /// </summary>
            public StockNominalTransfer AsStockNominalTransfer()
            {
                // With a context, the target comes from the database's factory method; without
                // one, the parameterless constructor is used, so fields left out by the filters
                // stay null or zero and RecordId is not set.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockNominalTransfer(false, true) : new StockNominalTransfer();
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Lists the columns that the copy request can transfer; a column added to the entity is
        /// only copied once it has a member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            Comment,
            CostCentreCode,
            ItemDescription,
            JournalNumber,
            MovementType,
            NominalAccountCode,
            NominalDepartmentCode,
            NominalLedgerPostingDate,
            NominalProjectCode,
            RecordStatus,
            Reference,
            SourceCompany,
            StockTranDate,
            StockType,
            TransactionId,
            Transferred,
            UniqueId,
            Value
        }


        #region Entity Properties

        /// <summary>
        /// Each mapped property below is paired with an underscore alias named after its column;
        /// the alias is NotMapped, and its Obsolete attribute with error set to true makes any use
        /// of it fail to compile.
        /// </summary>
        [Column("cx_nacnt")]
        [Display(Name = "Account")]
        public virtual string NominalAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual string _cx_nacnt { get; set; }

        [Column("cx_ncntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _cx_ncntr { get; set; }

        [Column("cx_type")]
        [Display(Name = "Stock Type")]
        public virtual string StockType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockType' instead.", true)]
        public virtual string _cx_type { get; set; }

        /// <summary>
        /// Nullable, so a row without a stock transaction date reads back as null rather than a
        /// minimum date; SetDefaultValues leaves it null.
        /// </summary>
        [Column("cx_date")]
        [Display(Name = "Stock Tran. Date")]
        public virtual DateTime? StockTranDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockTranDate' instead.", true)]
        public virtual DateTime? _cx_date { get; set; }

        /// <summary>
        /// The Range attribute allows from -99999999999 to 999999999999 and is only checked when
        /// DataAnnotations validation runs, not on assignment.
        /// </summary>
        [Column("cx_value")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _cx_value { get; set; }

        [Column("cx_tref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _cx_tref { get; set; }

        [Column("cx_comment")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Comment' instead.", true)]
        public virtual string _cx_comment { get; set; }

        /// <summary>
        /// Holds "", "N" or "Y" as read by TransferredEnum; other text reads as Unknown.
        /// </summary>
        [Column("cx_done")]
        [Display(Name = "Transferred")]
        public virtual string Transferred { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Transferred' instead.", true)]
        public virtual string _cx_done { get; set; }

        [Column("cx_srcco")]
        [Display(Name = "Source Company")]
        public virtual string SourceCompany { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SourceCompany' instead.", true)]
        public virtual string _cx_srcco { get; set; }

        [Column("cx_cdesc")]
        [Display(Name = "Item Description")]
        public virtual string ItemDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ItemDescription' instead.", true)]
        public virtual string _cx_cdesc { get; set; }

        [Column("cx_unique")]
        [Display(Name = "Unique ID")]
        public virtual string UniqueId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UniqueId' instead.", true)]
        public virtual string _cx_unique { get; set; }

        /// <summary>
        /// Validation accepts -9999999 to 99999999; copies carry the number across unchanged unless
        /// Fields.JournalNumber is filtered out.
        /// </summary>
        [Column("cx_jrnl")]
        [Display(Name = "Journal Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JournalNumber' instead.", true)]
        public virtual decimal _cx_jrnl { get; set; }

        [Column("cx_tranid")]
        [Display(Name = "Transaction ID")]
        public virtual string TransactionId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransactionId' instead.", true)]
        public virtual string _cx_tranid { get; set; }

        [Column("cx_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _cx_project { get; set; }

        [Column("cx_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _cx_job { get; set; }

        [Column("cx_mtype")]
        [Display(Name = "Movement Type")]
        public virtual string MovementType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MovementType' instead.", true)]
        public virtual string _cx_mtype { get; set; }

        [Column("cx_nlpdate")]
        [Display(Name = "NL Posting Date")]
        public virtual DateTime? NominalLedgerPostingDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalLedgerPostingDate' instead.", true)]
        public virtual DateTime? _cx_nlpdate { get; set; }

        /// <summary>
        /// Non-nullable, so an instance built with the parameterless constructor holds DateTime's
        /// default value until set.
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
        /// Stored as a short; RecordStatusType gives it a typed view where 1 is Active, 2 Deleted
        /// and 3 Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Not mapped, so it exists only in memory and is derived each time from RecordStatus.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var recordStatusActive = (short)1;
                var recordStatusDeleted = (short)2;
                var recordStatusTransaction = (short)3;

                if (RecordStatus == recordStatusActive) return RecordStatusTypes.Active;
                if (RecordStatus == recordStatusDeleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == recordStatusTransaction) return RecordStatusTypes.Transaction;
                // Any value other than 1, 2 or 3, including 0 on an instance with no defaults,
                // reads as UnknownType.
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value; any other value leaves RecordStatus as it
            // was.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = (short)2; break;
                }
            }
        }


        /// <summary>
        /// The cached department plus a flag that records whether a lookup or an assignment has
        /// happened, so a null result is not queried again.
        /// </summary>
        private NominalDepartment __NominalDepartment = null;
        private bool __FetchedNominalDepartment = false;
        [NotMapped]
        [Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get
            {
                // The query only runs when there is a context and it has a StockToNominalCompany;
                // without them the getter returns null and the flag stays false, so a later read
                // can still fetch.
                if (!__FetchedNominalDepartment && ParentContext != null && ((CompanyDatabase)ParentContext).StockToNominalCompany != null && __NominalDepartment == null)
                {
                    var db = (CompanyDatabase)ParentContext;
                    if (db == null)
                        throw new Exception("Unable to obtain parent context");

                    // Looks the department up in the StockToNominalCompany database by the current
                    // NominalDepartmentCode; changing the code after a fetch does not refresh the
                    // cached object.
                    __NominalDepartment = db.StockToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == NominalDepartmentCode);
                    // The flag is set even when no row matched, so an unknown code yields null on
                    // later reads without another query.
                    __FetchedNominalDepartment = true;
                }

                return __NominalDepartment;
            }
            set
            {
                // The navigation is NotMapped, so change tracking cannot see this assignment;
                // moving an Unchanged entry to Modified makes the next save include the row and
                // its PreSave.
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }

                // Marking the value as fetched is what lets PreSave copy its code, and it stops
                // the getter from replacing the assigned value with a lookup.
                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        /// <summary>
        /// Cache and fetch flag for the nominal account, used in the same way as the department
        /// pair above.
        /// </summary>
        private NominalAccount __IntendedNominalAccount = null;
        private bool __FetchedIntendedNominalAccount = false;
        [NotMapped]
        [Display(Name = "Intended Nominal Account")]
        public virtual NominalAccount IntendedNominalAccount
        {
            get
            {
                if (!__FetchedIntendedNominalAccount && ParentContext != null && ((CompanyDatabase)ParentContext).StockToNominalCompany != null && __IntendedNominalAccount == null)
                {
                    var db = (CompanyDatabase)ParentContext;
                    if (db == null)
                        throw new Exception("Unable to obtain parent context");

                    // Matches on both NominalAccountCode and CostCentreCode, so a row with code
                    // "X" and an empty cost centre only finds an account whose cost centre is also
                    // empty.
                    __IntendedNominalAccount = db.StockToNominalCompany.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == NominalAccountCode && p.CostCentreCode == CostCentreCode);
                    __FetchedIntendedNominalAccount = true;
                }

                return __IntendedNominalAccount;
            }
            set
            {
                // Same reason as the department setter: without this an Unchanged row would not be
                // saved after only the account changed.
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }

                __FetchedIntendedNominalAccount = true;
                __IntendedNominalAccount = value;
            }
        }

        /// <summary>
        /// Cache and fetch flag for the nominal project; PreSave reads both.
        /// </summary>
        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;
        [NotMapped]
        [Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get
            {
                if (!__FetchedNominalProject && ParentContext != null && ((CompanyDatabase)ParentContext).StockToNominalCompany != null && __NominalProject == null)
                {
                    var db = (CompanyDatabase)ParentContext;
                    if (db == null)
                        throw new Exception("Unable to obtain parent context");

                    // Looks the project up by NominalProjectCode only, in the
                    // StockToNominalCompany database rather than in this entity's own context.
                    __NominalProject = db.StockToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == NominalProjectCode);
                    __FetchedNominalProject = true;
                }

                return __NominalProject;
            }
            set
            {
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }

                // Assigning null still sets the flag, so the getter returns null afterwards and
                // PreSave leaves NominalProjectCode as it was.
                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }

        #endregion

        #region Enums

        /// <summary>
        /// The comparison is exact and case-sensitive with no trimming, so "a" or "A " reads as
        /// Unknown.
        /// </summary>
        [NotMapped]
        [Display(Name = "Stock Type")]
        [DelegateDecompiler.Computed]
        public StockStkNominalTransferStockTypeEnums StockTypeEnum
        {
            get
            {
                if (StockType == "A") return StockStkNominalTransferStockTypeEnums.Allocation;
                if (StockType == "D") return StockStkNominalTransferStockTypeEnums.Deallocation;
                if (StockType == "I") return StockStkNominalTransferStockTypeEnums.Issue;
                if (StockType == "J") return StockStkNominalTransferStockTypeEnums.Adjustment;
                if (StockType == "N") return StockStkNominalTransferStockTypeEnums.NegativeStock;
                if (StockType == "O") return StockStkNominalTransferStockTypeEnums.Order;
                if (StockType == "R") return StockStkNominalTransferStockTypeEnums.Receipt;
                if (StockType == "T") return StockStkNominalTransferStockTypeEnums.ReturnToStock;
                if (StockType == "V") return StockStkNominalTransferStockTypeEnums.ReturnToVendor;
                if (StockType == "W") return StockStkNominalTransferStockTypeEnums.Waste;
                if (StockType == "X") return StockStkNominalTransferStockTypeEnums.Transfer;
                return StockStkNominalTransferStockTypeEnums.Unknown;
            }
            set
            {
                // Unknown matches no case, so assigning it leaves StockType unchanged rather than
                // clearing it.
                switch (value)
                {
                    case StockStkNominalTransferStockTypeEnums.Allocation: StockType = "A"; break;
                    case StockStkNominalTransferStockTypeEnums.Deallocation: StockType = "D"; break;
                    case StockStkNominalTransferStockTypeEnums.Issue: StockType = "I"; break;
                    case StockStkNominalTransferStockTypeEnums.Adjustment: StockType = "J"; break;
                    case StockStkNominalTransferStockTypeEnums.NegativeStock: StockType = "N"; break;
                    case StockStkNominalTransferStockTypeEnums.Order: StockType = "O"; break;
                    case StockStkNominalTransferStockTypeEnums.Receipt: StockType = "R"; break;
                    case StockStkNominalTransferStockTypeEnums.ReturnToStock: StockType = "T"; break;
                    case StockStkNominalTransferStockTypeEnums.ReturnToVendor: StockType = "V"; break;
                    case StockStkNominalTransferStockTypeEnums.Waste: StockType = "W"; break;
                    case StockStkNominalTransferStockTypeEnums.Transfer: StockType = "X"; break;
                }
            }
        }
        /// <summary>
        /// Uses the same letters as StockTypeEnum but returns an empty string for anything it does
        /// not know, such as the empty default.
        /// </summary>
        [Display(Name = "Stock Type")]
        [DelegateDecompiler.Computed]
        public virtual string StockTypeDisplayText
        {
            get
            {
                if (StockType == "A") return "Allocation";
                if (StockType == "D") return "Deallocation";
                if (StockType == "I") return "Issue";
                if (StockType == "J") return "Adjustment";
                if (StockType == "N") return "Negative stock";
                if (StockType == "O") return "Order";
                if (StockType == "R") return "Receipt";
                if (StockType == "T") return "Return to stock";
                if (StockType == "V") return "Return to vendor";
                if (StockType == "W") return "Waste";
                if (StockType == "X") return "Transfer";
                return "";
            }
        }

        /// <summary>
        /// Transferred must not be null here, because Trim is called on it; SetDefaultValues
        /// ensures this with an empty string, while the parameterless constructor does not.
        /// </summary>
        [NotMapped]
        [Display(Name = "Transferred")]
        [DelegateDecompiler.Computed]
        public StockStkNominalTransferTransferredEnums TransferredEnum
        {
            get
            {
                // Blank and "N" are separate enum values (no and No), so a round trip keeps
                // whichever form was stored.
                if (Transferred.Trim() == "") return StockStkNominalTransferTransferredEnums.no;
                if (Transferred.Trim() == "N") return StockStkNominalTransferTransferredEnums.No;
                if (Transferred.Trim() == "Y") return StockStkNominalTransferTransferredEnums.Yes;
                return StockStkNominalTransferTransferredEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case StockStkNominalTransferTransferredEnums.no: Transferred = ""; break;
                    case StockStkNominalTransferTransferredEnums.No: Transferred = "N"; break;
                    case StockStkNominalTransferTransferredEnums.Yes: Transferred = "Y"; break;
                }
            }
        }
        /// <summary>
        /// Blank and "N" both display as "No", so the text cannot tell apart the two stored forms
        /// that TransferredEnum keeps separate.
        /// </summary>
        [Display(Name = "Transferred")]
        [DelegateDecompiler.Computed]
        public virtual string TransferredDisplayText
        {
            get
            {
                if (Transferred.Trim() == "") return "No";
                if (Transferred.Trim() == "N") return "No";
                if (Transferred.Trim() == "Y") return "Yes";
                return "";
            }
        }

        #endregion
    }
}
