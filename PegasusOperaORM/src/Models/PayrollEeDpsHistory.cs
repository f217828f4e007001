using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("wggeeh")]
    public class PayrollEeDpsHistory : CoreModelClass
    {
        /// <summary>
        /// Gets the name of the table data will be read/written from/to
        /// </summary>
        /// <returns>
        /// The name of the table data will be read/written from/to
        /// </returns>
        public override string GetTableName()
        {
            // This name and the Table attribute must stay identical, because both name the same
            // table.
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
            return "wggeeh";
        }

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public PayrollEeDpsHistory()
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
        public PayrollEeDpsHistory(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            // The two flags are independent, and defaults are set before the id. The parameterless
            // constructor leaves the id unset and the strings null.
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
            // Strings default to empty, not null. CreationDate stays null.
            EmployeeReference = "";
            GroupCode = "";
            QuasalixService = "";
            QuasalixFormType = "";
            Comment = "";
            
            CreationTime = "";
            CreationUser = "";

            // These are two separate Now() calls, so the created and modified values may differ
            // slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Sets a new unique ID for the record
        /// </summary>
        public void SetNewRecordId()
        {
            // A repeated call replaces the id, so call it only before the first save.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy the properties from this record to a new record
        /// </summary>
        /// <returns>
        /// Returns a <see cref="PayrollEeDpsHistory.PayrollEeDpsHistoryCopyRecordRequest"/> object that defines what properties are to be copied fro this record
        /// </returns>
        public PayrollEeDpsHistory.PayrollEeDpsHistoryCopyRecordRequest CopyRecord()
        {
            return new PayrollEeDpsHistory.PayrollEeDpsHistoryCopyRecordRequest(this);
        }

        /// <summary>
        /// This class handles the copying of properties from a database entity
        /// to another database entity. The properties to be copied are specified in the
        /// request. Use the ExceptFields() or WithFields() function of this class to
        /// specify which properties are to be copied.
        /// </summary>
        public class PayrollEeDpsHistoryCopyRecordRequest
        {
            private PayrollEeDpsHistory ParentEntity { get; set; }
            private PayrollEeDpsHistory TemplateSalesAccount { get; set; }
            private List<PayrollEeDpsHistory.Fields> IncludedFields { get; set; } = new List<PayrollEeDpsHistory.Fields>();
            private List<PayrollEeDpsHistory.Fields> ExcludedFields { get; set; } = new List<PayrollEeDpsHistory.Fields>();

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="entity">
            /// The entity from which the fields will be copied
            /// </param>
            public PayrollEeDpsHistoryCopyRecordRequest(PayrollEeDpsHistory entity)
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
            public PayrollEeDpsHistoryCopyRecordRequest WithFields(PayrollEeDpsHistory.Fields field, params PayrollEeDpsHistory.Fields[] fields)
            {
                // Each WithFields call discards the list set by the previous call. The mandatory
                // field is appended last, and a repeated field is harmless.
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
            public PayrollEeDpsHistoryCopyRecordRequest ExceptFields(PayrollEeDpsHistory.Fields field, params PayrollEeDpsHistory.Fields[] fields)
            {
                // A second ExceptFields call replaces the first exclusion list rather than
                // extending it.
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
            public void Into(PayrollEeDpsHistory template)
            {
                #region Field copy operations
                // As in the audit record, an exclusion overrides an inclusion, and an empty
                // include list copies every field that is not excluded.
                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.Comment)))
                    template.Comment = ParentEntity.Comment;

                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;

                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.GroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.GroupCode)))
                    template.GroupCode = ParentEntity.GroupCode;

                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.QuasalixFormType) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.QuasalixFormType)))
                    template.QuasalixFormType = ParentEntity.QuasalixFormType;

                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.QuasalixService) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.QuasalixService)))
                    template.QuasalixService = ParentEntity.QuasalixService;

                if (!ExcludedFields.Contains(PayrollEeDpsHistory.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEeDpsHistory.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                #endregion
            }
            /// <summary>
            /// Creates a new <see cref="PayrollEeDpsHistory"/> record object based on the
            /// copy rules specified in <see cref="PayrollEeDpsHistory.CopyRecord()"/>
            /// </summary>
            /// <returns>
            /// Returns a new <see cref="PayrollEeDpsHistory"/> entity/record object
            /// </returns>
            public PayrollEeDpsHistory AsPayrollEeDpsHistory()
            {
                // The factory is asked for a new id without defaults, so a string excluded from
                // the copy stays null, not empty. With no context, the record has no id and no
                // defaults either. The cast throws if ParentContext is set to something other than
                // a CompanyDatabase.
                var result = ParentEntity.ParentContext != null ? ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEeDpsHistory(false, true) : new PayrollEeDpsHistory();
                // Copying runs after the factory, so copied values override whatever the factory
                // set.
                Into(result);

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Member names mirror the copyable properties. A new column needs an entry here and a
        /// branch in Into, or copies silently omit it.
        /// </summary>
        public enum Fields
        {
            Comment,
            CreationDate,
            CreationTime,
            CreationUser,
            EmployeeReference,
            GroupCode,
            QuasalixFormType,
            QuasalixService,
            RecordStatus
        }

        #region Columns/Properties
        /// <summary>
        /// Employee Reference
        /// </summary>
        [Column("wge_ref"), Display(Name = "Employee Ref")]
        public virtual string EmployeeReference { get; set; }
        /// <summary>
        /// Employee Reference
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmployeeReference' instead.",true)]
        public virtual string _wge_ref { get; set; }
        /// <summary>
        /// Private Group pension code
        /// </summary>
        [Column("wge_group"), Display(Name = "Group Code")]
        public virtual string GroupCode { get; set; }
        /// <summary>
        /// Private Group pension code
        /// </summary>
        [NotMapped, Obsolete("Use property 'GroupCode' instead.",true)]
        public virtual string _wge_group { get; set; }
        /// <summary>
        /// QUASALIX service will normally be blank except for subsequent HPSS records
        /// </summary>
        [Column("wge_srvice"), Display(Name = "QUASALIX Service")]
        public virtual string QuasalixService { get; set; }
        /// <summary>
        /// QUASALIX service will normally be blank except for subsequent HPSS records
        /// </summary>
        [NotMapped, Obsolete("Use property 'QuasalixService' instead.",true)]
        public virtual string _wge_srvice { get; set; }
        /// <summary>
        /// QUASALIX form type (0-normal 1 -QUASALIX_HPSS)
        /// </summary>
        [Column("wge_frmtyp"), Display(Name = "QUASALIX form type")]
        public virtual string QuasalixFormType { get; set; }
        /// <summary>
        /// QUASALIX form type (0-normal 1 -QUASALIX_HPSS)
        /// </summary>
        [NotMapped, Obsolete("Use property 'QuasalixFormType' instead.",true)]
        public virtual string _wge_frmtyp { get; set; }
        /// <summary>
        /// Used to store reason for existence
        /// </summary>
        [Column("wge_commt"), Display(Name = "Comment")]
        public virtual string Comment { get; set; }
        /// <summary>
        /// Used to store reason for existence
        /// </summary>
        [NotMapped, Obsolete("Use property 'Comment' instead.",true)]
        public virtual string _wge_commt { get; set; }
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
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// With the Obsolete error flag set, any use fails to compile. NotMapped keeps this alias
        /// off the column mapping.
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
            // Stored values outside 1 to 3, such as the 0 left by the parameterless constructor,
            // read as UnknownType.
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
            // Only Active and Deleted change RecordStatus. Transaction and UnknownType are
            // ignored, and the stored value stays as it was.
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
