/*
 * Maps a row of the lastver table to an entity holding a user text and a last-version text, plus
 * the shared creation date, modification date and state columns. The SystemDatabase constructor
 * optionally fills empty-string and date defaults and assigns a new RecordId. CopyRecord returns a
 * request whose filters pick which of the three Fields values are copied. Into then copies them
 * onto an existing record, or AsSystemLastVersnPerUser copies them onto a newly created one.
 * RecordStatusType converts between the numeric state and RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// The same table name appears in this attribute and in both name methods below.
    /// </summary>
    [Table("lastver")]
    public  class SystemLastVersnPerUser : CoreModelClass
    {
        public override string GetTableName()
        {
            return "lastver";
        }

        public static string GetDatabaseTableName()
        {
            return "lastver";
        }

        /// <summary>
        /// Used when no context is available; nothing is initialised, so User and LastVersion are
        /// null rather than empty.
        /// </summary>
        public SystemLastVersnPerUser()
        {
        
        }

        public SystemLastVersnPerUser(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            // Both text columns start empty, the dates come from the inherited Now and the state
            // is set to 1.
            User = "";
            LastVersion = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1; 
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public SystemLastVersnPerUserCopyRecordRequest CopyRecord()
        {
            return new SystemLastVersnPerUserCopyRecordRequest(this);
        }

        public class SystemLastVersnPerUserCopyRecordRequest
        {
            private  SystemLastVersnPerUser ParentEntity { get; set; }
            private  SystemLastVersnPerUser TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means no restriction, so a request with neither filter set
            /// copies every field.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemLastVersnPerUserCopyRecordRequest(SystemLastVersnPerUser entity)
            {
                ParentEntity = entity;
            }

            public SystemLastVersnPerUserCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            public SystemLastVersnPerUserCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(SystemLastVersnPerUser template)
            {
                // The three checks run independently in enum order. For example,
                // ExceptFields(User) copies LastVersion and RecordStatus and leaves template.User
                // alone.
                if (!ExcludedFields.Contains(Fields.LastVersion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastVersion))) template.LastVersion = ParentEntity.LastVersion;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.User) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.User))) template.User = ParentEntity.User;
            }

            public SystemLastVersnPerUser AsSystemLastVersnPerUser()
            {
                // ParentContext is cast to SystemDatabase here, so a context of any other type
                // makes the cast throw InvalidCastException.
                SystemLastVersnPerUser entity = ParentEntity.ParentContext != null 
                    ? ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemLastVersnPerUser(false, true)
                    : new SystemLastVersnPerUser();

                Into(entity);
                return entity;
            }
        }

        /// <summary>
        /// Lists only User, LastVersion and RecordStatus, so the record id and dates stay with the
        /// target entity during a copy.
        /// </summary>
        public enum Fields
        {
            LastVersion,
            RecordStatus,
            User 
        }

        /// <summary>
        /// The property name differs from the lv_user column; queries use User, and the Column
        /// attribute supplies the stored name.
        /// </summary>
        [Column("lv_user")]
        [Display(Name = "User")]
        public virtual string User { get; set; }

        [NotMapped]
        [Obsolete("Use property 'User' instead.", true)]
        public virtual string _lv_user { get; set; }

        [Column("lv_version")]
        [Display(Name = "Last Version")]
        public virtual string LastVersion { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LastVersion' instead.", true)]
        public virtual string _lv_version { get; set; }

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

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short active = 1;
                const short deleted = 2;
                const short transaction = 3;

                // The getter compares against the fixed codes 1, 2 and 3 in turn; for example, a
                // stored 2 returns Deleted.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == transaction) return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Setting Transaction does not store 3; only Active (1) and Deleted (2) are
                // written back.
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
