/*
 * Maps one row of the fgroup table, a category group code and description plus creation,
 * modification and status columns, and copies chosen fields into another instance. The
 * context-taking constructor can fill defaults and a record id. The parameterless constructor sets
 * nothing declared here. CopyRecord returns a request holding the source. WithFields and
 * ExceptFields narrow which of the three Fields members move, and Into or
 * AsFixedAssetsCategoryGroup applies the copy. RecordStatusType reads and writes the stored short
 * state as an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name here and the strings returned by GetTableName and GetDatabaseTableName are
    /// separate copies of the same value and must stay identical.
    /// </summary>
    [Table("fgroup")]
    [System.Diagnostics.DebuggerDisplay("FixedAssetsCategoryGroup [CategoryGroupCode={CategoryGroupCode}, Description={Description}]")]
    public class FixedAssetsCategoryGroup : CoreModelClass
    {
        public override string GetTableName() { return "fgroup";}
        public static  string GetDatabaseTableName() {return "fgroup";}
        
        public FixedAssetsCategoryGroup()
        {
        }

        /// <summary>
        /// Keeps the context for AsFixedAssetsCategoryGroup to use later. It then fills defaults
        /// before assigning an id. The two flags are independent, so passing false for both leaves
        /// the properties declared here unset.
        /// </summary>
        public FixedAssetsCategoryGroup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = (CompanyDatabase)parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        public void SetDefaultValues()
        {
              CategoryGroupCode = "";
              Description = "";
              RecordCreationDate = Now();
              RecordLastModifiedDate = Now();
              RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

		/// <summary>
		/// Nothing is copied yet; the returned request only remembers this instance as the source.
		/// </summary>
		public FixedAssetsCategoryGroup.FixedAssetsCategoryGroupCopyRecordRequest CopyRecord()
		{
			return new FixedAssetsCategoryGroup.FixedAssetsCategoryGroupCopyRecordRequest(this);
		}

		public class FixedAssetsCategoryGroupCopyRecordRequest
		{
			FixedAssetsCategoryGroup ParentEntity { get; set; }
			FixedAssetsCategoryGroup TemplateSalesAccount { get; set; }
            
			List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public FixedAssetsCategoryGroupCopyRecordRequest(FixedAssetsCategoryGroup entity)
            {
                ParentEntity = entity;
            }

			/// <summary>
			/// Replaces any earlier include list instead of merging, and appends the first argument
			/// after the params ones, so WithFields(Description, RecordStatus) stores
			/// [RecordStatus, Description]; order does not affect Into.
			/// </summary>
			public FixedAssetsCategoryGroup.FixedAssetsCategoryGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			public FixedAssetsCategoryGroup.FixedAssetsCategoryGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// A field moves only if it is not excluded and the include list is empty or names it,
			/// so exclusion wins over inclusion. For example, ExceptFields(Description) alone
			/// copies CategoryGroupCode and RecordStatus. RecordId and both dates are never copied,
			/// so the target keeps its own.
			/// </summary>
			public void Into(FixedAssetsCategoryGroup template)
			{
				if ((!ExcludedFields.Contains(Fields.CategoryGroupCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CategoryGroupCode)))
                    template.CategoryGroupCode = ParentEntity.CategoryGroupCode;

				if ((!ExcludedFields.Contains(Fields.Description)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

			}

            public FixedAssetsCategoryGroup AsFixedAssetsCategoryGroup()
            {
                // With a context, the target comes from the context factory called with false and
                // true. Without one, the bare constructor is used, so any field the request skips
                // stays null or zero.
                FixedAssetsCategoryGroup entity = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewFixedAssetsCategoryGroup(false, true) : new FixedAssetsCategoryGroup();

                Into(entity);

                return entity;
            }
		}

		public enum Fields
		{
			CategoryGroupCode,
			Description,
            RecordStatus,
		}

		[Column("fg_cagrp")]
		[Display(Name="Category Group Code")]
		public virtual string CategoryGroupCode { get; set; }

		/// <summary>
		/// Obsolete with the error flag set, so any use of this alias fails to compile, and
		/// NotMapped keeps it out of the table. The same holds for each underscore-named property
		/// below.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CategoryGroupCode' instead.", true)]
		public virtual string _fg_cagrp { get; set; }

		[Column("fg_desc")]
		[Display(Name="Description")]
		public virtual string Description { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _fg_desc { get; set; }


        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }


        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }


        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        
        /// <summary>
        /// Not a column; it translates RecordStatus: 1 reads as Active, 2 as Deleted, 3 as
        /// Transaction, and anything else, such as 0, as UnknownType.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType 
        { 
            get
            {
                const short Active     = 1;
                const short Deleted    = 2;
                const short InProgress = 3;

                if (RecordStatus == Active)     return RecordStatusTypes.Active;
                if (RecordStatus == Deleted)    return RecordStatusTypes.Deleted;
                if (RecordStatus == InProgress) return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }    
            // Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
            // leaves the stored value untouched, so storing 3 needs RecordStatus set directly.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:  RecordStatus = 1;
                    break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2;
                    break;
                }
            }
        }
    }
}
