/*
 * Maps rows of the zrcsl table to an entity holding VAT period dates, a submission flag, an MTD
 * period key, audit fields and a short record status. A record is built either empty or through
 * the context-aware constructor, which can fill defaults and assign a new id. CopyRecord starts a
 * fluent request: WithFields and ExceptFields optionally narrow which of the ten listed fields
 * move, then Into writes them onto an existing record, or AsSalesReverseChargeHistory creates a
 * fresh record and fills it. Every mapped column has an unmapped twin under its raw column name
 * that is marked obsolete as an error. RecordStatusType translates the stored short status to and
 * from an enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("zrcsl")]
    [DebuggerDisplay("SalesReverseChargeHistory [EndDateOfTaxPeriod={EndDateOfTaxPeriod}]")]
    public class SalesReverseChargeHistory : CoreModelClass
    {
        /// <summary>
        /// Delegates to the static method so the instance route and the static route give the same
        /// table name as the Table attribute.
        /// </summary>
        public override string GetTableName()
        {
            return GetDatabaseTableName();
        }
        public static string GetDatabaseTableName()
        {
            return "zrcsl";
        }
        #region Constructors

        public SalesReverseChargeHistory()
        { }
        /// <summary>
        /// The context is stored before the two helpers run, and AsSalesReverseChargeHistory later
        /// reads it to create copies through that context. Each flag acts on its own, so a caller
        /// can set defaults without an id or an id without defaults.
        /// </summary>
        public SalesReverseChargeHistory(Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Sets the audit user and time to empty text rather than null, MtdPeriodKey to a fixed
        /// literal, and both timestamps from Now(). RecordStatus is set to 1, which
        /// RecordStatusType reads as Active. LastUpdateDate, the VAT dates and RcslSubmission keep
        /// their type defaults: null, null and false.
        /// </summary>
        public void SetDefaultValues()
        {
            LastUpdateUser = "";
            LastUpdateTime = "";
            MtdPeriodKey = "V100";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion

        #region Copy + Paste helper method

        /// <summary>
        /// Only binds this record as the copy source. Nothing is copied until Into or
        /// AsSalesReverseChargeHistory is called on the returned request.
        /// </summary>
        public SalesReverseChargeHistoryCopyRecordRequest CopyRecord()
            => new SalesReverseChargeHistoryCopyRecordRequest(this);
        public class SalesReverseChargeHistoryCopyRecordRequest
        {
            private SalesReverseChargeHistory ParentEntity { get; set; }
            private SalesReverseChargeHistory TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty inclusion list means every field qualifies. A field on the exclusion list
            /// is skipped even if it is also included.
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();

            public SalesReverseChargeHistoryCopyRecordRequest(SalesReverseChargeHistory entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the inclusion list rather than extending it, so only the last
            /// call's fields count. The required first parameter means a call always names at least
            /// one field. Duplicates are harmless because Into only tests membership.
            /// </summary>
            public SalesReverseChargeHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Like WithFields, each call replaces the whole exclusion list.
            /// </summary>
            public SalesReverseChargeHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Example: WithFields(MtdPeriodKey, RecordStatus).ExceptFields(RecordStatus) copies
            /// only MtdPeriodKey. RecordCreationDate, RecordLastModifiedDate and RecordId are never
            /// copied, so the target keeps its own timestamps and id. A null template throws a
            /// NullReferenceException as soon as any field passes the filter.
            /// </summary>
            public void Into(SalesReverseChargeHistory template)
            {
                if (!ExcludedFields.Contains(Fields.EndDateOfTaxPeriod)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EndDateOfTaxPeriod)))
                    template.EndDateOfTaxPeriod = ParentEntity.EndDateOfTaxPeriod;

                if (!ExcludedFields.Contains(Fields.LastUpdateDate)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdateDate)))
                    template.LastUpdateDate = ParentEntity.LastUpdateDate;

                if (!ExcludedFields.Contains(Fields.LastUpdateTime)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdateTime)))
                    template.LastUpdateTime = ParentEntity.LastUpdateTime;

                if (!ExcludedFields.Contains(Fields.LastUpdateUser)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdateUser)))
                    template.LastUpdateUser = ParentEntity.LastUpdateUser;

                if (!ExcludedFields.Contains(Fields.MtdPeriodKey)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MtdPeriodKey)))
                    template.MtdPeriodKey = ParentEntity.MtdPeriodKey;

                if (!ExcludedFields.Contains(Fields.RcslSubmission)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RcslSubmission)))
                    template.RcslSubmission = ParentEntity.RcslSubmission;

                if (!ExcludedFields.Contains(Fields.RecordStatus)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.VatPeriodDue)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatPeriodDue)))
                    template.VatPeriodDue = ParentEntity.VatPeriodDue;

                if (!ExcludedFields.Contains(Fields.VatPeriodFrom)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatPeriodFrom)))
                    template.VatPeriodFrom = ParentEntity.VatPeriodFrom;

                if (!ExcludedFields.Contains(Fields.VatSubmitDate)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatSubmitDate)))
                    template.VatSubmitDate = ParentEntity.VatSubmitDate;

            }
            /// <summary>
            /// With a context, the new record comes from the context's
            /// GetNewSalesReverseChargeHistory(false, true). Without one, the parameterless
            /// constructor is used, which sets no defaults and no id. Into then overwrites the
            /// selected fields from the source.
            /// </summary>
            public SalesReverseChargeHistory AsSalesReverseChargeHistory()
            {
                SalesReverseChargeHistory result = ParentEntity.ParentContext != null ? ((Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewSalesReverseChargeHistory(false, true) : new SalesReverseChargeHistory();
                Into(result);
                return result;
            }
        }
        /// <summary>
        /// Into tests each member by name, so a new member does nothing until Into gets a matching
        /// block for it.
        /// </summary>
        public enum Fields
        {
            EndDateOfTaxPeriod,
            LastUpdateDate,
            LastUpdateTime,
            LastUpdateUser,
            MtdPeriodKey,
            RcslSubmission,
            RecordStatus,
            VatPeriodDue,
            VatPeriodFrom,
            VatSubmitDate
        }

        #endregion

        /// <summary>
        /// The nullable date properties let these columns hold no value.
        /// </summary>
        [Display(Name = "End date of tax period")]
        [Column("zr_vatpend")]
        public virtual DateTime? EndDateOfTaxPeriod { get; set; }
        /// <summary>
        /// NotMapped keeps this twin out of the column mapping, and Obsolete with error set to true
        /// turns any use of it into a compile error. The same pattern holds for every
        /// underscore-named property below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EndDateOfTaxPeriod' instead.", true)]
        public virtual DateTime? _zr_vatpend { get; set; }
        [Display(Name = "Last update user")]
        [Column("sq_cruser")]
        public virtual string LastUpdateUser { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LastUpdateUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        [Display(Name = "Last update time")]
        [Column("sq_crtime")]
        public virtual string LastUpdateTime { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LastUpdateTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        [Display(Name = "Last update date")]
        [Column("sq_crdate")]
        public virtual DateTime? LastUpdateDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LastUpdateDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        [Display(Name = "RCSL Submission")]
        [Column("zr_rcslsub")]
        public virtual bool RcslSubmission { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RcslSubmission' instead.", true)]
        public virtual bool _zr_rcslsub { get; set; }
        [Display(Name = "MTD Period Key")]
        [Column("zr_mtdkey")]
        public virtual string MtdPeriodKey { get; set; }
        [NotMapped]
        [Obsolete("Use property 'MtdPeriodKey' instead.", true)]
        public virtual string _zr_mtdkey { get; set; }
        [Display(Name = "VAT Period From")]
        [Column("zr_vatpfr")]
        public virtual DateTime? VatPeriodFrom { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatPeriodFrom' instead.", true)]
        public virtual DateTime? _zr_vatpfr { get; set; }
        [Display(Name = "VAT Period Due")]
        [Column("zr_vatpdue")]
        public virtual DateTime? VatPeriodDue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatPeriodDue' instead.", true)]
        public virtual DateTime? _zr_vatpdue { get; set; }
        [Display(Name = "VAT Submit Date")]
        [Column("zr_vatpsub")]
        public virtual DateTime? VatSubmitDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VatSubmitDate' instead.", true)]
        public virtual DateTime? _zr_vatpsub { get; set; }
        /// <summary>
        /// OperaRequired marks this date as mandatory. SetDefaultValues fills it, but the
        /// parameterless constructor leaves it at DateTime's default value.
        /// </summary>
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datecreated")]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Like the creation date, this is only filled when defaults are set, and the copy request
        /// never changes it.
        /// </summary>
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// The stored values 1, 2 and 3 are the codes that RecordStatusType interprets.
        /// </summary>
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Column("state")]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        // NotMapped properties
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // The codes are compared one at a time against the stored short. Example: 3 gives
            // Transaction, while 0 or 4 fall through to UnknownType.
            get
            {
                const short activeValue = 1;
                const short deletedValue = 2;
                const short transactionValue = 3;

                if (RecordStatus == activeValue) return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionValue) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are written. Assigning any other enum value leaves
            // RecordStatus as it was, so reading the property back may return a different status.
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
