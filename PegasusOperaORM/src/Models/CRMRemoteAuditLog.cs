using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// CRM Remote Log
    /// </summary>
    [Table("dmremlog")]
    public class CRMRemoteAuditLog : CoreModelClass
    {
        
        #region Model Methods
        
        #region Table and Database Methods

        /// <summary>
        /// Get the name of the table that this model represents
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // As in the referral model, this literal must stay in step with the Table attribute
            // and with GetDatabaseTableName.
            return "dmremlog";
        }

        /// <summary>
        /// Returns the database table/file name for the CRM Remote Log Entity
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            // This must return the same name as GetTableName. It is available without an instance.
            return "dmremlog";
        }

        #endregion
        
        #region Constructors

        /// <summary>
        /// Constructor that allows the parent database context to be specified and whether or not to instruct the
        /// constructor to set default model values or not
        /// </summary>
        /// <param name="parentContext">An instance of a CompanyDatabase context that this entity will be associated with</param>
        /// <param name="setDefaultValues">Should this entity be constructed with a call to the default 'SetDefaultValues' method</param>
        /// <param name="setRecordNewId">Should this entity be constructed with a new Record Id ('SetNewRecordId') to enable database inserts</param>
        public CRMRemoteAuditLog(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is set first so that the default and id steps that follow can use it.
            // AsCRMRemoteAuditLog also checks it when building copies.
            this.ParentContext = parentContext;
            // Without defaults, Item and ContactId are 0, the strings are null and both required
            // dates sit at DateTime's minimum value.
            if (setDefaultValues) this.SetDefaultValues();
            // A new RecordId is what allows an insert. Leaving it unset suits records that are
            // about to be loaded.
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Constructor that allows for the model to be created without a parent database context - requires that all
        /// fields are provided.
        /// </summary>
        public CRMRemoteAuditLog()
        { }

        #endregion
        
        #region Public Helper Methods

        /// <summary>
        /// This method sets the default values as defined by the Opera 3 Database Model.
        /// </summary>
        public void SetDefaultValues() 
        {
            // Item is the remlogid column and is taken from JxNewId each time defaults are set.
            // ContactId gets no default and stays 0 until it is assigned.
            Item = JxNewId();
            UserId = "";
            RemoteSessionId = "";
            // The two timestamps come from separate calls to Now and may differ slightly.
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // A status of 1 marks an active record.
            RecordStatus = 1;
        }

        /// <summary>
        /// This method sets a new Record Id for this entity.
        /// </summary>
        public void SetNewRecordId()
        {
            // This gives a new identity even to a record that already has one.
            RecordId = this.NewId();
        }
        
        /// <summary>
        /// This method starts a fluent request that copies the fields of this entity into another
        /// entity, or into a newly constructed one.
        /// </summary>
        public CRMRemoteAuditLog.CRMRemoteAuditLogCopyRecordRequest CopyRecord()
        {
            // Each request starts with empty lists, so by default every field listed in Fields is
            // copied.
            return new CRMRemoteAuditLog.CRMRemoteAuditLogCopyRecordRequest(this);
        }
        #endregion

        #endregion
                
        #region Model Property Mappings

        #region Mapped Database Fields
        
        /// <summary>
        /// Column Name: remlogid
        /// Character: Item
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::int
        /// </summary>
        [Column("remlogid")]
        [Display(Name="Item")]
        public virtual int Item { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'Item' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Item' instead.", true)]
        public virtual int _remlogid { get; set; }
        
        /// <summary>
        /// Column Name: contid
        /// Character: Contact ID
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::int
        /// </summary>
        [Column("contid")]
        [Display(Name="Contact ID")]
        public virtual int ContactId { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'ContactId' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContactId' instead.", true)]
        public virtual int _contid { get; set; }
        
        /// <summary>
        /// Column Name: userid
        /// Character: User ID
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::char
        /// </summary>
        [Column("userid")]
        [Display(Name="User ID")]
        public virtual string UserId { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'UserId' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserId' instead.", true)]
        public virtual string _userid { get; set; }
        
        /// <summary>
        /// Column Name: sessionid
        /// Character: Remote Session ID
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::char
        /// </summary>
        [Column("sessionid")]
        [Display(Name="Remote Session ID")]
        public virtual string RemoteSessionId { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'RemoteSessionId' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RemoteSessionId' instead.", true)]
        public virtual string _sessionid { get; set; }
        
        /// <summary>
        /// Column Name: dnloadtime
        /// Character: Download Time
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::timestamp
        /// </summary>
        [Column("dnloadtime")]
        [Display(Name="Download Time")]
        public virtual DateTime? DownloadTime { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'DownloadTime' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DownloadTime' instead.", true)]
        public virtual DateTime? _dnloadtime { get; set; }
        
        /// <summary>
        /// Column Name: uploadtime
        /// Character: Upload Time
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::timestamp
        /// </summary>
        [Column("uploadtime")]
        [Display(Name="Upload Time")]
        public virtual DateTime? UploadTime { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'UploadTime' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UploadTime' instead.", true)]
        public virtual DateTime? _uploadtime { get; set; }
        
        /// <summary>
        /// Column Name: canceltime
        /// Character: Cancelled Time
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::timestamp
        /// </summary>
        [Column("canceltime")]
        [Display(Name="Cancelled Time")]
        public virtual DateTime? CancelledTime { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'CancelledTime' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CancelledTime' instead.", true)]
        public virtual DateTime? _canceltime { get; set; }
        
        /// <summary>
        /// Column Name: datecreated
        /// Character: Date created
        /// Description: Date Created
        /// Database DataType: Adaptive Server Anywhere::timestamp
        /// </summary>
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'RecordCreationDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
        /// <summary>
        /// Column Name: datemodified
        /// Character: Date modified
        /// Description: Date Modified
        /// Database DataType: Adaptive Server Anywhere::timestamp
        /// </summary>
        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'RecordLastModifiedDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
        /// <summary>
        /// Column Name: state
        /// Character: State
        /// Description: 1 Active Record<br />2 Soft-Deleted Record<br />3 Transaction Record
        /// Database DataType: Adaptive Server Anywhere::smallint
        /// </summary>
        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'RecordStatus' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Mapped Fields Extras

		/// <summary>
        /// [EntityFramework][COMPUTED]
        /// Model Property corresponds to Database Field 'state'
		/// Computed Field Mapping Directive
        /// </summary>
        [DelegateDecompiler.ComputedAttribute]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The state codes are duplicated in the getter and the setter. Both must match the
                // column description.
                short activeStates = 1;
                short deletedStates = 2;
                short transactionStates = 3;

                if(this.RecordStatus == activeStates)
                {
                    return RecordStatusTypes.Active;    
                }else if(this.RecordStatus == deletedStates)
                {
                    return RecordStatusTypes.Deleted;
                }else if(this.RecordStatus == transactionStates)
                {
                    return RecordStatusTypes.Transaction;
                }
                else
                {
                    // Unrecognised codes, including an unset 0, read as UnknownType.
                    return RecordStatusTypes.UnknownType;
                }
            }
            set
            {
                // Only Active and Deleted are written. Other enum values leave RecordStatus
                // unchanged.
                switch(value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion
        #endregion
        
        #region Copy Entity Record Code

        /// <summary>
        /// This class hold the methods that will copy the data from this entity into 
        /// another (passed as an argument to the method sequence), or construct (and populate) a new
        /// entity with the included or excluded fields that have been specified.
        /// </summary>
        public class CRMRemoteAuditLogCopyRecordRequest
        {
            /// <summary>
            /// This is the parent entity that instantiated this request
            /// </summary>
            private CRMRemoteAuditLog ParentEntity { get; set; }

            /// <summary>
            /// This is the optional template entity that was provided by the calling code
            /// to act as the template to copy the properties on the parent entity to
            /// </summary>
            private CRMRemoteAuditLog TemplateSalesAccount { get; set; }

            /// <summary>
            /// This is an internal list of fields to include when this entity is copied into another
            /// </summary>
            private List<CRMRemoteAuditLog.Fields> IncludedFields { get; set; } = new List<CRMRemoteAuditLog.Fields>();

            /// <summary>
            /// This is an internal list of fields to exclude when this entity is copied into another
            /// </summary>
            private List<CRMRemoteAuditLog.Fields> ExcludedFields { get; set; } = new List<CRMRemoteAuditLog.Fields>();

            /// <summary>
            /// This constructor base call should be passed in the parent entity that will be copied
            /// </summary>
            /// <param name="entity">The parent entity that is having its properties copied</param>
            public CRMRemoteAuditLogCopyRecordRequest(CRMRemoteAuditLog entity)
            {
                // This holds a reference to the source, so any later edits made before Into runs
                // are still copied.
                ParentEntity = entity;
            }

            /// <summary>
            /// This method adds / includes fields for copying into the new entity.
            /// One of more of the fields can be provided as arguments to this method.
            /// NOTE: Having Record 'Id' as one of the properties under control here
            /// is not permitted.  The 'Id' property will be ignored.
            /// </summary>
            /// <param name="field">The field that will be copied</param>
            /// <param name="fields">Additional field, that will be copied, can be provided here as arguments</param>
            /// <returns></returns>
            public CRMRemoteAuditLog.CRMRemoteAuditLogCopyRecordRequest WithFields(CRMRemoteAuditLog.Fields field, params CRMRemoteAuditLog.Fields[] fields)
            {
                // This replaces any earlier include list. Only the last WithFields call counts.
                IncludedFields = fields.ToList();
                // The required field is appended, so a call always leaves at least one included
                // field.
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This method adds / excludes fields from copying from the parent entity into the new
            /// entity. One or more fields can be provided as arguments to this method.
            /// NOTE: Having Record 'Id' as one of the properties under control here
            /// is not permitted.  The 'Id' property will be ignored.
            /// </summary>
            /// <param name="field">The field that will be excluded</param>
            /// <param name="fields">Additional fields that will be excluded can be provided here as arguments</param>
            /// <returns></returns>
            public CRMRemoteAuditLog.CRMRemoteAuditLogCopyRecordRequest ExceptFields(CRMRemoteAuditLog.Fields field, params CRMRemoteAuditLog.Fields[] fields)
            {
                // This replaces any earlier exclude list. Only the last ExceptFields call counts.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This method will 'copy into' the properties of the parent entity into the passed in
            /// 'template' entity.
            /// </summary>
            /// <param name="template">The CRM Remote Log entity that is having
            /// the properties from the parent entity copied into.<br />
            /// NOTE: Having Record 'Id' as one of the properties under control via the included or excluded
            /// fields is not permitted.</param>
            public void Into(CRMRemoteAuditLog template)
            {
                // A field is copied when it is not excluded and the include list is either empty
                // or contains it. Exclusion takes precedence.
                if ((!ExcludedFields.Contains(Fields.CancelledTime)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CancelledTime))) template.CancelledTime = ParentEntity.CancelledTime;
                if ((!ExcludedFields.Contains(Fields.ContactId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactId))) template.ContactId = ParentEntity.ContactId;
                if ((!ExcludedFields.Contains(Fields.DownloadTime)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DownloadTime))) template.DownloadTime = ParentEntity.DownloadTime;
                // Item is copied by default, which overwrites the value from JxNewId on a target
                // that had defaults set. Exclude Item to keep the target's own value.
                if ((!ExcludedFields.Contains(Fields.Item)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Item))) template.Item = ParentEntity.Item;
                // The record state travels with the copy unless it is excluded.
                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if ((!ExcludedFields.Contains(Fields.RemoteSessionId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RemoteSessionId))) template.RemoteSessionId = ParentEntity.RemoteSessionId;
                if ((!ExcludedFields.Contains(Fields.UploadTime)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UploadTime))) template.UploadTime = ParentEntity.UploadTime;
                // RecordId, RecordCreationDate, RecordLastModifiedDate and ParentContext are never
                // copied. The target keeps its own values for these.
                if ((!ExcludedFields.Contains(Fields.UserId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserId))) template.UserId = ParentEntity.UserId;
            }

            /// <summary>
            /// This method will construct a new CRM Remote Log entity and populate it with
            /// the properties that the parent entity is specifying.
            /// </summary>
            /// <returns>A new instance of a CRM Remote Log entity (that isn't tracked by the the entity framework context).</returns>
            public CRMRemoteAuditLog AsCRMRemoteAuditLog()
            {
                CRMRemoteAuditLog template;
                // A context-backed build is used only when the source has a context. Otherwise a
                // bare instance is returned.
                if(ParentEntity.ParentContext != null) {
                    // This passes false and true, so no defaults are set, which leaves Item to be
                    // supplied by the copy, but a new record id is given.
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMRemoteAuditLog(false, true);
                }else{
                    // This bare instance has no RecordId and no defaults. Anything not copied
                    // stays at its type's default value.
                    template = new CRMRemoteAuditLog();
                }
                // The copy runs after construction, so copied values take precedence.
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// This enumeration is so that code can specify which fields to exclude or include via the
        /// CopyRecord() fluent API request.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Every member here needs a matching line in Into. A member without one is silently
            /// never copied.
            /// </summary>
            CancelledTime = 0,
            ContactId = 1,
            DownloadTime = 2,
            Item = 3,
            RecordStatus = 4,
            RemoteSessionId = 5,
            UploadTime = 6,
            UserId = 7
        }
        #endregion
    }
}
