/*
 * Maps one row of the seqpwxns table: a service code, user and group list strings and a system
 * string, plus audit dates and the Int16 state column. RecordStatusType turns that column into an
 * enum and back. The three-argument constructor attaches a SystemDatabase and can apply defaults
 * and a new RecordId. CopyRecord returns a request that filters fields with WithFields and
 * ExceptFields and then writes the chosen values onto another record through Into, or onto a new
 * one through AsSystemPwxPssNotification.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Linq;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.System.Context;

    /// <summary>
    /// 'SystemPwxPssNotification' corresponds to the 'seqpwxns' table.
    /// </summary>
    [Table("seqpwxns")]
    public class SystemPwxPssNotification : CoreModelClass
    {
        #region SystemPwxPssNotification("PssServiceCode") : Property in 'seqpwxns' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpwxns' using property code "sw_service".
        /// </summary>
        [Column("sw_service")]
        [Display(Name = "PSS Service Code")]
        public virtual string PssServiceCode
        { get; set; }

        /// <summary>
        /// Like the other underscore-prefixed properties here, this is excluded from mapping and is
        /// a compile error to use, which points code to the named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PssServiceCode' instead.", true)]
        public virtual string _sw_service { get; set; }

        #endregion

        #region SystemPwxPssNotification("UserList") : Property in 'seqpwxns' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpwxns' using property code "sw_users".
        /// </summary>
        [Column("sw_users")]
        [Display(Name = "User List")]
        public virtual string UserList
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserList' instead.", true)]
        public virtual string _sw_users { get; set; }

        #endregion

        #region SystemPwxPssNotification("GroupList") : Property in 'seqpwxns' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpwxns' using property code "sw_groups".
        /// </summary>
        [Column("sw_groups")]
        [Display(Name = "Group List")]
        public virtual string GroupList
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GroupList' instead.", true)]
        public virtual string _sw_groups { get; set; }

        #endregion

        #region SystemPwxPssNotification("Opera3System") : Property in 'seqpwxns' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpwxns' using property code "sw_system".
        /// </summary>
        [Column("sw_system")]
        [Display(Name = "Opera 3 System")]
        public virtual string Opera3System
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Opera3System' instead.", true)]
        public virtual string _sw_system { get; set; }

        #endregion

        #region SystemPwxPssNotification("RecordCreationDate") : Property in 'seqpwxns' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpwxns' using property code "datecreated".
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        #endregion

        #region SystemPwxPssNotification("RecordLastModifiedDate") : Property in 'seqpwxns' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpwxns' using property code "datemodified".
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        #endregion

        #region SystemPwxPssNotification("RecordStatus") : Property in 'seqpwxns' table

        /// <summary>
        /// State.
        /// RecordStatusTypes.Active = 1.
        /// RecordStatusTypes.Deleted = 2.
        /// Property value may be loaded/saved from/to 'seqpwxns' using property code "state".
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion

        #region SystemPwxPssNotification("RecordStatusType") : Computed property

        /// <summary>
        /// Computed property, not persisted to table.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // 1 maps to Active, 2 to Deleted and 3 to Transaction. Any other stored value,
            // including the 0 of a record built without defaults, maps to UnknownType.
            get
            {
                var _stRecActive = (Int16)1;
                var _stRecDeleted = (Int16)2;
                var _stRecTransaction = (Int16)3;
                if ((RecordStatus == _stRecActive))
                {
                    return RecordStatusTypes.Active;
                }
                else if ((RecordStatus == _stRecDeleted))
                {
                    return RecordStatusTypes.Deleted;
                }
                else if ((RecordStatus == _stRecTransaction))
                {
                    return RecordStatusTypes.Transaction;
                }
                else
                {
                    return RecordStatusTypes.UnknownType;
                }
            }

            set
            {
                // Assigning Transaction or UnknownType changes nothing, so RecordStatus keeps its
                // previous value.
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

        #endregion

        /// <summary>
        /// Names the five copyable properties. The dates and RecordId are absent, so copies never
        /// take them from the source.
        /// </summary>
        public enum Fields
        {
            GroupList,
            Opera3System,
            PssServiceCode,
            RecordStatus,
            UserList,
        }

        /// <summary>
        /// Holds only a reference to the source, so Into copies the source's values as they are
        /// when Into runs.
        /// </summary>
        public class SystemPwxPssNotificationCopyRecordRequest
        {
            private SystemPwxPssNotification ParentEntity { get; set; }
            private SystemPwxPssNotification TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemPwxPssNotificationCopyRecordRequest(SystemPwxPssNotification entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list, and an empty list means all fields. For
            /// example, WithFields(UserList, GroupList) copies just those two.
            /// </summary>
            public SystemPwxPssNotificationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list. A field named in both lists is not copied.
            /// </summary>
            public SystemPwxPssNotificationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied if it is not excluded and the include list is empty or names it.
            /// Fields that are not copied keep whatever the target already held.
            /// </summary>
            public void Into(SystemPwxPssNotification template)
            {

                if (!ExcludedFields.Contains(Fields.GroupList) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupList)))
                    template.GroupList = this.ParentEntity.GroupList;

                if (!ExcludedFields.Contains(Fields.Opera3System) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3System)))
                    template.Opera3System = this.ParentEntity.Opera3System;

                if (!ExcludedFields.Contains(Fields.PssServiceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssServiceCode)))
                    template.PssServiceCode = this.ParentEntity.PssServiceCode;

                // Copying RecordStatus carries a Deleted or Transaction state across to the target
                // as well.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.UserList) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserList)))
                    template.UserList = this.ParentEntity.UserList;
            }

            /// <summary>
            /// With a context, the SystemDatabase builds the target with arguments false and true.
            /// Without one, a bare instance is used whose uncopied strings stay null and whose
            /// dates stay at the default DateTime.
            /// </summary>
            public SystemPwxPssNotification AsSystemPwxPssNotification()
            {
                var template = ParentEntity.ParentContext != null ? ((SystemDatabase)ParentEntity.ParentContext)
                    .GetNewSystemPwxPssNotification(false, true) : new SystemPwxPssNotification();
                Into(template);
                return template;
            }
        }

        public override String GetTableName()
        {
            return "seqpwxns";
        }

        public static string GetDatabaseTableName()
        {
            return "seqpwxns";
        }

        public SystemPwxPssNotification()
        {
        }

        /// <summary>
        /// Sets the context first, then optionally applies defaults and then a new RecordId. A
        /// skipped step leaves those properties at their language defaults.
        /// </summary>
        public SystemPwxPssNotification(SystemDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// All four strings become empty rather than null, both dates come from Now(), and the
        /// state becomes 1, which reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            PssServiceCode = "";
            UserList = "";
            GroupList = "";
            Opera3System = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            // There is no auto-generatable identity field.
            RecordId = NewId();
        }

        /// <summary>
        /// The returned request reads from this instance, so changes made to it before Into runs
        /// are included in the copy.
        /// </summary>
        public SystemPwxPssNotificationCopyRecordRequest CopyRecord()
        {
            var response = new SystemPwxPssNotificationCopyRecordRequest(this);
            return response;
        }

    }
}
