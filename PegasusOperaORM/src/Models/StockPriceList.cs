/*
 * Maps rows of the clist table to StockPriceList objects and links each list to a
 * SystemExchangeRate through its currency code. The Currency property loads that rate lazily from
 * the parent context and caches it in two private fields. PreSave writes a fetched or assigned
 * rate's code back into CurrencyCode, so assigning Currency changes the column. Raw column names
 * remain only as obsolete aliases that fail the build. CopyRecord offers a fluent include and
 * exclude copy, applied by Into or AsStockPriceList.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Collections.Generic;
using System.Linq;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Table 'clist'
	/// </summary>
	[Table("clist")]
	[System.Diagnostics.DebuggerDisplay("StockPriceList [PriceListCode={PriceListCode}, CurrencyCode={CurrencyCode}, Description={Description}]")]
	public class StockPriceList : CoreModelClass
	{
		public override string GetTableName()
		{
			return "clist";
		}

		public static string GetDatabaseTableName()
		{
			return "clist";
		}

		/// <summary>
		/// Cache for Currency; the flag records that a lookup or an assignment has happened, so a
		/// lookup that found nothing is not repeated and PreSave knows the cache holds a chosen
		/// value.
		/// </summary>
		private Models.SystemExchangeRate __Currency = null;
		private bool __FetchedCurrency = false;

		public StockPriceList()
		{
		}

		/// <summary>
		/// The context is stored first because the Currency getter needs it to query exchange
		/// rates.
		/// </summary>
		public StockPriceList(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;

			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}

		/// <summary>
		/// DecimalPlaces is not set here and stays at zero, which lies inside its 0 to 9 range.
		/// </summary>
		public void SetDefaultValues()
		{
		this.PriceListCode = "";
		this.Description = "";
		this.CurrencyCode = "";
		this.RecordCreationDate = Now();
		this.RecordLastModifiedDate = Now();
		this.RecordStatus = 1;
		}

		/// <summary>
		/// Only a fetched, non-null rate overrides CurrencyCode. Example: assigning a rate whose
		/// code is USD makes CurrencyCode USD; assigning null, or never touching Currency, leaves
		/// CurrencyCode unchanged.
		/// </summary>
		internal override void PreSave(CoreContext context)
		{
			if (__FetchedCurrency && __Currency != null)
			{
				this.CurrencyCode = __Currency.CurrencyCode;
			}
		}

		public void SetNewRecordId()
		{
		this.RecordId = NewId();
		}

		public StockPriceListCopyRecordRequest CopyRecord()
		{
			return new StockPriceListCopyRecordRequest(this);
		}

		[Column("cl_code")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Price List Code")]
		[OperaRequired(ErrorMessage = "Price List Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string PriceListCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PriceListCode' instead.", true)]
		public virtual string _cl_code { get; set; }

		[Column("cl_desc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Description")]
		[OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string Description { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _cl_desc { get; set; }

		/// <summary>
		/// Plain code column; the Currency getter matches exchange rates against it by value.
		/// </summary>
		[Column("cl_curr")]
		[System.ComponentModel.DataAnnotations.Display(Name = "F.Currency Code")]
		public virtual string CurrencyCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CurrencyCode' instead.", true)]
		public virtual string _cl_curr { get; set; }

		/// <summary>
		/// Validation allows 0 to 9 inclusive, compared as decimal.
		/// </summary>
		[Column("cl_fcdec")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Decimal Places")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DecimalPlaces { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DecimalPlaces' instead.", true)]
		public virtual decimal _cl_fcdec { get; set; }

		[Column("datecreated")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		[Column("datemodified")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		[Column("state")]
		[System.ComponentModel.DataAnnotations.Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "Collection of Price Details")]
		public virtual ICollection<Models.StockPriceDetail> StockPriceDetails { get; set; }

		/// <summary>
		/// A separately mapped column for the exchange-rate link; while it holds any non-null
		/// value, the Currency getter skips its lookup.
		/// </summary>
		[Column("_fk_company_clist_zxchg_currency_xc_curr")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Foreign key field for zxchg to clist - SystemExchangeRate to StockPriceLists")]
		public virtual string _VirtualForeignKeyForfkcompanyclistzxchgcurrencyxccurr { get; set; }

		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanyclistzxchgcurrencyxccurr' instead.", true)]
		public virtual string __fk_company_clist_zxchg_currency_xc_curr { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "Exchange Rate")]
		public virtual Models.SystemExchangeRate Currency
		{
			get
			{
				// A lookup runs only when nothing has been fetched or assigned, the foreign-key
				// column is null and the cache is empty; otherwise the cached value is returned,
				// and that value may be null.
				if (__FetchedCurrency == false && _VirtualForeignKeyForfkcompanyclistzxchgcurrencyxccurr == null && __Currency == null)
				{
					Context.CompanyDatabase context = ParentContext as Context.CompanyDatabase;
					if (context == null)
					{
						// Raised when ParentContext is null or is not a CompanyDatabase, because
						// the as cast yields null in both cases; a record made with the
						// parameterless constructor reaches this on its first read.
						throw new Exception("Unable to obtain parent context");
					}

					// Takes the first rate whose CurrencyCode equals this list's code, or null if
					// none matches; the flag is set even on null, so a miss is remembered.
					__Currency = context.SystemExchangeRates.Where(p => p.CurrencyCode == this.CurrencyCode).FirstOrDefault();
					__FetchedCurrency = true;
				}
				return __Currency;
			}

			set
			{
				// Assignment counts as fetched, so the getter will not query and PreSave will copy
				// the new rate's code into CurrencyCode.
				__FetchedCurrency = true;
				__Currency = value;
			}
		}

		[DelegateDecompiler.Computed]
		[NotMapped]
		public RecordStatusTypes RecordStatusType
		{
			// Example: RecordStatus 1 gives Active, 2 Deleted, 3 Transaction, and any other value
			// UnknownType.
			get
			{
				short active = 1;
				short deleted = 2;
				short transaction = 3;
				
				if (this.RecordStatus == active) return RecordStatusTypes.Active;
				else if (this.RecordStatus == deleted) return RecordStatusTypes.Deleted;
				else if (this.RecordStatus == transaction) return RecordStatusTypes.Transaction;
				else return RecordStatusTypes.UnknownType;	
			}
			// Transaction and UnknownType match no case and leave RecordStatus unchanged.
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active: this.RecordStatus = 1; break;
					case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
				}
			}
		}

		public class StockPriceListCopyRecordRequest
		{
        	private StockPriceList ParentEntity { get; set; }
        	private StockPriceList TemplateSalesAccount { get; set; }
        	private List<StockPriceList.Fields> IncludedFields { get; set; } = new List<StockPriceList.Fields>();
        	private List<StockPriceList.Fields> ExcludedFields { get; set; } = new List<StockPriceList.Fields>();

        	public StockPriceListCopyRecordRequest(StockPriceList entity)
        	{
        		this.ParentEntity = entity;
        	}

        	/// <summary>
        	/// Overwrites any earlier include list; the mandatory first field keeps the list
        	/// non-empty.
        	/// </summary>
        	public StockPriceListCopyRecordRequest WithFields(StockPriceList.Fields field, params StockPriceList.Fields[] fields)
        	{
        		this.IncludedFields = fields.ToList();
        		this.IncludedFields.Add(field);
        		return this;
        	}

        	/// <summary>
        	/// Overwrites any earlier exclude list in the same way, so only the last call's
        	/// exclusions take effect.
        	/// </summary>
        	public StockPriceListCopyRecordRequest ExceptFields(StockPriceList.Fields field, params StockPriceList.Fields[] fields)
        	{
        		this.ExcludedFields = fields.ToList();
        		this.ExcludedFields.Add(field);
        		return this;
        	}

        	public void Into(StockPriceList template)
        	{
	        // A field is copied when it is not excluded and either no includes were given or it is
	        // included. Currency, the foreign-key column, the dates and RecordId are not in
	        // Fields. Unless Currency was read or assigned on the target, PreSave keeps the copied
	        // CurrencyCode.
	        if (!this.ExcludedFields.Contains(Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = this.ParentEntity.CurrencyCode;
	        if (!this.ExcludedFields.Contains(Fields.DecimalPlaces) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DecimalPlaces))) template.DecimalPlaces = this.ParentEntity.DecimalPlaces;
	        if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description))) template.Description = this.ParentEntity.Description;
	        if (!this.ExcludedFields.Contains(Fields.PriceListCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PriceListCode))) template.PriceListCode = this.ParentEntity.PriceListCode;
	        if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
        	}

        	public StockPriceList AsStockPriceList()
        	{
        		// Uses the context's GetNewStockPriceList with false and true when a context
        		// exists, or else the parameterless constructor, whose record then has no context
        		// for its Currency getter.
        		var newRecord = (this.ParentEntity.ParentContext != null) ? (this.ParentEntity.ParentContext as Context.CompanyDatabase).GetNewStockPriceList(false, true) : new StockPriceList();
        		this.Into(newRecord);
        		return newRecord;
        	}
		}

		public enum Fields
		{
			CurrencyCode,
			DecimalPlaces,
			Description,
			PriceListCode,
			RecordStatus
		}
	}
}
