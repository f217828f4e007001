/*
 * Maps one row of the ctrack table to an Entity Framework Core entity keyed by its integer id.
 * Each row holds a stock reference, optional batch, serial, warehouse and bin values, a
 * transaction type, a quantity, dates and many document references. The raw quantity column is
 * kept in TransactionQuantity_INNER. TransactionQuantity turns it into text using settings reached
 * through StockItemMinimal, the navigation this class provides for the IUserStockItemMinimal
 * interface. The Projectables library rewrites that property into the query itself, so it can be
 * used in LINQ without loading the related profile first. Further navigations link the row to its
 * item, warehouse, sales document, batch, serial, per-warehouse stock, transaction, goods-received
 * line and return line.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using ZalreZa.OData.Company.Context;



namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Represents the transaction history and lifecycle of a specific stock item. 
    /// This entity tracks the movement, quantity, and status of items (including batch and serial numbers) across warehouses and bins, 
    /// serving as the record for all inventory transactions such as receipts, issues, and transfers.
    /// </summary>
	[PrimaryKey("RecordId")]
    [Table("ctrack")]
    public class StockTrackingOfItem : IUserStockItemMinimal
	{
		[Key]
		[Column("id")]
		[Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

		[Column("ck_cnref")]
		[Display(Name = "StockReference")]
        public virtual string StockReference { get; set; }

		[Column("ck_cubref")]
		[Display(Name = "BatchNumber")]
        public virtual string BatchNumber { get; set; }

		[Column("ck_cusref")]
		[Display(Name = "SerialNumberValue")]
        public virtual string SerialNumberValue { get; set; }

		[Column("ck_czsplit")]
		[Display(Name = "SplitNumber")]
        public virtual System.Nullable<decimal> SplitNumber { get; set; }

		[Column("ck_cwref")]
		[Display(Name = "WarehouseReference")]
        public virtual string WarehouseReference { get; set; }

		[Column("ck_loc")]
		[Display(Name = "BinNumber")]
        public virtual string BinNumber { get; set; }

		[Column("ck_cttype")]
		[Display(Name = "TransactionType")]
        public virtual string TransactionType { get; set; }

		/// <summary>
		/// A separate mapped column; this class does not compute it from TransactionType.
		/// </summary>
		[Column("_Calculation_enumdisplay_ctrack_TransactionTypeDisplayText")]
		[Display(Name = "TransactionTypeDisplayText")]
        public virtual string TransactionTypeDisplayText { get; set; }

		/// <summary>
		/// Stored with precision 12 and scale 0, so the column holds whole numbers; any decimal
		/// places passed for display come from the stock profile through TransactionQuantity.
		/// </summary>
		[Precision(12,0)]
		[Column("ck_qty")]
		[Display(Name = "TransactionQuantity")]
        public virtual decimal TransactionQuantity_INNER { get; set; }
		/// <summary>
		/// Translated into SQL when used in a query, with the null-conditional chain rewritten for
		/// the expression tree. Read in memory, it uses whatever StockItemMinimal is loaded. If
		/// that or its profile is null, the call becomes PgfnFormatQty(quantity, "D", 1m, 2m). Each
		/// missing profile field also falls back to the same default on its own.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string TransactionQuantity => OperaServiceHelper.PgfnFormatQty(TransactionQuantity_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
            this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1m, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2m);

		[Column("ck_ctdate")]
		[Display(Name = "TransactionDate")]
        public virtual System.Nullable<System.DateTime> TransactionDate { get; set; }

		[Column("ck_referen")]
		[Display(Name = "TransactionReference")]
        public virtual string TransactionReference { get; set; }

		[Column("ck_ctcomnt")]
		[Display(Name = "TransactionComment")]
        public virtual string TransactionComment { get; set; }

		[Column("ck_account")]
		[Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

		[Column("ck_grnref")]
		[Display(Name = "GrnReference")]
        public virtual string GrnReference { get; set; }

		[Column("ck_lineno")]
		[Display(Name = "GrnLineNumber")]
        public virtual System.Nullable<decimal> GrnLineNumber { get; set; }

		[Column("ck_jcstdoc")]
		[Display(Name = "JobCostingDocument")]
        public virtual string JobCostingDocument { get; set; }

		[Column("ck_jphase")]
		[Display(Name = "JobCostingPhase")]
        public virtual string JobCostingPhase { get; set; }

		[Column("ck_sldate")]
		[Display(Name = "SellByDate")]
        public virtual System.Nullable<System.DateTime> SellByDate { get; set; }

		[Column("ck_useby")]
		[Display(Name = "UseByDate")]
        public virtual System.Nullable<System.DateTime> UseByDate { get; set; }

		[Column("ck_crref")]
		[Display(Name = "RtvReference")]
        public virtual string RtvReference { get; set; }

		[Column("ck_crline")]
		[Display(Name = "RtvLineNumber")]
        public virtual System.Nullable<decimal> RtvLineNumber { get; set; }

		/// <summary>
		/// Creation date and time are stored in separate sq_ columns, with the time as a string,
		/// and are distinct from the RecordCreationDate column above.
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "DateCreated")]
        public virtual System.Nullable<System.DateTime> DateCreated { get; set; }

		[Column("sq_crtime")]
		[Display(Name = "TimeCreated")]
        public virtual string TimeCreated { get; set; }

		[Column("sq_cruser")]
		[Display(Name = "UserCreated")]
        public virtual string UserCreated { get; set; }

		[Column("ck_delivry")]
		[Display(Name = "DeliveryNoteReference")]
        public virtual string DeliveryNoteReference { get; set; }

		[Column("ck_jccode")]
		[Display(Name = "CostingCodeReference")]
        public virtual string CostingCodeReference { get; set; }

		[Column("ck_invoice")]
		[Display(Name = "InvoiceReference")]
        public virtual string InvoiceReference { get; set; }

		[Column("ck_jline")]
		[Display(Name = "CostingLineReference")]
        public virtual string CostingLineReference { get; set; }

		[Column("ck_crdnote")]
		[Display(Name = "CreditNoteReference")]
        public virtual string CreditNoteReference { get; set; }

		[Column("ck_documnt")]
		[Display(Name = "SOrderPDocumentReference")]
        public virtual string SOrderPDocumentReference { get; set; }

		[Column("ck_slotno")]
		[Display(Name = "SuppliersLotNumber")]
        public virtual string SuppliersLotNumber { get; set; }

		[Column("ck_suppsn")]
		[Display(Name = "SuppliersSerialNo")]
        public virtual string SuppliersSerialNo { get; set; }

		/// <summary>
		/// Nullable decimal like SplitNumber; this class sets no link between the two, so any
		/// parent and child relation between split rows is not enforced here.
		/// </summary>
		[Column("ck_czpsplit")]
		[Display(Name = "ParentSplitId")]
        public virtual System.Nullable<decimal> ParentSplitId { get; set; }

		[Column("ck_ctranid")]
		[Display(Name = "StockTransactionId")]
        public virtual System.Nullable<int> StockTransactionId { get; set; }

		[Column("ck_pdf")]
		[Display(Name = "PdfImageFile")]
        public virtual string PdfImageFile { get; set; }

		[Column("ck_dcref")]
		[Display(Name = "PopReference")]
        public virtual string PopReference { get; set; }

		[Column("ck_dcline")]
		[Display(Name = "PopLineNumber")]
        public virtual System.Nullable<decimal> PopLineNumber { get; set; }

		[Column("ck_woref")]
		[Display(Name = "WorksOrderReference")]
        public virtual string WorksOrderReference { get; set; }

		[Column("ck_path")]
		[Display(Name = "DefinePositionInBom")]
        public virtual string DefinePositionInBom { get; set; }

		/// <summary>
		/// Navigation properties; no foreign-key attributes appear in this class, so the columns
		/// these join on are not set here.
		/// </summary>
		public virtual StockItem StockItem { get; set; }
		public virtual StockWarehouse Warehouse { get; set; }
		public virtual SOPHeader SOrderPDocument { get; set; }
		public virtual StockBatchNumber StockBatchNumber { get; set; }
		public virtual StockSerialNumber StockSerialNumber { get; set; }
		/// <summary>
		/// [NotMapped] keeps EF Core from reading or writing this property despite its Column
		/// attribute, so it stays null unless code assigns it.
		/// </summary>
		[Column("_Calculation_joinfield_ctrack_StockPerWarehouse_6ce67c74babe4be79e25950fea1dc67c")]
		[Display(Name = "_Calculation_joinfield_ctrack_StockPerWarehouse_6ce67c74babe4be79e25950fea1dc67c")]
		[NotMapped]
		public virtual string _Calculation_joinfield_ctrack_StockPerWarehouse_6ce67c74babe4be79e25950fea1dc67c { get; set; }
		public virtual StockPerWarehouse StockPerWarehouse { get; set; }
		public virtual StockTransaction StockTransaction { get; set; }
		public virtual StockGRNLine StockGRNLine { get; set; }
		public virtual StockRTVLine StockRTVLine { get; set; }


		#region conversion methods

		/// <summary>
		/// Exposes StockReference as the source value of the conversion pair and has no setter.
		/// </summary>
		[NotMapped]
		public string ConversionSource => this.StockReference;

		/// <summary>
		/// Get and set both go straight to StockItemMinimal, so assigning a target is the same as
		/// assigning that navigation, and it changes at once what TransactionQuantity reads in
		/// memory.
		/// </summary>
		[NotMapped]
		public StockItemMinimal ConversionTarget {
			get => StockItemMinimal; 
			set => StockItemMinimal = value; 
		}

		#endregion conversion methods

		#region IUserStockItemMinimal Members
		/// <summary>
		/// Fills the IUserStockItemMinimal contract; when it is left null, TransactionQuantity
		/// formats with the defaults used above.
		/// </summary>
		public virtual StockItemMinimal StockItemMinimal { get; set; }
		#endregion IUserStockItemMinimal Members

	}
}
