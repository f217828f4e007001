/*
 * Maps one row of the histfields table to an entity with three text columns plus the shared
 * creation date, modification date and state columns. A record is built either bare or through the
 * SystemDatabase constructor, which can also fill defaults and a new RecordId. CopyRecord starts a
 * fluent request that limits which Fields values are copied. The request then either writes those
 * values into an existing entity with Into or creates a new one with AsCRMHistoryField.
 * RecordStatusType gives an enum view over the numeric state column.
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
    /// The Table attribute and both name methods carry the same literal, so renaming the table
    /// means changing all three together.
    /// </summary>
    [Table("histfields")]
    public  class CRMHistoryField : CoreModelClass
    {
        public override string GetTableName()
        {
            return "histfields";
        }

        public static string GetDatabaseTableName()
        {
            return "histfields";
        }

        /// <summary>
        /// Leaves every property at its type default: strings null, dates DateTime.MinValue,
        /// RecordStatus 0 and no ParentContext. AsCRMHistoryField falls back to this constructor
        /// when the source record has no context.
        /// </summary>
        public CRMHistoryField()
        {
        
        }

        /// <summary>
        /// ParentContext is assigned first, then defaults, then the new id, each step only when its
        /// flag is true.
        /// </summary>
        public CRMHistoryField(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null, and RecordStatus 1 reads back
            // as RecordStatusTypes.Active.
            Tablename = "";
            Fieldname = "";
            Descname = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1; 
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public CRMHistoryFieldCopyRecordRequest CopyRecord()
        {
            return new CRMHistoryFieldCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent copier bound to one source entity: optional WithFields and ExceptFields calls set
        /// the filters, and Into or AsCRMHistoryField performs the copy. Both filter lists start
        /// empty, which means every field is copied.
        /// </summary>
        public class CRMHistoryFieldCopyRecordRequest
        {
            private  CRMHistoryField ParentEntity { get; set; }
            private  CRMHistoryField TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMHistoryFieldCopyRecordRequest(CRMHistoryField entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the previous include list rather than adding to it. The required
            /// first argument is appended after the params array, so WithFields(Tablename,
            /// Fieldname) yields [Fieldname, Tablename]; the order has no effect on Into.
            /// </summary>
            public CRMHistoryFieldCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            public CRMHistoryFieldCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(CRMHistoryField template)
            {
                // A field is copied only when it is not excluded and either no include list was
                // given or the field is in it, so exclusion wins:
                // WithFields(Descname).ExceptFields(Descname) copies nothing. Fields that fail the
                // check keep the template's current values.
                if (!ExcludedFields.Contains(Fields.Descname) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Descname))) template.Descname = ParentEntity.Descname;
                if (!ExcludedFields.Contains(Fields.Fieldname) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Fieldname))) template.Fieldname = ParentEntity.Fieldname;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Tablename) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Tablename))) template.Tablename = ParentEntity.Tablename;
            }

            public CRMHistoryField AsCRMHistoryField()
            {
                // With a context, the new entity comes from the context's
                // GetNewCRMHistoryField(false, true). Without one, a bare entity is made, so its
                // RecordId and dates stay at their type defaults.
                CRMHistoryField entity = ParentEntity.ParentContext != null 
                    ? ((SystemDatabase)ParentEntity.ParentContext).GetNewCRMHistoryField(false, true)
                    : new CRMHistoryField();

                Into(entity);
                return entity;
            }
        }

        /// <summary>
        /// Only these columns can be copied, so Into never carries RecordId or either date across.
        /// </summary>
        public enum Fields
        {
            Descname,
            Fieldname,
            RecordStatus,
            Tablename 
        }

        [Column("tablename")]
        [Display(Name = "Tablename")]
        public virtual string Tablename { get; set; }

        /// <summary>
        /// Obsolete with error set to true makes any use a compile error, and NotMapped keeps the
        /// property out of the database mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Tablename' instead.", true)]
        public virtual string _tablename { get; set; }

        [Column("fieldname")]
        [Display(Name = "Fieldname")]
        public virtual string Fieldname { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Fieldname' instead.", true)]
        public virtual string _fieldname { get; set; }

        [Column("descname")]
        [Display(Name = "Descname")]
        public virtual string Descname { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Descname' instead.", true)]
        public virtual string _descname { get; set; }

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

                // For example, RecordStatus 3 gives Transaction, while 0 or 4 gives UnknownType.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == transaction) return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted change RecordStatus; assigning Transaction or
                // UnknownType leaves the stored value as it was.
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
