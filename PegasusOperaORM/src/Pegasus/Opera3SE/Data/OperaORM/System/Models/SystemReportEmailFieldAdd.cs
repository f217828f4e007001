/*
 * Maps one row of the addefld table to an entity whose readable property names carry the [Column]
 * mappings. Each raw-column-named twin is [NotMapped] and obsolete-as-error, so code that uses it
 * does not compile. A record is built either bare or through the context-aware constructor, which
 * can fill empty strings, timestamps and status 1 and then assign a new id. CopyRecord starts a
 * fluent request that filters copyable properties by the nested Fields enum. It writes them onto a
 * caller-supplied instance through Into, or onto a fresh one from AsSystemReportEmailFieldAdd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// This table name must match the literal returned by both GetTableName and
    /// GetDatabaseTableName.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("addefld")]
    public class SystemReportEmailFieldAdd : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        public override string GetTableName()
        {
            return "addefld";
        }

        /// <summary>
        /// Static twin of GetTableName, so callers can get the table name without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "addefld";
        }

        /// <summary>
        /// Leaves every property here at its CLR default: null strings, zero numbers and
        /// DateTime.MinValue. AsSystemReportEmailFieldAdd takes this path when the source record
        /// has no context.
        /// </summary>
        public SystemReportEmailFieldAdd()
        { }

        /// <summary>
        /// The context is assigned first, so the inherited Now and NewId calls run with it already
        /// set. Defaults are applied before the id. Passing false for both flags gives a record
        /// with only the context attached.
        /// </summary>
        public SystemReportEmailFieldAdd(SystemDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) { SetDefaultValues(); }
            if (setRecordNewId) { SetNewRecordId(); }
        }

        /// <summary>
        /// GroupFieldNumber is not touched here, so it stays 0. RecordStatus 1 reads back as
        /// RecordStatusTypes.Active.
        /// </summary>
        public void SetDefaultValues()
        {
            FieldGroup = "";
            FieldName = "";
            FieldCaption = "";
            FieldDefaultExpression = "";
            MainTag = "";
            VersionNumber = "";
            Product = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Every column comes as a pair. The underscore property named after the raw column is
        /// [NotMapped] and obsolete with error set to true, so any reference to it fails to
        /// compile. The property after it holds the real [Column] mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldGroup' instead.", true)]
        public virtual string _ef_group { get; set; }
        [Column("ef_group")]
        [Display(Name = "Field group")]
        public virtual string FieldGroup { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FieldName' instead.", true)]
        public virtual string _ef_fldname { get; set; }
        [Column("ef_fldname")]
        [Display(Name = "Field name")]
        public virtual string FieldName { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FieldCaption' instead.", true)]
        public virtual string _ef_fldtext { get; set; }
        [Column("ef_fldtext")]
        [Display(Name = "Field caption")]
        public virtual string FieldCaption { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FieldDefaultExpression' instead.", true)]
        public virtual string _ef_defexpr { get; set; }
        [Column("ef_defexpr")]
        [Display(Name = "Field default expression")]
        public virtual string FieldDefaultExpression { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GroupFieldNumber' instead.", true)]
        public virtual decimal _ef_fldno { get; set; }
        /// <summary>
        /// DataAnnotations validation rejects values outside -99 to 999. For example, 1000 fails
        /// and 999 passes.
        /// </summary>
        [Column("ef_fldno")]
        [Display(Name = "Group field number")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GroupFieldNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'MainTag' instead.", true)]
        public virtual string _maintag { get; set; }
        [Column("maintag")]
        [Display(Name = "Main Tag")]
        public virtual string MainTag { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VersionNumber' instead.", true)]
        public virtual string _verno { get; set; }
        [Column("verno")]
        [Display(Name = "Version Number")]
        public virtual string VersionNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Product' instead.", true)]
        public virtual string _product { get; set; }
        [Column("product")]
        [Display(Name = "Product")]
        public virtual string Product { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// The three OperaRequired properties are all set unconditionally by SetDefaultValues, so a
        /// record built with setDefaultValues true passes these checks.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage ="State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short active = 1;
                short deleted = 2;
                short transaciton = 3;
                if (this.RecordStatus == active) { return RecordStatusTypes.Active; }
                else if (this.RecordStatus == deleted) { return RecordStatusTypes.Deleted; }
                else if (this.RecordStatus == transaciton) { return RecordStatusTypes.Transaction; }
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) are written. Transaction or UnknownType match no
                // case and leave RecordStatus unchanged.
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

        public SystemReportEmailFieldAddCopyRecordRequest CopyRecord()
        {
            return new SystemReportEmailFieldAddCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source record and two filter lists. Both lists start empty, which means every
        /// member of Fields is copied.
        /// </summary>
        public class SystemReportEmailFieldAddCopyRecordRequest
        {
            private SystemReportEmailFieldAdd ParentEntity { get; set; }
            private SystemReportEmailFieldAdd TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemReportEmailFieldAddCopyRecordRequest(SystemReportEmailFieldAdd entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list rather than adding to it. The required first
            /// parameter guarantees at least one field. Its position at the end doesn't matter,
            /// because only Contains and Count are read.
            /// </summary>
            public SystemReportEmailFieldAddCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclusion list, so chaining ExceptFields twice keeps only
            /// the second call's fields.
            /// </summary>
            public SystemReportEmailFieldAddCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A property is copied when it is not excluded and the inclusion list is empty or
            /// contains it, so exclusion wins. For example, WithFields(FieldName,
            /// MainTag).ExceptFields(MainTag) copies only FieldName. RecordId and both dates have
            /// no Fields member, so the target keeps its own.
            /// </summary>
            public void Into(SystemReportEmailFieldAdd template)
            {
                if (!ExcludedFields.Contains(Fields.FieldCaption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldCaption))) { template.FieldCaption = ParentEntity.FieldCaption; }
                if (!ExcludedFields.Contains(Fields.FieldDefaultExpression) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldDefaultExpression))) { template.FieldDefaultExpression = ParentEntity.FieldDefaultExpression; }
                if (!ExcludedFields.Contains(Fields.FieldGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldGroup))) { template.FieldGroup = ParentEntity.FieldGroup; }
                if (!ExcludedFields.Contains(Fields.FieldName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldName))) { template.FieldName = ParentEntity.FieldName; }
                if (!ExcludedFields.Contains(Fields.GroupFieldNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupFieldNumber))) { template.GroupFieldNumber = ParentEntity.GroupFieldNumber; }
                if (!ExcludedFields.Contains(Fields.MainTag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MainTag))) { template.MainTag = ParentEntity.MainTag; }
                if (!ExcludedFields.Contains(Fields.Product) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Product))) { template.Product = ParentEntity.Product; }
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) { template.RecordStatus = ParentEntity.RecordStatus; }
                if (!ExcludedFields.Contains(Fields.VersionNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VersionNumber))) { template.VersionNumber = ParentEntity.VersionNumber; }
            }

            /// <summary>
            /// With a context, the record comes from the context factory, asked for a record id but
            /// no default values. Without one, the bare constructor runs, so no id is set and
            /// uncopied properties keep CLR defaults. Into then applies the filters.
            /// </summary>
            public SystemReportEmailFieldAdd AsSystemReportEmailFieldAdd()
            {
                SystemReportEmailFieldAdd template;
                if (ParentEntity.ParentContext != null) { template = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemReportEmailFieldAdd(initialiseValues: false, initialiseRecordId: true); }
                else { template = new SystemReportEmailFieldAdd(); }
                Into(template);
                return template;
            }

            
        }

        /// <summary>
        /// These are the properties Into can copy. Making another property copyable needs a member
        /// here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            
            FieldCaption,
            FieldDefaultExpression,
            FieldGroup,
            FieldName,
            GroupFieldNumber,
            MainTag,
            Product,
            RecordStatus,
            VersionNumber
        }
    }
}
