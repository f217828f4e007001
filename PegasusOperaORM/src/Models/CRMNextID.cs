/*
 * Maps one row of the dmid table to an entity that holds a table name, an integer next id, two
 * dates and a short status code. CoreModelClass supplies the rest, including the record id. The
 * context-taking constructor can fill defaults and then a new record id. CopyRecord starts a
 * fluent request: WithFields or ExceptFields narrows which of the three Fields values travel, and
 * Into writes them into an existing instance or AsCRMNextID makes a new one and fills it. A copy
 * never carries the dates or the record id.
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
    /// The Table attribute, GetTableName and GetDatabaseTableName each spell out dmid separately,
    /// so renaming the table means changing all three.
    /// </summary>
    [Table("dmid")]
    public class CRMNextID : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmid";
        }

        public static string GetDatabaseTableName()
        {
            return "dmid";
        }

        /// <summary>
        /// Leaves ParentContext unset and sets no defaults or record id; AsCRMNextID falls back to
        /// this constructor when the source has no context.
        /// </summary>
        public CRMNextID() : base()
        {
        }

        /// <summary>
        /// ParentContext is assigned before the optional steps run; passing false for both flags
        /// gives a bare entity that is still tied to the context.
        /// </summary>
        public CRMNextID(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// NextId is not set here, so it stays at the int default of 0; RecordStatus 1 reads back
        /// as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            TableName = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public CRMNextIDCopyRecordRequest CopyRecord()
        {
            return new CRMNextIDCopyRecordRequest(this);
        }

        [Column("tablename"), Display(Name = "tablename")]
        public virtual string TableName { get; set; }
        /// <summary>
        /// The true flag on Obsolete turns any use of this old name into a compile error, and
        /// NotMapped keeps it out of the column mapping.
        /// </summary>
        [NotMapped, System.Obsolete("Use property 'TableName' instead.", true)]
        public virtual string _tablename { get; set; }

        [Column("nextid"), Display(Name = "nextid")]
        public virtual int NextId { get; set; }
        [NotMapped, System.Obsolete("Use property 'NextId' instead.", true)]
        public virtual int _nextid { get; set; }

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

                // Example: a code of 2 gives Deleted, 3 gives Transaction, and 0 or anything above
                // 3 falls through to UnknownType.
                return RecordStatus == active ? RecordStatusTypes.Active :
                RecordStatus == deleted ? RecordStatusTypes.Deleted :
                RecordStatus == transaction ? RecordStatusTypes.Transaction :
                    RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a code; assigning Transaction or UnknownType
                // leaves RecordStatus as it was.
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

        public class CRMNextIDCopyRecordRequest
        {
            /// <summary>
            /// Fields are read from this entity when Into runs, so edits made to the source after
            /// CopyRecord still reach the copy.
            /// </summary>
            private CRMNextID ParentEntity { get; set; }

            private CRMNextID TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMNextIDCopyRecordRequest(CRMNextID entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// When this method is called it populates the IncludedFields array and includes the fields specified in the array
            /// All other fields will not be copied, only these fields specified
            /// </summary>
            public CRMNextIDCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the list rather than adding to it, and the required argument
                // is appended after the params array, so WithFields(TableName, NextId) stores
                // [NextId, TableName].
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// When this method is called it populates the ExcludedFields array and excludes the fields specified in the array
            /// All other fields will be copied
            /// </summary>
            public CRMNextIDCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(CRMNextID template)
            {
                // A field is copied when it is not excluded and either no inclusion list was set
                // or it is listed. Exclusion wins, so WithFields(NextId).ExceptFields(NextId)
                // copies nothing and leaves the target unchanged.
                if (!ExcludedFields.Contains(Fields.NextId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextId)))
                    template.NextId = ParentEntity.NextId;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableName)))
                    template.TableName = ParentEntity.TableName;
            }

            public CRMNextID AsCRMNextID()
            {
                // With a context, the new record comes from GetNewCRMNextID(false, true), and the
                // cast throws InvalidCastException if ParentContext is some other type. Without a
                // context, the bare constructor is used.
                var copyRecord = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMNextID(false, true) : new CRMNextID();
                Into(copyRecord);
                return copyRecord;
            }
        }

        /// <summary>
        /// Into checks each value by name, so a new column is copied only after it gets both a
        /// member here and its own test in Into.
        /// </summary>
        public enum Fields
        {
            NextId,
            RecordStatus,
            TableName
        }
    }
}
