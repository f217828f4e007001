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
    /// CRM Referral Method
    /// </summary>
    [Table("dmreff")]
    public class CRMReferralMethod : CoreModelClass
    {
        
        #region Model Methods
        
        #region Table and Database Methods

        /// <summary>
        /// Get the name of the table that this model represents
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // The table name is repeated as a literal here, in the Table attribute and in
            // GetDatabaseTableName, so all three must change together if the table is ever
            // renamed.
            return "dmreff";
        }

        /// <summary>
        /// Returns the database table/file name for the CRM Referral Method Entity
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            // This static form gives the table name without needing an instance and must return
            // the same value as GetTableName.
            return "dmreff";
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
        public CRMReferralMethod(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps run, so SetDefaultValues and
            // SetNewRecordId already see it. AsCRMReferralMethod also reads it later to decide how
            // a copy is built.
            this.ParentContext = parentContext;
            // Without defaults, the four text fields stay null and both dates stay at DateTime's
            // minimum value. Callers that skip this must set them before validation, because the
            // code, the description and both dates carry OperaRequired.
            if (setDefaultValues) this.SetDefaultValues();
            // A record built without a new id cannot be inserted. This applies, for example, to
            // rows that are about to be filled from a query.
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Constructor that allows for the model to be created without a parent database context - requires that all
        /// fields are provided.
        /// </summary>
        public CRMReferralMethod()
        { }

        #endregion
        
        #region Public Helper Methods

        /// <summary>
        /// This method sets the default values as defined by the Opera 3 Database Model.
        /// </summary>
        public void SetDefaultValues() 
        {
            // The text columns start as empty strings rather than null, so code that reads them
            // straight after construction never has to check for null.
            ReferralMethodCode = "";
            ReferralMethodDescription = "";
            DefaultActivityTypeCode = "";
            Notes = "";
            // The creation and modified dates each call Now separately, so the two values may
            // differ by a tick. Nothing here relies on them being equal.
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // A status of 1 means an active record. RecordStatusType reads this back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// This method sets a new Record Id for this entity.
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any id the record already holds, so calling it on a loaded row gives
            // it a new identity.
            RecordId = this.NewId();
        }
        
        /// <summary>
        /// This method starts a fluent request that copies the fields of this entity into another
        /// entity, or into a newly constructed one.
        /// </summary>
        public CRMReferralMethod.CRMReferralMethodCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty include and exclude lists. Field
            // choices therefore never carry over from one copy to the next.
            return new CRMReferralMethod.CRMReferralMethodCopyRecordRequest(this);
        }
        #endregion

        #endregion
                
        #region Model Property Mappings

        #region Mapped Database Fields
        
        /// <summary>
        /// Column Name: code
        /// Character: Referral Method Code
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::char
        /// </summary>
        [Column("code")]
        [Display(Name="Referral Method Code")]
        [OperaRequired(ErrorMessage="Referral Method Code must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReferralMethodCode { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'ReferralMethodCode' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReferralMethodCode' instead.", true)]
        public virtual string _code { get; set; }
        
        /// <summary>
        /// Column Name: descript
        /// Character: Description
        /// Description: Description
        /// Database DataType: Adaptive Server Anywhere::char
        /// </summary>
        [Column("descript")]
        [Display(Name="Referral Method Description")]
        [OperaRequired(ErrorMessage="Referral Method Description must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReferralMethodDescription { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'ReferralMethodDescription' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReferralMethodDescription' instead.", true)]
        public virtual string _descript { get; set; }
        
        /// <summary>
        /// Column Name: startdate
        /// Character: Start Date
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::date
        /// </summary>
        [Column("startdate")]
        [Display(Name="Start Date")]
        public virtual DateTime? StartDate { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'StartDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StartDate' instead.", true)]
        public virtual DateTime? _startdate { get; set; }
        
        /// <summary>
        /// Column Name: enddate
        /// Character: End Date
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::date
        /// </summary>
        [Column("enddate")]
        [Display(Name="End Date")]
        public virtual DateTime? EndDate { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'EndDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EndDate' instead.", true)]
        public virtual DateTime? _enddate { get; set; }
        
        /// <summary>
        /// Column Name: cost
        /// Character: Campaign Cost
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::numeric
        /// </summary>
        [Column("cost")]
        [Display(Name="Campaign Cost")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CampaignCost { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'CampaignCost' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CampaignCost' instead.", true)]
        public virtual decimal _cost { get; set; }
        
        /// <summary>
        /// Column Name: defact
        /// Character: Default Activity Type Code
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::char
        /// </summary>
        [Column("defact")]
        [Display(Name="Default Activity Type Code")]
        public virtual string DefaultActivityTypeCode { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'DefaultActivityTypeCode' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultActivityTypeCode' instead.", true)]
        public virtual string _defact { get; set; }
        
        /// <summary>
        /// Column Name: notes
        /// Character: Notes
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::char
        /// </summary>
        [Column("notes")]
        [Display(Name="Notes")]
        public virtual string Notes { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'Notes' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Notes' instead.", true)]
        public virtual string _notes { get; set; }
        
        /// <summary>
        /// Column Name: schdays
        /// Character: Schedule Days
        /// Description: 
        /// Database DataType: Adaptive Server Anywhere::numeric
        /// </summary>
        [Column("schdays")]
        [Display(Name="Schedule Days")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal ScheduleDays { get; set; }

        /// <summary>
        /// OBSOLETE: Please migrate to use the 'ScheduleDays' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ScheduleDays' instead.", true)]
        public virtual decimal _schdays { get; set; }
        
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
                // These literals must match the state codes in the column description: 1 is
                // active, 2 is soft-deleted and 3 is a transaction record. The getter and the
                // setter each keep their own copy of the codes, so both must change together.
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
                    // Any stored value other than 1, 2 or 3 maps to UnknownType, including 0 on a
                    // record that never had defaults set.
                    return RecordStatusTypes.UnknownType;
                }
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Assigning Transaction or
                // UnknownType leaves the stored value as it was, so reading the property back may
                // not return what was assigned.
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

        #region Model Relationships
        
        /// <summary>
        /// Display name CRMCompanies
        /// </summary>
        [Display(Name="Collection of Company Details")]
        public virtual ICollection<CRMCompany> CRMCompanies { get; set; }
        
        #endregion
        
        #region Copy Entity Record Code

        /// <summary>
        /// This class hold the methods that will copy the data from this entity into 
        /// another (passed as an argument to the method sequence), or construct (and populate) a new
        /// entity with the included or excluded fields that have been specified.
        /// </summary>
        public class CRMReferralMethodCopyRecordRequest
        {
            /// <summary>
            /// This is the parent entity that instantiated this request
            /// </summary>
            private CRMReferralMethod ParentEntity { get; set; }

            /// <summary>
            /// This is the optional template entity that was provided by the calling code
            /// to act as the template to copy the properties on the parent entity to
            /// </summary>
            private CRMReferralMethod TemplateSalesAccount { get; set; }

            /// <summary>
            /// This is an internal list of fields to include when this entity is copied into another
            /// </summary>
            private List<CRMReferralMethod.Fields> IncludedFields { get; set; } = new List<CRMReferralMethod.Fields>();

            /// <summary>
            /// This is an internal list of fields to exclude when this entity is copied into another
            /// </summary>
            private List<CRMReferralMethod.Fields> ExcludedFields { get; set; } = new List<CRMReferralMethod.Fields>();

            /// <summary>
            /// This constructor base call should be passed in the parent entity that will be copied
            /// </summary>
            /// <param name="entity">The parent entity that is having its properties copied</param>
            public CRMReferralMethodCopyRecordRequest(CRMReferralMethod entity)
            {
                // The request keeps a reference to the source, not a snapshot. Changes made to the
                // source before Into runs are therefore included in the copy.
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
            public CRMReferralMethod.CRMReferralMethodCopyRecordRequest WithFields(CRMReferralMethod.Fields field, params CRMReferralMethod.Fields[] fields)
            {
                // Each call replaces the include list rather than adding to it. For example,
                // WithFields(Notes) followed by WithFields(EndDate) copies only EndDate.
                IncludedFields = fields.ToList();
                // The required first field is appended after the params array, so the list is
                // never empty after this call. Duplicates are kept and do no harm, because the
                // list is only used with Contains.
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
            public CRMReferralMethod.CRMReferralMethodCopyRecordRequest ExceptFields(CRMReferralMethod.Fields field, params CRMReferralMethod.Fields[] fields)
            {
                // Each call replaces the exclude list in the same way. Only the fields named in
                // the most recent call are skipped.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This method will 'copy into' the properties of the parent entity into the passed in
            /// 'template' entity.
            /// </summary>
            /// <param name="template">The CRM Referral Method entity that is having
            /// the properties from the parent entity copied into.<br />
            /// NOTE: Having Record 'Id' as one of the properties under control via the included or excluded
            /// fields is not permitted.</param>
            public void Into(CRMReferralMethod template)
            {
                // Each field is copied only if it is not excluded and either no include list was
                // given or the field is on it. An exclusion always wins. For example,
                // WithFields(Notes, Cost) with ExceptFields(Cost) copies Notes only.
                if ((!ExcludedFields.Contains(Fields.CampaignCost)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CampaignCost))) template.CampaignCost = ParentEntity.CampaignCost;
                if ((!ExcludedFields.Contains(Fields.DefaultActivityTypeCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultActivityTypeCode))) template.DefaultActivityTypeCode = ParentEntity.DefaultActivityTypeCode;
                if ((!ExcludedFields.Contains(Fields.EndDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EndDate))) template.EndDate = ParentEntity.EndDate;
                if ((!ExcludedFields.Contains(Fields.Notes)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Notes))) template.Notes = ParentEntity.Notes;
                // RecordStatus is copied along with the data fields, so a copy of a soft-deleted
                // record stays soft-deleted unless RecordStatus is excluded.
                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                // The referral method code is copied by default. A copy saved alongside its source
                // therefore carries the same code unless the code is excluded or changed.
                if ((!ExcludedFields.Contains(Fields.ReferralMethodCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReferralMethodCode))) template.ReferralMethodCode = ParentEntity.ReferralMethodCode;
                if ((!ExcludedFields.Contains(Fields.ReferralMethodDescription)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReferralMethodDescription))) template.ReferralMethodDescription = ParentEntity.ReferralMethodDescription;
                if ((!ExcludedFields.Contains(Fields.ScheduleDays)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ScheduleDays))) template.ScheduleDays = ParentEntity.ScheduleDays;
                // RecordId, both record dates, ParentContext and CRMCompanies are never copied,
                // whatever the include or exclude lists say. The target keeps its own values for
                // these.
                if ((!ExcludedFields.Contains(Fields.StartDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate))) template.StartDate = ParentEntity.StartDate;
            }

            /// <summary>
            /// This method will construct a new CRM Referral Method entity and populate it with
            /// the properties that the parent entity is specifying.
            /// </summary>
            /// <returns>A new instance of a CRM Referral Method entity (that isn't tracked by the the entity framework context).</returns>
            public CRMReferralMethod AsCRMReferralMethod()
            {
                CRMReferralMethod template;
                // The new record is only built through the context when the source has one.
                // Otherwise a bare instance is made, with no defaults and no new id.
                if(ParentEntity.ParentContext != null) {
                    // This call passes false and true, which asks for no default values but a new
                    // record id. Fields that are left out of the copy stay unset.
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMReferralMethod(false, true);
                }else{
                    // Without a context, the result has no RecordId and null text fields outside
                    // the copied set, so it needs more setup before it can be inserted.
                    template = new CRMReferralMethod();
                }
                // Copying happens after construction, so copied values overwrite whatever the
                // construction step set.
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
            /// These numbers are only used in memory, in the include and exclude lists. Adding a
            /// new member also needs a matching line in Into, otherwise the new field is never
            /// copied.
            /// </summary>
            CampaignCost = 0,
            DefaultActivityTypeCode = 1,
            EndDate = 2,
            Notes = 3,
            RecordStatus = 4,
            ReferralMethodCode = 5,
            ReferralMethodDescription = 6,
            ScheduleDays = 7,
            StartDate = 8
        }
        #endregion
    }
}
