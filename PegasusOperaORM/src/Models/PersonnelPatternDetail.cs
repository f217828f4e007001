namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// <para>Personnel Pattern Detail</para>
    /// </summary>
    /// <remarks>
    /// <para>The following documented members are inherited by this class.</para>
    /// <para><see cref="Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass"/></para>
    /// </remarks>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("hwpatd")]
    [global::System.Diagnostics.DebuggerDisplay("PersonnelPatternDetail [PatternCode={PatternCode}, DayNumber={DayNumber}]")]
    public class PersonnelPatternDetail : global::Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        /// <summary>
        /// Gets the name of the table associated with this class.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> value representing the name of the table associated with this class.
        /// </returns>
        /// <remarks>
        /// <para>This documented method is an override of the <see cref="Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass.GetTableName"/> method.</para>
        /// </remarks>
        public override global::System.String GetTableName()
        {
            // This must match the Table attribute on the class and GetDatabaseTableName.
            return @"hwpatd";
        }

        /// <summary>
        /// Gets the name of the table associated with this class.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> value representing the name of the table associated with this class.
        /// </returns>
        public static global::System.String GetDatabaseTableName()
        {
            // Static twin of GetTableName, so the table name can be read without an instance. Keep
            // the two in step.
            return @"hwpatd";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonnelPatternDetail"/> class.
        /// </summary>
        public PersonnelPatternDetail()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonnelPatternDetail"/> class.
        /// </summary>
        /// <param name="parentContext">A reference to an instance of <see cref="Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase"/>.</param>
        /// <param name="setDefaultValues">a <see cref="bool"/> value determining whether or not to set this new entity to default values.</param>
        /// <param name="setRecordNewId">a <see cref="bool"/> value determining whether or not to set this new entity a new unique Id.</param>
        public PersonnelPatternDetail(global::Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, global::System.Boolean setDefaultValues, global::System.Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;
            // Defaults are applied before the record id, and both depend on ParentContext, which
            // is set first. When both flags are false, every property keeps its type default, so
            // strings are null and RecordStatus is 0.
            if(setDefaultValues) this.SetDefaultValues();
            if(setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Sets this entity to the default values configured in the database definition.
        /// </summary>
        public void SetDefaultValues()
        {
            // The text columns start as empty strings instead of null. CreationDate and
            // AmendmentDate are left null, and the numeric fields are left at zero.
            PatternCode = @"";
            StartTime = @"";
            EndTime = @"";
            Comments = @"";
            CreationTime = @"";
            CreationUser = "";
            AmendmentTime = @"";
            AmendmentUser = "";
            // Each new record gets its own PWX id here. Copying PwxUniqueId with Into gives the
            // target the same id as its source, so callers may want to exclude it.
            PwxUniqueId = GetPwxGuid();
            // Both audit dates are taken from Now() by separate calls, so they may differ
            // slightly. The two date properties are required, and DateTime has no null value to
            // fall back on.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 reads as Active through RecordStatusType.
            RecordStatus = 1;
        }


        /// <summary>
        /// Sets the <see cref="RecordId"/> property to a new unique value.
        /// </summary>
        public void SetNewRecordId()
        {
            // Calling this again on a record that already has an id replaces that id.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Creates and returns a new request to copy this table record
        /// </summary>
        public PersonnelPatternDetailCopyRecordRequest CopyRecord()
        {
            // The request holds a reference to this record and reads its values only when Into or
            // AsPersonnelPatternDetail runs. Changes made to this record before then are included
            // in the copy.
            return new PersonnelPatternDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// Table column - Pattern Code
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("hx_code")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Pattern Code")]

        public virtual global::System.String PatternCode
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Pattern Code</para>
        /// </summary>
        [global::System.Obsolete("Use property 'PatternCode' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _hx_code
        { get;  set; }

        /// <summary>
        /// Table column - Day Number
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("hx_dayno")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Day Number")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal), @"-99", @"999", ErrorMessage = @"Value is outside the range allowed for this field")]

        public virtual global::System.Decimal DayNumber
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Day Number</para>
        /// </summary>
        [global::System.Obsolete("Use property 'DayNumber' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.Decimal _hx_dayno
        { get;  set; }

        /// <summary>
        /// Table column - Start Time
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("hx_start")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Start Time")]

        public virtual global::System.String StartTime
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Start Time</para>
        /// </summary>
        [global::System.Obsolete("Use property 'StartTime' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _hx_start
        { get;  set; }

        /// <summary>
        /// Table column - End Time
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("hx_end")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"End Time")]

        public virtual global::System.String EndTime
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - End Time</para>
        /// </summary>
        [global::System.Obsolete("Use property 'EndTime' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _hx_end
        { get;  set; }

        /// <summary>
        /// Table column - Break Duration
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("hx_break")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Break Duration")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]

        public virtual global::System.Decimal BreakDuration
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Break Duration</para>
        /// </summary>
        [global::System.Obsolete("Use property 'BreakDuration' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.Decimal _hx_break
        { get;  set; }

        /// <summary>
        /// Table column - Work Duration
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("hx_wtime")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Work Duration")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal), @"-9999", @"99999", ErrorMessage = @"Value is outside the range allowed for this field")]

        public virtual global::System.Decimal WorkDuration
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Work Duration</para>
        /// </summary>
        [global::System.Obsolete("Use property 'WorkDuration' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.Decimal _hx_wtime
        { get;  set; }

        /// <summary>
        /// Table column - Comments
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("hx_comm")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Comments")]

        public virtual global::System.String Comments
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Comments</para>
        /// </summary>
        [global::System.Obsolete("Use property 'Comments' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _hx_comm
        { get;  set; }

        /// <summary>
        /// Table column - Creation Date
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Creation Date")]

        public virtual global::System.Nullable<global::System.DateTime> CreationDate
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Creation Date</para>
        /// </summary>
        [global::System.Obsolete("Use property 'CreationDate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.Nullable<global::System.DateTime> _sq_crdate
        { get;  set; }

        /// <summary>
        /// Table column - Creation Time
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Creation Time")]

        public virtual global::System.String CreationTime
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Creation Time</para>
        /// </summary>
        [global::System.Obsolete("Use property 'CreationTime' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _sq_crtime
        { get;  set; }

        /// <summary>
        /// Table column - Creation User
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Creation User")]

        public virtual global::System.String CreationUser
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Creation User</para>
        /// </summary>
        [global::System.Obsolete("Use property 'CreationUser' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _sq_cruser
        { get;  set; }

        /// <summary>
        /// Table column - Amendment Date
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Amendment Date")]

        public virtual global::System.Nullable<global::System.DateTime> AmendmentDate
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Amendment Date</para>
        /// </summary>
        [global::System.Obsolete("Use property 'AmendmentDate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.Nullable<global::System.DateTime> _sq_amdate
        { get;  set; }

        /// <summary>
        /// Table column - Amendment Time
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Amendment Time")]

        public virtual global::System.String AmendmentTime
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Amendment Time</para>
        /// </summary>
        [global::System.Obsolete("Use property 'AmendmentTime' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _sq_amtime
        { get;  set; }

        /// <summary>
        /// Table column - Amendment User
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Amendment User")]

        public virtual global::System.String AmendmentUser
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Amendment User</para>
        /// </summary>
        [global::System.Obsolete("Use property 'AmendmentUser' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _sq_amuser
        { get;  set; }

        /// <summary>
        /// Table column - PWX Unique ID
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("pwxid")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"PWX Unique ID")]

        public virtual global::System.String PwxUniqueId
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - PWX Unique ID</para>
        /// </summary>
        [global::System.Obsolete("Use property 'PwxUniqueId' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.String _pwxid
        { get;  set; }

        /// <summary>
        /// Table column - Date created
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Date created")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = @"Date created must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]

        public virtual global::System.DateTime RecordCreationDate
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Date created</para>
        /// </summary>
        [global::System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.DateTime _datecreated
        { get;  set; }

        /// <summary>
        /// Table column - Date modified
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Date modified")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = @"Date modified must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]

        public virtual global::System.DateTime RecordLastModifiedDate
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - Date modified</para>
        /// </summary>
        [global::System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.DateTime _datemodified
        { get;  set; }

        /// <summary>
        /// Table column - State
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [global::System.ComponentModel.DataAnnotations.Display(Name = @"State")]
        [global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = @"State must be specified", DataType = global::Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]

        public virtual global::System.Int16 RecordStatus
        { get;  set; }

        /// <summary>
        /// <para>[Property is marked as obsolete and should not be used]</para>
        /// <para>
        /// Table column - State</para>
        /// </summary>
        [global::System.Obsolete("Use property 'RecordStatus' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual global::System.Int16 _state
        { get;  set; }

        /// <summary>
        /// Table column - Pattern Header
        /// </summary>

        [global::System.ComponentModel.DataAnnotations.Display(Name = @"Pattern Header")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.PersonnelPatternHeader Pattern
        { get;  set; }


        /// <summary>
        /// <para>The current state of the 'Record Status' property represented as an enum.</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::DelegateDecompiler.Computed]
        public global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                const global::System.Int16 _activeStatus = 1;
                const global::System.Int16 _deletedStatus = 2;
                const global::System.Int16 _transactionStatus = 3;

                // The numbers 1, 2 and 3 map to Active, Deleted and Transaction. Any other stored
                // value, including 0 on a record whose defaults were never set, reads as
                // UnknownType.
                if (RecordStatus == _activeStatus)
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;

                if (RecordStatus == _deletedStatus)
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;

                if (RecordStatus == _transactionStatus)
                    return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;

                return global::Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back, as 1 and 2. Setting Transaction,
            // UnknownType or any other value leaves RecordStatus as it was, so reading it back can
            // give a different result from the value that was set.
            set
            {
                switch (value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;

                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        #region PersonnelPatternDetail copy record

        /// <summary>
        /// Defines the fields available on the <see cref="PersonnelPatternDetail" /> entity
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Defines 'AmendmentDate' field
            /// </summary>
            AmendmentDate,
            /// <summary>
            /// Defines 'AmendmentTime' field
            /// </summary>
            AmendmentTime,
            /// <summary>
            /// Defines 'AmendmentUser' field
            /// </summary>
            AmendmentUser,
            /// <summary>
            /// Defines 'BreakDuration' field
            /// </summary>
            BreakDuration,
            /// <summary>
            /// Defines 'Comments' field
            /// </summary>
            Comments,
            /// <summary>
            /// Defines 'CreationDate' field
            /// </summary>
            CreationDate,
            /// <summary>
            /// Defines 'CreationTime' field
            /// </summary>
            CreationTime,
            /// <summary>
            /// Defines 'CreationUser' field
            /// </summary>
            CreationUser,
            /// <summary>
            /// Defines 'DayNumber' field
            /// </summary>
            DayNumber,
            /// <summary>
            /// Defines 'EndTime' field
            /// </summary>
            EndTime,
            /// <summary>
            /// Defines 'PatternCode' field
            /// </summary>
            PatternCode,
            /// <summary>
            /// Defines 'PwxUniqueId' field
            /// </summary>
            PwxUniqueId,
            /// <summary>
            /// Defines 'RecordStatus' field
            /// </summary>
            RecordStatus,
            /// <summary>
            /// Defines 'StartTime' field
            /// </summary>
            StartTime,
            /// <summary>
            /// Defines 'WorkDuration' field
            /// </summary>
            WorkDuration,
        }

        /// <summary>
        /// Defines a copy record request
        /// </summary>
        public class PersonnelPatternDetailCopyRecordRequest
        {
            /// <summary>
            /// This is the record that values are copied from. Into writes those values onto its
            /// argument, even though that argument is named template.
            /// </summary>
            private PersonnelPatternDetail ParentEntity { get; set; }
            private global::System.Collections.Generic.List<PersonnelPatternDetail.Fields> IncludedFields { get; set; } = new global::System.Collections.Generic.List<PersonnelPatternDetail.Fields>();
            private global::System.Collections.Generic.List<PersonnelPatternDetail.Fields> ExcludedFields { get; set; } = new global::System.Collections.Generic.List<PersonnelPatternDetail.Fields>();
            /// <summary>
            /// This property is not read or written anywhere in this class.
            /// </summary>
            private PersonnelPatternDetail TemplateSalesAccount { get; set; }

            /// <summary>
            /// Initialises a new instance of the <see cref="PersonnelPatternDetailCopyRecordRequest" /> class.
            /// </summary>
            /// <param name="entity">The entity</param>
            public PersonnelPatternDetailCopyRecordRequest(PersonnelPatternDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Defines the list of fields to copy from the template
            /// </summary>
            /// <param name="field">The field to include in the copy operation</param>
            /// <param name="fields">A list of additional fields to include in the copy operation</param>
            /// <returns>Reference to self (Fluent)</returns>
            public PersonnelPatternDetailCopyRecordRequest WithFields(PersonnelPatternDetail.Fields field, params PersonnelPatternDetail.Fields[] fields)
            {
                // Each call replaces the earlier include list rather than adding to it. The
                // required first argument means the list is never empty after this call, so
                // calling it turns off the copy-everything behaviour. A field passed twice is
                // simply listed twice, which changes nothing.
                IncludedFields = global::System.Linq.Enumerable.ToList(fields);
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Defines the list of fields to exclude from the copy operation
            /// </summary>
            /// <param name="field">The field to exclude in the copy operation</param>
            /// <param name="fields">A list of additional fields to exclude in the copy operation</param>
            /// <returns>Reference to self (Fluent)</returns>
            public PersonnelPatternDetailCopyRecordRequest ExceptFields(PersonnelPatternDetail.Fields field, params PersonnelPatternDetail.Fields[] fields)
            {
                // Each call replaces the earlier exclude list rather than adding to it. After this
                // call at least one field is excluded.
                ExcludedFields = global::System.Linq.Enumerable.ToList(fields);
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Execute the copy operation
            /// </summary>
            /// <param name="template">The template record to copy from</param>
            public void Into(PersonnelPatternDetail template)
            {
                // A field is copied only if it is not excluded and either no include list was
                // given or it is in that list. Exclusion wins over inclusion, so a field named in
                // both WithFields and ExceptFields is not copied. With no lists at all, every
                // field in the Fields enum is copied.
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.BreakDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.BreakDuration)))
                    template.BreakDuration = ParentEntity.BreakDuration;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.Comments)))
                    template.Comments = ParentEntity.Comments;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.DayNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.DayNumber)))
                    template.DayNumber = ParentEntity.DayNumber;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.EndTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.EndTime)))
                    template.EndTime = ParentEntity.EndTime;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.PatternCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.PatternCode)))
                    template.PatternCode = ParentEntity.PatternCode;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.PwxUniqueId)))
                    template.PwxUniqueId = ParentEntity.PwxUniqueId;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.StartTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.StartTime)))
                    template.StartTime = ParentEntity.StartTime;
                if (!ExcludedFields.Contains(PersonnelPatternDetail.Fields.WorkDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelPatternDetail.Fields.WorkDuration)))
                    template.WorkDuration = ParentEntity.WorkDuration;
            }

            /// <summary>
            /// Copy request as new Template
            /// </summary>
            public PersonnelPatternDetail AsPersonnelPatternDetail()
            {
                PersonnelPatternDetail template;
                // With a parent context, the new record comes from the context with defaults off
                // and a new record id on. Without one, the plain constructor is used, so no
                // defaults are set and no record id is assigned.
                if (ParentEntity.ParentContext != null)
                    template = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelPatternDetail(false, true);
                else
                    template = new PersonnelPatternDetail();

                // The copy runs after the new record is created, so each field that passes the
                // include and exclude test overwrites the default the context may have set. Fields
                // that are skipped keep whatever the new record already held.
                Into(template);
                return template;
            }
        }

        #endregion
    }
}
