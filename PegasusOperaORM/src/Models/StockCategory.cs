using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// <para>
	/// Represents a StockCategory Entity in the Opera database.
	/// </para>
	/// </summary>
    [Table("ccatg")]
    [DebuggerDisplay("StockCategory [CategoryCode={CategoryCode}, CategoryDescription={CategoryDescription}]")]
    public class StockCategory : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        /// <summary>
        /// Must stay equal to the [Table] name and to GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "ccatg";
        }

        /// <summary>
        /// Static form of the table name, for use without an instance; keep it in step with
        /// GetTableName.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ccatg";
        }

        public StockCategory()
        {
        }

        /// <summary>
        /// Defaults are applied before the id, so SetDefaultValues never touches RecordId. Passing
        /// false for both leaves every column at its CLR default, with null strings.
        /// </summary>
        public StockCategory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept so AsStockCategory can create copies through it.
            ParentContext = parentContext;

            if (setDefaultValues) SetDefaultValues();

            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Strings are set to empty rather than null so the record has values for every text
        /// column. RecordStatus 1 reads back as Active through RecordStatusType. Now() is called
        /// twice, so the two dates may differ slightly.
        /// </summary>
        public void SetDefaultValues()
        {
            this.CategoryCode = "";
            this.CategoryDescription = "";
            this.AllowGateway = "";
            this.GoodsInAccountCode = "";
            this.GoodsOutAccountCode = "";
            this.StockAccountCode = "";
            this.BomWipMoveAccountCode = "";
            this.BomWipAccountCode = "";
            this.TransfersIn = "";
            this.TransfersOut = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType treats as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any existing RecordId, so calling this on a loaded record gives it a new
        /// identity.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy of this record; no fields are read until Into or AsStockCategory is
        /// called.
        /// </summary>
        public StockCategoryCopyRecordRequest CopyRecord()
        {
            return new StockCategoryCopyRecordRequest(this);
        }

        /// <summary>
        /// Names the copyable columns for WithFields and ExceptFields. Each member needs its own
        /// branch in Into, or listing it has no effect.
        /// </summary>
        public enum Fields
        {
            AllowGateway,
            BomWipAccountCode,
            BomWipMoveAccountCode,
            CategoryCode,
            CategoryDescription,
            GoodsInAccountCode,
            GoodsOutAccountCode,
            RecordStatus,
            StockAccountCode,
            TransfersIn,
            TransfersOut,
        }

        /// <summary>
        /// Fluent builder that copies chosen columns from ParentEntity. Use Into to copy into an
        /// existing category, or AsStockCategory to get a new one.
        /// </summary>
        public class StockCategoryCopyRecordRequest
        {
            private StockCategory ParentEntity { get; set; }
            private StockCategory TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockCategoryCopyRecordRequest(StockCategory entity)
            {
                ParentEntity = entity;
            }

            public StockCategoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list rather than adding to it. Calling WithFields
                // twice keeps only the fields from the second call.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            public StockCategoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclude list rather than adding to it, the same as
                // WithFields.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }


            /// <summary>
            /// Overwrites the target's values, including with null or empty source values.
            /// RecordId, RecordCreationDate, RecordLastModifiedDate and StockItems are never
            /// copied, so the target keeps its own identity, dates and items.
            /// </summary>
            public void Into(StockCategory template)
            {
				// A field is copied only if it is not excluded and, when an include list was
				// given, is listed in it. An exclusion always wins, so
				// WithFields(CategoryCode).ExceptFields(CategoryCode) copies nothing. With neither
				// list set, every field below is copied.
				if (!ExcludedFields.Contains(Fields.AllowGateway) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowGateway)))
					template.AllowGateway = ParentEntity.AllowGateway;

				if (!ExcludedFields.Contains(Fields.BomWipAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BomWipAccountCode)))
					template.BomWipAccountCode = ParentEntity.BomWipAccountCode;

				if (!ExcludedFields.Contains(Fields.BomWipMoveAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BomWipMoveAccountCode)))
					template.BomWipMoveAccountCode = ParentEntity.BomWipMoveAccountCode;

				if (!ExcludedFields.Contains(Fields.CategoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CategoryCode)))
					template.CategoryCode = ParentEntity.CategoryCode;

				if (!ExcludedFields.Contains(Fields.CategoryDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CategoryDescription)))
					template.CategoryDescription = ParentEntity.CategoryDescription;

				if (!ExcludedFields.Contains(Fields.GoodsInAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsInAccountCode)))
					template.GoodsInAccountCode = ParentEntity.GoodsInAccountCode;

				if (!ExcludedFields.Contains(Fields.GoodsOutAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsOutAccountCode)))
					template.GoodsOutAccountCode = ParentEntity.GoodsOutAccountCode;

				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(Fields.StockAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockAccountCode)))
					template.StockAccountCode = ParentEntity.StockAccountCode;

				if (!ExcludedFields.Contains(Fields.TransfersIn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransfersIn)))
					template.TransfersIn = ParentEntity.TransfersIn;

				if (!ExcludedFields.Contains(Fields.TransfersOut) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransfersOut)))
					template.TransfersOut = ParentEntity.TransfersOut;

            }

            public StockCategory AsStockCategory()
            {
                // With a context, the new record comes from GetNewStockCategory(false, true): no
                // defaults, but a fresh RecordId. Without a context it is a bare instance with no
                // id and no defaults. Either way, uncopied fields keep whatever the new instance
                // starts with.
                var newStockCategory = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockCategory(false, true) : new StockCategory();
                // Copying runs after the new record is created, so copied values override anything
                // the factory set.
                Into(newStockCategory);

                return newStockCategory;
            }
        }

		#region Columns

        /// <summary>
        /// <para>
        /// Represents the cg_code column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_code")]
        [Display(Name = "Category Code")]
        [OperaRequired(ErrorMessage = "Category Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]        
        public virtual string CategoryCode { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_code column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'CategoryCode' instead.", true)]
        public virtual string _cg_code { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_desc column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_desc")]
        [Display(Name = "Category Description")]
        [OperaRequired(ErrorMessage = "Category Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]        
        public virtual string CategoryDescription { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_desc column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'CategoryDescription' instead.", true)]
        public virtual string _cg_desc { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_estore column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_estore")]
        [Display(Name = "Allow Gateway")]
        public virtual string AllowGateway { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_estore column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'AllowGateway' instead.", true)]
        public virtual string _cg_estore { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_stgdia column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_stgdia")]
        [Display(Name = "Goods In A/C")]
        public virtual string GoodsInAccountCode { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_stgdia column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'GoodsInAccountCode' instead.", true)]
        public virtual string _cg_stgdia { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_stgdoa column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_stgdoa")]
        [Display(Name = "Goods Out A/C")]
        public virtual string GoodsOutAccountCode { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_stgdoa column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'GoodsOutAccountCode' instead.", true)]
        public virtual string _cg_stgdoa { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_stocka column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_stocka")]
        [Display(Name = "Stock A/C")]
        public virtual string StockAccountCode { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_stocka column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'StockAccountCode' instead.", true)]
        public virtual string _cg_stocka { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_bomwima column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_bomwima")]
        [Display(Name = "BOM WIP Move A/C")]
        public virtual string BomWipMoveAccountCode { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_bomwima column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'BomWipMoveAccountCode' instead.", true)]
        public virtual string _cg_bomwima { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_bomwia column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_bomwia")]
        [Display(Name = "BOM WIP A/C")]
        public virtual string BomWipAccountCode { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_bomwia column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'BomWipAccountCode' instead.", true)]
        public virtual string _cg_bomwia { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_sttrin column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_sttrin")]
        [Display(Name = "Transfers In")]
        public virtual string TransfersIn { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_sttrin column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'TransfersIn' instead.", true)]
        public virtual string _cg_sttrin { get; set; }

        /// <summary>
        /// <para>
        /// Represents the cg_sttrout column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("cg_sttrout")]
        [Display(Name = "Transfers Out")]
        public virtual string TransfersOut { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the cg_sttrout column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'TransfersOut' instead.", true)]
        public virtual string _cg_sttrout { get; set; }

        /// <summary>
        /// <para>
        /// Represents the datecreated column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]        
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the datecreated column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// <para>
        /// Represents the datemodified column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]        
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the datemodified column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// <para>
        /// Represents the state column of the ccatg database table.
        /// </para>
        /// </summary>  
        [Column("state")]
        [Display(Name = "State")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]        
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// <para>
        /// OBSOLETE! Represents the state column of the ccatg database table.
        /// </para>
        /// </summary>  
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

		#endregion

			#region Relationships
        /// <summary>
        /// <para>
        /// Navigation collection of the StockItem entities in this category.
        /// </para>
        /// </summary>    
        [Display(Name = "Collection of Names (Stk)s")]
        public virtual ICollection<StockItem> StockItems { get; set; }

			#endregion

			#region Addtional Columns
        /// <summary>
        /// <para>
        /// Computed property to provide a strong type of the
        /// RecordStatus integer column as RecordStatusType
        /// </para>
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // Values are compared as short to match the column type.
                if (RecordStatus == active)
                    return Core.RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return Core.RecordStatusTypes.Transaction;
                else
                    return Core.RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are written. Setting Transaction or UnknownType
            // leaves RecordStatus unchanged, so reading it back may not return the value just set.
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
    }
}
