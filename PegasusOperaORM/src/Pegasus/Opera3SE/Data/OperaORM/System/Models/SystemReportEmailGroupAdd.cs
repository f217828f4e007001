/*
 * Maps one row of the addegrp table to an entity in the same pattern as its sibling models.
 * Readable properties carry the [Column] names, and each raw-column twin is hidden from mapping
 * and blocked at compile time. The context-aware constructor optionally fills defaults and then a
 * new record id. CopyRecord returns a fluent request that picks properties through the nested
 * Fields enum and copies them from this record onto another. The target is supplied to Into or
 * created by AsSystemReportEmailGroupAdd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Data.Entity;



namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// Must stay equal to the literal returned by GetTableName and GetDatabaseTableName.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("addegrp")]
    public class SystemReportEmailGroupAdd : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        public override string GetTableName()
        {
            return "addegrp";
        }

        /// <summary>
        /// Gives the table name without needing an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "addegrp";
        }

        /// <summary>
        /// Sets nothing, so strings are null, GroupOrder is 0 and the dates are DateTime.MinValue.
        /// This is the path AsSystemReportEmailGroupAdd takes when the source record has no
        /// context.
        /// </summary>
        public SystemReportEmailGroupAdd()
        { }

        /// <summary>
        /// ParentContext is set before the inherited Now and NewId calls can run. Defaults are
        /// applied before the id. With both flags false, only the context is attached.
        /// </summary>
        public SystemReportEmailGroupAdd(SystemDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) { SetDefaultValues(); }
            if (setRecordNewId) { SetNewRecordId(); }
        }

        /// <summary>
        /// GroupOrder is left at 0. Status 1 is what RecordStatusType reports as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            Report = "";
            FieldGroup = "";
            GroupText = "";
            Modules = "";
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
        /// The underscore property uses the raw column name, is [NotMapped], and is obsolete with
        /// error true, so referencing it breaks the build. The mapped property after it is the one
        /// to use. The same pairing repeats for every column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Report' instead.", true)]
        public virtual string _eg_reptid { get; set; }
        [Column("eg_reptid")]
        [Display(Name = "Report")]
        public virtual string Report { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FieldGroup' instead.", true)]
        public virtual string _eg_group { get; set; }
        [Column("eg_group")]
        [Display(Name = "Field group")]
        public virtual string FieldGroup { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GroupText' instead.", true)]
        public virtual string _eg_grptext { get; set; }
        [Column("eg_grptext")]
        [Display(Name = "Group text")]
        public virtual string GroupText { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GroupOrder' instead.", true)]
        public virtual decimal _eg_order { get; set; }
        /// <summary>
        /// Validation accepts -99 through 999 inclusive. For example, -100 and 1000 both produce
        /// the range error message.
        /// </summary>
        [Column("eg_order")]
        [Display(Name = "Group Order")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GroupOrder { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Modules' instead.", true)]
        public virtual string _eg_modules { get; set; }
        [Column("eg_modules")]
        [Display(Name = "Modules")]
        public virtual string Modules { get; set; }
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
        /// SetDefaultValues fills all three required properties, so only a record built without
        /// defaults can fail these checks.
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
                // Writes only for Active (1) and Deleted (2). Any other value leaves RecordStatus
                // as it was, so Transaction cannot be set through this property.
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

        public SystemReportEmailGroupAddCopyRecordRequest CopyRecord()
        {
            return new SystemReportEmailGroupAddCopyRecordRequest(this);
        }

        /// <summary>
        /// Keeps the source record and include/exclude lists, which start empty so every Fields
        /// member is copied.
        /// </summary>
        public class SystemReportEmailGroupAddCopyRecordRequest
        {
            private SystemReportEmailGroupAdd ParentEntity { get; set; }
            private SystemReportEmailGroupAdd TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemReportEmailGroupAddCopyRecordRequest(SystemReportEmailGroupAdd entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Overwrites any previous inclusion list. The mandatory first argument means the list
            /// can never be emptied this way.
            /// </summary>
            public SystemReportEmailGroupAddCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Overwrites any previous exclusion list in the same way.
            /// </summary>
            public SystemReportEmailGroupAddCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Exclusion beats inclusion. For example, WithFields(Report,
            /// Modules).ExceptFields(Modules) copies only Report, and ExceptFields(Report) alone
            /// copies the other eight. RecordId, the creation date and the modified date are never
            /// copied.
            /// </summary>
            public void Into(SystemReportEmailGroupAdd template)
            {
                if (!ExcludedFields.Contains(Fields.FieldGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldGroup))) { template.FieldGroup = ParentEntity.FieldGroup; }
                if (!ExcludedFields.Contains(Fields.GroupOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupOrder))) { template.GroupOrder = ParentEntity.GroupOrder; }
                if (!ExcludedFields.Contains(Fields.GroupText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupText))) { template.GroupText = ParentEntity.GroupText; }
                if (!ExcludedFields.Contains(Fields.MainTag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MainTag))) { template.MainTag = ParentEntity.MainTag; }
                if (!ExcludedFields.Contains(Fields.Modules) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Modules))) { template.Modules = ParentEntity.Modules; }
                if (!ExcludedFields.Contains(Fields.Product) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Product))) { template.Product = ParentEntity.Product; }
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) { template.RecordStatus = ParentEntity.RecordStatus; }
                if (!ExcludedFields.Contains(Fields.Report) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Report))) { template.Report = ParentEntity.Report; }
                if (!ExcludedFields.Contains(Fields.VersionNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VersionNumber))) { template.VersionNumber = ParentEntity.VersionNumber; }
            }

            /// <summary>
            /// If the source has a context, the context factory supplies the target, requested with
            /// a record id and without defaults. Otherwise the bare constructor does, with no id.
            /// Into then copies the chosen properties.
            /// </summary>
            public SystemReportEmailGroupAdd AsSystemReportEmailGroupAdd()
            {
                SystemReportEmailGroupAdd template;
                if (ParentEntity.ParentContext != null) { template = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemReportEmailGroupAdd(initialiseValues: false, initialiseRecordId: true); }
                else { template = new SystemReportEmailGroupAdd(); }
                Into(template);
                return template;
            }

            
        }

        /// <summary>
        /// Only these properties are copyable. Each member needs a matching line in Into to have
        /// any effect.
        /// </summary>
        public enum Fields
        {
            
            FieldGroup,
            GroupOrder,
            GroupText,
            MainTag,
            Modules,
            Product,
            RecordStatus,
            Report,
            VersionNumber
        }
    }
}
