/*
 * Maps one row of the fgrpcf table: a named custom field tied to a category group, with a numeric
 * type, a format string and the usual creation, modification and status columns. The
 * context-taking constructor can fill defaults and a record id, and it keeps the context for later
 * copies. CopyRecord returns a request that remembers the source. WithFields and ExceptFields pick
 * which of the five Fields members move, and Into or AsGECustomField performs the copy.
 * RecordStatusType exposes the short RecordStatus as an enum in both directions.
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
    /// <summary>
    /// GetTableName and GetDatabaseTableName repeat this table name by hand, so renaming the table
    /// means changing all three.
    /// </summary>
    [Table("fgrpcf")]
    public class GECustomField : CoreModelClass
    {
        public override string GetTableName() { return "fgrpcf";}
        public static  string GetDatabaseTableName() {return "fgrpcf";}
        
        public GECustomField()
        {
        }

        /// <summary>
        /// The context is stored before any other step so that AsGECustomField can later ask it for
        /// a fresh instance. Defaults are applied before the record id, each only when its flag is
        /// true.
        /// </summary>
        public GECustomField(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = (CompanyDatabase)parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// FieldType is not set here, so a defaulted record keeps the decimal default 0, inside the
        /// -9 to 99 range checked on that property. Every string starts empty rather than null, and
        /// RecordStatus starts at 1, which reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
              CategoryGroup = "";
              FieldName = "";
              FieldFormat = "";
              RecordCreationDate = Now();
              RecordLastModifiedDate = Now();
              RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

		/// <summary>
		/// Starts a copy with this instance as the source; the copy happens only when Into or
		/// AsGECustomField is called on the result.
		/// </summary>
		public GECustomField.GECustomFieldCopyRecordRequest CopyRecord()
		{
			return new GECustomField.GECustomFieldCopyRecordRequest(this);
		}

		public class GECustomFieldCopyRecordRequest
		{
			GECustomField ParentEntity { get; set; }
			GECustomField TemplateSalesAccount { get; set; }
            
			List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public GECustomFieldCopyRecordRequest(GECustomField entity)
            {
                ParentEntity = entity;
            }

			/// <summary>
			/// Each call discards the previous include list. The required first argument is added
			/// after the params ones, so at least one field is always listed once this is called.
			/// </summary>
			public GECustomField.GECustomFieldCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Like WithFields, this replaces rather than adds, so only the last ExceptFields call
			/// counts.
			/// </summary>
			public GECustomField.GECustomFieldCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Each of the five fields is copied when it is absent from the exclude list and the
			/// include list is empty or contains it. For example, WithFields(FieldName,
			/// FieldType).ExceptFields(FieldType) copies only FieldName. RecordId and both
			/// timestamps are never touched.
			/// </summary>
			public void Into(GECustomField template)
			{
				if ((!ExcludedFields.Contains(Fields.CategoryGroup)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CategoryGroup)))
                    template.CategoryGroup = ParentEntity.CategoryGroup;

				if ((!ExcludedFields.Contains(Fields.FieldFormat)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldFormat)))
                    template.FieldFormat = ParentEntity.FieldFormat;

				if ((!ExcludedFields.Contains(Fields.FieldName)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldName)))
                    template.FieldName = ParentEntity.FieldName;

				if ((!ExcludedFields.Contains(Fields.FieldType)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldType)))
                    template.FieldType = ParentEntity.FieldType;

                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

			}

            public GECustomField AsGECustomField()
            {
                // With a context, the target comes from the context factory with false and true.
                // Otherwise the parameterless constructor is used, so skipped strings stay null
                // and FieldType stays 0.
                GECustomField entity = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewGECustomField(false, true) : new GECustomField();

                Into(entity);

                return entity;
            }
		}

		public enum Fields
		{
			CategoryGroup,
			FieldFormat,
			FieldName,
			FieldType,
			RecordStatus,
		}

		[Column("fr_cagrp")]
		[Display(Name="Category Group")]
		public virtual string CategoryGroup { get; set; }

		/// <summary>
		/// This alias and the other underscore-named ones are NotMapped, and their error-level
		/// Obsolete makes any reference a compile error.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CategoryGroup' instead.", true)]
		public virtual string _fr_cagrp { get; set; }

		[Column("fr_field")]
		[Display(Name="Field Name")]
		public virtual string FieldName { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldName' instead.", true)]
		public virtual string _fr_field { get; set; }

		/// <summary>
		/// Validation rejects values outside -9 to 99 inclusive, with the bounds parsed as decimal.
		/// For example, -10 and 99.5 both fail, while -9 and 99 pass.
		/// </summary>
		[Column("fr_type")]
		[Display(Name="Field Type")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal FieldType { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldType' instead.", true)]
		public virtual decimal _fr_type { get; set; }

		[Column("fr_format")]
		[Display(Name="Field Format")]
		public virtual string FieldFormat { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldFormat' instead.", true)]
		public virtual string _fr_format { get; set; }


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
        /// Computed from RecordStatus and not stored: 1 gives Active, 2 Deleted, 3 Transaction, any
        /// other value UnknownType.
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
            // Values other than Active and Deleted fall through the switch and leave RecordStatus
            // unchanged.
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
