/*
 * Maps one row of the htrtrn table to an Entity Framework entity holding an employee's training
 * record: codes, dates, costs, audit stamps and a numeric record state. The constructor that takes
 * a CompanyDatabase stores it as ParentContext and can fill default values and a new RecordId.
 * CopyRecord starts a fluent request that holds a source record and optional include and exclude
 * lists of the Fields enum. Into copies the selected values onto an existing record, and
 * AsPersonnelTrainingRecord first makes a fresh record and then fills it through Into.
 * RecordStatusType reads and writes the short RecordStatus code through the RecordStatusTypes
 * enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Data.Entity;
    using global::System.Threading.Tasks;
    using global::System.Linq;
    using global::System.Linq.Expressions;
    using global::DelegateDecompiler;
    using global::Pegasus.Opera3SE.Data.OperaORM.Core;
    using Context;

    /// <summary>
    /// The table name here must match the literals returned by GetTableName and
    /// GetDatabaseTableName, since all three name the same table.
    /// </summary>
    [Table("htrtrn")]
    [global::System.Diagnostics.DebuggerDisplay("PersonnelTrainingRecord [EmployeeReference={EmployeeReference}, TrainingCode={TrainingCode}, FromDate={FromDate}, ToDate={ToDate}]")]
    public class PersonnelTrainingRecord : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name for code that works through CoreModelClass; it returns
        /// the same literal as the static GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "htrtrn";
        }

        /// <summary>
        /// Static form, usable without an instance; it must stay in step with the Table attribute
        /// and GetTableName.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "htrtrn";
        }

        /// <summary>
        /// Leaves every property at its CLR default: strings null, nullable dates null, decimals
        /// zero and RecordStatus 0, which RecordStatusType reports as UnknownType.
        /// AsPersonnelTrainingRecord uses it when the source has no ParentContext.
        /// </summary>
        public PersonnelTrainingRecord()
        { }

        /// <summary>
        /// Stores the context before either optional step, so it is set even when both flags are
        /// false. SetDefaultValues does not touch RecordId, so the two steps do not depend on each
        /// other's order.
        /// </summary>
        public PersonnelTrainingRecord(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;

            if(setDefaultValues)
                this.SetDefaultValues();

            if(setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Sets only the text fields, the PWX id, the two record timestamps and the state.
        /// FromDate, ToDate, ReviewDate, CreationDate and AmendmentDate stay null, the decimals
        /// stay zero and HalfDayIsFirst stays false.
        /// </summary>
        public void SetDefaultValues()
        {
                this.EmployeeReference = "";
                this.PayrollGroupCode = "";
                this.TrainingCode = "";
                this.Supplier = "";
                this.Venue = "";
                this.ExtendedDescription = "";
                this.ResultEtc = "";
                this.CreationTime = "";
                this.CreationUser = "";
                this.AmendmentTime = "";
                this.AmendmentUser = "";
                // Each call gives the record a fresh value from GetPwxGuid, so two records set up
                // this way receive separate calls.
                this.PwxUniqueId = GetPwxGuid();
                // Both timestamps come from their own call to Now, so the two values need not be
                // exactly equal.
                this.RecordCreationDate = Now();
                this.RecordLastModifiedDate = Now();
                // State 1 is what RecordStatusType reads back as Active.
                this.RecordStatus = 1;

        }

        /// <summary>
        /// Assigns RecordId from NewId; callers choose whether to run it through the setRecordNewId
        /// flag of the constructor.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Returns a new request each time, so include and exclude choices made on one copy do not
        /// carry over to the next.
        /// </summary>
        public PersonnelTrainingRecordCopyRecordRequest CopyRecord() => new PersonnelTrainingRecordCopyRecordRequest(this); 

        /// <summary>
        /// The other mapped properties follow the same shape: a Column attribute naming the
        /// database column, a Display name, and for some a Range or OperaRequired rule.
        /// </summary>
        [Column("hn_ref")]
        [Display(Name = "Employee Reference")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Each obsolete underscore property is marked with error set to true, so any use of it
        /// fails to compile; NotMapped keeps it out of the database mapping, leaving the named
        /// property as the only route to the column.
        /// </summary>
        [global::System.Obsolete("Use property 'EmployeeReference' instead.", true)]
        [NotMapped]
        public virtual string _hn_ref { get; set; }

        [Column("hn_group")]
        [Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }

        [global::System.Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        [NotMapped]
        public virtual string _hn_group { get; set; }

        [Column("hn_code")]
        [Display(Name = "Training Code")]
        public virtual string TrainingCode { get; set; }

        [global::System.Obsolete("Use property 'TrainingCode' instead.", true)]
        [NotMapped]
        public virtual string _hn_code { get; set; }

        [Column("hn_fdate")]
        [Display(Name = "From Date")]
        public virtual DateTime? FromDate { get; set; }

        [global::System.Obsolete("Use property 'FromDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _hn_fdate { get; set; }

        [Column("hn_tdate")]
        [Display(Name = "To Date")]
        public virtual DateTime? ToDate { get; set; }

        [global::System.Obsolete("Use property 'ToDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _hn_tdate { get; set; }

        /// <summary>
        /// Range checks are inclusive for DataAnnotations validation: 999999 passes, while 1000000
        /// and -100000 fail with the given message.
        /// </summary>
        [Column("hn_days")]
        [Display(Name = "Number of Days")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberOfDays { get; set; }

        [global::System.Obsolete("Use property 'NumberOfDays' instead.", true)]
        [NotMapped]
        public virtual decimal _hn_days { get; set; }

        [Column("hn_suppl")]
        [Display(Name = "Supplier")]
        public virtual string Supplier { get; set; }

        [global::System.Obsolete("Use property 'Supplier' instead.", true)]
        [NotMapped]
        public virtual string _hn_suppl { get; set; }

        [Column("hn_venue")]
        [Display(Name = "Venue")]
        public virtual string Venue { get; set; }

        [global::System.Obsolete("Use property 'Venue' instead.", true)]
        [NotMapped]
        public virtual string _hn_venue { get; set; }

        /// <summary>
        /// Employee and course costs share the wider bounds of -999999999 to 9999999999, inclusive.
        /// </summary>
        [Column("hn_ecosts")]
        [Display(Name = "Employee Costs")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeeCosts { get; set; }

        [global::System.Obsolete("Use property 'EmployeeCosts' instead.", true)]
        [NotMapped]
        public virtual decimal _hn_ecosts { get; set; }

        [Column("hn_ccosts")]
        [Display(Name = "Course Costs")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CourseCosts { get; set; }

        [global::System.Obsolete("Use property 'CourseCosts' instead.", true)]
        [NotMapped]
        public virtual decimal _hn_ccosts { get; set; }

        [Column("hn_memo")]
        [Display(Name = "Extended Description")]
        public virtual string ExtendedDescription { get; set; }

        [global::System.Obsolete("Use property 'ExtendedDescription' instead.", true)]
        [NotMapped]
        public virtual string _hn_memo { get; set; }

        [Column("hn_result")]
        [Display(Name = "Result etc")]
        public virtual string ResultEtc { get; set; }

        [global::System.Obsolete("Use property 'ResultEtc' instead.", true)]
        [NotMapped]
        public virtual string _hn_result { get; set; }

        [Column("hn_fhalf")]
        [Display(Name = "Half Day is First")]
        public virtual bool HalfDayIsFirst { get; set; }

        [global::System.Obsolete("Use property 'HalfDayIsFirst' instead.", true)]
        [NotMapped]
        public virtual bool _hn_fhalf { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [global::System.Obsolete("Use property 'CreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [global::System.Obsolete("Use property 'CreationTime' instead.", true)]
        [NotMapped]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [global::System.Obsolete("Use property 'CreationUser' instead.", true)]
        [NotMapped]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [global::System.Obsolete("Use property 'AmendmentDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [global::System.Obsolete("Use property 'AmendmentTime' instead.", true)]
        [NotMapped]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [global::System.Obsolete("Use property 'AmendmentUser' instead.", true)]
        [NotMapped]
        public virtual string _sq_amuser { get; set; }

        [Column("hn_review")]
        [Display(Name = "Review Date")]
        public virtual DateTime? ReviewDate { get; set; }

        [global::System.Obsolete("Use property 'ReviewDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _hn_review { get; set; }

        [Column("pwxid")]
        [Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId { get; set; }

        [global::System.Obsolete("Use property 'PwxUniqueId' instead.", true)]
        [NotMapped]
        public virtual string _pwxid { get; set; }

        /// <summary>
        /// This and RecordLastModifiedDate are non-nullable DateTime values, and neither has a
        /// member in Fields, so Into never copies them; a record built by AsPersonnelTrainingRecord
        /// keeps whatever timestamps it was created with.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [global::System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [global::System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Holds the raw state code that RecordStatusType translates; codes other than 1, 2 and 3
        /// are still stored as they are.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [global::System.Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }


        /// <summary>
        /// The three navigation properties have no Fields members, so CopyRecord requests never
        /// copy them.
        /// </summary>
        [Display(Name = "Training")]
        public virtual PersonnelTraining Training { get; set; }

        [Display(Name = "Option")]
        public virtual PayrollOption PayrollOption { get; set; }

        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }

        /// <summary>
        /// Computed view of RecordStatus, not stored as a column of its own.
        /// </summary>
        [NotMapped]
        [ComputedAttribute()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Code mapping used by the getter: 1 gives Active, 2 Deleted, 3 Transaction, and
                // any other value, such as 0 on a record built without defaults, gives
                // UnknownType.
                var active = 1;
                var deleted = 2;
                var transaction = 3;


                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus; setting Transaction or UnknownType
                // leaves the stored code as it was, so writing Transaction onto a code of 1 still
                // reads back as Active.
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
        /// Lists the 22 properties a copy request can select; RecordId, RecordCreationDate,
        /// RecordLastModifiedDate and the navigation properties are absent, so Into has no branch
        /// for them.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CourseCosts,
            CreationDate,
            CreationTime,
            CreationUser,
            EmployeeCosts,
            EmployeeReference,
            ExtendedDescription,
            FromDate,
            HalfDayIsFirst,
            NumberOfDays,
            PayrollGroupCode,
            PwxUniqueId,
            RecordStatus,
            ResultEtc,
            ReviewDate,
            Supplier,
            ToDate,
            TrainingCode,
            Venue
        }

        /// <summary>
        /// Holds one source record plus two field lists that Into consults for each of the 22
        /// copyable properties.
        /// </summary>
        public class PersonnelTrainingRecordCopyRecordRequest
        {
            private PersonnelTrainingRecord ParentEntity { get; set; }
            private PersonnelTrainingRecord TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, which makes Into copy every field in Fields unless a call
            /// narrows or removes some.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PersonnelTrainingRecordCopyRecordRequest(PersonnelTrainingRecord entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Sets the include list to the given fields; the required first argument keeps the
            /// list from ever being set empty through this call.
            /// </summary>
            public PersonnelTrainingRecordCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The list is replaced, not extended, so with WithFields(A).WithFields(B) only B
                // is copied.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append rule as WithFields: only the last call's fields are
            /// excluded.
            /// </summary>
            public PersonnelTrainingRecordCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Exclusion is checked first in Into, so a field named both here and in WithFields
                // is not copied.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes into the given record and leaves every field that is not selected unchanged
            /// there, so copying onto a loaded record only overwrites the chosen values.
            /// </summary>
            public void Into(PersonnelTrainingRecord template)
            {
                // Each branch follows one rule: skip if excluded, otherwise copy when the include
                // list is empty or names the field. For example,
                // WithFields(Venue).ExceptFields(Venue) copies nothing, and ExceptFields(Supplier)
                // alone copies the other 21 fields.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = this.ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = this.ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = this.ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.CourseCosts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CourseCosts)))
                    template.CourseCosts = this.ParentEntity.CourseCosts;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = this.ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = this.ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = this.ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.EmployeeCosts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeCosts)))
                    template.EmployeeCosts = this.ParentEntity.EmployeeCosts;
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                    template.EmployeeReference = this.ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription)))
                    template.ExtendedDescription = this.ParentEntity.ExtendedDescription;
                if (!ExcludedFields.Contains(Fields.FromDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromDate)))
                    template.FromDate = this.ParentEntity.FromDate;
                if (!ExcludedFields.Contains(Fields.HalfDayIsFirst) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HalfDayIsFirst)))
                    template.HalfDayIsFirst = this.ParentEntity.HalfDayIsFirst;
                if (!ExcludedFields.Contains(Fields.NumberOfDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberOfDays)))
                    template.NumberOfDays = this.ParentEntity.NumberOfDays;
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = this.ParentEntity.PayrollGroupCode;
                // With the default empty lists the PWX id is copied too, so the target ends up
                // with the source's value unless the request excludes it or leaves it out of the
                // include list.
                if (!ExcludedFields.Contains(Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId)))
                    template.PwxUniqueId = this.ParentEntity.PwxUniqueId;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ResultEtc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ResultEtc)))
                    template.ResultEtc = this.ParentEntity.ResultEtc;
                if (!ExcludedFields.Contains(Fields.ReviewDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReviewDate)))
                    template.ReviewDate = this.ParentEntity.ReviewDate;
                if (!ExcludedFields.Contains(Fields.Supplier) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supplier)))
                    template.Supplier = this.ParentEntity.Supplier;
                if (!ExcludedFields.Contains(Fields.ToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDate)))
                    template.ToDate = this.ParentEntity.ToDate;
                if (!ExcludedFields.Contains(Fields.TrainingCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TrainingCode)))
                    template.TrainingCode = this.ParentEntity.TrainingCode;
                if (!ExcludedFields.Contains(Fields.Venue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Venue)))
                    template.Venue = this.ParentEntity.Venue;
            }

            /// <summary>
            /// Makes a new record and copies the selected fields into it, returning that new
            /// record; the source is only read.
            /// </summary>
            public PersonnelTrainingRecord AsPersonnelTrainingRecord()
            {
                // With a context, the new record comes from GetNewPersonnelTrainingRecord on the
                // source's CompanyDatabase, called with false and true. Without one, the
                // parameterless constructor is used, so there are no defaults and no RecordId, and
                // fields not selected stay null or zero.
                var result = (ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelTrainingRecord(false, true) : new PersonnelTrainingRecord());
                // Copying happens after creation, so selected values overwrite anything the
                // context call may have set on the new record.
                Into(result);
                return result;
            }
        }
    }
}
