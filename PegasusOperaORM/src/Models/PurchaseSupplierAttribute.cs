/*
 * Maps a row of the pcontattr table to a model with a code, a description, creation and
 * modification dates and a numeric state, and adds a fluent copier that moves chosen fields onto
 * another record. A caller starts a request from a source record with CopyRecord, narrows it with
 * WithFields or ExceptFields, then either fills an existing record through Into or lets
 * AsPurchaseSupplierAttribute make a target and fill it. The copier reads only Code, Description
 * and RecordStatus, so a target keeps its own dates and record id. RecordStatusType gives a named
 * view of the stored state number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("pcontattr")]
    [System.Diagnostics.DebuggerDisplay("PurchaseSupplierAttribute [Code={Code}, Description={Description}]")]
    public class PurchaseSupplierAttribute : CoreModelClass
    {
        /// <summary>
        /// The instance override and the static method return the same name as the Table attribute,
        /// so all three must change together.
        /// </summary>
        public override string GetTableName() { return "pcontattr"; }
        public static string GetDatabaseTableName() { return "pcontattr"; }
        public PurchaseSupplierAttribute() { }
        /// <summary>
        /// The parent context is stored before either step runs; defaults are applied before the
        /// new id, and each step is skipped when its flag is false.
        /// </summary>
        public PurchaseSupplierAttribute(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }
        /// <summary>
        /// Both text fields become empty strings, both dates are stamped from Now, and state 1
        /// makes RecordStatusType read back as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            Code = "";
            Description = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        /// <summary>
        /// Nothing is copied yet; the request only holds this record as the source until Into or
        /// AsPurchaseSupplierAttribute runs.
        /// </summary>
        public PurchaseSupplierAttributeCopyRecordRequest CopyRecord()
        {
            return new PurchaseSupplierAttributeCopyRecordRequest(this);
        }
        /// <summary>
        /// Only these three fields can be copied; the dates and record id have no entry here.
        /// </summary>
        public enum Fields
        {
            Code = 0,
            Description = 1,
            RecordStatus = 2
        }
        public class PurchaseSupplierAttributeCopyRecordRequest
        {
            private PurchaseSupplierAttribute ParentEntity { get; set; }
            private PurchaseSupplierAttribute TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field in Fields is a candidate.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public PurchaseSupplierAttributeCopyRecordRequest(PurchaseSupplierAttribute entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Each call replaces the earlier include list rather than adding to it, so only the
            /// last call counts; WithFields(Code, Description) stores [Description, Code], with the
            /// required first argument placed last.
            /// </summary>
            public PurchaseSupplierAttributeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Each call also replaces the earlier exclusion list, and an excluded field is skipped
            /// even when it is also included.
            /// </summary>
            public PurchaseSupplierAttributeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// A field is written only when it is not excluded and the include list is empty or
            /// names it; with no lists set all three fields are copied, and after
            /// ExceptFields(Code) only Description and RecordStatus are.
            /// </summary>
            public void Into(PurchaseSupplierAttribute template)
            {
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code)))
                    template.Code = ParentEntity.Code;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }
            /// <summary>
            /// With a parent context the target comes from the context's
            /// GetNewPurchaseSupplierAttribute called with false and true; without one the
            /// parameterless constructor is used, which itself sets no defaults or id.
            /// </summary>
            public PurchaseSupplierAttribute AsPurchaseSupplierAttribute()
            {
                PurchaseSupplierAttribute template;
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseSupplierAttribute(false, true);
                else
                    template = new PurchaseSupplierAttribute();
                Into(template);
                return template;
            }
        }
        [Column("ca_code")]
        [Display(Name = "Code")]
        [OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Code { get; set; }
        /// <summary>
        /// Obsolete with its error flag set, so any use fails to compile, and NotMapped keeps it
        /// out of the table mapping; Code is the property mapped to ca_code.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'Code' instead.", true)]
        public virtual string _ca_code { get; set; }
        [Column("ca_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _ca_desc { get; set; }
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped()]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Worked out from RecordStatus on each read: 1 is Active, 2 Deleted, 3 Transaction, and
        /// any other number, such as 0, is UnknownType.
        /// </summary>
        [NotMapped()]
        [Computed()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short iActiveState = 1;
                short iDeleteState = 2;
                short iTransState = 3;
                if (RecordStatus == iActiveState)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == iDeleteState)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == iTransState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a number; setting Transaction or UnknownType leaves
            // RecordStatus as it was.
            set
            {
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
