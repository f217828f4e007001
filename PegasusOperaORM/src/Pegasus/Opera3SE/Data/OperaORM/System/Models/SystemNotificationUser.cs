/*
 * Maps rows of the sequsrgrp table to an entity that links a user code to a group code and group
 * system, with creation and modification dates and a small-integer state. The context constructor
 * assigns the parent context, then optionally fills defaults and a new record id. CopyRecord
 * starts a fluent request: WithFields or ExceptFields choose which of the four copyable fields to
 * carry over, then Into writes them onto an existing record, or AsSystemNotificationUser writes
 * them onto a fresh one. RecordStatusType converts between the stored Int16 state and an enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    [Table("sequsrgrp")]
    public class SystemNotificationUser : CoreModelClass
    {
        #region Constructor
        public override string GetTableName() => "sequsrgrp"; //For CoreModelClass Datasets
        public static string GetDatabaseTableName() => "sequsrgrp"; //for List<> properties in Context class      
        public SystemNotificationUser() { }

        /// <summary>
        /// The context is assigned before the optional steps run. With both flags false, only the
        /// context is set and every property keeps its type default.
        /// </summary>
        public SystemNotificationUser(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext; if (setDefaultValues) this.SetDefaultValues(); if (setRecordNewId) this.SetNewRecordId();
        }
        #endregion Constructor
        #region Methods

        /// <summary>
        /// Leaves RecordId untouched, since SetNewRecordId handles that. State 1 is the value
        /// RecordStatusType reads as Active, so a defaulted record starts out active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.GroupCode = "";
            this.UserCode = "";
            this.GroupSystem = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        public void SetNewRecordId() => this.RecordId = this.NewId();
        #endregion Methods
        #region Copy Record
        public SystemNotificationUserCopyRecordRequest CopyRecord()
        {
            return new SystemNotificationUserCopyRecordRequest(this);
        }

        #region Copy Record Class
        public class SystemNotificationUserCopyRecordRequest
        {
            #region Constructor
            SystemNotificationUser ParentEntity { get; set; }
            SystemNotificationUser TemplateSalesAccount { get; set; }
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemNotificationUserCopyRecordRequest(SystemNotificationUser entity)
            {
                this.ParentEntity = entity;
            }
            #endregion Constructor
            #region Public Support Fields and Iterators
            /// <summary>
            /// Replaces any earlier inclusion list instead of extending it, so calling it twice
            /// keeps only the second call's fields. The required first argument guarantees the list
            /// is non-empty afterwards, which switches Into from copying everything to copying only
            /// the listed fields.
            /// </summary>
            public SystemNotificationUserCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList(); this.IncludedFields.Add(field); return this;
            }

            /// <summary>
            /// Also replaces any earlier exclusion list. Because Into checks exclusions first, a
            /// field named here is skipped even if WithFields also names it.
            /// </summary>
            public SystemNotificationUserCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList(); this.ExcludedFields.Add(field); return this;
            }
            #endregion Public Support Fields and Iterators
            #region Into

            /// <summary>
            /// A field is copied only if it is not excluded and the inclusion list is either empty
            /// or contains it. For example, WithFields(GroupCode, UserCode).ExceptFields(UserCode)
            /// copies only GroupCode. With no lists set, all four fields are copied. RecordId and
            /// both dates are never copied, so the target keeps its own.
            /// </summary>
            public void Into(SystemNotificationUser template)
            {
                if (!ExcludedFields.Contains(Fields.GroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupCode))) template.GroupCode = ParentEntity.GroupCode;
                if (!ExcludedFields.Contains(Fields.GroupSystem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupSystem))) template.GroupSystem = ParentEntity.GroupSystem;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.UserCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCode))) template.UserCode = ParentEntity.UserCode;
            }
            #endregion Into
            #region As New Entity

            public SystemNotificationUser AsSystemNotificationUser()
            {
                SystemNotificationUser record;
                // When the source has a context, the new record comes from that context with the
                // arguments false and true. Otherwise it is a bare record with no context, and
                // SetDefaultValues is not run, so the dates are not filled.
                if (ParentEntity.ParentContext != null) record = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemNotificationUser(false, true); else record = new SystemNotificationUser();
                this.Into(record);
                return record;
            }
            #endregion As New Entity

        }
        #endregion Copy Record Class
        #region Enums

        /// <summary>
        /// Lists only the columns that Into can copy. The id and the date columns are deliberately
        /// absent.
        /// </summary>
        public enum Fields
        {
            GroupCode, GroupSystem, RecordStatus, UserCode
        }
        #endregion Enums
        #endregion Copy Record
        #region Properties

        [Column("ug_grpid"), Display(Name = "Group Code")]
        public virtual string GroupCode { get; set; }
        /// <summary>
        /// Each mapped property is paired with an unmapped property named after its raw column.
        /// Because Obsolete is marked as an error, any use of these fails to compile and points
        /// callers to the named property.
        /// </summary>
        [NotMapped, Obsolete("Use property 'GroupCode' instead.", true)]
        public virtual String _ug_grpid { get; set; }

        [Column("ug_user"), Display(Name = "User Code")]
        public virtual string UserCode { get; set; }
        [NotMapped, Obsolete("Use property 'UserCode' instead.", true)]
        public virtual String _ug_user { get; set; }

        [Column("ug_sysid"), Display(Name = "Group System")]
        public virtual string GroupSystem { get; set; }
        [NotMapped, Obsolete("Use property 'GroupSystem' instead.", true)]
        public virtual String _ug_sysid { get; set; }

        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }
        /// <summary>
        /// Not stored in the database. It is derived from and written through RecordStatus.
        /// </summary>
        [NotMapped, DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                Int16 recordStatusTypeActive = 1;
                Int16 recordStatusTypeDeleted = 2;
                Int16 recordStatusTypeTransaction
                    = 3;

                // Stored values 1, 2 and 3 map to Active, Deleted and Transaction. Any other
                // value, such as 0 on a record that was never defaulted, reads as UnknownType.
                if (this.RecordStatus == recordStatusTypeActive) return RecordStatusTypes.Active;
                else if (this.RecordStatus == recordStatusTypeDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == recordStatusTypeTransaction) return RecordStatusTypes.Transaction; else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back, as 1 and 2. Assigning Transaction or
                // UnknownType leaves RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2; break;
                }
            }
        }
        #endregion Properties
    }
}
