/*
 * Maps rows of the dmindcat table to an industry category entity holding a code, a description,
 * creation and modification dates and a status, with the CRMCompany records linked to it. The
 * constructor that takes a CompanyDatabase stores it as ParentContext and can fill in defaults and
 * a new RecordId. CopyRecord starts a fluent request: WithFields and ExceptFields choose among the
 * three members of Fields, then Into copies them onto an existing entity, or AsCRMIndustryCategory
 * first creates a new one, through the parent context when there is one. RecordStatusType reads
 * and writes RecordStatus as an enum value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region CRMIndustryCategory

    /// <summary>
    /// Represents the 'CRMIndustryCategory' Model Entity
    /// </summary>
    /// <remarks>This class is a Model Entity for manipulating the related Entity Discription is unavailable</remarks>
    [Table("dmindcat")]
    public class CRMIndustryCategory : CoreModelClass
    {
        /// <summary>
        /// Both this method and GetDatabaseTableName return the same literal as the Table attribute
        /// on the class, so renaming the table means changing all three.
        /// </summary>
        public override string GetTableName()
        {
            return "dmindcat";
        }

        public static string GetDatabaseTableName()
        {
            return "dmindcat";
        }

        public CRMIndustryCategory()
        {
        }

        /// <summary>
        /// ParentContext is stored before the optional steps run, and AsCRMIndustryCategory later
        /// checks it to decide how copies of this entity are created.
        /// </summary>
        public CRMIndustryCategory(
                CompanyDatabase                                             parentContext,
                bool setDefaultValues,
                bool setRecordNewId
            )
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Text fields become empty strings rather than null, both dates come from the same Now
        /// helper, and status 1 is the value RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.IndustryCategoryCode = "";
            this.IndustryCategoryDescription = "";
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Only runs when asked for, so the parameterless constructor and the setRecordNewId false
        /// path leave RecordId unassigned.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        #region CopyRecord

        /// <summary>
        /// Nothing is copied here; the returned request only holds this entity as the source until
        /// Into or AsCRMIndustryCategory is called.
        /// </summary>
        public CRMIndustryCategoryCopyRecordRequest CopyRecord()
        {
            return new CRMIndustryCategoryCopyRecordRequest(this);
        }

        #endregion CopyRecord

        #region Fields

        [Column("code")]
        [Display(Name = "Industry Category Code")]
        [OperaRequired(ErrorMessage = "Industry Category Code must be specified",
                            DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string IndustryCategoryCode
        {
            get;
            set;
        }

        /// <summary>
        /// The Obsolete attribute with error set to true makes any compiled use of this property a
        /// build error, and NotMapped keeps it out of the table mapping; the other underscore
        /// properties below follow the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'IndustryCategoryCode' instead.", true)]
        public virtual string _code
        {
            get;
            set;
        }

        [Column("descript")]
        [Display(Name = "Industry Category Description")]
        [OperaRequired(ErrorMessage = "Industry Category Description must be specified",
                            DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string IndustryCategoryDescription
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'IndustryCategoryDescription' instead.", true)]
        public virtual string _descript
        {
            get;
            set;
        }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified",
                            DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated
        {
            get;
            set;
        }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified",
                            DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified
        {
            get;
            set;
        }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified",
                            DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state
        {
            get;
            set;
        }

        #endregion Fields

        #region Collections

        /// <summary>
        /// Neither constructor nor SetDefaultValues assigns this collection, so on a newly built
        /// instance it may be null until something fills it.
        /// </summary>
        [Display(Name = "Collection of Company Details")]
        public virtual ICollection<CRMCompany> CRMCompanies
        {
            get;
            set;
        }

        #endregion Collections

        #region Computed Columns

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Only the stored values 1, 2 and 3 have a named status; anything else, such as 0, is
            // reported as UnknownType.
            get
            {
                const short thisRecordStatusActive = 1;
                const short thisRecordStatusDeleted = 2;
                const short thisRecordStatusTransaction = 3;

                if (this.RecordStatus == thisRecordStatusActive) return RecordStatusTypes.Active;
                else if (this.RecordStatus == thisRecordStatusDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == thisRecordStatusTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
            // RecordStatus as it was, so a record at 1 stays at 1.
            set
            {
                switch (value)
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

        #endregion Computed Columns

        #region IndustryCategoryCreation

        /// <summary>
        /// Fluent copy request: the include and exclude lists start empty, which means every
        /// copyable field is copied until one of the filter methods is called.
        /// </summary>
        public class CRMIndustryCategoryCopyRecordRequest
        {
            private CRMIndustryCategory ParentEntity { get; set; }
            private CRMIndustryCategory TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMIndustryCategoryCopyRecordRequest(
                    CRMIndustryCategory entity
                )
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it, with the first argument
            /// appended last; WithFields(Fields.RecordStatus, Fields.IndustryCategoryCode) yields
            /// [IndustryCategoryCode, RecordStatus], and a second call discards the first call's
            /// fields.
            /// </summary>
            public CRMIndustryCategoryCopyRecordRequest WithFields(
                        Fields field,
                        params Fields[] fields
                    )
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclude list in the same way, and in Into an excluded field is
            /// skipped even when it is also on the include list.
            /// </summary>
            public CRMIndustryCategoryCopyRecordRequest ExceptFields(
                        Fields field,
                        params Fields[] fields
                    )
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and the include list is either empty or
            /// names it; after WithFields(Fields.IndustryCategoryCode) with
            /// ExceptFields(Fields.IndustryCategoryCode), nothing is copied. RecordId and both
            /// dates are never copied.
            /// </summary>
            public void Into(CRMIndustryCategory template)
            {
                if (!ExcludedFields.Contains(Fields.IndustryCategoryCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IndustryCategoryCode)))
                    template.IndustryCategoryCode = this.ParentEntity.IndustryCategoryCode;

                if (!ExcludedFields.Contains(Fields.IndustryCategoryDescription) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IndustryCategoryDescription)))
                    template.IndustryCategoryDescription = this.ParentEntity.IndustryCategoryDescription;

                if (!ExcludedFields.Contains(Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
            }

            public CRMIndustryCategory AsCRMIndustryCategory()
            {
                CRMIndustryCategory newCRMIndustryCategory;

                // The cast to object makes this a reference null check that no overloaded equality
                // operator can change.
                if ((object)ParentEntity.ParentContext != null)
                {
                    // A context-backed source gets its new entity from the context's
                    // GetNewCRMIndustryCategory with the arguments false and true.
                    newCRMIndustryCategory = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMIndustryCategory(false, true);
                }
                else
                {
                    // Without a context the parameterless constructor is used, so ParentContext,
                    // RecordId and the dates on the copy are left unset apart from what Into fills
                    // in.
                    newCRMIndustryCategory = new CRMIndustryCategory();
                }

                Into(newCRMIndustryCategory);

                return newCRMIndustryCategory;
            }
        }

        #endregion IndustryCategoryCreation

        #region CopyRecordFields

        /// <summary>
        /// Lists the fields a copy request can filter on; a new member only has an effect once Into
        /// gets a matching check for it.
        /// </summary>
        public enum Fields
        {
            IndustryCategoryCode = 0,
            IndustryCategoryDescription = 1,
            RecordStatus = 2,
        };

        #endregion CopyRecordFields
    }

    #endregion CRMIndustryCategory
}
