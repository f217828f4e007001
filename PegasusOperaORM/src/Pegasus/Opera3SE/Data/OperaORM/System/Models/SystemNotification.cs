namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    using global::System;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    [Table("seqnotif")]
    public class SystemNotification : CoreModelClass
    {
        #region Implementation of abstract classes

        /// <summary>
        /// This must return the same name as the Table attribute and GetDatabaseTableName, or the
        /// instance and static lookups will disagree.
        /// </summary>
        public override string GetTableName()
        {
            return "seqnotif";
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// This gives the table name without needing an instance, and must match the Table
        /// attribute.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "seqnotif";
        }

        #endregion
        #region Constructors

        // These are here to get around problems with Entity Framework only supporting simple public constructors
        public SystemNotification()
        {
        }

        /// <summary>
        /// Both flags are independent. Passing false for both gives an object attached to the
        /// context but with every property at its CLR default.
        /// </summary>
        public SystemNotification(Pegasus.Opera3SE.Data.OperaORM.System.Context.SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // AsSystemNotification checks this context to decide how copies are created.
            ParentContext = parentContext;
            // Defaults are applied before the id is assigned. SetDefaultValues does not touch
            // RecordId, so a new id set here is never overwritten.
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion

        #region New Record Initialisation Methods

        public void SetDefaultValues()
        {
            // String fields start as empty strings rather than null. Members such as
            // LockoutDurationUnitsEnum call Trim on the value, so they depend on it being
            // non-null.
            UniqueId = "";
            SystemId = "";
            CompanyIds = "";
            StartTime = "";
            Title = "";
            MesageText = "";
            RecurDays = "";
            ShowForUnits = "";
            LastUpdateTime = "";
            ProcessCreated = "";
            // New notices default to lockout units of "M" (Minutes) and to terminating the
            // program. ShowForUnits defaults to "", which has no named unit.
            LockoutDurationUnits = "M";
            TerminateOpera = true;
            Origin = "";
            // Now is called separately for each date, so the two values come from two calls rather
            // than one shared value.
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // 1 is the code that RecordStatusType reads as Active.
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = this.NewId();
        }

        #endregion

        #region CopyRecord Methods

        /// <summary>
        /// Typical use: CopyRecord().ExceptFields(Fields.UniqueId).Into(other). With no WithFields
        /// or ExceptFields call, every listed field is copied.
        /// </summary>
        public SystemNotificationCopyRecordRequest CopyRecord()
        {
            return new SystemNotificationCopyRecordRequest(this);
        }

        /// <summary>
        /// This collects the include and exclude choices for a single copy from ParentEntity. It
        /// writes to the target only when Into or AsSystemNotification is called.
        /// </summary>
        public class SystemNotificationCopyRecordRequest
        {
            private SystemNotification ParentEntity { get; set; }
            private SystemNotification TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The source entity is held by reference, so Into reads its values at the time of the
            /// call, not at the time the request was built.
            /// </summary>
            public SystemNotificationCopyRecordRequest(SystemNotification entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than adding to it, so only the last
            /// WithFields call counts. The first argument is appended after the rest, and only
            /// Contains is used on the list, so order and duplicates do not matter.
            /// </summary>
            public SystemNotificationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each call replaces the exclude list, so only the last ExceptFields call counts. An
            /// exclusion overrides any inclusion of the same field in Into.
            /// </summary>
            public SystemNotificationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// RecordCreationDate, RecordLastModifiedDate and the record id have no entry in
            /// Fields, so they are never copied. The target keeps its own values for them.
            /// </summary>
            public void Into(SystemNotification template)
            {
                // Every field follows the same rule. An exclusion always wins, and an empty
                // include list means "all fields". For example, WithFields(Title) copies only
                // Title, ExceptFields(Title) copies every field but Title, and both together copy
                // nothing.
                if (!ExcludedFields.Contains(Fields.Active) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Active)))
                    template.Active = ParentEntity.Active;
                if (!ExcludedFields.Contains(Fields.CompanyIds) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyIds)))
                    template.CompanyIds = ParentEntity.CompanyIds;
                if (!ExcludedFields.Contains(Fields.LastUpdateDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdateDate)))
                    template.LastUpdateDate = ParentEntity.LastUpdateDate;
                if (!ExcludedFields.Contains(Fields.LastUpdateTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdateTime)))
                    template.LastUpdateTime = ParentEntity.LastUpdateTime;
                if (!ExcludedFields.Contains(Fields.LockoutDurationUnits) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LockoutDurationUnits)))
                    template.LockoutDurationUnits = ParentEntity.LockoutDurationUnits;
                if (!ExcludedFields.Contains(Fields.LockOutTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LockOutTime)))
                    template.LockOutTime = ParentEntity.LockOutTime;
                if (!ExcludedFields.Contains(Fields.MesageText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MesageText)))
                    template.MesageText = ParentEntity.MesageText;
                if (!ExcludedFields.Contains(Fields.Origin) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Origin)))
                    template.Origin = ParentEntity.Origin;
                if (!ExcludedFields.Contains(Fields.ProcessCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessCreated)))
                    template.ProcessCreated = ParentEntity.ProcessCreated;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RecurDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecurDays)))
                    template.RecurDays = ParentEntity.RecurDays;
                if (!ExcludedFields.Contains(Fields.RecurPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecurPeriod)))
                    template.RecurPeriod = ParentEntity.RecurPeriod;
                if (!ExcludedFields.Contains(Fields.RepeatType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RepeatType)))
                    template.RepeatType = ParentEntity.RepeatType;
                if (!ExcludedFields.Contains(Fields.ShowForDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowForDuration)))
                    template.ShowForDuration = ParentEntity.ShowForDuration;
                if (!ExcludedFields.Contains(Fields.ShowForUnits) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShowForUnits)))
                    template.ShowForUnits = ParentEntity.ShowForUnits;
                if (!ExcludedFields.Contains(Fields.ShutdownMessage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShutdownMessage)))
                    template.ShutdownMessage = ParentEntity.ShutdownMessage;
                if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate)))
                    template.StartDate = ParentEntity.StartDate;
                if (!ExcludedFields.Contains(Fields.StartTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartTime)))
                    template.StartTime = ParentEntity.StartTime;
                if (!ExcludedFields.Contains(Fields.SystemId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemId)))
                    template.SystemId = ParentEntity.SystemId;
                if (!ExcludedFields.Contains(Fields.TerminateOpera) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TerminateOpera)))
                    template.TerminateOpera = ParentEntity.TerminateOpera;
                if (!ExcludedFields.Contains(Fields.Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Title)))
                    template.Title = ParentEntity.Title;
                if (!ExcludedFields.Contains(Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueId)))
                    template.UniqueId = ParentEntity.UniqueId;
            }

            public SystemNotification AsSystemNotification()
            {
                // When the source is attached to a context, the copy is created through that
                // context. Otherwise it is created with the parameterless constructor, which sets
                // no defaults and no record id. In both cases Into then overwrites only the
                // selected fields.
                var ret = (ParentEntity.ParentContext != null) ? ((Pegasus.Opera3SE.Data.OperaORM.System.Context.SystemDatabase)ParentEntity.ParentContext).GetNewSystemNotification(false, true) : new SystemNotification();
                // Into reads ParentEntity after the new object is created, so values set on the
                // new object by the context are kept only for fields that are not selected.
                Into(ret);
                return ret;
            }
        }
        /// <summary>
        /// These are the only copyable fields. A new mapped property needs both an entry here and a
        /// matching branch in Into, or it will never be copied.
        /// </summary>
        public enum Fields
        {
            Active,
            CompanyIds,
            LastUpdateDate,
            LastUpdateTime,
            LockoutDurationUnits,
            LockOutTime,
            MesageText,
            Origin,
            ProcessCreated,
            RecordStatus,
            RecurDays,
            RecurPeriod,
            RepeatType,
            ShowForDuration,
            ShowForUnits,
            ShutdownMessage,
            StartDate,
            StartTime,
            SystemId,
            TerminateOpera,
            Title,
            UniqueId
        }

        #endregion
        #region Entity Fields

        /// <summary>
        ///  Field name: mh_id<br />Display Label: Unique ID  <br />Type: Text - Fixed Length<br />Max Length: 10
        /// </summary>
        [Column("mh_id")]
        [Display(Name = "Unique ID")]
        public virtual string UniqueId { get; set; }
        /// <summary>
        /// Use property 'UniqueId' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UniqueId' instead.", true)]
        public virtual string _mh_id { get; set; }

        /// <summary>
        ///  Field name: mh_sysid<br />Display Label: System ID  <br />Type: Text - Fixed Length<br />Max Length: 10
        /// </summary>
        [Column("mh_sysid")]
        [Display(Name = "System ID")]
        public virtual string SystemId { get; set; }
        /// <summary>
        /// Use property 'SystemId' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SystemId' instead.", true)]
        public virtual string _mh_sysid { get; set; }

        /// <summary>
        ///  Field name: mh_coid<br />Display Label: Company IDs  <br />Type: Memo<br />Max Length: 65535
        /// </summary>
        [Column("mh_coid")]
        [Display(Name = "Company IDs")]
        public virtual string CompanyIds { get; set; }
        /// <summary>
        /// Use property 'CompanyIds' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CompanyIds' instead.", true)]
        public virtual string _mh_coid { get; set; }

        /// <summary>
        ///  Field name: mh_active<br />Display Label: Active  <br />Type: Logical
        /// </summary>
        [Column("mh_active")]
        [Display(Name = "Active")]
        public virtual bool Active { get; set; }
        /// <summary>
        /// Use property 'Active' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Active' instead.", true)]
        public virtual bool _mh_active { get; set; }

        /// <summary>
        ///  Field name: mh_stdate<br />Display Label: Start Date  <br />Type: Date
        /// </summary>
        [Column("mh_stdate")]
        [Display(Name = "Start Date")]
        public virtual DateTime? StartDate { get; set; }
        /// <summary>
        /// Use property 'StartDate' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StartDate' instead.", true)]
        public virtual DateTime? _mh_stdate { get; set; }

        /// <summary>
        ///  Field name: mh_sttime<br />Display Label: Start Time  <br />Type: Text - Fixed Length<br />Max Length: 5
        /// </summary>
        [Column("mh_sttime")]
        [Display(Name = "Start Time")]
        public virtual string StartTime { get; set; }
        /// <summary>
        /// Use property 'StartTime' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StartTime' instead.", true)]
        public virtual string _mh_sttime { get; set; }

        /// <summary>
        ///  Field name: mh_title<br />Display Label: Title  <br />Type: Text - Fixed Length<br />Max Length: 80
        /// </summary>
        [Column("mh_title")]
        [Display(Name = "Title")]
        public virtual string Title { get; set; }
        /// <summary>
        /// Use property 'Title' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Title' instead.", true)]
        public virtual string _mh_title { get; set; }

        /// <summary>
        ///  Field name: mh_mess<br />Display Label: Mesage Text  <br />Type: Memo<br />Max Length: 65535
        /// </summary>
        [Column("mh_mess")]
        [Display(Name = "Mesage Text")]
        public virtual string MesageText { get; set; }
        /// <summary>
        /// Use property 'MesageText' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MesageText' instead.", true)]
        public virtual string _mh_mess { get; set; }

        /// <summary>
        ///  Field name: mh_shutd<br />Display Label: Shutdown Message  <br />Type: Logical
        /// </summary>
        [Column("mh_shutd")]
        [Display(Name = "Shutdown Message")]
        public virtual bool ShutdownMessage { get; set; }
        /// <summary>
        /// Use property 'ShutdownMessage' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ShutdownMessage' instead.", true)]
        public virtual bool _mh_shutd { get; set; }

        /// <summary>
        ///  Field name: mh_repeat<br />Display Label: Repeat Type  <br />Type: Numeric<br />Max Digits: 1<br />Decimals: 0
        /// </summary>
        [Column("mh_repeat")]
        [Display(Name = "Repeat Type")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RepeatType { get; set; }
        /// <summary>
        /// Use property 'RepeatType' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RepeatType' instead.", true)]
        public virtual decimal _mh_repeat { get; set; }

        /// <summary>
        ///  Field name: mh_recur<br />Display Label: Recur Period  <br />Type: Numeric<br />Max Digits: 3<br />Decimals: 0
        /// </summary>
        [Column("mh_recur")]
        [Display(Name = "Recur Period")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecurPeriod { get; set; }
        /// <summary>
        /// Use property 'RecurPeriod' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecurPeriod' instead.", true)]
        public virtual decimal _mh_recur { get; set; }

        /// <summary>
        ///  Field name: mh_lockout<br />Display Label: Lock Out Time  <br />Type: Numeric<br />Max Digits: 4<br />Decimals: 0
        /// </summary>
        [Column("mh_lockout")]
        [Display(Name = "Lock Out Time")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LockOutTime { get; set; }
        /// <summary>
        /// Use property 'LockOutTime' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LockOutTime' instead.", true)]
        public virtual decimal _mh_lockout { get; set; }

        /// <summary>
        ///  Field name: mh_days<br />Display Label: Recur Days  <br />Type: Text - Fixed Length<br />Max Length: 42
        /// </summary>
        [Column("mh_days")]
        [Display(Name = "Recur Days")]
        public virtual string RecurDays { get; set; }
        /// <summary>
        /// Use property 'RecurDays' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecurDays' instead.", true)]
        public virtual string _mh_days { get; set; }

        /// <summary>
        ///  Field name: mh_shunit<br />Display Label: Show for Units  <br />Type: Text - Fixed Length<br />Max Length: 1
        /// </summary>
        [Column("mh_shunit")]
        [Display(Name = "Show for Units")]
        public virtual string ShowForUnits { get; set; }
        /// <summary>
        /// Use property 'ShowForUnits' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ShowForUnits' instead.", true)]
        public virtual string _mh_shunit { get; set; }

        /// <summary>
        ///  Field name: mh_shtime<br />Display Label: Show for Duration  <br />Type: Numeric<br />Max Digits: 3<br />Decimals: 0
        /// </summary>
        [Column("mh_shtime")]
        [Display(Name = "Show for Duration")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShowForDuration { get; set; }
        /// <summary>
        /// Use property 'ShowForDuration' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ShowForDuration' instead.", true)]
        public virtual decimal _mh_shtime { get; set; }

        /// <summary>
        ///  Field name: mh_lupdate<br />Display Label: Last Update date  <br />Type: Date
        /// </summary>
        [Column("mh_lupdate")]
        [Display(Name = "Last Update date")]
        public virtual DateTime? LastUpdateDate { get; set; }
        /// <summary>
        /// Use property 'LastUpdateDate' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdateDate' instead.", true)]
        public virtual DateTime? _mh_lupdate { get; set; }

        /// <summary>
        ///  Field name: mh_luptime<br />Display Label: Last Update Time  <br />Type: Text - Fixed Length<br />Max Length: 10
        /// </summary>
        [Column("mh_luptime")]
        [Display(Name = "Last Update Time")]
        public virtual string LastUpdateTime { get; set; }
        /// <summary>
        /// Use property 'LastUpdateTime' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdateTime' instead.", true)]
        public virtual string _mh_luptime { get; set; }

        /// <summary>
        ///  Field name: mh_creator<br />Display Label: Process Created  <br />Type: Text - Fixed Length<br />Max Length: 8
        /// </summary>
        [Column("mh_creator")]
        [Display(Name = "Process Created")]
        public virtual string ProcessCreated { get; set; }
        /// <summary>
        /// Use property 'ProcessCreated' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ProcessCreated' instead.", true)]
        public virtual string _mh_creator { get; set; }

        /// <summary>
        ///  Field name: mh_lckunit<br />Display Label: Lockout Duration Units  <br />Type: Text - Fixed Length<br />Max Length: 1
        /// </summary>
        [Column("mh_lckunit")]
        [Display(Name = "Lockout Duration Units")]
        public virtual string LockoutDurationUnits { get; set; }
        /// <summary>
        /// Use property 'LockoutDurationUnits' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LockoutDurationUnits' instead.", true)]
        public virtual string _mh_lckunit { get; set; }

        /// <summary>
        ///  Field name: mh_kill<br />Display Label: Terminate Opera  <br />Type: Logical
        /// </summary>
        [Column("mh_kill")]
        [Display(Name = "Terminate Opera")]
        public virtual bool TerminateOpera { get; set; }
        /// <summary>
        /// Use property 'TerminateOpera' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TerminateOpera' instead.", true)]
        public virtual bool _mh_kill { get; set; }

        /// <summary>
        ///  Field name: mh_origin<br />Display Label: Origin  <br />Type: Memo<br />Max Length: 65535
        /// </summary>
        [Column("mh_origin")]
        [Display(Name = "Origin")]
        public virtual string Origin { get; set; }
        /// <summary>
        /// Use property 'Origin' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Origin' instead.", true)]
        public virtual string _mh_origin { get; set; }

        /// <summary>
        ///  Field name: datecreated<br />Display Label: Date created  <br />Type: Date<br />Required
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// Use property 'RecordCreationDate' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        ///  Field name: datemodified<br />Display Label: Date modified  <br />Type: Date<br />Required
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// Use property 'RecordLastModifiedDate' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        ///  Field name: state<br />Display Label: State  <br />Type: Small Integer<br />Required
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Use property 'RecordStatus' instead
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        #endregion

        #region Computed Fields

        /// <summary>
        /// This is derived from RecordStatus and not stored. Setting it changes RecordStatus, which
        /// is what gets saved.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Only 1, 2 and 3 have a named status. Any other stored value, including 0, reads
                // as UnknownType.
                return ((RecordStatus == 1) ? RecordStatusTypes.Active : 
						(RecordStatus == 2) ? RecordStatusTypes.Deleted : 
						(RecordStatus == 3) ? RecordStatusTypes.Transaction : 
					RecordStatusTypes.UnknownType);
            }
            set
            {
                // Only Active (1) and Deleted (2) can be written through this property. Assigning
                // Transaction or UnknownType leaves RecordStatus unchanged.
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

        #region RepeatType

        /// <summary>
        /// This is a typed view over the numeric RepeatType column. Codes 1 to 4 map to NoRepeat,
        /// Daily, Weekly and DaysOfMonth.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Repeat Type")]
        public SystemNotificationRepeatTypeEnums RepeatTypeEnum
        {
            get
            {
                // The Range attribute allows 0 to 9, but only 1 to 4 are named. 0 and 5 to 9 pass
                // validation and still read as Unknown.
                return (RepeatType == 1) ? SystemNotificationRepeatTypeEnums.NoRepeat :
						(RepeatType == 2) ? SystemNotificationRepeatTypeEnums.Daily :
						(RepeatType == 3) ? SystemNotificationRepeatTypeEnums.Weekly :
						(RepeatType == 4) ? SystemNotificationRepeatTypeEnums.DaysOfMonth :
					SystemNotificationRepeatTypeEnums.Unknown;
            }
            set
            {
                // Assigning Unknown matches no case, so RepeatType keeps its previous value.
                switch (value)
                {
                    case SystemNotificationRepeatTypeEnums.NoRepeat:
                        RepeatType = 1;
                        break;
                    case SystemNotificationRepeatTypeEnums.Daily:
                        RepeatType = 2;
                        break;
                    case SystemNotificationRepeatTypeEnums.Weekly:
                        RepeatType = 3;
                        break;
                    case SystemNotificationRepeatTypeEnums.DaysOfMonth:
                        RepeatType = 4;
                        break;
                }
            }
        }

        /// <summary>
        /// This is a read-only label derived from RepeatType. It has no setter, so it cannot change
        /// the stored code.
        /// </summary>
        [Computed]
        [Display(Name = "Repeat Type")]
        public virtual string RepeatTypeDisplayText
        {
            get
            {
                // An unnamed code yields an empty string rather than a label, so the text stays
                // blank for 0 and 5 to 9.
                return ((RepeatType == 1) ? "No repeat" :
						(RepeatType == 2) ? "Daily" :
						(RepeatType == 3) ? "Weekly" :
						(RepeatType == 4) ? "Days of Month" :
					"");
            }
        }

        #endregion

        #region ShowForUnits

        /// <summary>
        /// This is a typed view over the one-letter ShowForUnits column, using D, H and M.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Show for Units")]
        public SystemNotificationShowForUnitsEnums ShowForUnitsEnum
        {
            get
            {
                // Unlike the lockout units, this code is compared without trimming and is
                // case-sensitive, so " D", "d" or the empty default from SetDefaultValues all read
                // as Unknown.
                return (ShowForUnits == "D") ? SystemNotificationShowForUnitsEnums.Days :
						(ShowForUnits == "H") ? SystemNotificationShowForUnitsEnums.Hours :
						(ShowForUnits == "M") ? SystemNotificationShowForUnitsEnums.Minutes :
					SystemNotificationShowForUnitsEnums.Unknown;
            }
            set
            {
                // Assigning Unknown leaves ShowForUnits unchanged. The getter reads only exactly
                // "D", "H" or "M".
                switch (value)
                {
                    case SystemNotificationShowForUnitsEnums.Minutes:
                        ShowForUnits = "M";
                        break;
                    case SystemNotificationShowForUnitsEnums.Hours:
                        ShowForUnits = "H";
                        break;
                    case SystemNotificationShowForUnitsEnums.Days:
                        ShowForUnits = "D";
                        break;
                }
            }
        }

        /// <summary>
        /// This is a read-only label derived from ShowForUnits.
        /// </summary>
        [Computed]
        [Display(Name = "Show for Units")]
        public virtual string ShowForUnitsDisplayText
        {
            get
            {
                // This follows the same untrimmed, case-sensitive comparison as ShowForUnitsEnum,
                // so the empty default shows as an empty label.
                return ((ShowForUnits == "D") ? "Days" :
						(ShowForUnits == "H") ? "Hours" :
						(ShowForUnits == "M") ? "Minutes" :
					"");
            }
        }

        #endregion

        #region LockoutDurationUnits

        /// <summary>
        /// This is a typed view over the one-letter LockoutDurationUnits column, where blank means
        /// Seconds and D, H and M name the larger units.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Lockout Duration Units")]
        public SystemNotificationLockoutDurationUnitsEnums LockoutDurationUnitsEnum
        {
            get
            {
                // The stored code is trimmed before comparison, so a space-padded value such as "M
                // " still reads as Minutes. A blank or all-space value means Seconds, not Unknown,
                // which makes Seconds the only unit stored as an empty code.
                return (LockoutDurationUnits.Trim() == "") ? SystemNotificationLockoutDurationUnitsEnums.Seconds :
						(LockoutDurationUnits.Trim() == "D") ? SystemNotificationLockoutDurationUnitsEnums.Days :
						(LockoutDurationUnits.Trim() == "H") ? SystemNotificationLockoutDurationUnitsEnums.Hours :
						(LockoutDurationUnits.Trim() == "M") ? SystemNotificationLockoutDurationUnitsEnums.Minutes :
					SystemNotificationLockoutDurationUnitsEnums.Unknown;
            }
            set
            {
                // Assigning Unknown leaves the stored code unchanged. Seconds is written as an
                // empty string, which the getter reads back as Seconds after trimming.
                switch (value)
                {
                    case SystemNotificationLockoutDurationUnitsEnums.Seconds:
                        LockoutDurationUnits = "";
                        break;
                    case SystemNotificationLockoutDurationUnitsEnums.Minutes:
                        LockoutDurationUnits = "M";
                        break;
                    case SystemNotificationLockoutDurationUnitsEnums.Hours:
                        LockoutDurationUnits = "H";
                        break;
                    case SystemNotificationLockoutDurationUnitsEnums.Days:
                        LockoutDurationUnits = "D";
                        break;
                }
            }
        }

        /// <summary>
        /// This is a read-only label derived from LockoutDurationUnits.
        /// </summary>
        [Computed]
        [Display(Name = "Lockout Duration Units")]
        public virtual string LockoutDurationUnitsDisplayText
        {
            get
            {
                // This follows the same trimmed mapping as LockoutDurationUnitsEnum, so the label
                // and the enum always agree for the same stored code.
                return ((LockoutDurationUnits.Trim() == "") ? "Seconds" :
						(LockoutDurationUnits.Trim() == "D") ? "Days" :
						(LockoutDurationUnits.Trim() == "H") ? "Hours" :
						(LockoutDurationUnits.Trim() == "M") ? "Minutes" :
					"");
            }
        }

        #endregion

        #endregion
    }
}
