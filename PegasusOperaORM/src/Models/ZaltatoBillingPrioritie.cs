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
    /// Class representing an entity within the underlying 'dmpriorty' database table.
    /// </summary>
    [Table("dmpriorty")]
    public class ZaltatoBillingPrioritie : Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        
        /// <summary>
        /// Gets the name of the database table that this model is mapped to.
        /// </summary>
        public override string GetTableName()
        {
            // Must match the Table attribute and GetDatabaseTableName.
            return "dmpriorty";
        }

        /// <summary>
        /// Gets the database table name that this model is mapped to.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static form of GetTableName for callers without an instance.
            return "dmpriorty";
        }

        /// <summary>
        /// Constructor creates a new standard entity
        /// </summary>
        public ZaltatoBillingPrioritie()
        {		
        }

        /// <summary>
        /// Constructor creates a new standard entity
        /// </summary>
        /// <param name="parentContext">The parent database context (used for lazy-loading, can be NULL)</param>
        /// <param name="setDefaultValues">Indicates whether the new entity's properties should be set to the default value.</param>
        /// <param name="setRecordNewId">Indicates whether the new entity should be given a new record identifier.</param>
        public ZaltatoBillingPrioritie(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is attached before the optional steps. It may be null.
            ParentContext = parentContext;

            // With setDefaultValues false, the code and description stay null and RecordStatus is
            // 0.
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
            // Unlike the phase template entities, this one has no JxNewId field. Code is the only
            // identifying column shown.
            dmpriortyCode = "";
            dmpriortyDescription = "";
            // Separate Now() calls, so the two dates may differ by a tick.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 reads as Active.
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
        public ZaltatoBillingPrioritieCopyRecordRequest CopyRecord()
        {
            // A new request starts with empty lists, so all three fields would be copied.
            return new ZaltatoBillingPrioritieCopyRecordRequest(this);
        }

        /// <summary>
        /// Inner class representing a request to copy entity property values to another.
        /// </summary>
        public class ZaltatoBillingPrioritieCopyRecordRequest
        {

            /// <summary>
            /// Gets or sets the entity whose property values are to be copied.
            /// </summary>
            private ZaltatoBillingPrioritie ParentEntity { get; set; }

            private ZaltatoBillingPrioritie TemplateSalesAccount { get; set; }
            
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
            public ZaltatoBillingPrioritieCopyRecordRequest(ZaltatoBillingPrioritie entity)
            {
                // The source is held by reference and read only when Into runs.
                ParentEntity = entity;
            }

            /// <summary>
            /// Specifies which fields (properties) should be included as part of the copy operation.
            /// </summary>
            public ZaltatoBillingPrioritieCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any previous include list. Duplicates only affect Contains checks.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specifies which fields (properties) should be excluded as part of the copy operation.
            /// </summary>
            public ZaltatoBillingPrioritieCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any previous exclude list. An excluded field is never copied, even if
                // it is included.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Completes the copy operation and specifies the entity into which parent entity values are to be copied.
            /// </summary>
            public void Into(ZaltatoBillingPrioritie template)
            {
                // Rule for each field: copied when not excluded and when the include list is empty
                // or names it. A full copy duplicates Code, so exclude it when the target needs
                // its own code. The dates and RecordId are never copied.
                if (!ExcludedFields.Contains(Fields.dmpriortyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmpriortyCode)))
                    template.dmpriortyCode = this.ParentEntity.dmpriortyCode;

                if (!ExcludedFields.Contains(Fields.dmpriortyDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmpriortyDescription)))
                    template.dmpriortyDescription = this.ParentEntity.dmpriortyDescription;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Creates and returns a new entity with the property values of the parent entity.
            /// </summary>
            public ZaltatoBillingPrioritie AsZaltatoBillingPrioritie()
            {
                // With a context, only a new record id is set. Without one, nothing is set. Fields
                // outside the copy keep CLR defaults.
                var newEntity = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoBillingPrioritie(false, true) : new ZaltatoBillingPrioritie();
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
            /// These values only serve as list keys. A new field also needs a branch in Into.
            /// </summary>
            dmpriortyCode = 0,            
            dmpriortyDescription = 1,            
            RecordStatus = 2
        }

        /// <summary>
        /// This maps to the code column and has no Range or required attribute.
        /// </summary>
        [Column("code")]
        [Display(Name = "Code")]        
        public virtual string dmpriortyCode { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmpriortyCode' instead.", true)]
        public virtual string _code { get; set; }

        [Column("descript")]
        [Display(Name = "Description")]        
        public virtual string dmpriortyDescription { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmpriortyDescription' instead.", true)]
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
        /// Values other than 1, 2 or 3 read back as UnknownType.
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

                // The 1, 2 and 3 mapping must stay in step with the setter and SetDefaultValues.
                if (RecordStatus == (short)STATE_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == (short)STATE_DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == (short)STATE_TRANSACTION) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Transaction and UnknownType leave RecordStatus
            // as it was.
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
