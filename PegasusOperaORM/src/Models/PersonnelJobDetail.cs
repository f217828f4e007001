/*
 * Represents one row of the hjhtrn table as a mapped entity and copies its values between
 * instances. Each column has a public property carrying its column name, and a second, obsolete
 * underscore-named property that cannot be used without a compile error and is left out of the
 * mapping. The context constructor stores the database, then can fill default values and give the
 * record a new id. CopyRecord starts a request that records which Fields to include or exclude.
 * Into then writes the chosen values onto an existing instance, and AsPersonnelJobDetail writes
 * them onto a newly created one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region Payroll Job Details

    /// <summary>
    /// Payroll Job Details
    /// 
    /// Table: hjhtrn
    /// Location: Company
    /// </summary>
    [Table("hjhtrn")]
    [DebuggerDisplay("PersonnelJobDetail [EmployeeReference={EmployeeReference}, FromDate={FromDate}, ToDate={ToDate}, JobNumber={JobNumber}]")]
    public class PersonnelJobDetail : CoreModelClass
    {
        /// <summary>
        /// The database table name.
        /// </summary>
        public override string GetTableName() { return "hjhtrn"; }

	    /// <summary>
        /// The database table name.
        /// </summary>
        public static string GetDatabaseTableName() { return "hjhtrn"; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PersonnelJobDetail() {}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentContext">The parent context or database.</param>
	    /// <param name="setDefaultValues">Set to true to set the default values.</param>
	    /// <param name="setRecordNewId">Set to true to create a new replication guid.</param>
        public PersonnelJobDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
 	        // The context is stored before the optional steps, and it stays on the entity
 	        // afterwards. AsPersonnelJobDetail checks it later to decide how a copy is created.
 	        ParentContext = parentContext;
	
	        // Defaults are applied only on request. Without them, string properties stay null, and
	        // RecordStatus stays 0, which RecordStatusType reports as UnknownType.
	        if (setDefaultValues)
		        SetDefaultValues();
	
	        // This flag is independent of setDefaultValues, so a caller can get a new record id
	        // without defaults, or defaults without a new id.
	        if (setRecordNewId)
		        SetNewRecordId();
        }

        /// <summary>
        /// Set the default field values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns are set to empty strings rather than left null. The nullable dates
            // (FromDate, ToDate, review dates, CreationDate, AmendmentDate) stay null. The
            // decimals and bools keep their type defaults of 0 and false.
            EmployeeReference = "";
            PayrollGroupCode = "";
            PayrollDepartmentCode = "";
            SupervisorReference = "";
            Supervisor = "";
            Reviewer = "";
            NoticeEmployer = "";
            NoticeEmployee = "";
            ExtendedDescription = "";
            JobNumber = "";
            ContractDetails = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            // The unique id comes from the inherited GetPwxGuid, so each defaulted instance gets
            // its own value. A copy can overwrite it, because PwxUniqueId is one of the copyable
            // Fields.
            PwxUniqueId = GetPwxGuid();
            // The creation and last-modified dates are each taken from a separate Now() call. Both
            // are required, non-nullable columns, so a defaulted instance satisfies them from the
            // start.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value that RecordStatusType reads as Active.
            RecordStatus = 1;
        }
	
        /// <summary>
        /// Set a new replication guid.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId is inherited and is filled by the inherited NewId. It is not one of the
            // Fields, so copying never touches it.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Returns a new request bound to this entity as the source. Nothing is copied until Into
        /// or AsPersonnelJobDetail is called on that request, and WithFields or ExceptFields can be
        /// chained before that.
        /// </summary>
        public PersonnelJobDetailCopyRecordRequest CopyRecord()
        {
            return new PersonnelJobDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// The only required text column in this class; OperaRequired is declared with the text
        /// data type. SetDefaultValues gives it an empty string rather than a real reference.
        /// </summary>
        [Column("hj_ref"), Display(Name = "Employee Reference"), OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }
        
        /// <summary>
        /// Every underscore-named property follows this pattern. The Obsolete error flag turns any
        /// reference into a compile error, and NotMapped keeps it out of the table mapping, so only
        /// the named property reaches the column.
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _hj_ref  { get; set; }

        [Column("hj_group"), Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }
        
        [NotMapped, Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _hj_group  { get; set; }

        [Column("hj_fdate"), Display(Name = "From Date")]
        public virtual DateTime? FromDate { get; set; }
        
        [NotMapped, Obsolete("Use property 'FromDate' instead.", true)]
        public virtual DateTime? _hj_fdate  { get; set; }

        [Column("hj_tdate"), Display(Name = "To Date")]
        public virtual DateTime? ToDate { get; set; }
        
        [NotMapped, Obsolete("Use property 'ToDate' instead.", true)]
        public virtual DateTime? _hj_tdate  { get; set; }

        [Column("hj_dept"), Display(Name = "Department Number")]
        public virtual string PayrollDepartmentCode { get; set; }
        
        [NotMapped, Obsolete("Use property 'PayrollDepartmentCode' instead.", true)]
        public virtual string _hj_dept  { get; set; }

        [Column("hj_supref"), Display(Name = "Supervisor Reference")]
        public virtual string SupervisorReference { get; set; }
        
        [NotMapped, Obsolete("Use property 'SupervisorReference' instead.", true)]
        public virtual string _hj_supref  { get; set; }

        [Column("hj_superv"), Display(Name = "Supervisor")]
        public virtual string Supervisor { get; set; }
        
        [NotMapped, Obsolete("Use property 'Supervisor' instead.", true)]
        public virtual string _hj_superv  { get; set; }

        /// <summary>
        /// Stored as a bool, so the column holds one of two states and not a free-text value.
        /// </summary>
        [Column("hj_prmtmp"), Display(Name = "Permament/Temporary")]
        public virtual bool PermamentTemporary { get; set; }
        
        [NotMapped, Obsolete("Use property 'PermamentTemporary' instead.", true)]
        public virtual bool _hj_prmtmp  { get; set; }

        [Column("hj_fulprt"), Display(Name = "Full/Part Time")]
        public virtual bool FullPartTime { get; set; }
        
        [NotMapped, Obsolete("Use property 'FullPartTime' instead.", true)]
        public virtual bool _hj_fulprt  { get; set; }

        /// <summary>
        /// The Range attribute allows -9999 to 99999 inclusive when data-annotation validation
        /// runs. For example, 100000 fails with the given message, while a plain assignment still
        /// stores it.
        /// </summary>
        [Column("hj_hours"), Display(Name = "Standard Hours"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StandardHours { get; set; }
        
        [NotMapped, Obsolete("Use property 'StandardHours' instead.", true)]
        public virtual decimal _hj_hours  { get; set; }

        /// <summary>
        /// Same -9999 to 99999 range as StandardHours.
        /// </summary>
        [Column("hj_holent"), Display(Name = "Annual Holiday"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AnnualHoliday { get; set; }
        
        [NotMapped, Obsolete("Use property 'AnnualHoliday' instead.", true)]
        public virtual decimal _hj_holent  { get; set; }

        [Column("hj_lstrev"), Display(Name = "Last Review Date")]
        public virtual DateTime? LastReviewDate { get; set; }
        
        [NotMapped, Obsolete("Use property 'LastReviewDate' instead.", true)]
        public virtual DateTime? _hj_lstrev  { get; set; }

        [Column("hj_reviewr"), Display(Name = "Reviewer")]
        public virtual string Reviewer { get; set; }
        
        [NotMapped, Obsolete("Use property 'Reviewer' instead.", true)]
        public virtual string _hj_reviewr  { get; set; }

        [Column("hj_noticer"), Display(Name = "Notice Employer")]
        public virtual string NoticeEmployer { get; set; }
        
        [NotMapped, Obsolete("Use property 'NoticeEmployer' instead.", true)]
        public virtual string _hj_noticer  { get; set; }

        [Column("hj_noticee"), Display(Name = "Notice Employee")]
        public virtual string NoticeEmployee { get; set; }
        
        [NotMapped, Obsolete("Use property 'NoticeEmployee' instead.", true)]
        public virtual string _hj_noticee  { get; set; }

        [Column("hj_memo"), Display(Name = "Extended Description")]
        public virtual string ExtendedDescription { get; set; }
        
        [NotMapped, Obsolete("Use property 'ExtendedDescription' instead.", true)]
        public virtual string _hj_memo  { get; set; }

        [Column("hj_nextrev"), Display(Name = "Next Review Date")]
        public virtual DateTime? NextReviewDate { get; set; }
        
        [NotMapped, Obsolete("Use property 'NextReviewDate' instead.", true)]
        public virtual DateTime? _hj_nextrev  { get; set; }

        /// <summary>
        /// Has a wider range than the hour and holiday columns: -999999 to 9999999 inclusive.
        /// </summary>
        [Column("hj_drate"), Display(Name = "Daily Rate"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DailyRate { get; set; }
        
        [NotMapped, Obsolete("Use property 'DailyRate' instead.", true)]
        public virtual decimal _hj_drate  { get; set; }

        [Column("hj_jcode"), Display(Name = "Job Code")]
        public virtual string JobNumber { get; set; }
        
        [NotMapped, Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual string _hj_jcode  { get; set; }

        [Column("hj_contrac"), Display(Name = "Contract Details")]
        public virtual string ContractDetails { get; set; }
        
        [NotMapped, Obsolete("Use property 'ContractDetails' instead.", true)]
        public virtual string _hj_contrac  { get; set; }

        /// <summary>
        /// The creation and amendment details are split into a nullable date plus string time and
        /// user columns. Defaults set the strings to empty but leave the dates null.
        /// </summary>
        [Column("sq_crdate"), Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }
        
        [NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate  { get; set; }

        [Column("sq_crtime"), Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }
        
        [NotMapped, Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime  { get; set; }

        [Column("sq_cruser"), Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }
        
        [NotMapped, Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser  { get; set; }

        [Column("sq_amdate"), Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }
        
        [NotMapped, Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate  { get; set; }

        [Column("sq_amtime"), Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }
        
        [NotMapped, Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime  { get; set; }

        [Column("sq_amuser"), Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }
        
        [NotMapped, Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser  { get; set; }

        /// <summary>
        /// Copied by default with every other field. A copy made without excluding it therefore
        /// carries the source's value, even if the target had its own.
        /// </summary>
        [Column("pwxid"), Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId { get; set; }
        
        [NotMapped, Obsolete("Use property 'PwxUniqueId' instead.", true)]
        public virtual string _pwxid  { get; set; }

        /// <summary>
        /// This and RecordLastModifiedDate are required non-nullable dates. They are absent from
        /// Fields, so copying leaves the target's own values in place.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated  { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified  { get; set; }

        /// <summary>
        /// A short stored in the state column. RecordStatusType gives the enum view of it.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state  { get; set; }

        /* Relationships */

        [Display(Name = "Department")]
        public virtual PayrollDepartment PayrollDepartment { get; set; }

        /// <summary>
        /// The relationship properties have no Column attribute, so they carry related records
        /// rather than columns of this table. None of them is in Fields, so copying skips them.
        /// </summary>
        [Display(Name = "Option")]
        public virtual PayrollOption PayrollOption { get; set; }

        [Display(Name = "Jobs File")]
        public virtual PersonnelJobsFile PersonnelJobsFile { get; set; }

        [Display(Name = "Employee")]
	    public virtual PayrollEmployee Employee { get; set; }

        /* Other Properties */

        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Reads RecordStatus into the enum: 1 is Active, 2 is Deleted, 3 is Transaction. Any
            // other value, such as 0 on an instance built without defaults, gives UnknownType.
            get
            {
                const int ACTIVE = 1;
                const int DELETED = 2;
                const int TRANSACTION = 3;

                if (RecordStatus == ACTIVE)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DELETED)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == TRANSACTION)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value. Assigning Transaction or UnknownType leaves
            // RecordStatus as it was. For example, a record at 3 set to Active becomes 1, but a
            // record at 1 set to Transaction stays 1.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }

        /* Copy Record */
        public class PersonnelJobDetailCopyRecordRequest
        {
            /// <summary>
            /// The entity whose values are read. It is fixed by the constructor and used by both
            /// Into and AsPersonnelJobDetail.
            /// </summary>
            private PersonnelJobDetail ParentEntity { get; set; }
            private PersonnelJobDetail TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is eligible. A non-empty one limits copying
            /// to the listed fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Fields named here are never copied, even if they are also included.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PersonnelJobDetailCopyRecordRequest(PersonnelJobDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it. Calling WithFields twice
            /// keeps only the second call's fields. The leading parameter ensures at least one
            /// field is given, and repeated fields are harmless because only Contains is checked.
            /// </summary>
            public PersonnelJobDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, this replaces any earlier exclusion list. Exclusions override
            /// inclusions in Into.
            /// </summary>
            public PersonnelJobDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each Fields member gets one test that copies the value when the field is not
            /// excluded and the include list is empty or contains it. For example,
            /// WithFields(JobNumber, ToDate).ExceptFields(ToDate) copies only JobNumber. Properties
            /// outside Fields are never touched, and a null template raises a
            /// NullReferenceException at the first copy.
            /// </summary>
            public void Into(PersonnelJobDetail template)
            {
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;

                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;

                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;

                if (!ExcludedFields.Contains(Fields.AnnualHoliday) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnnualHoliday)))
                    template.AnnualHoliday = ParentEntity.AnnualHoliday;

                if (!ExcludedFields.Contains(Fields.ContractDetails) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDetails)))
                    template.ContractDetails = ParentEntity.ContractDetails;

                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                if (!ExcludedFields.Contains(Fields.DailyRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DailyRate)))
                    template.DailyRate = ParentEntity.DailyRate;

                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;

                if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription)))
                    template.ExtendedDescription = ParentEntity.ExtendedDescription;

                if (!ExcludedFields.Contains(Fields.FromDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromDate)))
                    template.FromDate = ParentEntity.FromDate;

                if (!ExcludedFields.Contains(Fields.FullPartTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FullPartTime)))
                    template.FullPartTime = ParentEntity.FullPartTime;

                if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber)))
                    template.JobNumber = ParentEntity.JobNumber;

                if (!ExcludedFields.Contains(Fields.LastReviewDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastReviewDate)))
                    template.LastReviewDate = ParentEntity.LastReviewDate;

                if (!ExcludedFields.Contains(Fields.NextReviewDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextReviewDate)))
                    template.NextReviewDate = ParentEntity.NextReviewDate;

                if (!ExcludedFields.Contains(Fields.NoticeEmployee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NoticeEmployee)))
                    template.NoticeEmployee = ParentEntity.NoticeEmployee;

                if (!ExcludedFields.Contains(Fields.NoticeEmployer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NoticeEmployer)))
                    template.NoticeEmployer = ParentEntity.NoticeEmployer;

                if (!ExcludedFields.Contains(Fields.PayrollDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollDepartmentCode)))
                    template.PayrollDepartmentCode = ParentEntity.PayrollDepartmentCode;

                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                if (!ExcludedFields.Contains(Fields.PermamentTemporary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PermamentTemporary)))
                    template.PermamentTemporary = ParentEntity.PermamentTemporary;

                // Because PwxUniqueId is copied unless excluded, a default copy overwrites the
                // target's unique id with the source's.
                if (!ExcludedFields.Contains(Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId)))
                    template.PwxUniqueId = ParentEntity.PwxUniqueId;

                // Copying RecordStatus brings the source's state code across, such as 2 (Deleted),
                // unless the field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Reviewer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reviewer)))
                    template.Reviewer = ParentEntity.Reviewer;

                if (!ExcludedFields.Contains(Fields.StandardHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StandardHours)))
                    template.StandardHours = ParentEntity.StandardHours;

                if (!ExcludedFields.Contains(Fields.Supervisor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supervisor)))
                    template.Supervisor = ParentEntity.Supervisor;

                if (!ExcludedFields.Contains(Fields.SupervisorReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupervisorReference)))
                    template.SupervisorReference = ParentEntity.SupervisorReference;

                if (!ExcludedFields.Contains(Fields.ToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDate)))
                    template.ToDate = ParentEntity.ToDate;

            }

            /// <summary>
            /// Creates the target, then fills it through Into with the same include and exclude
            /// rules. When the source has a context, the context must be a CompanyDatabase or the
            /// cast throws. Without a context, a bare instance is used, with null strings, no new
            /// record id and a status of 0 for any field left uncopied.
            /// </summary>
            public PersonnelJobDetail AsPersonnelJobDetail()
            {
                PersonnelJobDetail result;

	            if (ParentEntity.ParentContext != null)
		            result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelJobDetail (false, true);
	            else 
		            result = new PersonnelJobDetail();

                Into(result);

                return result;
            }
        }

        /// <summary>
        /// Lists every property the copy request can move, in the same alphabetical order that Into
        /// handles them. RecordCreationDate, RecordLastModifiedDate, RecordId and the relationships
        /// are absent, so they are never copied.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            AnnualHoliday,
            ContractDetails,
            CreationDate,
            CreationTime,
            CreationUser,
            DailyRate,
            EmployeeReference,
            ExtendedDescription,
            FromDate,
            FullPartTime,
            JobNumber,
            LastReviewDate,
            NextReviewDate,
            NoticeEmployee,
            NoticeEmployer,
            PayrollDepartmentCode,
            PayrollGroupCode,
            PermamentTemporary,
            PwxUniqueId,
            RecordStatus,
            Reviewer,
            StandardHours,
            Supervisor,
            SupervisorReference,
            ToDate
        }
    }

    #endregion
}
