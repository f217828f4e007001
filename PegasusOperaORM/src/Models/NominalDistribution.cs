using System;
using System.Collections.Generic;
using System.Diagnostics;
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
    [Table("ndist")]
    [DebuggerDisplay("NominalDistribution [AccountCode={AccountCode}, CostCentreCode={CostCentreCode}]")]
    public class NominalDistribution : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the static GetDatabaseTableName and the Table attribute, so
        /// all three must be changed together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "ndist";
        }
        /// <summary>
        /// Get the name of the associated database table
        /// </summary>
        /// <returns>string containing the name of the database table
        /// </returns>
        public static string GetDatabaseTableName()
        {
            return "ndist";
        }

        #region Constructors and Methods
        /// <summary>
        /// Parameterless constructor used when no context is available; it applies no defaults and
        /// no record ID, so strings stay null and dates stay DateTime.MinValue until set.
        /// </summary>
        public NominalDistribution()
        {
        }
        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="parentContext">Calling parent database context</param>
        /// <param name="setDefaultValues">Whether default values are applied to the entity</param>
        /// <param name="setRecordNewId">Whether a new unique ID is generated for the enity</param>
        public NominalDistribution(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            // The context is stored before either optional step, so it is present even when both
            // flags are false. AsNominalDistribution relies on it to decide how copies are
            // created.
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
            // Empty strings match the column defaults, so a new record never sends null for a NOT
            // NULL char column.
            AccountCode = "";
            CostCentreCode = "";
            // Both timestamps take the current time rather than the far-future column default, so
            // a new record looks freshly created and modified.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value the RecordStatusType getter reads as Active.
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
        /// Create a duplicate of a specific NominalDistribution record
        /// </summary>
        /// <returns>NominalDistributionCopyRecordRequest object</returns>
        public NominalDistributionCopyRecordRequest CopyRecord()
        {
            return new NominalDistributionCopyRecordRequest(this);
        }
        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`ndist`
        /// (
        ///   `nd_accnt` char(7) COLLATE latin1_bin NOT NULL DEFAULT '' COMMENT 'Nominal Account Code'
        /// );
        /// </code>
        /// </summary>
        [Column("nd_accnt")]
        [Display(Name = "Account")]
        public virtual string AccountCode { get; set; }
        /// <summary>
        /// Marked obsolete with error set to true, so any use of the raw column name fails to
        /// compile. NotMapped keeps it out of the table mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AccountCode' instead.", true)]
        public virtual string _nd_accnt { get; set; }

        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`ndist`
        /// (
        ///   `nd_cntr` char(3) COLLATE latin1_bin NOT NULL DEFAULT '' COMMENT 'Cost Centre Code'
        /// );
        /// </code>
        /// </summary>
        [Column("nd_cntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _nd_cntr { get; set; }

        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`ndist`
        /// (
        ///   `nd_percent` decimal(9,4) NOT NULL DEFAULT '0.0000' COMMENT 'Percentage'
        /// );
        /// </code>
        /// </summary>
        [Column("nd_percent")]
        [Display(Name = "Percentage")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Percentage { get; set; }
        /// <summary>
        /// Unmapped alias kept only to force a compile error on the old column name. It holds no
        /// value of its own.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Percentage' instead.", true)]
        public virtual decimal _nd_percent { get; set; }

        /// <summary>
        /// <code>
        /// CREATE TABLE `opera3_se_system`.`ndist`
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
        /// CREATE TABLE `opera3_se_system`.`ndist`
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
        /// CREATE TABLE `opera3_se_system`.`ndist`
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
                // These codes must agree with the values written by the setter below and with
                // SetDefaultValues. Any stored value other than 1, 2 or 3 (for example 0) reads as
                // UnknownType.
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
            // The mapping is one-way for some values. Only Active and Deleted write a code;
            // assigning Transaction or UnknownType leaves RecordStatus unchanged, so it does not
            // round-trip to 3.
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
        /// Encapsulates requests for a duplicate of a specific <see cref="NominalDistribution"/> object or entity instance
        /// </summary>
        public class NominalDistributionCopyRecordRequest
        {
            private NominalDistribution ParentEntity { get; set; }
            /// <summary>
            /// Not read anywhere in this class.
            /// </summary>
            private NominalDistribution TemplateSalesAccount { get; set; }
            /// <summary>
            /// List of fields that must be included in the <see cref="NominalDistribution"/> instance which is the subject of the request
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// List of fields that must not be included in the <see cref="NominalDistribution"/> instance which is the subject of the request
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Constructor.
            /// Requires a <see cref="NominalDistribution"/> instance as the primary instance
            /// </summary>
            /// <param name="entity">Primary <see cref="NominalDistribution"/> instance</param>
            public NominalDistributionCopyRecordRequest(NominalDistribution entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// List of fields that must be included in the <see cref="NominalDistribution"/> instance which is the subject of the request
            /// </summary>
            public NominalDistributionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list rather than adding to it, so a second
                // WithFields call discards the first. Repeating a field is harmless because Into
                // only tests Contains.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }
            /// <summary>
            /// List of fields that must not be included in the <see cref="NominalDistribution"/> instance which is the subject of the request
            /// </summary>
            public NominalDistributionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclude list in the same way. An exclusion always wins over
                // an inclusion of the same field in Into.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }
            /// <summary>
            /// Populate an <see cref="NominalDistribution"/>   instance using the current instance as the template
            /// </summary>
            /// <param name="template"><see cref="NominalDistribution"/> parent instance used as the parent of this <see cref="NominalDistributionCopyRecordRequest"/> operation</param>
            public void Into(NominalDistribution template)
            {
                // Rule for every field: copy unless excluded, and when the include list is
                // non-empty, only if listed. With both lists empty, all four fields are copied;
                // WithFields(Percentage) copies Percentage alone.
                if (!ExcludedFields.Contains(Fields.AccountCode)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountCode)))
                    template.AccountCode = ParentEntity.AccountCode;
                if (!ExcludedFields.Contains(Fields.CostCentreCode)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.Percentage)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Percentage)))
                    template.Percentage = ParentEntity.Percentage;
                // RecordId and both timestamps are never copied, so the target keeps its own ID
                // and dates.
                if (!ExcludedFields.Contains(Fields.RecordStatus)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }
            /// <summary>
            /// Generate an <see cref="NominalDistribution"/> object from the current template
            /// </summary>
            /// <returns>An <see cref="NominalDistribution"/> instance using the current instance as a template</returns>
            public NominalDistribution AsNominalDistribution()
            {
                // With a context, the target comes from the context with a new ID and without
                // defaults. Without one, a bare instance is used, with no ID, no context and null
                // codes unless Into fills them.
                var copyRecord = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalDistribution(false, true) : new NominalDistribution();
                // Copies onto the freshly created record, so fields that Into skips keep whatever
                // the creation path left in them.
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
            /// Only these fields can be named in WithFields or ExceptFields; each must have a
            /// matching branch in Into or it is silently never copied.
            /// </summary>
            AccountCode,
            CostCentreCode,
            Percentage,
            RecordStatus,
        }
        #endregion
    }
}
