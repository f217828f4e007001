/*
 * Maps a row of the pdealloch table in the company database to an entity, and lets callers build
 * copies of that row. The constructor that takes a CompanyDatabase stores it as ParentContext,
 * then can fill default values and a new record id. CopyRecord returns a request object.
 * WithFields and ExceptFields narrow which Fields members are copied, and Into or
 * AsPurchaseRectfdAllocation then copy values from the source entity. RecordStatusType converts
 * between the numeric state column and RecordStatusTypes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("pdealloch")]
    public class PurchaseRectfdAllocation : CoreModelClass
    {
        #region Constructors

        /// <summary>
        /// Both table-name methods return the same name as the Table attribute, so renaming the
        /// table means changing all three.
        /// </summary>
        public override string GetTableName() { return "pdealloch"; }
        public static string GetDatabaseTableName() { return "pdealloch"; }

        /// <summary>
        /// Sets nothing: strings and nullable dates stay null, numbers stay zero and no record id
        /// is assigned.
        /// </summary>
        public PurchaseRectfdAllocation()
        {
        }

        /// <summary>
        /// ParentContext is assigned before either optional step runs. With both flags false, the
        /// object only carries the context.
        /// </summary>
        public PurchaseRectfdAllocation(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        #endregion Constructors

        #region Initialisation

        /// <summary>
        /// Sets only the strings, the two record dates and the state. The decimal, bool and
        /// nullable date properties keep whatever they already hold. RecordStatus 1 reads back as
        /// RecordStatusTypes.Active.
        /// </summary>
        public void SetDefaultValues()
        {
            PurchaseAccountCode = "";
            Comment = "";
            CreationTime = "";
            CreationUser = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        /// <summary>
        /// RecordId comes from NewId in the base class. Calling this again on an existing object
        /// replaces its id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion Initialisation

        #region Copy Record

        /// <summary>
        /// Starts a copy with no field filters. Call Into or AsPurchaseRectfdAllocation to carry it
        /// out.
        /// </summary>
        public PurchaseRectfdAllocationCopyRecordRequest CopyRecord()
        {
            return new PurchaseRectfdAllocationCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source entity and two field lists. An empty IncludedFields means every Fields
        /// member can be copied.
        /// </summary>
        public class PurchaseRectfdAllocationCopyRecordRequest
        {
            private PurchaseRectfdAllocation ParentEntity { get; set; }

            private PurchaseRectfdAllocation TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchaseRectfdAllocationCopyRecordRequest(PurchaseRectfdAllocation entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier list instead of adding to it, so only the last WithFields call
            /// counts. The first argument is added after the params array, and duplicates do no
            /// harm because the list is only searched with Contains.
            /// </summary>
            public PurchaseRectfdAllocationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclusion list in the same way as WithFields, so only the last
            /// ExceptFields call counts.
            /// </summary>
            public PurchaseRectfdAllocationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A Fields member is copied when it is not excluded and either no inclusions were
            /// given or it is included, so exclusion wins. For example, WithFields(Comment,
            /// RecordStatus).ExceptFields(Comment) copies only RecordStatus. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate and the navigation properties are not in
            /// Fields and are never copied.
            /// </summary>
            public void Into(PurchaseRectfdAllocation template)
            {
                if (!ExcludedFields.Contains(Fields.AllocationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocationDate))) template.AllocationDate = ParentEntity.AllocationDate;
                if (!ExcludedFields.Contains(Fields.AllocationPayflag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocationPayflag))) template.AllocationPayflag = ParentEntity.AllocationPayflag;
                if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment))) template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RemoveTransactions) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RemoveTransactions))) template.RemoveTransactions = ParentEntity.RemoveTransactions;
                if (!ExcludedFields.Contains(Fields.SupplierBalanceAfter) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierBalanceAfter))) template.SupplierBalanceAfter = ParentEntity.SupplierBalanceAfter;
                if (!ExcludedFields.Contains(Fields.SupplierBalanceBefore) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierBalanceBefore))) template.SupplierBalanceBefore = ParentEntity.SupplierBalanceBefore;
            }

            /// <summary>
            /// With a context, the new object comes from GetNewPurchaseRectfdAllocation with
            /// initialiseValues false and initialiseRecordId true. Without one, it is a bare
            /// instance with no id. Into then overwrites the selected fields.
            /// </summary>
            public PurchaseRectfdAllocation AsPurchaseRectfdAllocation()
            {
                var AsPurchaseRectfdAllocation = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseRectfdAllocation(initialiseValues: false, initialiseRecordId: true) : new PurchaseRectfdAllocation();

                Into(AsPurchaseRectfdAllocation);
                
                return AsPurchaseRectfdAllocation;
            }
        }

        /// <summary>
        /// Lists the eleven properties Into can copy. Adding a member here has no effect until Into
        /// gets a matching line.
        /// </summary>
        public enum Fields
        {
            AllocationDate,
            AllocationPayflag,
            Comment,
            CreationDate,
            CreationTime,
            CreationUser,
            PurchaseAccountCode,
            RecordStatus,
            RemoveTransactions,
            SupplierBalanceAfter,
            SupplierBalanceBefore
        }

        #endregion Copy Record

        #region Properties

        // The mapped properties below represent columns in the underlying pdealloch table in the company database. 

        [Column("pf_account")]
        [Display(Name = "Account")]
        public virtual string PurchaseAccountCode { get; set; }

        /// <summary>
        /// Obsolete with error set to true turns any use of these underscore aliases into a compile
        /// error, and NotMapped keeps them out of the table mapping. Each alias pair below follows
        /// this pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '" + nameof(PurchaseAccountCode) + "' instead.", true)]
        public virtual string _pf_account { get; set; }

        /// <summary>
        /// Range is checked by data-annotation validation, not by the setter: 99999 passes, while
        /// 100000 or -10000 fails.
        /// </summary>
        [Column("pf_payflag")]
        [Display(Name = "Allocation Payflag")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AllocationPayflag { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(AllocationPayflag) + "' instead.", true)]
        public virtual decimal _pf_payflag { get; set; }

        /// <summary>
        /// The lower bound has one digit fewer than the upper bound, so -999999999999 is allowed
        /// but -1000000000000 is not.
        /// </summary>
        [Column("pf_pnbal1")]
        [Display(Name = "Supplier Balance (Before)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SupplierBalanceBefore { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(SupplierBalanceBefore) + "' instead.", true)]
        public virtual decimal _pf_pnbal1 { get; set; }

        [Column("pf_pnbal2")]
        [Display(Name = "Supplier Balance (After)")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SupplierBalanceAfter { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(SupplierBalanceAfter) + "' instead.", true)]
        public virtual decimal _pf_pnbal2 { get; set; }

        /// <summary>
        /// Nullable, so a record can have no allocation date. SetDefaultValues leaves it null on a
        /// fresh instance.
        /// </summary>
        [Column("pf_aldate")]
        [Display(Name = "Allocation Date")]
        public virtual DateTime? AllocationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(AllocationDate) + "' instead.", true)]
        public virtual DateTime? _pf_aldate { get; set; }

        [Column("pf_remove")]
        [Display(Name = "Remove Transactions")]
        public virtual bool RemoveTransactions { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(RemoveTransactions) + "' instead.", true)]
        public virtual bool _pf_remove { get; set; }

        [Column("pf_comment")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(Comment) + "' instead.", true)]
        public virtual string _pf_comment { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(CreationDate) + "' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(CreationTime) + "' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property '" + nameof(CreationUser) + "' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// Both record dates are required as dates. SetDefaultValues fills each of them with Now().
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
        /// Read through RecordStatusType below. Values other than 1, 2 and 3 map to UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// These have no Column attribute; they are related rows, not columns of pdealloch.
        /// </summary>
        [Display(Name = "Collection of Rectified Allocation Transactions")]
        public virtual ICollection<PurchaseRectfdAllocTran> Transactions { get; set; }

        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }

        /// <summary>
        /// NotMapped, so it is never stored. It only reads or writes RecordStatus.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The codes are compared with RecordStatus in order, so a state of 0 or 4 falls
                // through to UnknownType.
                Int16 statusActive = 1;
                Int16 statusDeleted = 2;
                Int16 statusTransaction = 3;

                if (this.RecordStatus == statusActive) return RecordStatusTypes.Active;
                if (this.RecordStatus == statusDeleted) return RecordStatusTypes.Deleted;
                if (this.RecordStatus == statusTransaction) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Setting Active writes 1 and setting Deleted writes 2. Any other value, including
            // Transaction, leaves RecordStatus unchanged.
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

        #endregion Properties

    }
}
