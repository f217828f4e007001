using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// SSP QUALIFYING DAYS PROFILE HEADER Entity
    /// </summary>
    [Table("wsqdhr")]
    [DebuggerDisplay("PayrollSspQdsProfHeader [SspQualifyingDayPatternCode={SspQualifyingDayPatternCode}, SspQualifyingDayPatternDesc={SspQualifyingDayPatternDesc}]")]
    public class PayrollSspQdsProfHeader : CoreModelClass
    {
        /// <summary>
        /// Gets the name of the physical database table relating to this model
        /// </summary>
        /// <returns>
        /// The physical database table name
        /// </returns>
        public override string GetTableName()
        {
            // Must match the Table attribute on the class and GetDatabaseTableName.
            return "wsqdhr";
        }

        /// <summary>
        /// Gets the name of the physical database table that this model relies on
        /// </summary>
        /// <returns>
        /// The physical database table name
        /// </returns>
        public static new string GetDatabaseTableName()
        {
            // Hides the base static member, so callers get this name only when the call names this
            // type.
            return "wsqdhr";
        }

        /// <summary>
        /// Initializes a new instance of the Entity class
        /// </summary>
        public PayrollSspQdsProfHeader()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Entity class by specifying a database instance to be used when performing database requests from this class
        /// </summary>
        /// <param name="parentContext">
        ///    An instance of the <see cref="CompanyDatabase"/> class
        /// </param>
        public PayrollSspQdsProfHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept so AsPayrollSspQdsProfHeader can build copies through it.
            this.ParentContext = parentContext;

            // Defaults are applied before the new id, so SetDefaultValues never overwrites the id
            // set below.
            if (setDefaultValues)
            {
                SetDefaultValues();
            }

            if (setRecordNewId)
            {
                // SetNewRecordId assigns a fresh RecordId, replacing any value already held.
                SetNewRecordId();
            }
        }

        /// <summary>
        /// Sets the entity to its default values
        /// </summary>
        public void SetDefaultValues()
        {
            // CreationDate, AmendmentDate and ProfileStartDate are not set here and stay null.
            SspQualifyingDayPatternCode = "";
            SspQualifyingDayPatternDesc = "";
            SspQualifyingDayPatternMemo = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            // Creation and modification stamps both take one reading of Now each, so the two can
            // differ by the moment between the calls.
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // New records start in the active state, read back as RecordStatusTypes.Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Sets the record id to a new value
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Returns a fluent request object that is used to copy this records contents into another physical database record
        /// </summary>
        public PayrollSspQdsProfHeaderCopyRecordRequest CopyRecord()
        {
            // Nothing is copied until Into or AsPayrollSspQdsProfHeader is called on the returned
            // request.
            return new PayrollSspQdsProfHeaderCopyRecordRequest(this);
        }

        /// <summary>
        /// Gets or sets the SspQualifyingDayPatternCode
        /// </summary>
        [Column("wj_code")]
        [Display(Name = "SSP QD Pattern Code")]
        [OperaRequired(ErrorMessage = "SSP QD Pattern Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SspQualifyingDayPatternCode { get; set; }

        /// <summary>
        /// The error flag on Obsolete makes any use of this column-named alias fail to compile,
        /// while NotMapped keeps it out of the table mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayPatternCode' instead.", true)]
        public virtual string _wj_code { get; set; }

        /// <summary>
        /// Gets or sets the SspQualifyingDayPatternDesc
        /// </summary>
        [Column("wj_desc")]
        [Display(Name = "SSP QD Pattern Desc")]
        [OperaRequired(ErrorMessage = "SSP QD Pattern Desc must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SspQualifyingDayPatternDesc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayPatternDesc' instead.", true)]
        public virtual string _wj_desc { get; set; }

        /// <summary>
        /// Gets or sets the SspQualifyingDayPatternMemo
        /// </summary>
        [Column("wj_memo")]
        [Display(Name = "SSP QD Pattern Memo")]
        public virtual string SspQualifyingDayPatternMemo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayPatternMemo' instead.", true)]
        public virtual string _wj_memo { get; set; }

        /// <summary>
        /// Gets or sets the CreationDate
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Gets or sets the CreationTime
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// Gets or sets the CreationUser
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// Gets or sets the AmendmentDate
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Gets or sets the AmendmentTime
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        /// <summary>
        /// Gets or sets the AmendmentUser
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// Gets or sets the ProfileStartDate
        /// </summary>
        [Column("wj_startdt")]
        [Display(Name = "Profile start date")]
        public virtual DateTime? ProfileStartDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProfileStartDate' instead.", true)]
        public virtual DateTime? _wj_startdt { get; set; }

        /// <summary>
        /// Gets or sets the RecordCreationDate
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Gets or sets the RecordLastModifiedDate
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Gets or sets the RecordStatus
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Gets or sets the PayrollSspEmployeeQualifyingDays
        /// </summary>
        [Display(Name = "Collection of SSP Employee QDs")]
        public virtual ICollection<PayrollSspEmployeeQualifyingDay> PayrollSspEmployeeQualifyingDays { get; set; }

        /// <summary>
        /// Gets or sets the PayrollSspQdsProfDetails
        /// </summary>
        [Display(Name = "Collection of SSP QDs Prof Details")]
        public virtual ICollection<PayrollSspQdsProfDetail> PayrollSspQdsProfDetails { get; set; }

        /// <summary>
        /// Represents the value of the RecordStatus field as a value from the <see cref="RecordStatusTypes" /> enumeration
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These values must match the numbers written by the setter below and by
                // SetDefaultValues, which stores 1 as the active state.
                const short RecordStatusTypeIdActive = 1;
                const short RecordStatusTypeIdDeleted = 2;
                const short RecordStatusTypeIdTransaction = 3;
                // Any stored value other than 1, 2 or 3, including 0 on a record never given
                // defaults, reads back as UnknownType.
                if (RecordStatus == RecordStatusTypeIdActive)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == RecordStatusTypeIdDeleted)
                return RecordStatusTypes.Deleted;
                else if (RecordStatus == RecordStatusTypeIdTransaction)
                return RecordStatusTypes.Transaction;
                else
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Setting Transaction or UnknownType
                // leaves the stored value as it was.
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

        /// <summary>
        /// Defines a request object that is used to copy records
        /// </summary>
        public class PayrollSspQdsProfHeaderCopyRecordRequest
        {
            private PayrollSspQdsProfHeader ParentEntity { get; set; }
            /// <summary>
            /// Not read or written by any member of this class.
            /// </summary>
            private PayrollSspQdsProfHeader TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollSspQdsProfHeaderCopyRecordRequest(PayrollSspQdsProfHeader entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The first argument makes at least one field compulsory, so an empty inclusion list
            /// can only come from never calling this method.
            /// </summary>
            public PayrollSspQdsProfHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier inclusion list rather than adding to it, so only
                // the fields from the last WithFields call are included.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            public PayrollSspQdsProfHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier exclusion list, so only the fields from the last
                // ExceptFields call are left out.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Only the eleven fields listed in Fields are copied. RecordId, RecordCreationDate,
            /// RecordLastModifiedDate, the parent context and both child collections on the
            /// template are left as they were.
            /// </summary>
            public void Into(PayrollSspQdsProfHeader template)
            {
                // A field is copied only when it is not excluded and either no fields were
                // included or it was named. With no WithFields or ExceptFields call every field
                // below is copied; ExceptFields wins over WithFields, so
                // WithFields(Code).ExceptFields(Code) copies nothing.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.ProfileStartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProfileStartDate)))
                    template.ProfileStartDate = ParentEntity.ProfileStartDate;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayPatternCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayPatternCode)))
                    template.SspQualifyingDayPatternCode = ParentEntity.SspQualifyingDayPatternCode;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayPatternDesc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayPatternDesc)))
                    template.SspQualifyingDayPatternDesc = ParentEntity.SspQualifyingDayPatternDesc;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayPatternMemo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayPatternMemo)))
                    template.SspQualifyingDayPatternMemo = ParentEntity.SspQualifyingDayPatternMemo;
            }

            public PayrollSspQdsProfHeader AsPayrollSspQdsProfHeader()
            {
                // With a context the new record comes from GetNewPayrollSspQdsProfHeader(false,
                // true); without one it is a bare instance, whose RecordId and other fields the
                // copy below does not set.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollSspQdsProfHeader(false, true) : new PayrollSspQdsProfHeader();
                // Runs the same field filter as a direct Into call, so the included and excluded
                // fields also apply to the new record.
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Defines the entity fields
        /// </summary>
        public enum Fields
        {
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.AmendmentDate
            /// </summary>
            AmendmentDate = 0,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.AmendmentTime
            /// </summary>
            AmendmentTime = 1,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.AmendmentUser
            /// </summary>
            AmendmentUser = 2,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.CreationDate
            /// </summary>
            CreationDate = 3,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.CreationTime
            /// </summary>
            CreationTime = 4,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.CreationUser
            /// </summary>
            CreationUser = 5,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.ProfileStartDate
            /// </summary>
            ProfileStartDate = 6,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.RecordStatus
            /// </summary>
            RecordStatus = 7,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.SspQualifyingDayPatternCode
            /// </summary>
            SspQualifyingDayPatternCode = 8,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.SspQualifyingDayPatternDesc
            /// </summary>
            SspQualifyingDayPatternDesc = 9,
            /// <summary>
            // SSP QUALIFYING DAYS PROFILE HEADER.SspQualifyingDayPatternMemo
            /// </summary>
            SspQualifyingDayPatternMemo = 10,
        }

    }
}
