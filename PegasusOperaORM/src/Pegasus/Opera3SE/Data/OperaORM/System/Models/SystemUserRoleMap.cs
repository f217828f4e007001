/*
 * Maps the sequrmap table, where each row links a user id to a role name, onto an entity that can
 * be built with defaults and a fresh id, copied field by field, and read through a status enum.
 * The constructor that takes a context fills defaults, then assigns an id. CopyRecord starts a
 * fluent request: WithFields and ExceptFields choose the columns, then Into or AsSystemUserRoleMap
 * copies them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    [Table("sequrmap")]
    public class SystemUserRoleMap : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so all three must
        /// change together.
        /// </summary>
        public override string GetTableName()
        {
            return "sequrmap";
        }

        public static string GetDatabaseTableName()
        {
            return "sequrmap";
        }

        public SystemUserRoleMap()
        {
        }

        /// <summary>
        /// ParentContext is stored before anything else. Defaults and the new id are each optional,
        /// and UserId is never set here, so it stays 0.
        /// </summary>
        public SystemUserRoleMap(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            // RecordStatus 1 is the value RecordStatusType reads as Active.
            RoleName = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public class SystemUserRoleMapCopyRecordRequest
        {
            public SystemUserRoleMapCopyRecordRequest(SystemUserRoleMap entity)
            {
                this.ParentEntity = entity;
            }

            private SystemUserRoleMap ParentEntity { get; set; }
            private SystemUserRoleMap TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Each call replaces the list from any earlier call instead of adding to it. The
            /// leading required parameter guarantees at least one field, and it is appended after
            /// the params fields.
            /// </summary>
            public SystemUserRoleMapCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// As with WithFields, a second call discards the first call's exclusions.
            /// </summary>
            public SystemUserRoleMapCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Exclusion wins over inclusion, and an empty include list means every field. For
            /// example, WithFields(RoleName).ExceptFields(RoleName) copies nothing: RoleName is
            /// excluded, and the other fields are not in the include list. The dates and RecordId
            /// are never copied.
            /// </summary>
            public void Into(SystemUserRoleMap template)
            {
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RoleName) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RoleName))) template.RoleName = ParentEntity.RoleName;
                if (!ExcludedFields.Contains(Fields.UserId) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.UserId))) template.UserId = ParentEntity.UserId;
            }

            /// <summary>
            /// When the source has a context, the target comes from GetNewSystemUserRoleMap(false,
            /// true). Otherwise it uses the bare constructor, with no defaults or id, so any field
            /// left uncopied keeps its type default, for example a null RoleName.
            /// </summary>
            public SystemUserRoleMap AsSystemUserRoleMap()
            {
                SystemUserRoleMap result;
                if (ParentEntity.ParentContext != null)
                    result = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemUserRoleMap(false, true);
                else
                    result = new SystemUserRoleMap();
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// Lists only the columns that Into can copy.
        /// </summary>
        public enum Fields
        {
            RecordStatus,
        
            RoleName,
        
            UserId,
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public SystemUserRoleMapCopyRecordRequest CopyRecord()
        {
            return new SystemUserRoleMapCopyRecordRequest(this);
        }

        /// <summary>
        /// UserId is an int, while RecordStatus is stored as an Int16.
        /// </summary>
        [Column("userid"), Display(Name = "User ID")]
        public virtual int UserId { get; set; }

        /// <summary>
        /// The error flag on Obsolete makes any use of this name a compile error, and NotMapped
        /// keeps it out of the table mapping. The other underscore properties follow the same
        /// pattern.
        /// </summary>
        [NotMapped, Obsolete("Use property 'UserId' instead.", true)]
        public virtual int _userid { get; set; }

        [Column("rolename"), Display(Name = "Role Name")]
        public virtual string RoleName { get; set; }

        [NotMapped, Obsolete("Use property 'RoleName' instead.", true)]
        public virtual string _rolename { get; set; }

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

        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                RecordStatusTypes _result;
                short _recordActive = 1;
                short _recordDeleted = 2;
                short _recordTransaction = 3;
                // Stored values 1, 2 and 3 map to Active, Deleted and Transaction. Any other
                // value, such as 0 on an entity built without defaults, gives UnknownType.
                if (this.RecordStatus == _recordActive)
                    _result = RecordStatusTypes.Active;
                else if (this.RecordStatus == _recordDeleted)
                    _result = RecordStatusTypes.Deleted;
                else if (this.RecordStatus == _recordTransaction)
                    _result = RecordStatusTypes.Transaction;
                else
                    _result = RecordStatusTypes.UnknownType;

                return _result;
            }
            
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged.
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
    }
}
