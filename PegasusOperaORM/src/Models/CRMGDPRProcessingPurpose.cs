/*
 * Maps one row of the dmprocprps table to a processing purpose record that holds a code,
 * description, lawful basis, special-category and criminal-offence flags, details, two timestamps
 * and a numeric status. The constructor that takes a CompanyDatabase stores it as ParentContext,
 * then can fill defaults and a fresh RecordId. CopyRecord starts a fluent request. WithFields or
 * ExceptFields choose which fields to copy, and Into writes them onto an existing record while
 * AsCRMGDPRProcessingPurpose writes them onto a new one. RecordStatusType reads and writes
 * RecordStatus through RecordStatusTypes.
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
    /// The table name here is repeated by hand in GetTableName and GetDatabaseTableName, so all
    /// three strings must be changed together to stay matched.
    /// </summary>
    [Table("dmprocprps")]
    public class CRMGDPRProcessingPurpose : CoreModelClass
    {
        #region Override Methods

        /// <summary>
        /// Instance form of the table name, overriding CoreModelClass; it returns the same text as
        /// the static GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "dmprocprps";
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Static form of the table name, for callers that hold no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmprocprps";
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every property declared here at its CLR default: strings null, flags false, dates
        /// DateTime.MinValue and RecordStatus 0, which RecordStatusType reports as UnknownType.
        /// </summary>
        public CRMGDPRProcessingPurpose() { }

        public CRMGDPRProcessingPurpose(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext is stored whatever the flags say, because AsCRMGDPRProcessingPurpose
            // later checks it to decide how copies are created.
            ParentContext = parentContext;

            // The two flags act independently: SetDefaultValues never touches RecordId, and
            // SetNewRecordId touches nothing else.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion

        #region Defaults and New ID

        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null; the two bool flags are not set
            // here and keep their current values.
            ProcessingPurposeCode = "";
            ProcessingPurposeDescription = "";
            LawfulBasisCategory = "";
            Details = "";
            // Now() is called once for each date rather than shared through one variable.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the active state, so a freshly defaulted record reads back as
            // RecordStatusTypes.Active.
            RecordStatus = (Int16)1;
        }
        public void SetNewRecordId()
        {
            // Overwrites any RecordId already present with the value from NewId().
            RecordId = NewId();
        }

        #endregion

        #region Copy Record Method

        /// <summary>
        /// Only binds a request to this record; nothing is copied until Into or
        /// AsCRMGDPRProcessingPurpose is called.
        /// </summary>
        public CRMGDPRProcessingPurposeCopyRecordRequest CopyRecord()
        {
            return new CRMGDPRProcessingPurposeCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source record plus include and exclude lists; while both lists are empty,
        /// every field named in Fields is copied.
        /// </summary>
        public class CRMGDPRProcessingPurposeCopyRecordRequest
        {
            private CRMGDPRProcessingPurpose ParentEntity { get; set; }
            private CRMGDPRProcessingPurpose TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMGDPRProcessingPurposeCopyRecordRequest(CRMGDPRProcessingPurpose entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Replaces the include list rather than extending it, so a second call discards the
            /// first. For example, WithFields(Fields.Details, Fields.RecordStatus) leaves the list
            /// as [RecordStatus, Details]. The separate first parameter forces at least one field
            /// to be named.
            /// </summary>
            public CRMGDPRProcessingPurposeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Replaces the exclude list in the same way WithFields replaces the include list, so a
            /// later call discards an earlier one.
            /// </summary>
            public CRMGDPRProcessingPurposeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = (fields).ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Each line copies one field when that field is not excluded and the include list is
            /// either empty or names it, so exclusion wins:
            /// WithFields(Details).ExceptFields(Details) copies nothing. RecordId, both dates and
            /// CRMContactProcessingPurposes have no Fields entry and are never copied, so the
            /// target keeps its own values.
            /// </summary>
            public void Into(CRMGDPRProcessingPurpose template)
            {
                if (!ExcludedFields.Contains(Fields.Details) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Details))) template.Details = ParentEntity.Details;
                if (!ExcludedFields.Contains(Fields.IsCriminalOffenseData) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsCriminalOffenseData))) template.IsCriminalOffenseData = ParentEntity.IsCriminalOffenseData;
                if (!ExcludedFields.Contains(Fields.IsSpecialCategoryData) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSpecialCategoryData))) template.IsSpecialCategoryData = ParentEntity.IsSpecialCategoryData;
                if (!ExcludedFields.Contains(Fields.LawfulBasisCategory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LawfulBasisCategory))) template.LawfulBasisCategory = ParentEntity.LawfulBasisCategory;
                if (!ExcludedFields.Contains(Fields.ProcessingPurposeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessingPurposeCode))) template.ProcessingPurposeCode = ParentEntity.ProcessingPurposeCode;
                if (!ExcludedFields.Contains(Fields.ProcessingPurposeDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessingPurposeDescription))) template.ProcessingPurposeDescription = ParentEntity.ProcessingPurposeDescription;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }
            /// <summary>
            /// Builds the target record first, then fills it through Into using the include and
            /// exclude lists already set.
            /// </summary>
            public CRMGDPRProcessingPurpose AsCRMGDPRProcessingPurpose()
            {
                CRMGDPRProcessingPurpose result;

                // With a context, the new record comes from the CompanyDatabase factory with
                // initialiseValues false and initialiseRecordId true. Without one, the
                // parameterless constructor gives no defaults, no new RecordId and no
                // ParentContext, so fields left out of the copy stay at CLR defaults.
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMGDPRProcessingPurpose(initialiseValues: false, initialiseRecordId: true);
                else
                    result = new CRMGDPRProcessingPurpose();

                Into(result);
                return result;
            }
        }
        /// <summary>
        /// Lists only the copyable properties; a new column must be added both here and in Into
        /// before it can be copied.
        /// </summary>
        public enum Fields
        {
            Details,
            IsCriminalOffenseData,
            IsSpecialCategoryData,
            LawfulBasisCategory,
            ProcessingPurposeCode,
            ProcessingPurposeDescription,
            RecordStatus
        }

        #endregion

        #region Columns

        /// <summary>
        /// Processing Purpose Code
        /// </summary>
        [Column("code")]
        [Display(Name = "Processing Purpose Code")]
        [OperaRequired(ErrorMessage = "Processing Purpose Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ProcessingPurposeCode { get; set; }
        /// <summary>
        /// NotMapped keeps this property out of the table. Passing true to Obsolete makes any use
        /// of it a compile error, which points callers to ProcessingPurposeCode; the same pairing
        /// follows every column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ProcessingPurposeCode' instead.", true)]
        public virtual string _code { get; set; }

        /// <summary>
        /// Processing Purpose Description
        /// </summary>
        [Column("descript")]
        [Display(Name = "Processing Purpose Description")]
        [OperaRequired(ErrorMessage = "Processing Purpose Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ProcessingPurposeDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ProcessingPurposeDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// Lawful Basis
        /// </summary>
        [Column("lawbasis")]
        [Display(Name = "Lawful Basis Category")]
        public virtual string LawfulBasisCategory { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LawfulBasisCategory' instead.", true)]
        public virtual string _lawbasis { get; set; }

        /// <summary>
        /// Special category
        /// </summary>
        [Column("specialcat")]
        [Display(Name = "Special Category Data")]
        public virtual bool IsSpecialCategoryData { get; set; }
        [NotMapped]
        [Obsolete("Use property 'IsSpecialCategoryData' instead.", true)]
        public virtual bool _specialcat { get; set; }

        /// <summary>
        /// Criminal Offense
        /// </summary>
        [Column("crimoffense")]
        [Display(Name = "Criminal Offense Data")]
        public virtual bool IsCriminalOffenseData { get; set; }
        [NotMapped]
        [Obsolete("Use property 'IsCriminalOffenseData' instead.", true)]
        public virtual bool _crimoffense { get; set; }

        /// <summary>
        /// Details
        /// </summary>
        [Column("details")]
        [Display(Name = "Details")]
        public virtual string Details { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Details' instead.", true)]
        public virtual string _details { get; set; }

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

        /// <summary>
        /// Holds the related contact processing purposes; SetDefaultValues does not set it and Into
        /// does not copy it.
        /// </summary>
        [Display(Name = "Collection of Processing Purposes")]
        public virtual ICollection<CRMContactProcessingPurpose> CRMContactProcessingPurposes { get; set; }

        #endregion

        #region Computed Columns
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The getter maps 1, 2 and 3 to Active, Deleted and Transaction. Any other value,
                // including the 0 from the parameterless constructor, gives UnknownType.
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
                // Only Active and Deleted write a value. Transaction and UnknownType fall to
                // default and leave RecordStatus unchanged, so setting Transaction on a record
                // holding 1 still reads back as Active.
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
