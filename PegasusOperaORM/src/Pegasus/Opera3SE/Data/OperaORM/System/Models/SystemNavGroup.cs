/*
 * Maps a row of the seqnavgrps table to an entity with text, decimal, date and state columns, and
 * gives it a fluent copy request. The constructor that takes a context fills defaults and then
 * assigns a record id. CopyRecord starts a request whose WithFields and ExceptFields lists decide
 * which columns Into moves from the source entity to a target. AsSystemNavGroup creates the
 * target, from the parent context when one is set, and then calls Into. RecordStatusType reads and
 * writes the numeric state column as an enum.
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
    [Table("seqnavgrps")]
    public class SystemNavGroup : CoreModelClass
    {
        public override string GetTableName()
        {
            return "seqnavgrps";
        }

        /// <summary>
        /// Static counterpart of GetTableName, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "seqnavgrps";
        }

        /// <summary>
        /// Leaves every property at its type default: strings null, Order 0 and RecordStatus 0,
        /// which RecordStatusType reads as UnknownType.
        /// </summary>
        public SystemNavGroup() {}
        /// <summary>
        /// The context is set first, then defaults, then the id, so SetNewRecordId runs after the
        /// fields are filled. Either flag can be false to skip its step.
        /// </summary>
        public SystemNavGroup(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        public void SetDefaultValues()
        {
            // Empty strings, the space-padded system id literal, both timestamps from Now() and
            // state 1 make a new record read as Active.
            Commandid = "";
            User = "";
            SystemId = " 0";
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
        /// AsSystemNavGroup is called.
        /// </summary>
        public SystemNavGroupCopyRecordRequest CopyRecord() 
        {
            return new SystemNavGroupCopyRecordRequest(this);
        }

        public class SystemNavGroupCopyRecordRequest 
        {
            private SystemNavGroup TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty IncludedFields list makes every field a candidate. ExcludedFields is
            /// checked first and always wins over an include.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            private SystemNavGroup ParentEntity { get; set; }

            public SystemNavGroupCopyRecordRequest(SystemNavGroup entity) 
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list instead of extending it. The required first
            /// argument guarantees at least one entry and is appended last, so WithFields(Order,
            /// User) stores [User, Order].
            /// </summary>
            public SystemNavGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields) 
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces rather than extends, so chaining ExceptFields twice keeps only the
            /// second call's fields.
            /// </summary>
            public SystemNavGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) 
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(SystemNavGroup template) 
            {
                // Example: WithFields(Order, User).ExceptFields(User) copies only Order. RecordId
                // and the two date columns have no Fields entry, so the target keeps its own
                // values for them.
                if (!ExcludedFields.Contains(Fields.Commandid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Commandid))) template.Commandid = ParentEntity.Commandid;
                if (!ExcludedFields.Contains(Fields.Order) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Order))) template.Order = ParentEntity.Order;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SystemId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemId))) template.SystemId = ParentEntity.SystemId;
                if (!ExcludedFields.Contains(Fields.User) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.User))) template.User = ParentEntity.User;
                
            }

            public SystemNavGroup AsSystemNavGroup() 
            {
                // With a parent context, the target comes from the context's
                // GetNewSystemNavGroup(false, true). Without one, the parameterless constructor is
                // used, so only the copied fields are set.
                var entity = (ParentEntity.ParentContext != null) ?  ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemNavGroup(false, true) : new SystemNavGroup();
                Into(entity);

                return entity;
            }

        }

        public enum Fields
        {
            Commandid,
            Order,
            RecordStatus,
            SystemId,
            User
        }

        #region Field Mappings

        [Column("commandid")]
        [Display(Name = "COMMANDID")]
        public virtual string Commandid { get; set; }
        /// <summary>
        /// Obsolete with error set to true makes any use of this alias a compile error, and
        /// NotMapped keeps it out of the table.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Commandid' instead.", true)]
        public virtual string _commandid { get; set; } 

        /// <summary>
        /// Validation accepts -999999999 through 9999999999 inclusive.
        /// </summary>
        [Column("order")]
        [Display(Name = "ORDER")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Order { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Order' instead.", true)]
        public virtual Decimal _order { get; set; } 

        [Column("user")]
        [Display(Name = "User")]
        public virtual string User { get; set; }
        [NotMapped]
        [Obsolete("Use property 'User' instead.", true)]
        public virtual string _user { get; set; } 

        [Column("sysid")]
        [Display(Name = "System ID")]
        public virtual string SystemId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SystemId' instead.", true)]
        public virtual string _sysid { get; set; } 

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
                // as the 0 left by the parameterless constructor, reads as UnknownType.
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

        #endregion

    }
}
