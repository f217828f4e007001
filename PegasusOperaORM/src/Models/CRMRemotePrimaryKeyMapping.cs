/*
 * Maps the dmkeymap table to an entity holding a table name, a key name, two integer keys,
 * creation and modification dates and a short status. Only the dates and status carry
 * OperaRequired, so the names and both integer keys have no required check here. The
 * three-argument constructor attaches a parent context and optionally fills defaults, then a new
 * id. CopyRecord returns a chainable request whose include and exclude lists choose which of five
 * fields Into copies onto another instance. AsCRMRemotePrimaryKeyMapping builds the target,
 * through the context when one exists. RecordStatusType turns the numeric status into an enum and
 * back.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmkeymap")]
    public class CRMRemotePrimaryKeyMapping : CoreModelClass
    {
        /// <summary>
        /// GetTableName
        /// </summary>
        public override string GetTableName()
        {
            // Must match the Table attribute and GetDatabaseTableName; all three hold the same
            // literal.
            return "dmkeymap";
        }
        /// <summary>
        /// GetDatabaseTableName
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static form of the table name, usable with no instance.
            return "dmkeymap";
        }
        /// <summary>
        /// Without SetDefaultValues, the strings stay null, both keys 0 and RecordStatus 0
        /// (UnknownType).
        /// </summary>
        public CRMRemotePrimaryKeyMapping() { }
        public CRMRemotePrimaryKeyMapping(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Defaults are applied before the id, and each step is skipped unless its flag is
            // true; AsCRMRemotePrimaryKeyMapping asks the context for (false, true).
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// SetDefaultValues
        /// </summary>
        public void SetDefaultValues()
        {
            // Only the strings, dates and status are set; PrimaryKeyOnServer and PrimaryKeyOnLocal
            // keep whatever they already held, 0 on a new instance.
            TableName = "";
            PrimaryKeyName = "";
            // Separate Now() calls, so creation and modification times may differ slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 reads back as Active through RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// SetNewRecordId
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any RecordId already present.
            RecordId = NewId();
        }

        /// <summary>
        /// CopyRecord
        /// </summary>
        public CRMRemotePrimaryKeyMappingCopyRecordRequest CopyRecord()
        {
            // Creates a new request each time; no values move until Into or
            // AsCRMRemotePrimaryKeyMapping runs.
            return new CRMRemotePrimaryKeyMappingCopyRecordRequest(this);
        }

        /// <summary>
        /// Table Name
        /// </summary>
        [Column("tablename")]
        [Display(Name = "Table Name")]
        public virtual string TableName { get; set; }
        /// <summary>
        /// Any use of this alias fails to compile because of the true flag on Obsolete, and
        /// NotMapped keeps it out of the mapping; its value is stored apart from TableName.
        /// </summary>
        [NotMapped, Obsolete("Use property 'TableName' instead.", true)]
        public virtual string _tablename { get; set; }
        /// <summary>
        /// Primary Key On Server
        /// </summary>
        [Column("remotekey")]
        [Display(Name = "Primary Key On Server")]
        public virtual int PrimaryKeyOnServer { get; set; }
        /// <summary>
        /// Kept out of the mapping and rejected at compile time; it does not read or write
        /// PrimaryKeyOnServer.
        /// </summary>
        [NotMapped, Obsolete("Use property 'PrimaryKeyOnServer' instead.", true)]
        public virtual int _remotekey { get; set; }
        /// <summary>
        /// Primary Key On Local
        /// </summary>
        [Column("localkey")]
        [Display(Name = "Primary Key On Local")]
        public virtual int PrimaryKeyOnLocal { get; set; }
        /// <summary>
        /// Kept out of the mapping and rejected at compile time; it has its own storage, separate
        /// from PrimaryKeyOnLocal.
        /// </summary>
        [NotMapped, Obsolete("Use property 'PrimaryKeyOnLocal' instead.", true)]
        public virtual int _localkey { get; set; }
        /// <summary>
        /// Primary Key Name
        /// </summary>
        [Column("keyname")]
        [Display(Name = "Primary Key Name")]
        public virtual string PrimaryKeyName { get; set; }
        [NotMapped, Obsolete("Use property 'PrimaryKeyName' instead.", true)]
        public virtual string _keyname { get; set; }
        /// <summary>
        /// Record Creation Date
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Date Last Modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Record State
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// RecordStatusType
        /// </summary>
        [NotMapped]
        [Computed]
        public OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // 1, 2 and 3 become Active, Deleted and Transaction; any other number, including 0,
            // gives UnknownType.
            get
            {
                const short _active = 1;
                const short _deleted = 2;
                const short _transaction = 3;

                if (RecordStatus == _active)
                    return OperaORM.Core.RecordStatusTypes.Active;
                else if (RecordStatus == _deleted)
                    return OperaORM.Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == _transaction)
                    return OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus; other enum values are ignored,
                // leaving the stored number as it was.
                switch (value)
                {
                    case OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the source entity plus inclusion and exclusion lists; WithFields and ExceptFields
        /// return this instance for chaining.
        /// </summary>
        public class CRMRemotePrimaryKeyMappingCopyRecordRequest
        {
            private CRMRemotePrimaryKeyMapping ParentEntity { get; set; }
            private CRMRemotePrimaryKeyMapping TemplateSalesAccount { get; set; }
            /// <summary>
            /// Left empty, this list lets every field through.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMRemotePrimaryKeyMappingCopyRecordRequest(CRMRemotePrimaryKeyMapping entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the earlier inclusion list instead of adding to it; the mandatory
            /// first field keeps it non-empty.
            /// </summary>
            public CRMRemotePrimaryKeyMappingCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces the earlier exclusion list, so only the last call's fields are excluded.
            /// </summary>
            public CRMRemotePrimaryKeyMappingCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each of the five fields is tested on its own, so their order does not matter. A
            /// field is copied when it is absent from the exclusion list and the inclusion list is
            /// empty or contains it; for example, ExceptFields(TableName) alone copies the other
            /// four. RecordId and the two dates are never copied.
            /// </summary>
            public void Into(CRMRemotePrimaryKeyMapping template)
            {
                if (!ExcludedFields.Contains(Fields.PrimaryKeyName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrimaryKeyName))) template.PrimaryKeyName = ParentEntity.PrimaryKeyName;
                if (!ExcludedFields.Contains(Fields.PrimaryKeyOnLocal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrimaryKeyOnLocal))) template.PrimaryKeyOnLocal = ParentEntity.PrimaryKeyOnLocal;
                if (!ExcludedFields.Contains(Fields.PrimaryKeyOnServer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrimaryKeyOnServer))) template.PrimaryKeyOnServer = ParentEntity.PrimaryKeyOnServer;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableName))) template.TableName = ParentEntity.TableName;
            }

            public CRMRemotePrimaryKeyMapping AsCRMRemotePrimaryKeyMapping()
            {
                // With a context, the target is requested from it with no defaults and a new id;
                // otherwise it is a bare instance with no id assigned here.
                var newEntity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMRemotePrimaryKeyMapping(false, true) : new CRMRemotePrimaryKeyMapping();
                Into(newEntity);
                return newEntity;
            }
        }

        /// <summary>
        /// Lists the five copyable fields; these values are used only as entries in the copy
        /// request's lists and checks.
        /// </summary>
        public enum Fields
        {
            PrimaryKeyName,
            PrimaryKeyOnLocal,
            PrimaryKeyOnServer,
            RecordStatus,
            TableName,
        }
    }
}
#pragma warning restore CS1591
