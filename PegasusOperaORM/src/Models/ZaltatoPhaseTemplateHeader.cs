using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq.Expressions;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Class representing an entity within the underlying 'dmphasetpl' database table.
    /// </summary>
    [Table("dmphasetpl")]
    public class ZaltatoPhaseTemplateHeader : Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        
        /// <summary>
        /// Gets the name of the database table that this model is mapped to.
        /// </summary>
        public override string GetTableName()
        {
            // Must stay the same as the Table attribute and GetDatabaseTableName.
            return "dmphasetpl";
        }

        /// <summary>
        /// Gets the database table name that this model is mapped to.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static form of GetTableName, for use without an instance.
            return "dmphasetpl";
        }

        /// <summary>
        /// Constructor creates a new standard entity
        /// </summary>
        public ZaltatoPhaseTemplateHeader()
        {		
        }

        /// <summary>
        /// Constructor creates a new standard entity
        /// </summary>
        /// <param name="parentContext">The parent database context (used for lazy-loading, can be NULL)</param>
        /// <param name="setDefaultValues">Indicates whether the new entity's properties should be set to the default value.</param>
        /// <param name="setRecordNewId">Indicates whether the new entity should be given a new record identifier.</param>
        public ZaltatoPhaseTemplateHeader(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is attached before the optional default and id steps. A null context is
            // allowed.
            ParentContext = parentContext;

            // Both flags are independent. With both false, the strings stay null and RecordStatus
            // stays 0, which reads as UnknownType.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the properties of the entity to default values.
        /// </summary>
        public void SetDefaultValues()
        {			
            // The phasetplid value comes from JxNewId. Detail rows refer to it through
            // PhaseTemplateId, so it is distinct from RecordId.
            dmphasetplItem = JxNewId();
            // Code and description start as empty strings, not null.
            TemplateCode = "";
            TemplateDescription = "";
            // Two separate Now() calls, so the creation and modified dates may differ slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 maps to RecordStatusTypes.Active.
            RecordStatus = 1;
        }
        
        /// <summary>
        /// Sets the new record identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites RecordId. Copy requests never copy it.
            RecordId = NewId();
        }
        
        /// <summary>
        /// Starts a request to copy an entity's property values to another. Within this operation, properties
        /// can be included or excluded using the 'WithFields' and 'ExceptFields' methods.
        /// </summary>
        public ZaltatoPhaseTemplateHeaderCopyRecordRequest CopyRecord()
        {
            // A fresh request has empty lists, which means all four fields will be copied.
            return new ZaltatoPhaseTemplateHeaderCopyRecordRequest(this);
        }

        /// <summary>
        /// Inner class representing a request to copy entity property values to another.
        /// </summary>
        public class ZaltatoPhaseTemplateHeaderCopyRecordRequest
        {

            /// <summary>
            /// Gets or sets the entity whose property values are to be copied.
            /// </summary>
            private ZaltatoPhaseTemplateHeader ParentEntity { get; set; }

            private ZaltatoPhaseTemplateHeader TemplateSalesAccount { get; set; }
            
            /// <summary>
            /// Gets or sets a list of the entity properties to be included within the copy operation.
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();

            /// <summary>
            /// Gets or sets a list of the entity properties to be excluded from the copy operation.
            /// </summary>
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();

            /// <summary>
            /// Initialises a new instance of the class containing the properties of the parent entity.	
            /// </summary>
            /// <param name="entity"></param>
            public ZaltatoPhaseTemplateHeaderCopyRecordRequest(ZaltatoPhaseTemplateHeader entity)
            {
                // Holds the source by reference. Values are read when Into runs.
                ParentEntity = entity;
            }

            /// <summary>
            /// Specifies which fields (properties) should be included as part of the copy operation.
            /// </summary>
            public ZaltatoPhaseTemplateHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces the earlier include list. Repeated calls do not accumulate.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specifies which fields (properties) should be excluded as part of the copy operation.
            /// </summary>
            public ZaltatoPhaseTemplateHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces the earlier exclude list. Exclusion wins over inclusion.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Completes the copy operation and specifies the entity into which parent entity values are to be copied.
            /// </summary>
            public void Into(ZaltatoPhaseTemplateHeader template)
            {
                // Copying the id gives the target the same phasetplid, which detail rows use to
                // find their header. Exclude it to keep the target's own id.
                if (!ExcludedFields.Contains(Fields.dmphasetplItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphasetplItem)))
                    template.dmphasetplItem = this.ParentEntity.dmphasetplItem;

                // Rule for each field: copied unless excluded, and only if the include list is
                // empty or contains it. For example, ExceptFields(dmphasetplItem) copies the other
                // three. The dates and RecordId are never copied.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.TemplateCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TemplateCode)))
                    template.TemplateCode = this.ParentEntity.TemplateCode;

                if (!ExcludedFields.Contains(Fields.TemplateDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TemplateDescription)))
                    template.TemplateDescription = this.ParentEntity.TemplateDescription;
            }

            /// <summary>
            /// Creates and returns a new entity with the property values of the parent entity.
            /// </summary>
            public ZaltatoPhaseTemplateHeader AsZaltatoPhaseTemplateHeader()
            {
                // With a context, only a new record id is assigned. Without one, nothing is
                // assigned. Fields outside the copy stay at CLR defaults.
                var newEntity = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoPhaseTemplateHeader(false, true) : new ZaltatoPhaseTemplateHeader();
                Into(newEntity);
                return newEntity;
            }
        }

        /// <summary>
         /// Enum holding the names of each property of the current entity type.
         /// </summary>
        public enum Fields
        {            
            /// <summary>
            /// These values are list keys only. A new field also needs a branch in Into.
            /// </summary>
            dmphasetplItem = 0,            
            RecordStatus = 1,            
            TemplateCode = 2,            
            TemplateDescription = 3
        }

        /// <summary>
        /// This maps to phasetplid, the value stored in ZaltatoPhaseTemplateDetail.PhaseTemplateId.
        /// </summary>
        [Column("phasetplid")]
        [Display(Name = "ID")]        
        public virtual int dmphasetplItem { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmphasetplItem' instead.", true)]
        public virtual int _phasetplid { get; set; }

        /// <summary>
        /// This has no Range or required attribute, so an empty or null code passes the annotations
        /// shown.
        /// </summary>
        [Column("code")]
        [Display(Name = "Template Code")]        
        public virtual string TemplateCode { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TemplateCode' instead.", true)]
        public virtual string _code { get; set; }

        [Column("descript")]
        [Display(Name = "Template Description")]        
        public virtual string TemplateDescription { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TemplateDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// Required by OperaRequired. SetDefaultValues sets it to Now().
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        
        public virtual DateTime RecordCreationDate { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        
        public virtual DateTime RecordLastModifiedDate { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Any value outside 1 to 3 reads as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        
        public virtual short RecordStatus { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get 
            {
                const short STATE_ACTIVE = 1;
                const short STATE_DELETED = 2;
                const short STATE_TRANSACTION = 3;

                // The 1, 2 and 3 mapping must agree with the setter and with SetDefaultValues.
                if (RecordStatus == (short)STATE_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == (short)STATE_DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == (short)STATE_TRANSACTION) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change RecordStatus. Other enum values are ignored.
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
