/*
 * Maps rows of the dmchglog table to an entity holding a contact id, a nullable timestamp, and the
 * shared audit columns for creation date, modification date and state. The context-aware
 * constructor can stamp the default dates and state, and then a new record id. CopyRecord returns
 * a request object. Its WithFields and ExceptFields calls narrow the set of columns. Into then
 * writes those columns onto an existing entity, or AsCRMRemoteContactChange builds a fresh entity
 * and fills it the same way. RecordStatusType converts the numeric state column to and from the
 * RecordStatusTypes enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using DelegateDecompiler;

// This entity represents Opera 3 database table 'dmchglog' and currently has 5 fields. 
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("dmchglog")]
    public class CRMRemoteContactChange : CoreModelClass
    {
        public override string GetTableName() {return "dmchglog";}
        public static string GetDatabaseTableName() {return "dmchglog";}
        public CRMRemoteContactChange() { }
        /// <summary>
        /// Defaults are set before the id, so with both flags true the record is dated now, is in
        /// state 1 and has a fresh id. With both flags false, only ParentContext is assigned.
        /// </summary>
        public CRMRemoteContactChange(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if(setDefaultValues)
                SetDefaultValues();
            if(setRecordNewId)
                SetNewRecordId();
        }


        /// <summary>
        /// Both audit dates are stamped and state is set to 1, which RecordStatusType reads as
        /// Active. ContactId and LastUpdatedTimeStamp keep their type defaults of 0 and null.
        /// </summary>
        public void SetDefaultValues()
        {
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)1;

        }

        public void SetNewRecordId()
        {
            RecordId = NewId();

        }


#region copy_record

        /// <summary>
        /// CopyRecord is used to create a new version of this entity.
        /// 
        /// Either call Into( template ) to copy into an existing entity, or AsCRMRemoteContactChange() to create a
        /// new instance.
        /// 
        /// Optionally, you can specify a list of fields with WithFields( ... ) to only copy the fields
        /// you've specified. Alternatively, you can also exclude certain fields with ExceptFields( ... ).
        /// </summary>
        public CRMRemoteContactChangeCopyRecordRequest CopyRecord() {
            return new CRMRemoteContactChangeCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source entity and the include and exclude lists. Each builder call returns the
        /// same instance, so calls can be chained before Into or AsCRMRemoteContactChange.
        /// </summary>
        public class CRMRemoteContactChangeCopyRecordRequest
        {
            CRMRemoteContactChange ParentEntity { get; set; }
            CRMRemoteContactChange TemplateSalesAccount { get; set; }
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMRemoteContactChangeCopyRecordRequest(CRMRemoteContactChange entity) {
                ParentEntity = entity;
            }
            /// <summary>
            /// The list is replaced, not extended, so a second WithFields call drops the fields
            /// named in the first. The leading parameter forces at least one field.
            /// </summary>
            public CRMRemoteContactChangeCopyRecordRequest WithFields( Fields field, params Fields[] fields )
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            
            /// <summary>
            /// Like WithFields, each call replaces the earlier exclusion list.
            /// </summary>
            public CRMRemoteContactChangeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into( CRMRemoteContactChange template ) {
                // A column is copied when it is not excluded and the include list is either empty
                // or names it, so exclusion wins. For example, WithFields(ContactId,
                // RecordStatus).ExceptFields(RecordStatus) copies only ContactId. The two audit
                // dates and the record id have no entry in Fields and are never copied here.
                if ( !ExcludedFields.Contains( Fields.ContactId ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.ContactId ) ) ) template.ContactId = ParentEntity.ContactId;
                if ( !ExcludedFields.Contains( Fields.LastUpdatedTimeStamp ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.LastUpdatedTimeStamp ) ) ) template.LastUpdatedTimeStamp = ParentEntity.LastUpdatedTimeStamp;
                if ( !ExcludedFields.Contains( Fields.RecordStatus ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.RecordStatus ) ) ) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public CRMRemoteContactChange AsCRMRemoteContactChange() {
			    CRMRemoteContactChange template;
                // With a context, the new entity comes from the context's factory. Without one,
                // the parameterless constructor is used, which sets nothing itself.
                if ( ParentEntity.ParentContext != null )
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMRemoteContactChange( false, true );
                else
                    template = new CRMRemoteContactChange();
                // Copying comes after creation, so the chosen columns overwrite whatever values
                // the new entity started with.
                Into( template );
                return template;
            }
        }

        #endregion copy_record

        [Column("contid")]
        [Display(Name = "Contact ID")]
        public virtual System.Int32 ContactId { get; set; }
        /// <summary>
        /// The underscore alias is unmapped and marked obsolete as an error, so any code that
        /// references it fails to compile.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContactId' instead.", true)]
        public virtual System.Int32 _contid { get; set; }

        [Column("timestamp")]
        [Display(Name = "Last Updated Time Stamp")]
        public virtual System.DateTime? LastUpdatedTimeStamp { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LastUpdatedTimeStamp' instead.", true)]
        public virtual System.DateTime? _timestamp { get; set; }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        /// <summary>
        /// Derived from RecordStatus on each access and not stored as its own column.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var activeValue = (short)1;

                var deletedValue = (short)2;

                var suspendedValue = (short)3;

                // State 1 maps to Active, 2 to Deleted and 3 to Transaction. Any other value, such
                // as 0 on an entity built without defaults, reads as UnknownType.
                if (RecordStatus == activeValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == suspendedValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a state value. Any other enum value leaves
                // RecordStatus unchanged.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1;
                        break;

                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2;

                        break;
                }
            }
        }

        #region fields
        /// <summary>
        /// Names the columns that CopyRecord can copy selectively.
        /// </summary>
        public enum Fields
        {
        ContactId,
        LastUpdatedTimeStamp,
        RecordStatus }
        #endregion fields
    }
}
