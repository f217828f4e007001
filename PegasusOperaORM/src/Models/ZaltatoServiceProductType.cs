/*
 * Maps one row of the dmprodtype table to a product type record that holds a code, description,
 * sales analysis code, two timestamps and a numeric status. The constructor that takes a
 * CompanyDatabase stores it as ParentContext, then can call SetDefaultValues and SetNewRecordId.
 * CopyRecord returns a request: WithFields and ExceptFields choose among the four Fields entries,
 * Into copies the chosen ones onto a given record, and AsZaltatoServiceProductType copies them
 * onto a new one. RecordStatusType translates RecordStatus to and from RecordStatusTypes.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The attribute name and the strings in GetTableName and GetDatabaseTableName are separate
    /// copies of the same table name and must be kept identical.
    /// </summary>
    [Table("dmprodtype")]
    public class ZaltatoServiceProductType : CoreModelClass
    {
        #region Override Methods

        /// <summary>
        /// Overrides CoreModelClass and returns the same name as the static method below.
        /// </summary>
        public override string GetTableName()
        {
            return "dmprodtype";
        }

        #endregion

        #region Static Methods

        public static string GetDatabaseTableName()
        {
            return "dmprodtype";
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Every column keeps its CLR default here, so RecordStatus is 0 and RecordStatusType
        /// reports UnknownType until a status is assigned.
        /// </summary>
        public ZaltatoServiceProductType() { }

        public ZaltatoServiceProductType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Stored before either optional step; AsZaltatoServiceProductType reads it later to
            // pick how a copy is created.
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            // Independent of setDefaultValues, because SetDefaultValues leaves RecordId alone.
            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion

        #region Defaults and New ID

        public void SetDefaultValues()
        {
            // All three text columns start as empty strings, not null; none of them carries an
            // OperaRequired attribute, unlike the dates and state.
            dmprodtypeCode = "";
            dmprodtypeDescription = "";
            dmprodtypeSalesAnalysisCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 is what RecordStatusType reads as Active.
            RecordStatus = (Int16)1;
        }
        public void SetNewRecordId()
        {
            // Any existing RecordId is replaced.
            RecordId = NewId();
        }

        #endregion

        #region Copy Record Method

        /// <summary>
        /// Nothing is copied until Into or AsZaltatoServiceProductType runs on the returned
        /// request.
        /// </summary>
        public ZaltatoServiceProductTypeCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServiceProductTypeCopyRecordRequest(this);
        }

        /// <summary>
        /// The include and exclude lists both start empty, which means all four Fields entries are
        /// copied.
        /// </summary>
        public class ZaltatoServiceProductTypeCopyRecordRequest
        {
            private ZaltatoServiceProductType ParentEntity { get; set; }
            private ZaltatoServiceProductType TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoServiceProductTypeCopyRecordRequest(ZaltatoServiceProductType entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Each call replaces the whole include list. For example,
            /// WithFields(Fields.dmprodtypeCode, Fields.RecordStatus) yields [RecordStatus,
            /// dmprodtypeCode], and a later call would discard it.
            /// </summary>
            public ZaltatoServiceProductTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Each call replaces the whole exclude list, so exclusions from an earlier call are
            /// lost.
            /// </summary>
            public ZaltatoServiceProductTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = (fields).ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// A field is copied only when it is absent from the exclude list and the include list
            /// is empty or contains it, so an excluded field is skipped even if included. RecordId
            /// and both dates are never copied because Fields has no entry for them.
            /// </summary>
            public void Into(ZaltatoServiceProductType template)
            {
                if (!ExcludedFields.Contains(Fields.dmprodtypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmprodtypeCode))) template.dmprodtypeCode = ParentEntity.dmprodtypeCode;
                if (!ExcludedFields.Contains(Fields.dmprodtypeDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmprodtypeDescription))) template.dmprodtypeDescription = ParentEntity.dmprodtypeDescription;
                if (!ExcludedFields.Contains(Fields.dmprodtypeSalesAnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmprodtypeSalesAnalysisCode))) template.dmprodtypeSalesAnalysisCode = ParentEntity.dmprodtypeSalesAnalysisCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }
            /// <summary>
            /// Creates the destination first, then fills it through Into with the current field
            /// choices.
            /// </summary>
            public ZaltatoServiceProductType AsZaltatoServiceProductType()
            {
                ZaltatoServiceProductType result;

                // With a context, the CompanyDatabase factory is called with initialiseValues
                // false and initialiseRecordId true. Without one, the parameterless constructor is
                // used, so the copy has no new RecordId, no ParentContext and CLR defaults in the
                // dates.
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoServiceProductType(initialiseValues: false, initialiseRecordId: true);
                else
                    result = new ZaltatoServiceProductType();

                Into(result);
                return result;
            }
        }
        /// <summary>
        /// Only these four properties can be chosen for copying; a column left out here is never
        /// copied by Into.
        /// </summary>
        public enum Fields
        {
            dmprodtypeCode,
            dmprodtypeDescription,
            dmprodtypeSalesAnalysisCode,
            RecordStatus
        }

        #endregion

        #region Columns

        /// <summary>
        /// Code
        /// </summary>
        [Column("code")]
        [Display(Name = "Code")]
        public virtual string dmprodtypeCode { get; set; }
        /// <summary>
        /// NotMapped excludes it from the table, and the true flag on Obsolete turns any use into a
        /// compile error pointing to dmprodtypeCode; each later underscore property works the same
        /// way.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmprodtypeCode' instead.", true)]
        public virtual string _code { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [Column("descript")]
        [Display(Name = "Description")]
        public virtual string dmprodtypeDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'dmprodtypeDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// Sales Analysis Code
        /// </summary>
        [Column("sanalysis")]
        [Display(Name = "Sales Analysis Code")]
        public virtual string dmprodtypeSalesAnalysisCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'dmprodtypeSalesAnalysisCode' instead.", true)]
        public virtual string _sanalysis { get; set; }

        /// <summary>
        /// Record Creation Date
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Last Modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Data State (1 = active, 2 = deleted)
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion

        #region Computed Columns
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Values 1, 2 and 3 give Active, Deleted and Transaction; anything else, such as
                // 0, gives UnknownType.
                Int16 activeRecordStatus = 1;
                Int16 deletedRecordStatus = 2;
                Int16 transactionRecordStatus = 3;
                if (RecordStatus == activeRecordStatus)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedRecordStatus)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionRecordStatus)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active writes 1 and only Deleted writes 2. Any other value leaves
                // RecordStatus as it was, so a record at 2 set to Transaction still reads back as
                // Deleted.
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
