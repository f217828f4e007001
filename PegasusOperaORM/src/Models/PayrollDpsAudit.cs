using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("wggaud")]
    public class PayrollDpsAudit : CoreModelClass
    {
        /// <summary>
        /// Gets the name of the table data will be read/written from/to
        /// </summary>
        /// <returns>
        /// The name of the table data will be read/written from/to
        /// </returns>
        public override string GetTableName()
        {
            // This must return the same name as the Table attribute, because both this method and
            // the mapping name the table.
            return GetDatabaseTableName();
        }

        /// <summary>
        /// Gets the name of the table data will be read/written from/to
        /// </summary>
        /// <returns>
        /// The name of the table data will be read/written from/to
        /// </returns>
        public static string GetDatabaseTableName()
        {
            return "wggaud";
        }

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public PayrollDpsAudit()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentContext">
        /// The parent database context
        /// </param>
        /// <param name="setDefaultValues">
        /// Determines whether new records have their default values set
        /// </param>
        /// <param name="setRecordNewId">
        ///  Determines whether new records have a new ID generated for the record
        /// </param>
        public PayrollDpsAudit(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            // Defaults are applied before the id, and both flags work independently. The
            // parameterless constructor does neither, so such a record has no id, null strings and
            // RecordStatus 0.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }
        #endregion

        #region Database functions
        /// <summary>
        /// Sets the default values for new records
        /// </summary>
        public void SetDefaultValues()
        {
            // Strings start empty rather than null. CreationDate and DateAndTime stay null, and
            // NumberOfRecords and HighWaterMark stay 0.
            QuasalixService = "";
            DpsTimestamp = "";
            GovGatewayUser = "";

            CreationTime = "";
            CreationUser = "";

            // Now() is called twice, so the two dates can differ by the time between the calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the Active code that RecordStatusType maps.
            RecordStatus = 1;
        }

        /// <summary>
        /// Sets a new unique ID for the record
        /// </summary>
        public void SetNewRecordId()
        {
            // Calling this again replaces the id, so call it only before the record is first
            // saved.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy the properties from this record to a new record
        /// </summary>
        /// <returns>
        /// Returns a <see cref="PayrollDpsAudit.PayrollDpsAuditCopyRecordRequest"/> object that defines what properties are to be copied fro this record
        /// </returns>
        public PayrollDpsAudit.PayrollDpsAuditCopyRecordRequest CopyRecord()
        {
            return new PayrollDpsAudit.PayrollDpsAuditCopyRecordRequest(this);
        }

        /// <summary>
        /// This class handles the copying of properties from a database entity
        /// to another database entity. The properties to be copied are specified in the
        /// request. Use the ExceptFields() or WithFields() function of this class to
        /// specify which properties are to be copied.
        /// </summary>
        public class PayrollDpsAuditCopyRecordRequest
        {
            private PayrollDpsAudit ParentEntity { get; set; }
            private PayrollDpsAudit TemplateSalesAccount { get; set; }
            private List<PayrollDpsAudit.Fields> IncludedFields { get; set; } = new List<PayrollDpsAudit.Fields>();
            private List<PayrollDpsAudit.Fields> ExcludedFields { get; set; } = new List<PayrollDpsAudit.Fields>();

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="entity">
            /// The entity from which the fields will be copied
            /// </param>
            public PayrollDpsAuditCopyRecordRequest(PayrollDpsAudit entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Copy the specified fields to the new entity
            /// </summary>
            /// <param name="field">
            /// The field to be copied
            /// </param>
            /// <param name="fields">
            /// An include list of fields that will be copied to the new entity
            /// </param>
            /// <returns>
            /// Returns an object that specifies that specified fields will be copied to
            /// the new entity
            /// </returns>
            public PayrollDpsAuditCopyRecordRequest WithFields(PayrollDpsAudit.Fields field, params PayrollDpsAudit.Fields[] fields)
            {
                // This replaces any list from an earlier WithFields call rather than adding to it,
                // so only the last call counts. The required first field goes at the end.
                // Duplicates only repeat a Contains match and change nothing.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies all the fields except the ones specified to the new entity
            /// </summary>
            /// <param name="field">
            /// The field that is not to be copied
            /// </param>
            /// <param name="fields">
            /// An include list of fields that will <b>NOT</b> be copied
            /// </param>
            /// <returns>
            /// Returns an object that specifies that all fields will be copied but the specified ones to
            /// the new entity
            /// </returns>
            public PayrollDpsAuditCopyRecordRequest ExceptFields(PayrollDpsAudit.Fields field, params PayrollDpsAudit.Fields[] fields)
            {
                // This replaces any earlier exclusion list as well, so chained ExceptFields calls
                // keep only the last set.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copy fields to the object specified
            /// </summary>
            /// <param name="template">
            /// The template the properties are to be copied to
            /// </param>
            public void Into(PayrollDpsAudit template)
            {
                #region Field copy operations
                // Exclusion always wins: a field named in both ExceptFields and WithFields is not
                // copied. An empty include list means every field not excluded is copied, so
                // calling neither method copies all eleven fields below.
                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.DateAndTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.DateAndTime)))
                    template.DateAndTime = ParentEntity.DateAndTime;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.DpsTimestamp) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.DpsTimestamp)))
                    template.DpsTimestamp = ParentEntity.DpsTimestamp;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.GovGatewayUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.GovGatewayUser)))
                    template.GovGatewayUser = ParentEntity.GovGatewayUser;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.HighWaterMark) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.HighWaterMark)))
                    template.HighWaterMark = ParentEntity.HighWaterMark;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.QuasalixService) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.QuasalixService)))
                    template.QuasalixService = ParentEntity.QuasalixService;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.MoreDataIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.MoreDataIndicator)))
                    template.MoreDataIndicator = ParentEntity.MoreDataIndicator;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.NumberOfRecords) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.NumberOfRecords)))
                    template.NumberOfRecords = ParentEntity.NumberOfRecords;

                if (!ExcludedFields.Contains(PayrollDpsAudit.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDpsAudit.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                #endregion
            }
            /// <summary>
            /// Creates a new <see cref="PayrollDpsAudit"/> record object based on the
            /// copy rules specified in <see cref="PayrollDpsAudit.CopyRecord()"/>
            /// </summary>
            /// <returns>
            /// Returns a new <see cref="PayrollDpsAudit"/> entity/record object
            /// </returns>
            public PayrollDpsAudit AsPayrollDpsAudit()
            {
                // With a context, the new record gets a fresh RecordId but no default values
                // (false, true). A string field left out of the copy therefore stays null rather
                // than empty. Without a context, the plain constructor sets neither an id nor
                // defaults. The cast throws if ParentContext is set to anything other than a
                // CompanyDatabase.
                var result = ParentEntity.ParentContext != null ? ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollDpsAudit(false, true) : new PayrollDpsAudit();
                // Copying runs after creation, so copied fields override anything the factory set.
                // Fields left out keep the factory's values.
                Into(result);

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Each member must match a property name, and each member needs its own branch in Into. A
        /// new column without both is silently left out of copies.
        /// </summary>
        public enum Fields
        {
            CreationDate,
            CreationTime,
            CreationUser,
            DateAndTime,
            DpsTimestamp,
            GovGatewayUser,
            HighWaterMark,
            QuasalixService,
            MoreDataIndicator,
            NumberOfRecords,
            RecordStatus
        }

        #region Columns/Properties
        /// <summary>
        /// The QUASALIX service type
        /// </summary>
        [Column("wgd_srvice"), Display(Name = "QUASALIX Service")]
        public virtual string QuasalixService { get; set; }
        /// <summary>
        /// The QUASALIX service type
        /// </summary>
        [NotMapped, Obsolete("Use property 'QuasalixService' instead.",true)]
        public virtual string _wgd_srvice { get; set; }
        /// <summary>
        /// The number of records
        /// </summary>
        [Column("wgd_norec"), Display(Name = "Number of records"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberOfRecords { get; set; }
        /// <summary>
        /// The number of records
        /// </summary>
        [NotMapped, Obsolete("Use property 'NumberOfRecords' instead.",true)]
        public virtual decimal _wgd_norec { get; set; }
        /// <summary>
        /// The highest numbered record being reported
        /// </summary>
        [Column("wgd_highw"), Display(Name = "High water mark"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HighWaterMark { get; set; }
        /// <summary>
        /// The highest numbered record being reported
        /// </summary>
        [NotMapped, Obsolete("Use property 'HighWaterMark' instead.",true)]
        public virtual decimal _wgd_highw { get; set; }
        /// <summary>
        /// Whether to more data to be required - if yes then POST again with new HWM
        /// </summary>
        [Column("wgd_mdat"), Display(Name = "More data indicator")]
        public virtual bool MoreDataIndicator { get; set; }
        /// <summary>
        /// Whether to more data to be required - if yes then POST again with new HWM
        /// </summary>
        [NotMapped, Obsolete("Use property 'MoreDataIndicator' instead.",true)]
        public virtual bool _wgd_mdat { get; set; }
        /// <summary>
        /// Date and time of submission (returned/established by the service) echoed back to it
        /// </summary>
        [Column("wgd_timest"), Display(Name = "DPS Timestamp")]
        public virtual string DpsTimestamp { get; set; }
        /// <summary>
        /// Date and time of submission (returned/established by the service) echoed back to it
        /// </summary>
        [NotMapped, Obsolete("Use property 'DpsTimestamp' instead.",true)]
        public virtual string _wgd_timest { get; set; }
        /// <summary>
        /// The date and time the service will be requested (returned/established by the service)
        /// </summary>
        [Column("wgd_dttime"), Display(Name = "Date and Time")]
        public virtual DateTime? DateAndTime { get; set; }
        /// <summary>
        /// The date and time the service will be requested (returned/established by the service)
        /// </summary>
        [NotMapped, Obsolete("Use property 'DateAndTime' instead.",true)]
        public virtual DateTime? _wgd_dttime { get; set; }
        /// <summary>
        /// The Gov Gateway user id returned in GetPost service
        /// </summary>
        [Column("wgd_usrid"), Display(Name = "Gov. Gateway User")]
        public virtual string GovGatewayUser { get; set; }
        /// <summary>
        /// The Gov Gateway user id returned in GetPost service
        /// </summary>
        [NotMapped, Obsolete("Use property 'GovGatewayUser' instead.",true)]
        public virtual string _wgd_usrid { get; set; }
        /// <summary>
        /// Creation Date
        /// </summary>
        [Column("sq_crdate"), Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }
        /// <summary>
        /// Creation Date
        /// </summary>
        [NotMapped, Obsolete("Use property 'CreationDate' instead.",true)]
        public virtual DateTime? _sq_crdate { get; set; }
        /// <summary>
        /// Creation Time
        /// </summary>
        [Column("sq_crtime"), Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }
        /// <summary>
        /// Creation Time
        /// </summary>
        [NotMapped, Obsolete("Use property 'CreationTime' instead.",true)]
        public virtual string _sq_crtime { get; set; }
        /// <summary>
        /// Creation User
        /// </summary>
        [Column("sq_cruser"), Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }
        /// <summary>
        /// Creation User
        /// </summary>
        [NotMapped, Obsolete("Use property 'CreationUser' instead.",true)]
        public virtual string _sq_cruser { get; set; }
        /// <summary>
        /// The required check is by date type, so a default DateTime from the parameterless
        /// constructor may fail validation.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// Using this property fails at compile time because the Obsolete error flag is true.
        /// NotMapped keeps it out of the column mapping, so the old column name resolves only to
        /// the named property.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.",true)]
        public virtual DateTime _datecreated { get; set; }
        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.",true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// 1 - Active 2 - Deleted 3 - Transaction
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// 1 - Active 2 - Deleted 3 - Transaction
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.",true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Gets or sets the record's current state as an enumerated value.
        /// </summary>
        [NotMapped]
        [Computed()]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // Any stored value other than 1, 2 or 3, including 0 on a record built without
            // defaults, reads as UnknownType.
            get
            {
                var _ACTIVE = (short) 1;
                var _DELETED = (short) 2;
                var _TRANSACTION = (short) 3;

                if (this.RecordStatus == (short)_ACTIVE)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                }
                else if (this.RecordStatus == (short)_DELETED)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                }
                else if (this.RecordStatus == (short)_TRANSACTION)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                }
                else
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
                }
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged.
            set
            {
                switch (value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        {
                            this.RecordStatus = 1;
                            break;
                        }
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        {
                            this.RecordStatus = 2;
                            break;
                        }
                }
            }
        }
        #endregion
    }
}
