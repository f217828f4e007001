/*
 * Maps a row of the seqmsgdist table, which holds a message id, a user group code and a one-letter
 * record type, to an entity with a fluent copy request. The constructor that takes a context sets
 * defaults and then a record id. CopyRecord starts a request whose include and exclude lists
 * decide which Fields members Into copies, and AsSystemNotificationDetail creates the target and
 * then calls Into. Computed properties turn the state number and the record type letter into enums
 * and display text.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

using System;
using System.Collections.Generic;
using System.Linq;

using DelegateDecompiler;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// The same table name appears here, in GetTableName and in GetDatabaseTableName, so a rename
    /// touches all three.
    /// </summary>
    [Table("seqmsgdist")]
    public class SystemNotificationDetail : CoreModelClass
    {
        public override string GetTableName()
        {
            return "seqmsgdist";
        }

        public static string GetDatabaseTableName()
        {
            return "seqmsgdist";
        }

        /// <summary>
        /// Leaves the strings null and RecordStatus at 0, so RecordTypeEnum reads Unknown and
        /// RecordStatusType reads UnknownType until values are set.
        /// </summary>
        public SystemNotificationDetail() {}
        /// <summary>
        /// The context is set first, then defaults, then the id, so SetNewRecordId runs after the
        /// fields are filled. Either flag can be false to skip its step.
        /// </summary>
        public SystemNotificationDetail(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        public void SetDefaultValues()
        {
            // All three text columns start empty, so RecordTypeEnum reads Unknown and
            // RecordTypeDisplayText returns "" until a type letter is stored. State 1 reads as
            // Active.
            UserGroupCode = "";
            MessageId = "";
            RecordType = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = this.NewId();
        }

        /// <summary>
        /// Starts a copy request with this entity as the source; nothing is copied until Into or
        /// AsSystemNotificationDetail is called.
        /// </summary>
        public SystemNotificationDetailCopyRecordRequest CopyRecord() 
        {
            return new SystemNotificationDetailCopyRecordRequest(this);
        }

        public class SystemNotificationDetailCopyRecordRequest 
        {
            private SystemNotificationDetail TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty IncludedFields list makes every field a candidate. ExcludedFields is
            /// checked first and always wins over an include.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            private SystemNotificationDetail ParentEntity { get; set; }

            public SystemNotificationDetailCopyRecordRequest(SystemNotificationDetail entity) 
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list instead of extending it. The required first
            /// argument is appended last, so WithFields(MessageId, RecordType) stores [RecordType,
            /// MessageId].
            /// </summary>
            public SystemNotificationDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields) 
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces rather than extends, so chaining ExceptFields twice keeps only the
            /// second call's fields.
            /// </summary>
            public SystemNotificationDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) 
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(SystemNotificationDetail template) 
            {
                // A field is copied only when it is not excluded and the include list is empty or
                // names it. For example, ExceptFields(RecordType) alone copies MessageId,
                // RecordStatus and UserGroupCode.
                if (!ExcludedFields.Contains(Fields.MessageId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MessageId))) template.MessageId = ParentEntity.MessageId;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RecordType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordType))) template.RecordType = ParentEntity.RecordType;
                if (!ExcludedFields.Contains(Fields.UserGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserGroupCode))) template.UserGroupCode = ParentEntity.UserGroupCode;
                
            }

            public SystemNotificationDetail AsSystemNotificationDetail() 
            {
                // With a parent context, the target comes from the context's
                // GetNewSystemNotificationDetail(false, true). Without one, the parameterless
                // constructor is used, so only the copied fields are set.
                var entity = (ParentEntity.ParentContext != null) ?  ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemNotificationDetail(false, true) : new SystemNotificationDetail();
                Into(entity);

                return entity;
            }

        }

        /// <summary>
        /// Only the four copyable columns are listed. RecordId and the date columns have no entry,
        /// so a copy never carries them.
        /// </summary>
        public enum Fields
        {
            MessageId,
            RecordStatus,
            RecordType,
            UserGroupCode
        }

        #region Field Mappings

        [Column("md_usrgrp")]
        [Display(Name = "User Group Code")]
        public virtual string UserGroupCode { get; set; }
        /// <summary>
        /// Obsolete with error set to true makes any use of this alias a compile error, and
        /// NotMapped keeps it out of the table.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserGroupCode' instead.", true)]
        public virtual string _md_usrgrp { get; set; } 

        [Column("md_msgid")]
        [Display(Name = "Message ID")]
        public virtual string MessageId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'MessageId' instead.", true)]
        public virtual string _md_msgid { get; set; } 

        [Column("md_rectype")]
        [Display(Name = "Record Type")]
        public virtual string RecordType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordType' instead.", true)]
        public virtual string _md_rectype { get; set; } 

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
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; } 

        #endregion

        #region Enum Mappings

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Codes 1, 2 and 3 map to Active, Deleted and Transaction. Any other value, such
                // as 0 from the parameterless constructor, reads as UnknownType.
                Int16 fmActive = 1, fmDeleted = 2, fmTransaction = 3;

                if (this.RecordStatus == fmActive) return RecordStatusTypes.Active;
                else if (this.RecordStatus == fmDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == fmTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Active writes 1 and Deleted writes 2. Any other enum value leaves RecordStatus
                // as it was.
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

        [Computed]
        [NotMapped]
        [Display(Name = "Record Type")]
        public SystemNotificationDetailRecordTypeEnums RecordTypeEnum
        {
            get
            {
                // Matching is exact and case-sensitive: "G" gives Group and "U" gives User.
                // Anything else, including "", null or "g", gives Unknown.
                switch (RecordType)
                {
                    case "G":
                        return SystemNotificationDetailRecordTypeEnums.Group;

                    case "U":
                        return SystemNotificationDetailRecordTypeEnums.User;
                }

                return SystemNotificationDetailRecordTypeEnums.Unknown;
            }
            set
            {
                // Unknown, or any value not listed, leaves RecordType as it was, so assigning
                // Unknown does not clear a stored letter.
                switch (value)
                {
                    case SystemNotificationDetailRecordTypeEnums.Group:
                        this.RecordType = "G";
                        break;
                    case SystemNotificationDetailRecordTypeEnums.User:
                        this.RecordType = "U";
                        break;
                }
            }
        }
        /// <summary>
        /// Read-only text for the same two letters. It returns "" in exactly the cases where
        /// RecordTypeEnum gives Unknown.
        /// </summary>
        [Computed]
        [Display(Name = "Record Type")]
        public virtual string RecordTypeDisplayText
        {
            get
            {
                switch (RecordType)
                {
                    case "G":
                        return "Group";

                    case "U":
                        return "User";
                }

                return "";
            }
        }

        #endregion

    }
}
