/*
 * Represents a row of the dmhighkeys table, pairing a table name with a string column named
 * primarykey, two dates and a short status code, on top of CoreModelClass. Construction can bind a
 * CompanyDatabase, then optionally apply defaults and assign a fresh record id. Copying runs
 * through a nested request object: the caller sets an inclusion or exclusion list, then either
 * fills a given instance with Into or has AsCRMRemoteHighKeyValue create and fill one. Only the
 * three Fields members are ever copied.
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
    /// The same table name appears in this attribute and in both name methods below, and the three
    /// must agree for the entity and its lookups to address one table.
    /// </summary>
    [Table("dmhighkeys")]
    public class CRMRemoteHighKeyValue : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmhighkeys";
        }

        public static string GetDatabaseTableName()
        {
            return "dmhighkeys";
        }

        /// <summary>
        /// This constructor performs no setup, so every string property starts null and
        /// RecordStatus starts at 0, which RecordStatusType reports as UnknownType.
        /// </summary>
        public CRMRemoteHighKeyValue() : base()
        {
        }

        /// <summary>
        /// Defaults are applied before the new id; either step can be skipped independently through
        /// its flag.
        /// </summary>
        public CRMRemoteHighKeyValue(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Both strings start empty rather than null, and the status code 1 corresponds to Active
        /// in RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            TableName = "";
            HighestPrimaryKeyValue = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public CRMRemoteHighKeyValueCopyRecordRequest CopyRecord()
        {
            return new CRMRemoteHighKeyValueCopyRecordRequest(this);
        }

        [Column("tablename"), Display(Name = "Table Name")]
        public virtual string TableName { get; set; }
        [NotMapped, System.Obsolete("Use property 'TableName' instead.", true)]
        public virtual string _tablename { get; set; }

        /// <summary>
        /// The key is stored as a string, so a comparison made on it elsewhere would be ordinal or
        /// culture text ordering, not numeric.
        /// </summary>
        [Column("primarykey"), Display(Name = "Highest Primary Key Value")]
        public virtual string HighestPrimaryKeyValue { get; set; }
        /// <summary>
        /// With Obsolete's error flag set, code naming _primarykey fails to compile, while
        /// NotMapped excludes it from the table mapping.
        /// </summary>
        [NotMapped, System.Obsolete("Use property 'HighestPrimaryKeyValue' instead.", true)]
        public virtual string _primarykey { get; set; }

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

                // Trace: a RecordStatus of 1 maps to Active, 3 to Transaction, and a value such as
                // 7 to UnknownType.
                return RecordStatus == active ? RecordStatusTypes.Active :
                RecordStatus == deleted ? RecordStatusTypes.Deleted :
                RecordStatus == transaction ? RecordStatusTypes.Transaction :
                    RecordStatusTypes.UnknownType;
            }
            set
            {
                // The switch handles just two members; any other value is ignored and the stored
                // code stays as it was.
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

        public class CRMRemoteHighKeyValueCopyRecordRequest
        {
            /// <summary>
            /// The source entity is held by reference, and Into reads its current values each time
            /// it is called.
            /// </summary>
            private CRMRemoteHighKeyValue ParentEntity { get; set; }

            private CRMRemoteHighKeyValue TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMRemoteHighKeyValueCopyRecordRequest(CRMRemoteHighKeyValue entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// When this method is called it populates the IncludedFields array and includes the fields specified in the array
            /// All other fields will not be copied, only these fields specified
            /// </summary>
            public CRMRemoteHighKeyValueCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The list is rebuilt on every call, so a second WithFields call discards the
                // first. For WithFields(TableName), the empty params array becomes an empty list
                // and TableName is then added as its only entry.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// When this method is called it populates the ExcludedFields array and excludes the fields specified in the array
            /// All other fields will be copied
            /// </summary>
            public CRMRemoteHighKeyValueCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // ExceptFields follows the same pattern: a later call replaces the earlier
                // exclusions entirely, and the leading argument is appended after the rest.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(CRMRemoteHighKeyValue template)
            {
                // Each field passes two tests: it must be absent from ExcludedFields, and
                // IncludedFields must be empty or contain it. With ExceptFields(TableName) alone,
                // HighestPrimaryKeyValue and RecordStatus are copied and TableName is left
                // untouched.
                if (!ExcludedFields.Contains(Fields.HighestPrimaryKeyValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HighestPrimaryKeyValue)))
                    template.HighestPrimaryKeyValue = ParentEntity.HighestPrimaryKeyValue;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableName)))
                    template.TableName = ParentEntity.TableName;
            }

            public CRMRemoteHighKeyValue AsCRMRemoteHighKeyValue()
            {
                // A context-bound source gets its new record from the context's
                // GetNewCRMRemoteHighKeyValue(false, true), after a cast that throws if
                // ParentContext is not a CompanyDatabase. An unbound source gets a plain new
                // instance.
                var copyRecord = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMRemoteHighKeyValue(false, true) : new CRMRemoteHighKeyValue();
                Into(copyRecord);
                return copyRecord;
            }
        }

        /// <summary>
        /// Adding a member here has no effect on copying until Into also gains a matching check.
        /// </summary>
        public enum Fields
        {
            HighestPrimaryKeyValue,
            RecordStatus,
            TableName
        }
    }
}
