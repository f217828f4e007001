/*
 * Maps one row of the jdept table to an entity with a department code, a description, creation and
 * amendment stamps, a state value and two related collections. A new record gets its context,
 * defaults and id through the three-argument constructor, or gets nothing when the parameterless
 * one is used. RecordStatusType turns the raw state number into an enum and back. CopyRecord
 * starts a copy request, WithFields and ExceptFields narrow which values are taken, and Into or
 * AsCostingDepartment writes the chosen values onto another instance.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;

using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Table jdept, Field jm_code
    /// </summary>
    [Table("jdept")]
    [DebuggerDisplay("CostingDepartment [CostingDepartmentCode={CostingDepartmentCode}, Description={Description}]")]
    public class CostingDepartment : CoreModelClass
    {
        /// <summary>
        /// Static so callers can get the table name without an instance; it returns the same
        /// literal as GetTableName and the Table attribute, and all three have to be changed
        /// together.
        /// </summary>
        static public string GetDatabaseTableName()
        {
            return "jdept";
        }

        public override string GetTableName()
        {
            return "jdept";
        }

        public CostingDepartment()
        {
        }

        /// <summary>
        /// Stores the context first and then applies each flag on its own, so any mix of defaults
        /// and a new id is allowed; with both flags false only ParentContext is set.
        /// </summary>
        public CostingDepartment(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Blanks the text columns and stamps both record dates from Now(), but leaves DateCreated
        /// and DateLastAmendment null, so a defaulted record has empty time and user text with no
        /// matching dates. RecordStatus 1 reads back as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.CostingDepartmentCode = "";
            this.Description = "";
            this.TimeCreated = "";
            this.UserCreated = "";
            this.TimeLastAmendment = "";
            this.UserLastAmendment = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = (Int16)1;
        }

        /// <summary>
        /// RecordId is not one of the mapped properties here, so it comes from the base class; this
        /// is the only place in the file that assigns it.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Job Department Code: char(6)
        /// </summary>
        [Column("jm_code")]
        [Display(Name = "Department Code")]
        [OperaRequired(ErrorMessage = "Department Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String CostingDepartmentCode { get; set; } 

        /// <summary>
        /// Each underscore-named twin is NotMapped and marked Obsolete with error set to true, so
        /// any use of it fails to compile and it never reaches the table; the mapped property named
        /// in the message is the one to use.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostingDepartmentCode' instead.", true)]
        public virtual String _jm_code { get; set; } 


        /// <summary>
        /// Department Description: char(30)
        /// </summary>
        [Column("jm_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String Description { get; set; } 

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual String _jm_desc { get; set; } 


        /// <summary>
        /// Date created: datetime
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual Nullable<DateTime> DateCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual Nullable<DateTime> _sq_crdate { get; set; }


        /// <summary>
        /// Time created: char(10)
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual String TimeCreated { get; set; } 

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual String _sq_crtime { get; set; } 


        /// <summary>
        /// Who created the record: char(8)
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual String UserCreated { get; set; } 

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual String _sq_cruser { get; set; } 


        /// <summary>
        /// Date of last amendment: datetime
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual Nullable<DateTime> DateLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual Nullable<DateTime> _sq_amdate { get; set; }


        /// <summary>
        /// Time of last amendment: char(10)
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual String TimeLastAmendment { get; set; } 

        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual String _sq_amtime { get; set; } 


        /// <summary>
        /// User of last amendment: char(8)
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "User Last Amendment")]
        public virtual String UserLastAmendment { get; set; } 

        [NotMapped]
        [Obsolete("Use property 'UserLastAmendment' instead.", true)]
        public virtual String _sq_amuser { get; set; } 


        /// <summary>
        /// Date created: datetime
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// Date modified: datetime
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// State: smallint
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Neither constructor assigns these navigation collections, so on a new instance they stay
        /// null until something else fills them.
        /// </summary>
        [Display(Name = "Collection of Job Headers")]
        public virtual ICollection<CostingJobHeader> CostingJobHeaders { get; set; }

        [Display(Name = "Collection of Estimate Headers")]
        public virtual ICollection<CostingEstimateHeader> CostingEstimateHeaders { get; set; }

        /// <summary>
        /// Enum RecordStatus
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local values, so the numeric codes sit next to the enum they map to.
                Int16 active = 1;
                Int16 deleted = 2;
                Int16 transaction = 3;

                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                if (this.RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;

                // Any stored value other than 1, 2 or 3, such as 0 or 4, reads back as UnknownType
                // instead of throwing.
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change the stored number. For example, assigning Transaction
            // to a record whose state is 2 leaves it at 2, so the getter still returns Deleted.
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
                    //Don't set for RecordStatusTypes.None, RecordStatusTypes.Transaction, RecordStatusTypes.UnknownType
                }
            }
        }

        /// <summary>
        /// Fluent builder that collects field choices against a source entity. Nothing is copied
        /// until Into or AsCostingDepartment runs.
        /// </summary>
        public class CostingDepartmentCopyRecordRequest
        {
            private CostingDepartment ParentEntity { get; set; }
            private CostingDepartment TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, so a request with no WithFields or ExceptFields call copies
            /// every field that Into handles.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CostingDepartmentCopyRecordRequest(CostingDepartment entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it, so a second call drops
            /// the first call's fields. The required first argument means the list is never empty
            /// after this call.
            /// </summary>
            public CostingDepartmentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array becomes the list and the leading field is appended at the end.
                // Order does not matter because Into only uses Contains.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusion list in the same way WithFields replaces its list.
            /// </summary>
            public CostingDepartmentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// For each field, exclusion wins over inclusion. With WithFields(Description,
            /// UserCreated) and ExceptFields(UserCreated), only Description is copied.
            /// RecordCreationDate, RecordLastModifiedDate, RecordId and the collections have no
            /// Fields member and are never copied.
            /// </summary>
            public void Into(CostingDepartment template)
            {
                // The value is copied when it is not excluded and the inclusion list is either
                // empty, meaning all fields, or names this field.
                if (!ExcludedFields.Contains(Fields.CostingDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostingDepartmentCode)))
                    template.CostingDepartmentCode = ParentEntity.CostingDepartmentCode;

                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;

                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;

                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;

                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;

                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;

                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment)))
                    template.UserLastAmendment = ParentEntity.UserLastAmendment;
            }

            /// <summary>
            /// Builds the target through the entity's CompanyDatabase when it has one, passing
            /// false and true to GetNewCostingDepartment. Otherwise it uses the parameterless
            /// constructor, which leaves defaults, id and context unset.
            /// </summary>
            public CostingDepartment AsCostingDepartment()
            {
                CostingDepartment copyToTemplate;

                // The cast assumes the ParentContext of a CostingDepartment is a CompanyDatabase.
                if (ParentEntity.ParentContext != null)
                    copyToTemplate = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingDepartment(false, true);
                else
                    copyToTemplate = new CostingDepartment();

                // Values come from the source only for the fields the request allows; every other
                // field keeps whatever the new instance started with.
                Into(copyToTemplate);
                return copyToTemplate;
            }
        }

        /// <summary>
        /// Each call returns a new request with empty field lists, so choices made on one request
        /// do not carry over to the next.
        /// </summary>
        public CostingDepartmentCopyRecordRequest CopyRecord()
        {
            return new CostingDepartmentCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists only the nine fields that Into can copy, and is used as the vocabulary for
        /// WithFields and ExceptFields.
        /// </summary>
        public enum Fields
        {
            CostingDepartmentCode,
            DateCreated,
            DateLastAmendment,
            Description,
            RecordStatus,
            TimeCreated,
            TimeLastAmendment,
            UserCreated,
            UserLastAmendment,
        }
    }

}
