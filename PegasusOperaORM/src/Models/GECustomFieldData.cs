/*
 * Maps one row of the fcfdta table: the value of a named custom field held against an asset and
 * sub asset, plus creation, modification and status columns. The context-taking constructor can
 * fill defaults and a new record id, and it keeps the context for later copies. CopyRecord returns
 * a request that remembers the source. WithFields and ExceptFields choose among the five Fields
 * members, and Into or AsGECustomFieldData writes the chosen values into a target.
 * RecordStatusType translates the short RecordStatus to and from an enum.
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
    /// The same table name is returned by GetTableName and GetDatabaseTableName, so all three must
    /// change together.
    /// </summary>
    [Table("fcfdta")]
    public class GECustomFieldData : CoreModelClass
    {
        public override string GetTableName() { return "fcfdta";}
        public static  string GetDatabaseTableName() {return "fcfdta";}
        
        public GECustomFieldData()
        {
        }

        /// <summary>
        /// Storing the context first lets AsGECustomFieldData use it later. SetDefaultValues and
        /// SetNewRecordId each run only when their flag is true, defaults first.
        /// </summary>
        public GECustomFieldData(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = (CompanyDatabase)parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// All four strings start empty instead of null. RecordStatus starts at 1, which
        /// RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
              Asset = "";
              SubAsset = "";
              FieldName = "";
              FieldValue = "";
              RecordCreationDate = Now();
              RecordLastModifiedDate = Now();
              RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

		/// <summary>
		/// Returns a request whose source is this instance; the caller must still call Into or
		/// AsGECustomFieldData for anything to be copied.
		/// </summary>
		public GECustomFieldData.GECustomFieldDataCopyRecordRequest CopyRecord()
		{
			return new GECustomFieldData.GECustomFieldDataCopyRecordRequest(this);
		}

		public class GECustomFieldDataCopyRecordRequest
		{
			GECustomFieldData ParentEntity { get; set; }
			GECustomFieldData TemplateSalesAccount { get; set; }
            
			/// <summary>
			/// An empty include list means all five fields are eligible. The exclude list is
			/// checked separately and takes priority.
			/// </summary>
			List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public GECustomFieldDataCopyRecordRequest(GECustomFieldData entity)
            {
                ParentEntity = entity;
            }

			/// <summary>
			/// Overwrites any earlier include list, putting the first argument after the params
			/// ones. For example, WithFields(Asset, SubAsset) stores [SubAsset, Asset].
			/// </summary>
			public GECustomFieldData.GECustomFieldDataCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Overwrites any earlier exclude list, so calling it twice keeps only the second set.
			/// </summary>
			public GECustomFieldData.GECustomFieldDataCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// A field moves only when it is not excluded and the include list is empty or names
			/// it. For example, ExceptFields(FieldValue) alone copies Asset, FieldName,
			/// RecordStatus and SubAsset. RecordId and both dates are never copied, so the target
			/// keeps its own.
			/// </summary>
			public void Into(GECustomFieldData template)
			{
				if ((!ExcludedFields.Contains(Fields.Asset)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Asset)))
                    template.Asset = ParentEntity.Asset;

				if ((!ExcludedFields.Contains(Fields.FieldName)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldName)))
                    template.FieldName = ParentEntity.FieldName;

				if ((!ExcludedFields.Contains(Fields.FieldValue)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldValue)))
                    template.FieldValue = ParentEntity.FieldValue;

                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

				if ((!ExcludedFields.Contains(Fields.SubAsset)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubAsset)))
                    template.SubAsset = ParentEntity.SubAsset;

			}

            public GECustomFieldData AsGECustomFieldData()
            {
                // With a context, the target comes from the context factory with false and true;
                // without one, the bare constructor leaves skipped strings null.
                GECustomFieldData entity = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewGECustomFieldData(false, true) : new GECustomFieldData();

                Into(entity);

                return entity;
            }
		}

		public enum Fields
		{
			Asset,
			FieldName,
			FieldValue,
            RecordStatus,
			SubAsset,
		}

		[Column("fd_asset")]
		[Display(Name="Asset")]
		public virtual string Asset { get; set; }

		/// <summary>
		/// NotMapped keeps this alias out of the table. Its error-level Obsolete, shared by every
		/// underscore-named property here, makes any use fail to compile.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Asset' instead.", true)]
		public virtual string _fd_asset { get; set; }

		[Column("fd_sub")]
		[Display(Name="Sub Asset")]
		public virtual string SubAsset { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SubAsset' instead.", true)]
		public virtual string _fd_sub { get; set; }

		[Column("fd_field")]
		[Display(Name="Field Name")]
		public virtual string FieldName { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldName' instead.", true)]
		public virtual string _fd_field { get; set; }

		[Column("fd_value")]
		[Display(Name="Field Value")]
		public virtual string FieldValue { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldValue' instead.", true)]
		public virtual string _fd_value { get; set; }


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
        /// Not a column: 1 reads as Active, 2 as Deleted, 3 as Transaction, and any other stored
        /// value, such as 0, as UnknownType.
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
            // Only Active and Deleted write RecordStatus. Transaction and UnknownType match no
            // case, so the stored value stays as it was.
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
