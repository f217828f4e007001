namespace Pegasus.Opera3SE.Data.OperaORM.System.Models 
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Data.Entity;
    using global::System.Data.Entity.ModelConfiguration;
    using global::System.Data.Entity.Spatial;
    using Pegasus.Opera3SE.Data.OperaORM.System.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using DelegateDecompiler;

    /// <summary>
    /// The name must match GetDatabaseTableName, which returns the same string for code that has no
    /// instance.
    /// </summary>
    [Table("seqservice")]
    public class SystemCompanyService : CoreModelClass
    {
        /// <summary>
        /// Method that gets the name ofthe database table
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            return SystemCompanyService.GetDatabaseTableName();
        }

        /// <summary>
        /// Method that gets the name ofthe database table
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            return @"seqservice";
        }

        /// <summary>
        /// Public Constructor
        /// Create new instance of class SystemCompanyService object
        /// </summary>
        public SystemCompanyService()
        {
        }

        /// <summary>
        /// Public Constructor
        /// Create new instance of SystemCompanyService object with custom parameters
        /// </summary>
        /// <param name="parentContext">Database cnnection context</param>
        /// <param name="setDefaultValues">Indicates whether properties values should be set to their default values</param>
        /// <param name="setRecordNewId">Indicates whether Record Id property should be assigned to new GUID</param>
        public SystemCompanyService(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;

            // Defaults are set before the id so that the new record id is the last value written.
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Method that Sets the default function field values to their corresponding default values
        /// </summary>
        public void SetDefaultValues()
        {
            this.Systemid = "";
            this.CompanyId = "";
            this.ServiceCode = "";
            // Both dates take the same Now() call result pattern, so a new record starts with
            // equal creation and modification dates only if Now() returns the same value twice.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // A new record starts as active (1). UseService and MandatoryService keep the bool
            // default of false.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Method that Sets the Record Id field property to a new Guid
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Begin Copy Record Fluent Syntax Support (Copies this Object into the specified entity object)
        /// </summary>
        public SystemCompanyServiceCopyRecordRequest CopyRecord() 
        {
            // The request holds this record as the source. Nothing is copied until Into or
            // AsSystemCompanyService is called.
            return new SystemCompanyServiceCopyRecordRequest(this);
        }

        public class SystemCompanyServiceCopyRecordRequest
        {
            private SystemCompanyService ParentEntity { get; set; }
            private SystemCompanyService TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, which means every field is copied when neither method is
            /// called.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            public SystemCompanyServiceCopyRecordRequest(SystemCompanyService entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Method to add fields to the property IncludedFields. 
            /// </summary>
            /// <remarks>Only fields in property IncludedFields will be updated.</remarks>
            public SystemCompanyServiceCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the included list rather than adding to it, so only the last
                // WithFields call counts. The first field is added after the rest, so the list is
                // never empty once this runs.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Method to add fields to the property ExcludedFields. 
            /// </summary>
            /// <remarks>Only fields not in ExcludedFields will be updated.</remarks>
            public SystemCompanyServiceCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the excluded list, so only the last ExceptFields call counts.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Only the six fields listed in Fields are copied. RecordId and the creation and
            /// modification dates are never copied, so the target keeps its own identity and
            /// timestamps. The target must not be null.
            /// </summary>
            public void Into(SystemCompanyService template)
            {
                // A field is copied only if it is not excluded and either no included fields were
                // given or it is among them. Exclusion wins, so a field named in both lists is not
                // copied.
                if (!ExcludedFields.Contains(Fields.CompanyId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyId)))
                    template.CompanyId = ParentEntity.CompanyId;
                if (!ExcludedFields.Contains(Fields.MandatoryService) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MandatoryService)))
                    template.MandatoryService = ParentEntity.MandatoryService;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ServiceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceCode)))
                    template.ServiceCode = ParentEntity.ServiceCode;
                if (!ExcludedFields.Contains(Fields.Systemid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Systemid)))
                    template.Systemid = ParentEntity.Systemid;
                if (!ExcludedFields.Contains(Fields.UseService) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseService)))
                    template.UseService = ParentEntity.UseService;
            }

            /// <summary>
            /// Create and return new entity class SystemCompanyService
            /// </summary>
            /// <returns>SystemCompanyService</returns>
            public SystemCompanyService AsSystemCompanyService()
            {
                SystemCompanyService template;

                // A record with a context gets its new copy from that context, with a new record
                // id but without SetDefaultValues. A record without a context gets a plain new
                // object whose strings stay null until Into fills the chosen fields.
                if (ParentEntity.ParentContext != null)
                    template = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemCompanyService(false, true);
                else
                    template = new SystemCompanyService();

                // Fields left out by the include or exclude lists keep whatever value the new
                // object was created with.
                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Each member names one copyable column. A new column must be added here and to Into, or
        /// it is never copied.
        /// </summary>
        public enum Fields
        {
            CompanyId, 
            MandatoryService,
            RecordStatus,
            ServiceCode,
            Systemid,
            UseService,
        }

        #region Columns

        /// <summary>
        /// _sv_system
        /// </summary>
        /// <summary>
        /// (String)
        /// </summary>
        [Column("sv_system")]
		[Display(Name = "SystemID")]
        public virtual string Systemid { get; set; }
        /// <summary>
        /// (String)
        /// </summary>
		[NotMapped]
		[Obsolete("Use property 'Systemid' instead.", true)]
        public virtual string _sv_system { get; set; }
        /// <summary>
        /// _sv_company
        /// </summary>
        /// <summary>
        /// (String)
        /// </summary>
        [Column("sv_company")]
		[Display(Name = "Company Id")]
        public virtual string CompanyId { get; set; }
        /// <summary>
        /// (String)
        /// </summary>
		[NotMapped]
		[Obsolete("Use property 'CompanyId' instead.", true)]
        public virtual string _sv_company { get; set; }
        /// <summary>
        /// _sv_service
        /// </summary>
        /// <summary>
        /// (String)
        /// </summary>
        [Column("sv_service")]
		[Display(Name = "Service Code")]
        public virtual string ServiceCode { get; set; }
        /// <summary>
        /// (String)
        /// </summary>
		[NotMapped]
		[Obsolete("Use property 'ServiceCode' instead.", true)]
        public virtual string _sv_service { get; set; }
        /// <summary>
        /// _sv_usesvc
        /// </summary>
        /// <summary>
        /// (Boolean)
        /// </summary>
        [Column("sv_usesvc")]
		[Display(Name = "Use Service?")]
        public virtual bool UseService { get; set; }
        /// <summary>
        /// (Boolean)
        /// </summary>
		[NotMapped]
		[Obsolete("Use property 'UseService' instead.", true)]
        public virtual bool _sv_usesvc { get; set; }
        /// <summary>
        /// _sv_mand
        /// </summary>
        /// <summary>
        /// (Boolean)
        /// </summary>
        [Column("sv_mand")]
		[Display(Name = "Mandatory Service")]
        public virtual bool MandatoryService { get; set; }
        /// <summary>
        /// (Boolean)
        /// </summary>
		[NotMapped]
		[Obsolete("Use property 'MandatoryService' instead.", true)]
        public virtual bool _sv_mand { get; set; }
        /// <summary>
        /// _datecreated
        /// </summary>
        /// <summary>
        /// (Date)
        /// </summary>
        [Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// (Date)
        /// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual global::System.DateTime _datecreated { get; set; }
        /// <summary>
        /// _datemodified
        /// </summary>
        /// <summary>
        /// (Date)
        /// </summary>
        [Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// (Date)
        /// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual global::System.DateTime _datemodified { get; set; }
        /// <summary>
        /// Original db type was smallint
        /// </summary>
        /// <summary>
        /// (Int16)
        /// </summary>
        [Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// (Int16)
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
				short activeValue = 1;
				short deletedValue = 2;
				short transactionValue = 3;

                // Any other stored value, including 0, reads as UnknownType.
                if (RecordStatus == activeValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
			set
			{
				// Only Active and Deleted are written. Setting any other type leaves RecordStatus
				// as it was, so setting Transaction and reading it back gives the old type.
				switch (value)
				{
					case RecordStatusTypes.Active:
						RecordStatus = 1;
						break;
					case RecordStatusTypes.Deleted:
						RecordStatus = 2;
						break;
                    default:
						break;
				}
			}
		}
        #endregion
    }
}
