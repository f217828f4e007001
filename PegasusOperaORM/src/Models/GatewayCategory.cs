/*
 * Maps rows of the cwcat table to GatewayCategory records and lets one record be cloned field by
 * field onto another. A record is built either bare or through the context-taking constructor,
 * which can fill defaults and then assign a fresh RecordId. Copying starts at CopyRecord, which
 * wraps the source in a request object. WithFields and ExceptFields narrow which Fields members
 * travel, and Into or AsGatewayCategory writes the chosen values onto a target. RecordStatusType
 * translates the stored small-integer state to and from RecordStatusTypes without being a column
 * itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name in this attribute is repeated as a literal in GetTableName and
    /// GetDatabaseTableName, so a rename must change all three.
    /// </summary>
    [Table("cwcat")]
    [DebuggerDisplay("GatewayCategory [CategoryCode={CategoryCode}, CategoryDescription={CategoryDescription}]")]
    public class GatewayCategory : CoreModelClass
    {
        #region Methods

        /// <summary>
        /// Instance override of the base-class member; it returns the same name as the static
        /// accessor, so code with or without an instance resolves the same table.
        /// </summary>
        public override string GetTableName()
        {
            return "cwcat";
        }

        /// <summary>
        /// Static form, for callers that need the table name before any record exists.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "cwcat";
        }

        public GatewayCategory()
        {

        }

        /// <summary>
        /// Defaults are applied before the id, so SetDefaultValues never touches RecordId. Passing
        /// false for both flags gives a record that differs from the parameterless one only in
        /// having its context set.
        /// </summary>
        public GatewayCategory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Strings become empty rather than null, both audit dates come from the base Now(), and
        /// state 1 reads back as RecordStatusTypes.Active.
        /// </summary>
        public void SetDefaultValues()
        {
            CategoryCode = "";
            CategoryDescription = "";
            // LastUpdatedDate is not assigned here, so on a fresh record it stays null while
            // LastUpdatedTime is an empty string.
            LastUpdatedTime = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// NewId comes from the base class; calling this again replaces whatever id the record
        /// already had.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion Methods

        #region Copy Conctructor 

        /// <summary>
        /// Builder returned by CopyRecord. It holds the source record and two field filters, and it
        /// is consumed by Into or AsGatewayCategory.
        /// </summary>
        public class GatewayCategoryCopyRecordRequest
        {
            #region Properties

            private GatewayCategory ParentEntity { get; set; }
            private GatewayCategory TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means there is no inclusion filter, so every Fields member is
            /// eligible.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Into checks exclusion first, so a field listed here is skipped even when it is also
            /// included.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion Properties

            #region Constructors

            public GatewayCategoryCopyRecordRequest(GatewayCategory entity)
            {
                ParentEntity = entity;
            }
            #endregion Constructors

            #region Methods

            /// <summary>
            /// Replaces any earlier inclusion list rather than extending it:
            /// WithFields(CategoryCode).WithFields(RecordStatus) copies only RecordStatus. The
            /// required first argument keeps the list non-empty after any call, which switches
            /// copying to include-only mode.
            /// </summary>
            public GatewayCategoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclusion list, and the order of the arguments does not
            /// matter because Into only tests membership.
            /// </summary>
            public GatewayCategoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each line copies one Fields member when it is not excluded and either no inclusion
            /// list exists or the member is in it. Example: WithFields(CategoryCode,
            /// RecordStatus).ExceptFields(RecordStatus) copies only CategoryCode. RecordId and both
            /// audit dates are not Fields members, so the target always keeps its own values for
            /// them.
            /// </summary>
            public void Into(GatewayCategory template)
            {
                if (!ExcludedFields.Contains(Fields.CategoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CategoryCode))) template.CategoryCode = ParentEntity.CategoryCode;
                if (!ExcludedFields.Contains(Fields.CategoryDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CategoryDescription))) template.CategoryDescription = ParentEntity.CategoryDescription;
                if (!ExcludedFields.Contains(Fields.LastUpdatedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdatedDate))) template.LastUpdatedDate = ParentEntity.LastUpdatedDate;
                if (!ExcludedFields.Contains(Fields.LastUpdatedTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdatedTime))) template.LastUpdatedTime = ParentEntity.LastUpdatedTime;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a context, the target comes from CompanyDatabase.GetNewGatewayCategory(false,
            /// true), so ParentContext must be a CompanyDatabase or the cast throws
            /// InvalidCastException. Without a context, the parameterless constructor is used, and
            /// any field the filters skip stays null, zero or the default date.
            /// </summary>
            public GatewayCategory AsGatewayCategory()
            {
                var template = ParentEntity.ParentContext != null
                ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewGatewayCategory(false, true)
                : new GatewayCategory();

                Into(template);

                return template;
            }
            #endregion Methods
        }

        /// <summary>
        /// Lists the columns a copy request can carry. A new column is copied only if it gets both
        /// an entry here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            CategoryCode,
            CategoryDescription,
            LastUpdatedDate,
            LastUpdatedTime,
            RecordStatus,
        }

        /// <summary>
        /// Entry point of the copy chain. For example,
        /// source.CopyRecord().ExceptFields(Fields.CategoryCode).AsGatewayCategory() returns a new
        /// record with everything copied except the code.
        /// </summary>
        public GatewayCategoryCopyRecordRequest CopyRecord() => new GatewayCategoryCopyRecordRequest(this);
        #endregion Copy Conctructor

        #region Columns

        /// <summary>
        /// cg_code
        /// </summary>
        [Column("cg_code")]
        [Display(Name = "Category Code")]
        public virtual string CategoryCode { get; set; }


        /// <summary>
        /// Obsolete, use "CategoryCode" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CategoryCode' instead.", true)]
        public virtual string _cg_code { get; set; }


        /// <summary>
        /// cg_desc
        /// </summary>
        [Column("cg_desc")]
        [Display(Name = "Category Description")]
        public virtual string CategoryDescription { get; set; }


        /// <summary>
        /// Obsolete, use "CategoryDescription" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CategoryDescription' instead.", true)]
        public virtual string _cg_desc { get; set; }


        /// <summary>
        /// cg_lupdate
        /// </summary>
        [Column("cg_lupdate")]
        [Display(Name = "Last Updated Date")]
        public virtual DateTime? LastUpdatedDate { get; set; }


        /// <summary>
        /// Obsolete, use "LastUpdatedDate" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdatedDate' instead.", true)]
        public virtual DateTime? _cg_lupdate { get; set; }


        /// <summary>
        /// cg_luptime
        /// </summary>
        [Column("cg_luptime")]
        [Display(Name = "Last Updated Time")]
        public virtual string LastUpdatedTime { get; set; }


        /// <summary>
        /// Obsolete, use "LastUpdatedTime" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdatedTime' instead.", true)]
        public virtual string _cg_luptime { get; set; }


        /// <summary>
        /// datecreated
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }


        /// <summary>
        /// Obsolete, use "RecordCreationDate" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// datemodified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }


        /// <summary>
        /// Obsolete, use "RecordLastModifiedDate" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }


        /// <summary>
        /// Obsolete, use "RecordStatus" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }


        #endregion Columns

        #region Enums

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 transaction = 3;
                // Example: the parameterless constructor leaves RecordStatus at 0, which reads as
                // UnknownType; after SetDefaultValues it is 1, which reads as Active.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value. Transaction and UnknownType fall to
                // default and leave RecordStatus unchanged, so setting Transaction on a status-1
                // record still reads back as Active.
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

        #endregion Enums

    }
}
