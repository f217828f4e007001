/*
 * Describes one row of the dmimplock table, holding an import type string, creation and
 * modification dates and a short status code, with the record id kept by CoreModelClass. A
 * context-aware constructor may set defaults and then a new record id. CopyRecord returns a
 * request where an inclusion or exclusion list chooses between the two copyable fields, ImportType
 * and RecordStatus. Into applies the selection to a target, and AsZaltatoImporterLock creates the
 * target first. The dates are not part of any copy.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;

    using DelegateDecompiler;

    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// dmimplock is repeated here and in GetTableName and GetDatabaseTableName, so a table rename
    /// has to change all three places.
    /// </summary>
    [Table("dmimplock")]
    public class ZaltatoImporterLock : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmimplock";
        }

        public static string GetDatabaseTableName()
        {
            return "dmimplock";
        }

        /// <summary>
        /// Nothing is initialised, so ImportType is null until set; this is the instance
        /// AsZaltatoImporterLock fills when the source has no context.
        /// </summary>
        public ZaltatoImporterLock() : base()
        {
        }

        /// <summary>
        /// The context is stored first; SetDefaultValues then runs before SetNewRecordId when both
        /// flags are true.
        /// </summary>
        public ZaltatoImporterLock(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// ImportType becomes an empty string, both dates come from the base Now(), and status 1 is
        /// the Active code.
        /// </summary>
        public void SetDefaultValues()
        {
            ImportType = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public ZaltatoImporterLockCopyRecordRequest CopyRecord()
        {
            return new ZaltatoImporterLockCopyRecordRequest(this);
        }

        [Column("importtype"), Display(Name = "Import Type")]
        public virtual string ImportType { get; set; }
        /// <summary>
        /// Because the Obsolete error flag is set, referring to _importtype does not compile, and
        /// NotMapped keeps it off the table.
        /// </summary>
        [NotMapped, System.Obsolete("Use property 'ImportType' instead.", true)]
        public virtual string _importtype { get; set; }

        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [NotMapped, System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short active = 1;
                const short deleted = 2;
                const short transaction = 3;

                // Status codes map one to one for 1, 2 and 3; anything else, such as 0 on an
                // uninitialised record, yields UnknownType.
                return RecordStatus == active ? RecordStatusTypes.Active :
                RecordStatus == deleted ? RecordStatusTypes.Deleted :
                RecordStatus == transaction ? RecordStatusTypes.Transaction :
                    RecordStatusTypes.UnknownType;
            }
            set
            {
                // Values other than Active and Deleted fall outside the switch, so assigning them
                // does not change RecordStatus.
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

        public class ZaltatoImporterLockCopyRecordRequest
        {
            /// <summary>
            /// Into reads from this reference at call time rather than from a copy taken when the
            /// request was made.
            /// </summary>
            private ZaltatoImporterLock ParentEntity { get; set; }

            private ZaltatoImporterLock TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoImporterLockCopyRecordRequest(ZaltatoImporterLock entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// When this method is called it populates the IncludedFields array and includes the fields specified in the array
            /// All other fields will not be copied, only these fields specified
            /// </summary>
            public ZaltatoImporterLockCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Calling again overwrites rather than merges. WithFields(RecordStatus,
                // ImportType) stores [ImportType, RecordStatus], and ordering does not affect
                // which fields Into copies.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// When this method is called it populates the ExcludedFields array and excludes the fields specified in the array
            /// All other fields will be copied
            /// </summary>
            public ZaltatoImporterLockCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // A second ExceptFields call replaces the first set of exclusions instead of
                // extending it.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(ZaltatoImporterLock template)
            {
                // Exclusion takes priority over inclusion, and an empty inclusion list means every
                // field that is not excluded. WithFields(ImportType) copies ImportType only, while
                // RecordStatus on the target stays as it was.
                if (!ExcludedFields.Contains(Fields.ImportType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ImportType)))
                    template.ImportType = ParentEntity.ImportType;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            public ZaltatoImporterLock AsZaltatoImporterLock()
            {
                // A source with a context asks GetNewZaltatoImporterLock(false, true) for the
                // target, casting ParentContext to CompanyDatabase, which throws
                // InvalidCastException on any other type. A source without a context uses the
                // parameterless constructor.
                var copyRecord = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoImporterLock(false, true) : new ZaltatoImporterLock();
                Into(copyRecord);
                return copyRecord;
            }
        }

        /// <summary>
        /// Only members listed here can be named in WithFields or ExceptFields, and Into must also
        /// test a member for it to be copied.
        /// </summary>
        public enum Fields
        {
            ImportType,
            RecordStatus
        }
    }
}
