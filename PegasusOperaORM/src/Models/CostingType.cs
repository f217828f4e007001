/*
 * Maps one row of the jctype table to an entity holding a numeric cost type, a description, record
 * dates, a state value and a collection of cost codes. The three-argument constructor sets the
 * context and can then apply defaults and a new record id. RecordStatusType turns the raw state
 * number into an enum and back. CopyRecord returns a request whose WithFields and ExceptFields
 * calls choose which of the three copyable values Into or AsCostingType write onto another
 * instance.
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
    /// Table jctype, Field je_csttype
    /// </summary>
    [Table("jctype")]
    [DebuggerDisplay("CostingType [CostType={CostType}, Description={Description}]")]
    public class CostingType : CoreModelClass
    {
        /// <summary>
        /// Same literal as GetTableName and the Table attribute, so all three have to stay in step.
        /// </summary>
        static public string GetDatabaseTableName()
        {
            return "jctype";
        }

        public override string GetTableName()
        {
            return "jctype";
        }

        public CostingType()
        {
        }

        /// <summary>
        /// Both flags act independently after the context is stored; with both false the entity
        /// only gains its context.
        /// </summary>
        public CostingType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// CostType is not touched here, so a defaulted record keeps the decimal default of 0. The
        /// cost type comment describes 0 as none.
        /// </summary>
        public void SetDefaultValues()
        {
            this.Description = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = (Int16)1;
        }

        /// <summary>
        /// RecordId is assigned only here in this file.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Type of costing: (1..n are configured by USER) Other (non USER) values are: 0-none
        /// Costing Type: dec,5,0
        /// </summary>
        [Column("je_csttype")]
        [Display(Name = "Cost Type")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal CostType { get; set; } 

        /// <summary>
        /// Obsolete with error set to true, so any use fails to compile; CostType is the mapped
        /// property. CostType's Range attribute allows values from -9 to 99.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostType' instead.", true)]
        public virtual Decimal _je_csttype { get; set; } 


        /// <summary>
        /// Description: char(30)
        /// </summary>
        [Column("je_desc")]
        [Display(Name = "Description")]
        public virtual String Description { get; set; } 

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual String _je_desc { get; set; } 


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
        /// Not assigned by either constructor, so it is null on a new instance until set or loaded.
        /// </summary>
        [Display(Name = "Collection of Cost Codes")]
        public virtual ICollection<CostingCostCode> CostingCostCodes { get; set; }

        /// <summary>
        /// Enum RecordStatus
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                Int16 active = 1;
                Int16 deleted = 2;
                Int16 transaction = 3;

                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                if (this.RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;

                // Anything other than 1, 2 or 3 maps to UnknownType.
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a number. For example, setting Transaction on a record
            // stored as 1 leaves it at 1, so it still reads back as Active.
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
        /// Holds the source entity and two field lists. An empty inclusion list means copy
        /// everything not excluded.
        /// </summary>
        public class CostingTypeCopyRecordRequest
        {
            private CostingType ParentEntity { get; set; }
            private CostingType TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CostingTypeCopyRecordRequest(CostingType entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the inclusion list; the required first field is appended after
            /// the params values.
            /// </summary>
            public CostingTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each call replaces the exclusion list, so exclusions from an earlier call are lost.
            /// </summary>
            public CostingTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies at most CostType, Description and RecordStatus, and an excluded field is
            /// skipped even if it is also included. The record dates and RecordId are never copied.
            /// </summary>
            public void Into(CostingType template)
            {
                // The value is assigned as it is, with no check against the -9 to 99 range.
                if (!ExcludedFields.Contains(Fields.CostType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostType)))
                    template.CostType = ParentEntity.CostType;

                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a context the target comes from GetNewCostingType(false, true); without one it
            /// is a bare instance with no defaults, id or context.
            /// </summary>
            public CostingType AsCostingType()
            {
                CostingType copyToTemplate;

                // Casts the stored context to CompanyDatabase before calling it.
                if (ParentEntity.ParentContext != null)
                    copyToTemplate = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingType(false, true);
                else
                    copyToTemplate = new CostingType();

                Into(copyToTemplate);
                return copyToTemplate;
            }
        }

        /// <summary>
        /// Returns a new request each time, with empty field lists.
        /// </summary>
        public CostingTypeCopyRecordRequest CopyRecord()
        {
            return new CostingTypeCopyRecordRequest(this);
        }

        /// <summary>
        /// Names the three values Into can copy.
        /// </summary>
        public enum Fields
        {
            CostType,
            Description,
            RecordStatus,
        }
    }

}
