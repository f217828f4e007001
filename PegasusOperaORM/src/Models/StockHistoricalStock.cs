using System;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	[Table("chval")]
	[DebuggerDisplay("StockHistoricalStock [StockReference={StockReference}, WarehouseReference={WarehouseReference}, Date={Date}]")]
	public partial class StockHistoricalStock : CoreModelClass
	{
		/// <summary>
		/// Get table name
		/// </summary>
		public override string GetTableName()
		{
			return "chval";
		}
		/// <summary>
		/// Get a static table name
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "chval";
		}
		private StockPerWarehouse __StockPerWarehouse = null;
		private bool __FetchedStockPerWarehouse = false;
		public StockHistoricalStock()
		{
			
		}
		/// <summary>
		/// Defaults are applied before the new id, and the context is set first so later lazy loads
		/// can reach the database.
		/// </summary>
		public StockHistoricalStock(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			if (setDefaultValues)
				SetDefaultValues();
			if (setRecordNewId)
				SetNewRecordId();
		}
		/// <summary>
		/// Set default values
		/// </summary>
		public void SetDefaultValues()
		{
			// Empty strings rather than nulls keep the CHAR key columns populated on a fresh
			// record.
			StockReference = "";
			WarehouseReference = "";
			BinNumber = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// A status of 1 maps to RecordStatusTypes.Active in RecordStatusType.
			RecordStatus = 1;
		}
		internal override void PreSave(CoreContext context)
		{
			// Before saving, the key fields are overwritten from the linked warehouse record when
			// one was assigned or loaded, so edits to StockReference or WarehouseReference made
			// after linking are lost. When the link is null, the record's own values are kept.
			if (__FetchedStockPerWarehouse && __StockPerWarehouse != null)
			{
				WarehouseReference = __StockPerWarehouse.WarehouseReference;
				StockReference = __StockPerWarehouse.StockReference;
			}
		}
		/// <summary>
		/// Set new record identifier
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		/// <summary>
		/// Copy fields to a new StockHistoricalStock entity
		/// </summary>
		public StockHistoricalStockCopyRecordRequest CopyRecord()
		{
			return new StockHistoricalStockCopyRecordRequest(this);
		}
		/// <summary>
		/// Name: cj_ref
		/// Type: CHAR
		/// Size: 30
		/// Dec: 0
		/// </summary>
		[Column("cj_ref")]
		[Display(Name = "Stock Reference")]
		public virtual string StockReference { get; set; }
		/// <summary>
		/// Old column-named aliases are kept only as compile-time errors that point callers at the
		/// mapped property; they are not stored.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'StockReference' instead.", true)]
		public virtual string _cj_ref { get; set; }
		/// <summary>
		/// Name: cj_loc
		/// Type: CHAR
		/// Size: 3
		/// Dec: 0
		/// </summary>
		[Column("cj_loc")]
		[Display(Name = "Warehouse Code")]
		public virtual string WarehouseReference { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WarehouseReference' instead.", true)]
		public virtual string _cj_loc { get; set; }
		/// <summary>
		/// Name: cj_date
		/// Type: DATE
		/// Size: 8
		/// Dec: 0
		/// </summary>
		[Column("cj_date")]
		[Display(Name = "Date")]
		public virtual DateTime? Date { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Date' instead.", true)]
		public virtual DateTime? _cj_date { get; set; }
		/// <summary>
		/// Name: cj_bin
		/// Type: CHAR
		/// Size: 10
		/// Dec: 0
		/// </summary>
		[Column("cj_bin")]
		[Display(Name = "Bin Number")]
		public virtual string BinNumber { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BinNumber' instead.", true)]
		public virtual string _cj_bin { get; set; }
		/// <summary>
		/// Name: cj_quan
		/// Type: NUMERIC
		/// Size: 13
		/// Dec: 2
		/// </summary>
		[Column("cj_quan")]
		[Display(Name = "Quantity")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Quantity { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Quantity' instead.", true)]
		public virtual decimal _cj_quan { get; set; }
		/// <summary>
		/// Name: cj_costval
		/// Type: NUMERIC
		/// Size: 18
		/// Dec: 2
		/// </summary>
		[Column("cj_costval")]
		[Display(Name = "Cost Value")]
		[Range(typeof(decimal), "-99999999999999999", "999999999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CostValue' instead.", true)]
		public virtual decimal _cj_costval { get; set; }
		/// <summary>
		/// Name: cj_lc
		/// Type: NUMERIC
		/// Size: 13
		/// Dec: 2
		/// </summary>
		[Column("cj_lc")]
		[Display(Name = "Landed Cost")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LandedCost { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LandedCost' instead.", true)]
		public virtual decimal _cj_lc { get; set; }
		/// <summary>
		/// Name: cj_sellval
		/// Type: NUMERIC
		/// Size: 18
		/// Dec: 2
		/// </summary>
		[Column("cj_sellval")]
		[Display(Name = "Selling Value")]
		[Range(typeof(decimal), "-99999999999999999", "999999999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SellingValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SellingValue' instead.", true)]
		public virtual decimal _cj_sellval { get; set; }
		/// <summary>
		/// Name: cj_wipval
		/// Type: NUMERIC
		/// Size: 13
		/// Dec: 2
		/// </summary>
		[Column("cj_wipval")]
		[Display(Name = "Comp. WIP Value")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CompWipValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompWipValue' instead.", true)]
		public virtual decimal _cj_wipval { get; set; }
		/// <summary>
		/// Name: cj_wipqty
		/// Type: NUMERIC
		/// Size: 13
		/// Dec: 2
		/// </summary>
		[Column("cj_wipqty")]
		[Display(Name = "Comp. WIP Qty")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CompWipQuantity { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompWipQuantity' instead.", true)]
		public virtual decimal _cj_wipqty { get; set; }
		/// <summary>
		/// Name: cj_cost
		/// Type: NUMERIC
		/// Size: 11
		/// Dec: 2
		/// </summary>
		[Column("cj_cost")]
		[Display(Name = "Cost Price")]
		[Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostPrice { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CostPrice' instead.", true)]
		public virtual decimal _cj_cost { get; set; }
		/// <summary>
		/// Name: cj_sell
		/// Type: NUMERIC
		/// Size: 11
		/// Dec: 2
		/// </summary>
		[Column("cj_sell")]
		[Display(Name = "Selling Price")]
		[Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SellingPrice { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SellingPrice' instead.", true)]
		public virtual decimal _cj_sell { get; set; }
		/// <summary>
		/// Name: datecreated
		/// Type: DATE
		/// Size: 8
		/// Dec: 0
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
		/// <summary>
		/// Name: datemodified
		/// Type: DATE
		/// Size: 8
		/// Dec: 0
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }
		/// <summary>
		/// Name: state
		/// Type: INTEGER
		/// Size: 5
		/// Dec: 0
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
		/// <summary>
		/// Corresponds to field 'cj_ref' in table 'cstwh'
		/// </summary>
		[Column("_fk_company_chval_cstwh_stockperwarehouse_cs_ref")]
		[Display(Name = "Foreign key field for cstwh to chval - StockPerWarehouse to StockHistoricalStocks")]
		public virtual string _VirtualForeignKeyForfkcompanychvalcstwhstockperwarehousecsref { get; set; }
		/// <summary>
		/// The error alias for the foreign-key column also names the new property, so code using
		/// the raw column name fails to build.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanychvalcstwhstockperwarehousecsref' instead.", true)]
		public virtual string __fk_company_chval_cstwh_stockperwarehouse_cs_ref { get; set; }
		/// <summary>
		/// Corresponds to field 'cj_loc' in table 'cstwh'
		/// </summary>
		[Column("_fk_company_chval_cstwh_stockperwarehouse_cs_whar")]
		[Display(Name = "Foreign key field for cstwh to chval - StockPerWarehouse to StockHistoricalStocks")]
		public virtual string _VirtualForeignKeyForfkcompanychvalcstwhstockperwarehousecswhar { get; set; }
		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanychvalcstwhstockperwarehousecswhar' instead.", true)]
		public virtual string __fk_company_chval_cstwh_stockperwarehouse_cs_whar { get; set; }

		/// <summary>
		/// Stock Per Warehouse
		/// Foreign key for cstwh to chval - StockPerWarehouse to StockHistoricalStocks
		/// Defined by related fields:
		/// 	_VirtualForeignKeyForfkcompanychvalcstwhstockperwarehousecsref (cj_ref) - cj_ref (cj_ref)
		/// 	_VirtualForeignKeyForfkcompanychvalcstwhstockperwarehousecswhar (cj_loc) - cj_loc (cj_loc)
		/// </summary>
		[Display(Name = "Stock Per Warehouse")]
		public virtual StockPerWarehouse StockPerWarehouse
		{
			get
			{
				// Loads only on the first read, and only while both virtual foreign-key columns
				// are null and nothing was assigned. A load that finds no row still sets the
				// fetched flag, so a missing warehouse record is not queried again; it stays null
				// for the life of this instance.
				if (!__FetchedStockPerWarehouse && _VirtualForeignKeyForfkcompanychvalcstwhstockperwarehousecsref == null && _VirtualForeignKeyForfkcompanychvalcstwhstockperwarehousecswhar == null && __StockPerWarehouse == null)
				{
					CompanyDatabase context = (CompanyDatabase)ParentContext;
					if (context == null)
					{
						// A record built with the parameterless constructor has no parent context,
						// so reading this navigation before a context is assigned throws here.
						throw new Exception("Unable to obtain parent context");
					}
					// The lookup matches on WarehouseReference and StockReference as they stand at
					// first read. Changing either afterwards does not refresh the cached record.
					__StockPerWarehouse = context.StockPerWarehouses
						.Where(p => p.WarehouseReference == WarehouseReference && p.StockReference == StockReference)
						.FirstOrDefault();
					__FetchedStockPerWarehouse = true;
				}
				return __StockPerWarehouse;
			}
			set
			{
				// Assigning, even null, marks the relation as fetched so the getter never
				// overrides the caller's choice with a database lookup.
				__FetchedStockPerWarehouse = true;
				__StockPerWarehouse = value;
			}
		}


		/// <summary>
		/// Warehouse
		/// Foreign key for NAMES to STKHST - Stock Warehouse to Stock Historical Stocks
		/// Defined by related fields:
		/// 	cj_loc (cj_loc) - n_acnt (n_acnt)
		/// </summary>
		[Display(Name = "Warehouse")]
		public virtual StockWarehouse Warehouse { get; set; }
		/// <summary>
		/// Stock Item
		/// Foreign key for NAMES to STKHST - Stock Master to Stock Historical Stocks
		/// Defined by related fields:
		/// 	cj_ref (cj_ref) - n_acnt (n_acnt)
		/// </summary>
		[Display(Name = "Names (Stk)")]
		public virtual StockItem StockItem { get; set; }

		/// <summary>
		/// Maps the stored status code to the enum: 1 Active, 2 Deleted, 3 Transaction, any other
		/// value UnknownType.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				short active = 1;
				short deleted = 2;
				short transaction = 3;
				if (RecordStatus == active)
					return RecordStatusTypes.Active;
				else if (RecordStatus == deleted)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == transaction)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
				// RecordStatus unchanged, so reading back may not return the value set.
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
	}
}
