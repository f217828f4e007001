/*
 * Maps rows of the "ahknam" table to an entity. Each column has a mapped property and an obsolete,
 * unmapped alias under the raw column name. RecordStatusType translates the short state code to
 * and from an enum. New records are built through the constructor flags, which can set defaults
 * and a fresh RecordId against a parent CompanyDatabase. CopyRecord starts a fluent request:
 * WithFields or ExceptFields narrow which Fields values are copied, then Into fills an existing
 * entity or AsCashbookEcbHookName creates and fills a new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.SqlServer;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("ahknam")]
    public class CashbookEcbHookName : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the Table attribute and GetDatabaseTableName, so a rename
        /// has to change all three together.
        /// </summary>
        public override string GetTableName()
        {
            return "ahknam";
        }

        public static string GetDatabaseTableName()
        {
            return "ahknam";
        }

        /// <summary>
        /// Lists only the columns that the copy request can copy; the dates and RecordId are
        /// absent, so a copy never carries them over.
        /// </summary>
        public enum Fields
        {
            HookCode,
            HookDescription,
            HookName,
            RecordStatus
        }

        public CashbookEcbHookName()
        {}
            
        /// <summary>
        /// Defaults are applied before the id is assigned. When a flag is false, that step is
        /// skipped and properties keep their CLR defaults: null strings, default DateTime and a
        /// zero status.
        /// </summary>
        public CashbookEcbHookName(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            HookCode = "";
            HookName = "";
            HookDescription = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public CashbookEcbHookNameCopyRecordRequest CopyRecord()
        {
            return new CashbookEcbHookNameCopyRecordRequest(this);
        }

        public class CashbookEcbHookNameCopyRecordRequest
        {
            private CashbookEcbHookName ParentEntity { get; set; }

            private CashbookEcbHookName TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CashbookEcbHookNameCopyRecordRequest(CashbookEcbHookName entity) 
            { 
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces any earlier inclusion list rather than adding to it. The leading
            /// parameter guarantees at least one field; for example, WithFields(HookCode, HookName)
            /// yields the list [HookName, HookCode].
            /// </summary>
            public CashbookEcbHookNameCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, each call replaces the earlier exclusion list.
            /// </summary>
            public CashbookEcbHookNameCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and either no inclusions were given or it
            /// is included, so exclusion wins. For example, WithFields(HookCode,
            /// HookName).ExceptFields(HookName) copies only HookCode, and with neither call all
            /// four fields are copied.
            /// </summary>
            public void Into(CashbookEcbHookName template)
            {
                if (!ExcludedFields.Contains(Fields.HookCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HookCode)))
                    template.HookCode = ParentEntity.HookCode;
                if (!ExcludedFields.Contains(Fields.HookDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HookDescription)))
                    template.HookDescription = ParentEntity.HookDescription;
                if (!ExcludedFields.Contains(Fields.HookName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HookName)))
                    template.HookName = ParentEntity.HookName;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            public CashbookEcbHookName AsCashbookEcbHookName()
            {
                // With a parent context, the new entity is obtained from the context. Without one,
                // the parameterless constructor is used, so no defaults or RecordId are set and
                // only the copied fields are populated.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbHookName(false, true) : new CashbookEcbHookName();
                Into(template);
                return template;
            }
        }

        [Column("ah_code")]
        [Display(Name = "Hook Code")]
        public virtual string HookCode { get; set; }

        /// <summary>
        /// Marked obsolete with error set to true, so any use of this alias fails compilation.
        /// Being unmapped, it is never read from or written to the column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HookCode' instead.",true)]
        public virtual string _ah_code { get; set; }

        [Column("ah_name")]
        [Display(Name = "Hook Name")]
        public virtual string HookName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HookName' instead.",true)]
        public virtual string _ah_name { get; set; }

        [Column("ah_desc")]
        [Display(Name = "Hook Description")]
        public virtual string HookDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HookDescription' instead.",true)]
        public virtual string _ah_desc { get; set; }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.",true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.",true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.",true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Not stored; it is derived entirely from RecordStatus on every get and written back
        /// through it on set.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get 
            {
                // 1 maps to Active, 2 to Deleted and 3 to Transaction. Any other value reads as
                // UnknownType, for example the 0 left on a record built without defaults.
                short recordActive = 1;
                short recordDeleted = 2;
                short recordTransaction = 3;

                if (RecordStatus == recordActive)
                    return RecordStatusTypes.Active;
                else
                if (RecordStatus == recordDeleted)
                    return RecordStatusTypes.Deleted;
                else
                if (RecordStatus == recordTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are handled. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged, so writing and then reading those values does not
                // round-trip.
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
