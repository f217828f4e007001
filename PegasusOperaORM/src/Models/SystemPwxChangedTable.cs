/*
 * Maps one row of the zwximt table, which records an Opera 3 table name, its key field and a key
 * value against a change request ID, along with a creation date, a creation time held as text and
 * the shared created, modified and state columns. The context-taking constructor can apply
 * defaults and then a new RecordId. RecordStatusType translates the stored state number to and
 * from an enum. CopyRecord opens a fluent request that copies selected fields into another
 * instance or a newly created one.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute and both name methods share this constant, so the name is changed in one
    /// place.
    /// </summary>
    [Table(TABLE_NAME)]
    public class SystemPwxChangedTable : CoreModelClass
    {
        const string TABLE_NAME = "zwximt";

        /// <summary>
        /// Returns the table name.
        /// </summary>
        public override string GetTableName()
        {
            return TABLE_NAME;
        }

        /// <summary>
        /// Returns the table name.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return TABLE_NAME;
        }

        /// <summary>
        ///  Default constructor for this class.
        /// </summary>
        public SystemPwxChangedTable()
        {
            
        }

        /// <summary>
        /// With both flags false, only ParentContext is set, and every string stays null with
        /// RecordStatus 0. The stored context later decides how AsSystemPwxChangedTable creates
        /// copies.
        /// </summary>
        public SystemPwxChangedTable(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Sets the default value for properties of this class. Mainly useful for strings fields
        /// which will be initialized to empty string instead of null.
        /// </summary>
        public void SetDefaultValues()
        {
            // CreationTime is text and becomes empty, while the nullable CreationDate is left
            // null. Only RecordCreationDate and RecordLastModifiedDate get Now(), and RecordStatus
            // 1 reads as Active.
            PwxChangeRequestId = "";
            Opera3TableName = "";
            Opera3TableKeyField = "";
            Opera3KeyFieldValue = "";
            CreationTime = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = Convert.ToInt16(1);
        }

        /// <summary>
        /// Sets a new record ID to new row of table inserted.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Chainable method for copying into a template.
        /// </summary>
        public SystemPwxChangedTableCopyRecordRequest CopyRecord()
        { 
            return new SystemPwxChangedTableCopyRecordRequest(this);
        }

        #region Table Columns

        [Column("zt_pwxcrid")]
        [Display(Name = "PWX Change Request ID")]
        public virtual string PwxChangeRequestId { get; set; }
        /// <summary>
        /// Each underscore-named twin is unmapped and marked Obsolete with error set to true, so
        /// code using the raw column name fails to compile.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PwxChangeRequestId' instead.", error: true)]
        public virtual string _zt_pwxcrid { get; set; }

        [Column("zt_o3table")]
        [Display(Name = "Opera 3 Table Name")]
        public virtual string Opera3TableName { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Opera3TableName' instead.", error: true)]
        public virtual string _zt_o3table { get; set; }

        [Column("zt_keyfld")]
        [Display(Name = "Opera 3 Table Key Field")]
        public virtual string Opera3TableKeyField { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Opera3TableKeyField' instead.", error: true)]
        public virtual string _zt_keyfld { get; set; }

        [Column("zt_keyval")]
        [Display(Name = "Opera 3 Key Field Value")]
        public virtual string Opera3KeyFieldValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Opera3KeyFieldValue' instead.", error: true)]
        public virtual string _zt_keyval { get; set; }

        /// <summary>
        /// The sq_ creation columns are separate from datecreated and datemodified. They can be
        /// copied, while the two audit dates cannot.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", error: true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", error: true)]
        public virtual string _sq_crtime { get; set; }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", error: true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", error: true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", error: true)]
        public virtual Int16 _state { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps 1, 2 and 3 to Active, Deleted and Transaction. Every other value, including 0
            // on a bare instance, gives UnknownType.
            get
            {
                var foundValue = RecordStatusTypes.UnknownType;
                Int16 defaultValue = Convert.ToInt16(1);
                Int16 deletedValue = Convert.ToInt16(2);
                Int16 transactionValue = Convert.ToInt16(3);

                if (this.RecordStatus == defaultValue)
                    foundValue = RecordStatusTypes.Active;
                else if (this.RecordStatus == deletedValue)
                    foundValue = RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transactionValue)
                    foundValue = RecordStatusTypes.Transaction;

                return foundValue;
            }
            // Only Active and Deleted are stored. Assigning Transaction or UnknownType keeps the
            // old number, so the getter still returns the previous type.
            set
            {
                if (value == RecordStatusTypes.Active)
                    this.RecordStatus = Convert.ToInt16(1);
                else if (value == RecordStatusTypes.Deleted)
                    this.RecordStatus = Convert.ToInt16(2);
            }
        }

        #endregion

        #region Copy Record Request

        /// <summary>
        /// Fluent copy request bound to one source row. Choose fields with WithFields or
        /// ExceptFields, then call Into or AsSystemPwxChangedTable.
        /// </summary>
        public class SystemPwxChangedTableCopyRecordRequest
        {
            SystemPwxChangedTable ParentEntity { get; set; }
            SystemPwxChangedTable TemplateSalesAccount { get; set; }
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemPwxChangedTableCopyRecordRequest(SystemPwxChangedTable entity)
            {
                ParentEntity = entity;
            }

            public SystemPwxChangedTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the include list, so only the last WithFields call counts.
                // The required first argument keeps the list non-empty, which disables copy-all in
                // Into.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            public SystemPwxChangedTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This likewise replaces any earlier exclude list with at least one field.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(SystemPwxChangedTable template)
            {
                // A field is copied if it is not excluded and the include list is empty or names
                // it. Exclusion takes priority, so
                // WithFields(CreationDate).ExceptFields(CreationDate) copies nothing. RecordId and
                // the two audit dates are never copied.
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.Opera3KeyFieldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3KeyFieldValue)))
                    template.Opera3KeyFieldValue = ParentEntity.Opera3KeyFieldValue;
                if (!ExcludedFields.Contains(Fields.Opera3TableKeyField) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3TableKeyField)))
                    template.Opera3TableKeyField = ParentEntity.Opera3TableKeyField;
                if (!ExcludedFields.Contains(Fields.Opera3TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3TableName)))
                    template.Opera3TableName = ParentEntity.Opera3TableName;
                if (!ExcludedFields.Contains(Fields.PwxChangeRequestId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxChangeRequestId)))
                    template.PwxChangeRequestId = ParentEntity.PwxChangeRequestId;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            public SystemPwxChangedTable AsSystemPwxChangedTable()
            {
                // A context-created row gets a new RecordId without defaults. The bare-constructor
                // path has neither, so uncopied strings stay null. The cast throws if
                // ParentContext is not a CompanyDatabase.
                SystemPwxChangedTable newEntity = (ParentEntity.ParentContext is null == false) ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewSystemPwxChangedTable(initialiseValues: false, initialiseRecordId: true) : new SystemPwxChangedTable();
                Into(newEntity);
                return newEntity;
            }
        }

        /// <summary>
        /// Only columns listed here can be chosen for copying, and each needs a matching branch in
        /// Into.
        /// </summary>
        public enum Fields
        {
            CreationDate,
            CreationTime,
            Opera3KeyFieldValue,
            Opera3TableKeyField,
            Opera3TableName,
            PwxChangeRequestId,
            RecordStatus
        }
        #endregion
    }
}
