/*
 * Maps rows of the csplit table to an Entity Framework entity, one property per column, and adds a
 * way to copy column values from one record into another. Each mapped property has a
 * raw-column-named twin that is NotMapped and marked Obsolete with error set, so any code still
 * using the old name fails to compile. Building a record with a context stores the context, then
 * optionally fills defaults and a new id. CopyRecord returns a request object; WithFields or
 * ExceptFields pick columns, and Into or AsStockBatchSplit performs the copy. RecordStatusType
 * turns the numeric status code into an enum and back.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using DelegateDecompiler;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using System;
using System.Collections.Generic;
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    
	/// <summary>
	/// The debugger summary shows the stock, batch, split and warehouse values, so rows can be told
	/// apart while stepping without expanding them.
	/// </summary>
	[DebuggerDisplay("StockBatchSplit [StockReference={StockReference}, BatchNumber={BatchNumber}, SplitNumber={SplitNumber}, WarehouseReference={WarehouseReference}]")]
		[Table("csplit")]
	

	public class StockBatchSplit : CoreModelClass
	{
		/// <summary>
		/// Returns the same name as GetDatabaseTableName and the Table attribute, so all three must
		/// change together if the table is renamed.
		/// </summary>
		public override string GetTableName()
		{
			return "csplit";
		}
		
		// Get schema table name for this table...
		public static string GetDatabaseTableName()
		{
			return "csplit";
		}
		
				// Constructors...
		public StockBatchSplit()
		{
				
		
		
		}
		
		/// <summary>
		/// The context is stored before either setup call runs, and AsStockBatchSplit later reads
		/// it to decide how copies are built.
		/// </summary>
		public StockBatchSplit(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
		}

        /// <summary>
        /// Only the string columns are set here, to empty so they are not null; decimals stay 0,
        /// HasBeenRToVD stays false and the nullable dates stay null. Status 1 reads back as Active
        /// through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
				
		
			this.StockReference = "";
			this.BatchNumber = "";
			this.WarehouseReference = "";
			this.LocationBinNumber = "";
			this.RtvReference = "";
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			this.RecordStatus = 1;

        }

		    /// <summary>
		    /// Replaces whatever RecordId the record already held.
		    /// </summary>
		    public void SetNewRecordId()
			{
			    
				this.RecordId = NewId();
				
			}
		
		// Helper method used to make a template row from an existing record...
		public StockBatchSplitCopyRecordRequest CopyRecord()
		{
			// The request keeps a reference to this record, not a snapshot; values are read only
			// when Into runs, so edits made to this record before then show up in the copy.
			return new StockBatchSplitCopyRecordRequest(this);
		}

		#region _Internal Data Fields


              
        /// <summary>
        /// Column binds the property to the physical column. The Display name is the label used
        /// wherever the attribute is read.
        /// </summary>
        [Column("cz_cnref")]
        [Display(Name = "Stock Reference")]
        
		public virtual String StockReference { get; set; }        
		/// <summary>
		/// Every underscore alias in this region follows this pattern: NotMapped keeps it out of
		/// the model, and because it is an auto-property with its own storage it never mirrors the
		/// real property.
		/// </summary>
		[NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
		public virtual String _cz_cnref { get; set; }          

              
        [Column("cz_cubref")]
        [Display(Name = "Batch Number")]
        
		public virtual String BatchNumber { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'BatchNumber' instead.", true)]
		public virtual String _cz_cubref { get; set; }          

              
        /// <summary>
        /// Range is checked when DataAnnotations validation runs; with these bounds 10000 or -1000
        /// fails and 9999 passes.
        /// </summary>
        [Column("cz_split")]
        [Display(Name = "Split Number")]
	    [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal SplitNumber { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'SplitNumber' instead.", true)]
		public virtual Decimal _cz_split { get; set; }          

              
        [Column("cz_cwref")]
        [Display(Name = "Warehouse Ref.")]
        
		public virtual String WarehouseReference { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'WarehouseReference' instead.", true)]
		public virtual String _cz_cwref { get; set; }          

              
        /// <summary>
        /// The quantity columns share this range, so 999999999 passes and 1000000000 fails
        /// validation.
        /// </summary>
        [Column("cz_qty")]
        [Display(Name = "Batch Part Quantity")]
	    [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal BatchPartQuantity { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'BatchPartQuantity' instead.", true)]
		public virtual Decimal _cz_qty { get; set; }          

              
        [Column("cz_qtyiss")]
        [Display(Name = "Issued Quantity")]
	    [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal IssuedQuantity { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'IssuedQuantity' instead.", true)]
		public virtual Decimal _cz_qtyiss { get; set; }          

              
        [Column("cz_qtyret")]
        [Display(Name = "R.T.V. Quantity")]
	    [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal RToVQuantity { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'RToVQuantity' instead.", true)]
		public virtual Decimal _cz_qtyret { get; set; }          

              
        /// <summary>
        /// Nullable, so SetDefaultValues leaves it null until a release date is assigned.
        /// </summary>
        [Column("cz_date")]
        [Display(Name = "Released Date")]
        
		public virtual DateTime? ReleasedDate { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'ReleasedDate' instead.", true)]
		public virtual DateTime? _cz_date { get; set; }          

              
        /// <summary>
        /// SetDefaultValues does not touch this flag, so new records start as false.
        /// </summary>
        [Column("cz_return")]
        [Display(Name = "Has Been R.T.V.'d")]
        
		public virtual Boolean HasBeenRToVD { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'HasBeenRToVD' instead.", true)]
		public virtual Boolean _cz_return { get; set; }          

              
        [Column("cz_loc")]
        [Display(Name = "Location Bin No.")]
        
		public virtual String LocationBinNumber { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'LocationBinNumber' instead.", true)]
		public virtual String _cz_loc { get; set; }          

              
        [Column("cz_crref")]
        [Display(Name = "RTV Reference")]
        
		public virtual String RtvReference { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'RtvReference' instead.", true)]
		public virtual String _cz_crref { get; set; }          

              
        /// <summary>
        /// Bounds here allow up to 9999999 and down to -999999.
        /// </summary>
        [Column("cz_crline")]
        [Display(Name = "RTV Line Number")]
	    [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal RtvLineNumber { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'RtvLineNumber' instead.", true)]
		public virtual Decimal _cz_crline { get; set; }          

              
        [Column("cz_discard")]
        [Display(Name = "Discard")]
	    [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal Discard { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'Discard' instead.", true)]
		public virtual Decimal _cz_discard { get; set; }          

              
        [Column("cz_retdsrd")]
        [Display(Name = "Return Discard")]
	    [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal ReturnDiscard { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'ReturnDiscard' instead.", true)]
		public virtual Decimal _cz_retdsrd { get; set; }          

              
        [Column("cz_takedte")]
        [Display(Name = "Last Counted Date")]
        
		public virtual DateTime? LastCountedDate { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'LastCountedDate' instead.", true)]
		public virtual DateTime? _cz_takedte { get; set; }          

              
        [Column("cz_takeqty")]
        [Display(Name = "Last Counted Quantity")]
	    [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal LastCountedQuantity { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'LastCountedQuantity' instead.", true)]
		public virtual Decimal _cz_takeqty { get; set; }          

              
        [Column("cz_takeadj")]
        [Display(Name = "Last Stocktake Adjustment Qty")]
	    [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        
		public virtual Decimal LastStocktakeAdjustmentQuantity { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'LastStocktakeAdjustmentQuantity' instead.", true)]
		public virtual Decimal _cz_takeadj { get; set; }          

              
        /// <summary>
        /// SetDefaultValues fills both record dates; a record built with the parameterless
        /// constructor keeps DateTime.MinValue here until set.
        /// </summary>
        [Column("datecreated")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Display(Name = "Date created")]
        
		public virtual DateTime RecordCreationDate { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }          

              
        [Column("datemodified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Display(Name = "Date modified")]
        
		public virtual DateTime RecordLastModifiedDate { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }          

              
        /// <summary>
        /// Raw status code behind RecordStatusType; 1, 2 and 3 have named meanings there and any
        /// other value reads as UnknownType.
        /// </summary>
        [Column("state")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Display(Name = "State")]
        
		public virtual Int16 RecordStatus { get; set; }        
		[NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual Int16 _state { get; set; }          
		 
		#endregion
				
		#region Navigation Properties


              
        /// <summary>
        /// Navigation properties are not listed in Fields, so CopyRecord never transfers them.
        /// </summary>
        [Display(Name = "Names (Stk)")]
        
		public virtual StockItem StockItem { get; set; }       
		 
		 
              
        [Display(Name = "Warehouse")]
        
		public virtual StockWarehouse Warehouse { get; set; }       
		 
		#endregion

		#region _Internal Computed Fields
		[NotMapped]
        
		[ComputedAttribute()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These constants must match the values the setter writes, 1 for Active and 2 for
                // Deleted.
                const short EnumValueForActiveState = 1;
                const short EnumValueForDeletedState = 2;
                const short EnumValueForTransactionState = 3;

                if (RecordStatus == EnumValueForActiveState)
                {
                    return RecordStatusTypes.Active;
                }
                else if (RecordStatus == EnumValueForDeletedState)
                {
                    return RecordStatusTypes.Deleted;
                }
                else if (RecordStatus == EnumValueForTransactionState)
                {
                    return RecordStatusTypes.Transaction;
                }
                else
                {
                    // Any other code lands here; a record made with the parameterless constructor
                    // has status 0 and so reads as UnknownType.
                    return RecordStatusTypes.UnknownType;
                }
            }

            set
            {
                // Only Active and Deleted have cases; assigning Transaction or UnknownType matches
                // none, so RecordStatus keeps its current value, for example a status 3 stays 3.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        {
                            RecordStatus = 1;
                            break;
                        }
                    case RecordStatusTypes.Deleted:
                        {
                            RecordStatus = 2;
                            break;
                        }
                }
            }
        }


		#endregion

	    /// <summary>
	    /// Holds the source record plus two field lists that Into consults; it reads the source at
	    /// copy time and writes only into the record it is given.
	    /// </summary>
	    public class StockBatchSplitCopyRecordRequest
	    {
            private StockBatchSplit ParentEntity { get; set; }
	        private StockBatchSplit TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, and an empty include list means every column in Fields is
            /// eligible.
            /// </summary>
            private List<Fields> IncludedFields = new List<Fields>();
            private List<Fields> ExcludedFields = new List<Fields>();


	        public StockBatchSplitCopyRecordRequest(StockBatchSplit entity)
	        {
	            this.ParentEntity = entity;
	        }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it; WithFields(A, B) stores B
            /// then A, which is harmless because only Contains is used.
            /// </summary>
            public StockBatchSplitCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces the earlier list; an excluded column is skipped even when it is in the
            /// include list.
            /// </summary>
            public StockBatchSplitCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each column is copied when it is not excluded and the include list is empty or names
            /// it. Example: WithFields(BatchNumber, SplitNumber).ExceptFields(SplitNumber) copies
            /// only BatchNumber. RecordId, context and both record dates are absent from Fields, so
            /// the target keeps its own.
            /// </summary>
            public void Into(StockBatchSplit template)
            {
                if (!this.ExcludedFields.Contains(Fields.BatchNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BatchNumber)))
                {
                    template.BatchNumber = this.ParentEntity.BatchNumber;
                }
                if (!this.ExcludedFields.Contains(Fields.BatchPartQuantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BatchPartQuantity)))
                {
                    template.BatchPartQuantity = this.ParentEntity.BatchPartQuantity;
                }
                if (!this.ExcludedFields.Contains(Fields.Discard) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Discard)))
                {
                    template.Discard = this.ParentEntity.Discard;
                }
                if (!this.ExcludedFields.Contains(Fields.HasBeenRToVD) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.HasBeenRToVD)))
                {
                    template.HasBeenRToVD = this.ParentEntity.HasBeenRToVD;
                }
                if (!this.ExcludedFields.Contains(Fields.IssuedQuantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IssuedQuantity)))
                {
                    template.IssuedQuantity = this.ParentEntity.IssuedQuantity;
                }
                if (!this.ExcludedFields.Contains(Fields.LastCountedDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastCountedDate)))
                {
                    template.LastCountedDate = this.ParentEntity.LastCountedDate;
                }
                if (!this.ExcludedFields.Contains(Fields.LastCountedQuantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastCountedQuantity)))
                {
                    template.LastCountedQuantity = this.ParentEntity.LastCountedQuantity;
                }
                if (!this.ExcludedFields.Contains(Fields.LastStocktakeAdjustmentQuantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastStocktakeAdjustmentQuantity)))
                {
                    template.LastStocktakeAdjustmentQuantity = this.ParentEntity.LastStocktakeAdjustmentQuantity;
                }
                if (!this.ExcludedFields.Contains(Fields.LocationBinNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LocationBinNumber)))
                {
                    template.LocationBinNumber = this.ParentEntity.LocationBinNumber;
                }
                // Copies the raw status code, so a status 3 source gives a status 3 target even
                // though the RecordStatusType setter cannot write 3.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                {
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                }
                if (!this.ExcludedFields.Contains(Fields.ReleasedDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReleasedDate)))
                {
                    template.ReleasedDate = this.ParentEntity.ReleasedDate;
                }
                if (!this.ExcludedFields.Contains(Fields.ReturnDiscard) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReturnDiscard)))
                {
                    template.ReturnDiscard = this.ParentEntity.ReturnDiscard;
                }
                if (!this.ExcludedFields.Contains(Fields.RToVQuantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RToVQuantity)))
                {
                    template.RToVQuantity = this.ParentEntity.RToVQuantity;
                }
                if (!this.ExcludedFields.Contains(Fields.RtvLineNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RtvLineNumber)))
                {
                    template.RtvLineNumber = this.ParentEntity.RtvLineNumber;
                }
                if (!this.ExcludedFields.Contains(Fields.RtvReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RtvReference)))
                {
                    template.RtvReference = this.ParentEntity.RtvReference;
                }
                if (!this.ExcludedFields.Contains(Fields.SplitNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SplitNumber)))
                {
                    template.SplitNumber = this.ParentEntity.SplitNumber;
                }
                if (!this.ExcludedFields.Contains(Fields.StockReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockReference)))
                {
                    template.StockReference = this.ParentEntity.StockReference;
                }
                if (!this.ExcludedFields.Contains(Fields.WarehouseReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WarehouseReference)))
                {
                    template.WarehouseReference = this.ParentEntity.WarehouseReference;
                }

            }

            /// <summary>
            /// Builds a fresh target and runs Into on it, so which columns arrive follows the same
            /// include and exclude rules.
            /// </summary>
            public StockBatchSplit AsStockBatchSplit()
            {
                StockBatchSplit template;
                if (this.ParentEntity.ParentContext != null)
                {
                    // The cast throws InvalidCastException if the stored context is not a
                    // CompanyDatabase.
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewStockBatchSplit(false, true);
                }
                else
                {
                    // Without a context the plain constructor is used, so columns not copied stay
                    // at their CLR defaults: null strings, zero numbers, DateTime.MinValue record
                    // dates and status 0.
                    template = new StockBatchSplit();
                }
                this.Into(template);
                return template;
            }
	    }

	    /// <summary>
	    /// Lists the columns Into can copy, named after their properties; a new column needs both a
	    /// member here and a matching block in Into before it can be copied.
	    /// </summary>
	    public enum Fields
	    {
		  BatchNumber, 
		  BatchPartQuantity, 
		  Discard, 
		  HasBeenRToVD, 
		  IssuedQuantity, 
		  LastCountedDate, 
		  LastCountedQuantity, 
		  LastStocktakeAdjustmentQuantity, 
		  LocationBinNumber, 
		  RecordStatus, 
		  ReleasedDate, 
		  ReturnDiscard, 
		  RToVQuantity, 
		  RtvLineNumber, 
		  RtvReference, 
		  SplitNumber, 
		  StockReference, 
		  WarehouseReference
	    }
    }
}
