using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    #region Using Directives

    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

    #endregion

    /// <summary>
    /// Auto-generated. Do not change code in this file as it will be overwritten.
    /// </summary>
    [Table("nextid")]
    public class SystemNextId : CoreModelClass
    {
        /// <summary>
        /// Must agree with GetDatabaseTableName and the Table attribute; all three name the same
        /// table.
        /// </summary>
        public override string GetTableName()
        {
            return "nextid";
        }
        /// <summary>
        /// Get the name of the associated database table
        /// </summary>
        /// <returns>string containing the name of the database table
        /// </returns>
        public static string GetDatabaseTableName()
        {
            return "nextid";
        }

        #region Constructors and Methods
        /// <summary>
        /// No defaults are applied here: Nextid starts at 0, not the column default of 1, and
        /// Tablename stays null.
        /// </summary>
        public SystemNextId()
        {
        }
        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="parentContext">Calling parent database context</param>
        /// <param name="setDefaultValues">Whether default values are applied to the entity</param>
        /// <param name="setRecordNewId">Whether a new unique ID is generated for the enity</param>
        public SystemNextId(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            // Stored before the optional steps so that AsSystemNextId can later tell whether to
            // create copies through the context.
            ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }
        /// <summary>
        /// Set Default values for new entity as defined in the DDL for the underlying database table
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty string matches the column default for the NOT NULL char(20) column.
            Tablename = "";
            // Starts the counter at 1, matching the column default, rather than the int default of
            // 0 a bare instance would have.
            Nextid = 1;
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 maps to Active in the RecordStatusType getter.
            RecordStatus = 1;
        }
        /// <summary>
        /// Generate a new unique entity Id for this entity. Every entity should have a unique ID
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        /// <summary>
        /// Create a duplicate of a specific SystemNextId record
        /// </summary>
        /// <returns>SystemNextIdCopyRecordRequest object</returns>
        public SystemNextIdCopyRecordRequest CopyRecord()
        {
            return new SystemNextIdCopyRecordRequest(this);
        }
        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`nextid`
        /// (
        ///   `tablename` char(20) COLLATE latin1_bin NOT NULL DEFAULT '' COMMENT 'TABLENAME'
        /// );
        /// </code>
        /// </summary>
        [Column("tablename")]
        [Display(Name = "TABLENAME")]
        public virtual string Tablename { get; set; }
        /// <summary>
        /// Compile-time error guard for the raw column name. It is unmapped and holds no stored
        /// value.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Tablename' instead.", true)]
        public virtual string _tablename { get; set; }

        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`nextid`
        /// (
        ///   `nextid` int(9) NOT NULL DEFAULT 1 COMMENT 'NEXTID'
        /// );
        /// </code>
        /// </summary>
        [Column("nextid")]
        [Display(Name = "NEXTID")]
        public virtual int Nextid { get; set; }
        /// <summary>
        /// Obsolete with error set to true, so code that still uses the column name fails to build
        /// instead of silently writing an unmapped property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Nextid' instead.", true)]
        public virtual int _nextid { get; set; }

        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`nextid`
        /// (
        ///   `datecreated` datetime NOT NULL DEFAULT '9999-12-31 23:59:59'
        /// );
        /// </code>
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`nextid`
        /// (
        ///   `datemodified` datetime NOT NULL DEFAULT '9999-12-31 23:59:59'
        /// );
        /// </code>
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`nextid`
        /// (
        ///   `state` smallint(6) NOT NULL DEFAULT 1
        /// );
        /// </code>
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Use this property to access <see cref="RecordStatus"/> as an Enum of type <see cref="RecordStatusTypes"/>
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Keep these codes in step with the setter and SetDefaultValues. Values outside 1
                // to 3 read back as UnknownType.
                const short ACTIVE = 1;
                const short DELETED = 2;
                const short IN_USE = 3;

                if (RecordStatus == ACTIVE)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DELETED)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == IN_USE)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType is
            // ignored, so reading back after such an assignment returns the previous status.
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

        #endregion

        #region CopyRecordRequest 

        /// <summary>
        /// Encapsulates requests for a duplicate of a specific <see cref="SystemNextId"/> object or entity instance
        /// </summary>
        public class SystemNextIdCopyRecordRequest
        {
            private SystemNextId ParentEntity { get; set; }
            /// <summary>
            /// Never read in this class.
            /// </summary>
            private SystemNextId TemplateSalesAccount { get; set; }
            /// <summary>
            /// List of fields that must be included in the <see cref="SystemNextId"/> instance which is the subject of the request
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// List of fields that must not be included in the <see cref="SystemNextId"/> instance which is the subject of the request
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Constructor.
            /// Requires a <see cref="SystemNextId"/> instance as the primary instance
            /// </summary>
            /// <param name="entity">Primary <see cref="SystemNextId"/> instance</param>
            public SystemNextIdCopyRecordRequest(SystemNextId entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// List of fields that must be included in the <see cref="SystemNextId"/> instance which is the subject of the request
            /// </summary>
            public SystemNextIdCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Overwrites any earlier include list instead of merging. Chaining WithFields
                // twice keeps only the second call's fields.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }
            /// <summary>
            /// List of fields that must not be included in the <see cref="SystemNextId"/> instance which is the subject of the request
            /// </summary>
            public SystemNextIdCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Overwrites any earlier exclude list. An excluded field is skipped even if it is
                // also in the include list.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }
            /// <summary>
            /// Populate an <see cref="SystemNextId"/>   instance using the current instance as the template
            /// </summary>
            /// <param name="template"><see cref="SystemNextId"/> parent instance used as the parent of this <see cref="SystemNextIdCopyRecordRequest"/> operation</param>
            public void Into(SystemNextId template)
            {
                // Copied unless excluded, and when the include list is non-empty, only if listed.
                // With no lists set, Nextid, RecordStatus and Tablename are all copied; RecordId
                // and the dates never are.
                if (!ExcludedFields.Contains(Fields.Nextid)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Nextid)))
                    template.Nextid = ParentEntity.Nextid;
                if (!ExcludedFields.Contains(Fields.RecordStatus)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                // Tablename is copied by default along with Nextid, so an unrestricted copy
                // carries both the table name and its counter into the new record.
                if (!ExcludedFields.Contains(Fields.Tablename)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Tablename)))
                    template.Tablename = ParentEntity.Tablename;
            }
            /// <summary>
            /// Generate an <see cref="SystemNextId"/> object from the current template
            /// </summary>
            /// <returns>An <see cref="SystemNextId"/> instance using the current instance as a template</returns>
            public SystemNextId AsSystemNextId()
            {
                // With a context, the new record gets an ID but no defaults. Without one, a bare
                // instance with no ID and no context is used.
                var copyRecord = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemNextId(false, true) : new SystemNextId();
                // Fields Into skips keep what the creation path gave them, so an excluded Nextid
                // on a bare instance stays 0.
                this.Into(copyRecord);
                return copyRecord;
            }
        }
        #endregion

        #region Helper Enums

        /// <summary>
        /// List of entity fields available
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member needs a branch in Into; a member without one is accepted by WithFields
            /// and ExceptFields but never copied.
            /// </summary>
            Nextid,
            RecordStatus,
            Tablename,
        }
        #endregion
    }
}
