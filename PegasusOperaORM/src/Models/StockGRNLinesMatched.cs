/*
 * Maps rows of the cmatch table, each pairing a goods-received line (GRN reference and delivery
 * line number) with a purchase order reference, order line number and matched quantity. A new
 * entity can get defaults and a fresh record id through the context-taking constructor. The
 * POPOrderLine property finds its order line through the parent context on first read and caches
 * the result. PreSave then writes that line's reference and line number back into the stored
 * columns, so assigning the navigation property decides the saved keys. A nested copy request
 * collects field filters with WithFields and ExceptFields, then copies the chosen values into an
 * existing entity or a fresh one.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
        /// <summary>
        /// The table name appears here and in both name methods below, and all three must stay the
        /// same.
        /// </summary>
        [Table("cmatch")]
    
    [DebuggerDisplay("StockGRNLinesMatched [GrnReference={GrnReference}, DeliveryLineNumber={DeliveryLineNumber}]")]
    public class StockGRNLinesMatched : CoreModelClass
    {
        public override string GetTableName()
        {
            return "cmatch";
        }
    	/// <summary>
    	/// The database table name associated with this entity (cmatch)
    	/// </summary>
    	public static new string GetDatabaseTableName()
    	{
    		return "cmatch";
    	}
    
        #region "Data context plumbing for lazy loading"
    
        
        /// <summary>
        /// Holds null both before any lookup and after a lookup that found nothing, so the flag
        /// below is what tells those two cases apart.
        /// </summary>
        private POPOrderLine __POPOrderLine = null;
        private bool __FetchedPOPOrderLine = false;
        #endregion
    
    
        
    
        /// <summary>
        /// Leaves ParentContext unset, so reading POPOrderLine on such an instance throws unless
        /// the foreign key has a value or the property was assigned first.
        /// </summary>
        public StockGRNLinesMatched()
        {
        }
    
    	/// <summary>
    	/// ParentContext is set before the optional steps so they run against a fully attached
    	/// instance; defaults are applied before the id.
    	/// </summary>
    	public StockGRNLinesMatched(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    	{
    		ParentContext = parentContext;
    
        	if (setDefaultValues)
        		SetDefaultValues();
        	if (setRecordNewId)
        		SetNewRecordId();
    	}
    
    	/// <summary>
    	/// Strings start empty rather than null, and status 1 reads back as Active through
    	/// RecordStatusType. Line numbers, MatchedQuantity and DateCreated are left at their type
    	/// defaults (0 or null).
    	/// </summary>
    	public void SetDefaultValues()
    	{
    				this.GrnReference = "";
    			this.OrderReference = "";
    			this.TimeCreated = "";
    			this.UserCreated = "";
    			this.RecordCreationDate = this.Now();
    			this.RecordLastModifiedDate = this.Now();
    			this.RecordStatus = 1;
    	}
    
    	internal override void PreSave(CoreContext context)
    	{
    		if (__FetchedPOPOrderLine && __POPOrderLine != null)
    		{
    			this.OrderReference = __POPOrderLine.CommittedPurchaseOrderReference;
    			this.OrderLineNumber = __POPOrderLine.PurchaseOrderLineNumber;
    		}
    	}
        
    	/// <summary>
    	/// Overwrites any existing RecordId, so calling it on a loaded record gives it a new id.
    	/// </summary>
    	public void SetNewRecordId()
    	{
    		RecordId = NewId();
    	}
    
    	/// <summary>
    	/// Begin copy of existing StockGRNLinesMatched record
    	/// </summary>
    	/// <returns>StockGRNLinesMatchedCopyRecordRequest with a parent entity of StockGRNLinesMatched</returns>
    	public StockGRNLinesMatchedCopyRecordRequest CopyRecord() {
    		return new StockGRNLinesMatchedCopyRecordRequest(this);
    	}
    
        [Column("cm_chref")]
        [Display(Name = "GRN Reference")]
        public virtual String GrnReference { get; set; }
    	/// <summary>
    	/// The true flag on Obsolete makes any use a compile error, and NotMapped keeps the member
    	/// out of the table mapping; each underscore-named member below follows the same pattern.
    	/// </summary>
    	[NotMapped]
    	[Obsolete("Use property 'GrnReference' instead.", true)]
    	public virtual String _cm_chref { get; set; }
    	/// <summary>
    	/// Range is enforced only when the entity is validated, not by the setter; for example
    	/// 10000000 is accepted on assignment and fails validation.
    	/// </summary>
    	[Column("cm_ciline")]
    	[Display(Name = "Delivery Line No.")]
    	[Range(typeof(Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal DeliveryLineNumber { get; set; }
    	[NotMapped]
    	[Obsolete("Use property 'DeliveryLineNumber' instead.", true)]
    	public virtual Decimal _cm_ciline { get; set; }
        [Column("cm_dcref")]
        [Display(Name = "Order Reference")]
        public virtual String OrderReference { get; set; }
    	[NotMapped]
    	[Obsolete("Use property 'OrderReference' instead.", true)]
    	public virtual String _cm_dcref { get; set; }
    	[Column("cm_dcline")]
    	[Display(Name = "Order Line")]
    	[Range(typeof(Decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OrderLineNumber { get; set; }
    	[NotMapped]
    	[Obsolete("Use property 'OrderLineNumber' instead.", true)]
    	public virtual Decimal _cm_dcline { get; set; }
    	/// <summary>
    	/// Quantity allows a wider range than the line numbers, from -99999999 to 999999999.
    	/// </summary>
    	[Column("cm_qty")]
    	[Display(Name = "Matched Quantity")]
    	[Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal MatchedQuantity { get; set; }
    	[NotMapped]
    	[Obsolete("Use property 'MatchedQuantity' instead.", true)]
    	public virtual Decimal _cm_qty { get; set; }
    	/// <summary>
    	/// Nullable and not set by SetDefaultValues, unlike RecordCreationDate, which does get a
    	/// default.
    	/// </summary>
    	[Column("sq_crdate")]
    	[Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }
    	[NotMapped]
    	[Obsolete("Use property 'DateCreated' instead.", true)]
    	public virtual DateTime? _sq_crdate { get; set; }
    	[Column("sq_crtime")]
    	[Display(Name = "Time Created")]
        public virtual String TimeCreated { get; set; }
    	[NotMapped]
    	[Obsolete("Use property 'TimeCreated' instead.", true)]
    	public virtual String _sq_crtime { get; set; }
    	[Column("sq_cruser")]
    	[Display(Name = "User Created")]
        public virtual String UserCreated { get; set; }
    	[NotMapped]
    	[Obsolete("Use property 'UserCreated' instead.", true)]
    	public virtual String _sq_cruser { get; set; }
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
        public virtual Int16 RecordStatus { get; set; }
    	[NotMapped]
    	[Obsolete("Use property 'RecordStatus' instead.", true)]
    	public virtual Int16 _state { get; set; }
    	/// <summary>
    	/// Has no custom loading logic, unlike POPOrderLine below.
    	/// </summary>
    	[Display(Name = "G.R.N. Line")]
        public virtual StockGRNLine StockGRNLine {get; set;} 
    	/// <summary>
    	/// When this column holds a value, the POPOrderLine getter skips its lookup and returns
    	/// whatever is cached.
    	/// </summary>
    	[Column("_fk_company_cmatch_doline_poporderline_id")]
    	[Display(Name = "Foreign key field for doline to cmatch - POPOrderLine to StockGRNLinesMatcheds")]
    	public virtual Int32? _VirtualForeignKeyForfkcompanycmatchdolinepoporderlineid  { get; set; }
    	[NotMapped]
    	[Obsolete("Use property '_VirtualForeignKeyForfkcompanycmatchdolinepoporderlineid' instead.", true)]
    	public virtual Int32? __fk_company_cmatch_doline_poporderline_id { get; set; }
    	[Display(Name = "Order Line")]
        public virtual POPOrderLine POPOrderLine 
        {
            get
            {
                // The lookup happens only when nothing was fetched or assigned, the foreign key is
                // null and the cache is empty.
                if (__FetchedPOPOrderLine == false && this._VirtualForeignKeyForfkcompanycmatchdolinepoporderlineid == null && this.__POPOrderLine == null)
                {
                    var dbContext = (CompanyDatabase) this.ParentContext;
                    // Throws a plain Exception when there is no context, for example on an
                    // instance built with the parameterless constructor.
                    if (dbContext == null) {
        				throw (new Exception("Unable to obtain parent context"));
                	}
    				    					// Matches on both order reference and order line
    				    					// number and takes the first hit, or null. The flag is
    				    					// set even for null, so later changes to
    				    					// OrderReference or OrderLineNumber do not trigger
    				    					// another query.
    				    					this.__POPOrderLine = dbContext.POPOrderLines.FirstOrDefault(p => p.CommittedPurchaseOrderReference == this.OrderReference && p.PurchaseOrderLineNumber == this.OrderLineNumber);
    					__FetchedPOPOrderLine = true;
                }
                return __POPOrderLine;
            }
            // Marking the line as fetched stops the getter from replacing the assigned value, and
            // lets PreSave copy its keys on save.
            set
            {
                __FetchedPOPOrderLine = true;
                __POPOrderLine = value;
            }
        }
    	/// <summary>
    	/// Computed from RecordStatus and not stored as a column of its own.
    	/// </summary>
    	[Computed]
    	[NotMapped]
    	public RecordStatusTypes RecordStatusType
    	{
    		get
    		{
    			// Codes 1, 2 and 3 map to Active, Deleted and Transaction; any other stored value
    			// reads as UnknownType.
    			Int16 intActive = 1;
    			Int16 intDeleted = 2;
    			Int16 intTransaction = 3;
    
    			if (this.RecordStatus == intActive) return RecordStatusTypes.Active;
    			else if (this.RecordStatus == intDeleted) return RecordStatusTypes.Deleted;
    			else if (this.RecordStatus == intTransaction) return RecordStatusTypes.Transaction;
    			else return RecordStatusTypes.UnknownType;
    		}
    		// Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
    		// leaves it unchanged, so a record at 1 still reads back as Active.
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
        
    	/// <summary>
    	/// Fields within table cmatch
    	/// </summary>
    	public enum Fields
        {
            /// <summary>
            /// Lists only the fields the copy request can copy; the record dates, the foreign key
            /// and the navigation properties are absent, so Into never copies them.
            /// </summary>
            DateCreated,
            DeliveryLineNumber,
            GrnReference,
            MatchedQuantity,
            OrderLineNumber,
            OrderReference,
            RecordStatus,
            TimeCreated,
            UserCreated
        }
    
    	public class StockGRNLinesMatchedCopyRecordRequest {
    		private StockGRNLinesMatched ParentEntity {get; set;}
    		private StockGRNLinesMatched TemplateSalesAccount {get; set;}
    		/// <summary>
    		/// An empty list means no restriction, so every field not excluded is copied.
    		/// </summary>
    		private List<Fields> IncludedFields {get; set;} = new List<Fields>();
    		private List<Fields> ExcludedFields {get; set;} = new List<Fields>();
    
    		public StockGRNLinesMatchedCopyRecordRequest(StockGRNLinesMatched entity)
    		{
                ParentEntity = entity;
            }
    		/// <summary>
    		/// WithFields allows you to specify fields that are to be copied from ParentStockGRNLinesMatched. If not specified, all fields are copied unless excluded by ExceptFields.
    		/// </summary>
    		/// <param name="field">The first field</param>
    		/// <param name="fields">The remaining fields</param>
    		/// <returns>StockGRNLinesMatchedCopyRecordRequest</returns>
    		public StockGRNLinesMatchedCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
            	// Replaces any earlier list rather than adding to it, so only the last WithFields
            	// call counts. Duplicates are harmless because Into only tests membership.
            	IncludedFields = fields.ToList();
        		IncludedFields.Add(field);
                return this;
            }
    		/// <summary>
    		/// ExceptFields allows you to specify fields that are not to be copied from ParentStockGRNLinesMatched. If not specified, all fields are copied unless including by WithFields. If no fields are included by WithFields, all fields which are not specified in ExceptFields will be copied.
    		/// </summary>
    		/// <param name="field">The first field</param>
    		/// <param name="fields">The remaining fields</param>
    		/// <returns>StockGRNLinesMatchedCopyRecordRequest</returns>
    		public StockGRNLinesMatchedCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
            	// Also replaces the earlier list. Exclusion wins over inclusion when a field
            	// appears in both lists.
            	ExcludedFields = fields.ToList();
            	ExcludedFields.Add(field);
                return this;
            }
            public void Into(StockGRNLinesMatched template) {
    			// Each field is copied when it is not excluded and is either included or no
    			// inclusions exist. Example: WithFields(GrnReference,
    			// MatchedQuantity).ExceptFields(MatchedQuantity) copies only GrnReference.
    			if (!this.ExcludedFields.Contains(Fields.DateCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = this.ParentEntity.DateCreated;
    			if (!this.ExcludedFields.Contains(Fields.DeliveryLineNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryLineNumber))) template.DeliveryLineNumber = this.ParentEntity.DeliveryLineNumber;
    			if (!this.ExcludedFields.Contains(Fields.GrnReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.GrnReference))) template.GrnReference = this.ParentEntity.GrnReference;
    			if (!this.ExcludedFields.Contains(Fields.MatchedQuantity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MatchedQuantity))) template.MatchedQuantity = this.ParentEntity.MatchedQuantity;
    			if (!this.ExcludedFields.Contains(Fields.OrderLineNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OrderLineNumber))) template.OrderLineNumber = this.ParentEntity.OrderLineNumber;
    			if (!this.ExcludedFields.Contains(Fields.OrderReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OrderReference))) template.OrderReference = this.ParentEntity.OrderReference;
    			if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
    			if (!this.ExcludedFields.Contains(Fields.TimeCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = this.ParentEntity.TimeCreated;
    			if (!this.ExcludedFields.Contains(Fields.UserCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = this.ParentEntity.UserCreated;
            }
            /// <summary>
            /// With a context, the new entity comes from GetNewStockGRNLinesMatched(false, true).
            /// Without one, it is a bare instance with no defaults, id or context. Either way, Into
            /// then overwrites the selected fields.
            /// </summary>
            public StockGRNLinesMatched AsStockGRNLinesMatched() {
                StockGRNLinesMatched entity;
                if (this.ParentEntity.ParentContext != null)
                	entity = ((CompanyDatabase) this.ParentEntity.ParentContext).GetNewStockGRNLinesMatched(false, true);
                else
                	entity = new StockGRNLinesMatched();
    			Into(entity);
                return entity;
            }
    	}
    
    
    }
}
