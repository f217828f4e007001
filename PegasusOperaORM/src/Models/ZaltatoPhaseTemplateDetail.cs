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
    /// Class representing an entity within the underlying 'dmphasedet' database table.
    /// </summary>
    [Table("dmphasedet")]
    public class ZaltatoPhaseTemplateDetail : Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        
        /// <summary>
        /// Gets the name of the database table that this model is mapped to.
        /// </summary>
        public override string GetTableName()
        {
            // Returns the same name as the Table attribute and GetDatabaseTableName, so all three
            // must be changed together if the table is renamed.
            return "dmphasedet";
        }

        /// <summary>
        /// Gets the database table name that this model is mapped to.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName, for callers that have no instance; keep both strings
            // identical.
            return "dmphasedet";
        }

        /// <summary>
        /// Constructor creates a new standard entity
        /// </summary>
        public ZaltatoPhaseTemplateDetail()
        {		
        }

        /// <summary>
        /// Constructor creates a new standard entity
        /// </summary>
        /// <param name="parentContext">The parent database context (used for lazy-loading, can be NULL)</param>
        /// <param name="setDefaultValues">Indicates whether the new entity's properties should be set to the default value.</param>
        /// <param name="setRecordNewId">Indicates whether the new entity should be given a new record identifier.</param>
        public ZaltatoPhaseTemplateDetail(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned before defaults or ids are set, so those steps run with the
            // context already attached. A null context is accepted.
            ParentContext = parentContext;

            // Defaults and the record id are independent. Passing false for both leaves every
            // property at its CLR default, for example a null description and a RecordStatus of 0.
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
            // The row's own id comes from JxNewId, separately from RecordId, which only
            // SetNewRecordId assigns.
            dmphasedetItem = JxNewId();
            // Uses an empty string rather than null, so the description column never starts out
            // null on a defaulted entity.
            dmphasedetPhaseDescription = "";
            // Now() is called twice, so the creation and modified dates may differ by a tick.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 is what RecordStatusType reports as Active.
            RecordStatus = 1;
        }
        
        /// <summary>
        /// Sets the new record identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any existing RecordId. CopyRecord never copies RecordId, so a copy keeps
            // its own.
            RecordId = NewId();
        }
        
        /// <summary>
        /// Starts a request to copy an entity's property values to another. Within this operation, properties
        /// can be included or excluded using the 'WithFields' and 'ExceptFields' methods.
        /// </summary>
        public ZaltatoPhaseTemplateDetailCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty include and exclude lists, so with no
            // further calls Into copies every listed field.
            return new ZaltatoPhaseTemplateDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// Inner class representing a request to copy entity property values to another.
        /// </summary>
        public class ZaltatoPhaseTemplateDetailCopyRecordRequest
        {

            /// <summary>
            /// Gets or sets the entity whose property values are to be copied.
            /// </summary>
            private ZaltatoPhaseTemplateDetail ParentEntity { get; set; }

            private ZaltatoPhaseTemplateDetail TemplateSalesAccount { get; set; }
            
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
            public ZaltatoPhaseTemplateDetailCopyRecordRequest(ZaltatoPhaseTemplateDetail entity)
            {
                // The source entity is held by reference, so Into reads its values at the moment
                // Into runs, not when the request was created.
                ParentEntity = entity;
            }

            /// <summary>
            /// Specifies which fields (properties) should be included as part of the copy operation.
            /// </summary>
            public ZaltatoPhaseTemplateDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list rather than adding to it. Calling WithFields
                // twice keeps only the second set. Duplicates are harmless because only Contains
                // is checked.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specifies which fields (properties) should be excluded as part of the copy operation.
            /// </summary>
            public ZaltatoPhaseTemplateDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclude list as well. An exclusion takes precedence over an
                // inclusion of the same field.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Completes the copy operation and specifies the entity into which parent entity values are to be copied.
            /// </summary>
            public void Into(ZaltatoPhaseTemplateDetail template)
            {
                // Rule for every field below: a field is copied unless excluded, and only when the
                // include list is empty or names it. For example, WithFields(Order,
                // DaysToComplete).ExceptFields(Order) copies DaysToComplete only. RecordId and
                // both dates are never copied.
                if (!ExcludedFields.Contains(Fields.DaysToComplete) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DaysToComplete)))
                    template.DaysToComplete = this.ParentEntity.DaysToComplete;

                // This copies the row id as well, so a full copy gives the target the same
                // dmphasedetItem as the source unless it is excluded.
                if (!ExcludedFields.Contains(Fields.dmphasedetItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphasedetItem)))
                    template.dmphasedetItem = this.ParentEntity.dmphasedetItem;

                if (!ExcludedFields.Contains(Fields.dmphasedetPhaseDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmphasedetPhaseDescription)))
                    template.dmphasedetPhaseDescription = this.ParentEntity.dmphasedetPhaseDescription;

                if (!ExcludedFields.Contains(Fields.Order) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Order)))
                    template.Order = this.ParentEntity.Order;

                // Copying PhaseTemplateId attaches the target to the same header as the source.
                if (!ExcludedFields.Contains(Fields.PhaseTemplateId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PhaseTemplateId)))
                    template.PhaseTemplateId = this.ParentEntity.PhaseTemplateId;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Creates and returns a new entity with the property values of the parent entity.
            /// </summary>
            public ZaltatoPhaseTemplateDetail AsZaltatoPhaseTemplateDetail()
            {
                // With a context, the new entity gets a new record id but no defaults. Without
                // one, it gets neither. Either way, fields left out of the copy keep their CLR
                // defaults.
                var newEntity = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoPhaseTemplateDetail(false, true) : new ZaltatoPhaseTemplateDetail();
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
            /// The numeric values are only list keys here. Adding a field also needs a matching
            /// branch in Into.
            /// </summary>
            DaysToComplete = 0,            
            dmphasedetItem = 1,            
            dmphasedetPhaseDescription = 2,            
            Order = 3,            
            PhaseTemplateId = 4,            
            RecordStatus = 5
        }

        /// <summary>
        /// This maps to the phasedetid column. No Key attribute is shown, so the key is not set in
        /// this file.
        /// </summary>
        [Column("phasedetid")]
        [Display(Name = "ID")]        
        public virtual int dmphasedetItem { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmphasedetItem' instead.", true)]
        public virtual int _phasedetid { get; set; }

        /// <summary>
        /// Holds the dmphasetplItem (phasetplid) of the owning ZaltatoPhaseTemplateHeader.
        /// </summary>
        [Column("phasetplid")]
        [Display(Name = "Phase Template ID")]        
        public virtual int PhaseTemplateId { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PhaseTemplateId' instead.", true)]
        public virtual int _phasetplid { get; set; }

        /// <summary>
        /// The Range attribute only applies when annotations are validated. Assigning the property
        /// directly does not enforce it.
        /// </summary>
        [Column("order")]
        [Display(Name = "Order")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal Order { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Order' instead.", true)]
        public virtual decimal _order { get; set; }

        /// <summary>
        /// The allowed range is -99 to 999, including negative values.
        /// </summary>
        [Column("days")]
        [Display(Name = "Days To Complete")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal DaysToComplete { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DaysToComplete' instead.", true)]
        public virtual decimal _days { get; set; }

        [Column("phasedesc")]
        [Display(Name = "Phase Description")]        
        public virtual string dmphasedetPhaseDescription { get; set; }
    
        /// <summary>
        /// Do not use, marked as obsolete. Use corresponding, strongly-typed instance property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmphasedetPhaseDescription' instead.", true)]
        public virtual string _phasedesc { get; set; }

        /// <summary>
        /// OperaRequired with DateType marks the creation date as required. SetDefaultValues fills
        /// it.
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
        /// Stored as a short. Any value other than 1, 2 or 3 reads back through RecordStatusType as
        /// UnknownType.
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

                // The values 1, 2 and 3 must match what the setter writes and what
                // SetDefaultValues assigns.
                if (RecordStatus == (short)STATE_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == (short)STATE_DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == (short)STATE_TRANSACTION) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged.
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
