/*
 * Maps four database tables (stock transactions, their extra detail rows, stock views and
 * warehouses) to Entity Framework Core entity classes in the OData company model. Column, Table,
 * PrimaryKey and Key attributes tie each property to its column and key. Navigation properties
 * link a transaction to its warehouse, stock item, per-warehouse stock, tracking rows, GRN line
 * and extra rows. Some raw decimal columns sit in _INNER properties and are exposed through
 * Projectable getters that format them with settings from the related item's stock profile. The
 * Projectables library rewrites those getters into the query expression, so the formatting inputs
 * come from the same query as the row.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlTypes;
using EntityFrameworkCore.Projectables;

using System;
using Microsoft.EntityFrameworkCore;

using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.AspNetCore.Authorization;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Mvc.Authorization;

namespace ZalreZa.OData.Company.Models {
	#region OperaModels


	/// <summary>
	/// One row of the ctran table, keyed by the integer id column. Raw quantity and cost columns
	/// sit in _INNER properties and are re-exposed in formatted form through the StockItemMinimal
	/// navigation declared at the end of the class.
	/// </summary>
	[Table("ctran")]
	[PrimaryKey("RecordId")]
	public class StockTransaction  : Context.IUserStockItemMinimal
	{

		#region Explicit MultipleFields

		#endregion
		

		#region Properties
		[Column("id")]
		[Display(Name="RecordId")]
		[Key]
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name="RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name="RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name="RecordStatus")]
		public virtual short RecordStatus { get; set; }

		[Column("ct_ref")]
		[Display(Name="StockReference")]
		public virtual string StockReference { get; set; }

		[Column("ct_loc")]
		[Display(Name="WarehouseReference")]
		public virtual string WarehouseReference { get; set; }

		[Column("ct_type")]
		[Display(Name="TransType")]
		public virtual string TransType { get; set; }

		/// <summary>
		/// Read straight from its own column, like any other mapped string; nothing in this class
		/// derives it from TransType.
		/// </summary>
		[Column("_Calculation_enumdisplay_ctran_TransTypeDisplayText")]
		[Display(Name="TransTypeDisplayText")]
		public virtual string TransTypeDisplayText { get; set; }

		[Column("ct_date")]
		[Display(Name="Date")]
		public virtual DateTime? Date { get; set; }

		[Column("ct_crdate")]
		[Display(Name="CreationDate")]
		public virtual DateTime? CreationDate { get; set; }

		/// <summary>
		/// Raw stored quantity that the Quantity property below formats; the EF model gives it
		/// precision 12 and scale 0.
		/// </summary>
		[Column("ct_quan")]
		[Display(Name="Quantity")]
		[Precision(12, 0)]
		public virtual decimal Quantity_INNER { get; set; }
		/// <summary>
		/// Rewrite mode turns each ?. in the getter into explicit null checks, so the expression
		/// can be translated inside a query instead of only running in memory.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport=NullConditionalRewriteSupport.Rewrite)]
		public virtual string Quantity {get {
			// Passes the raw quantity with three profile settings, and each one falls back when
			// the item or its profile is absent. For example, a transaction whose StockItemMinimal
			// is null is formatted as PgfnFormatQty(Quantity_INNER, "D", 1, 2).
			return ZalreZa.Helpers.OperaServiceHelper. PgfnFormatQty(Quantity_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1 , this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2); }}

		/// <summary>
		/// Raw moved quantity, formatted by QuantityMoved below with the same precision settings as
		/// Quantity_INNER.
		/// </summary>
		[Column("ct_moved")]
		[Display(Name="QuantityMoved")]
		[Precision(12, 0)]
		public virtual decimal QuantityMoved_INNER { get; set; }
		/// <summary>
		/// Uses the same profile lookups and fallbacks as Quantity, so a change to one formatting
		/// rule should be made in both.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport=NullConditionalRewriteSupport.Rewrite)]
		public virtual string QuantityMoved {get {
			return ZalreZa.Helpers.OperaServiceHelper. PgfnFormatQty(QuantityMoved_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1 , this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2); }}

		[Column("ct_referen")]
		[Display(Name="Reference")]
		public virtual string Reference { get; set; }

		[Column("ct_account")]
		[Display(Name="AccountCode")]
		public virtual string AccountCode { get; set; }

		/// <summary>
		/// Raw cost column; the CostPrice property below is what callers see, already passed
		/// through PgfnFormatVal.
		/// </summary>
		[Column("ct_cost")]
		[Display(Name="CostPrice")]
		[Precision(12, 0)]
		public virtual decimal CostPrice_INNER { get; set; }
		/// <summary>
		/// Unlike the quantity getters, this returns a decimal rather than a string.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport=NullConditionalRewriteSupport.Rewrite)]
		public virtual decimal CostPrice {get {
			// Passes the profile code in place of the decimal/factor setting, uses the profile's
			// PDecimalPlaces with a fallback of 1 (not 2), and always supplies the fixed last
			// argument 2. With no item loaded, the call becomes PgfnFormatVal(CostPrice_INNER, "",
			// 1, 2).
			return ZalreZa.Helpers.OperaServiceHelper. PgfnFormatVal(CostPrice_INNER, this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode?? "", this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1 , 2); }}

		/// <summary>
		/// Mapped directly and nullable, with no _INNER split and no profile-based formatting,
		/// unlike CostPrice.
		/// </summary>
		[Column("ct_sell")]
		[Display(Name="SellingValue")]
		public virtual decimal? SellingValue { get; set; }

		[Column("ct_due")]
		[Display(Name="DueDatePurchaseOrders")]
		public virtual DateTime? DueDatePurchaseOrders { get; set; }

		[Column("ct_ref2")]
		[Display(Name="SecondStockReference")]
		public virtual string SecondStockReference { get; set; }

		[Column("ct_time")]
		[Display(Name="TimeStamp")]
		public virtual string TimeStamp { get; set; }

		[Column("ct_comnt")]
		[Display(Name="Comment")]
		public virtual string Comment { get; set; }

		[Column("ct_grnref")]
		[Display(Name="GrnReference")]
		public virtual string GrnReference { get; set; }

		[Column("ct_lineno")]
		[Display(Name="LineNumber")]
		public virtual decimal? LineNumber { get; set; }

		[Column("ct_jcstdoc")]
		[Display(Name="JobNumber")]
		public virtual string JobNumber { get; set; }

		[Column("ct_jphase")]
		[Display(Name="Phase")]
		public virtual string Phase { get; set; }

		[Column("ct_jccode")]
		[Display(Name="CostCode")]
		public virtual string CostCode { get; set; }

		[Column("ct_jline")]
		[Display(Name="JobLineNumber")]
		public virtual string JobLineNumber { get; set; }

		[Column("ct_btchser")]
		[Display(Name="BatchSerialNos")]
		public virtual string BatchSerialNos { get; set; }

		[Column("ct_crref")]
		[Display(Name="RtvReference")]
		public virtual string RtvReference { get; set; }

		[Column("ct_crline")]
		[Display(Name="RtvLineNumber")]
		public virtual decimal? RtvLineNumber { get; set; }

		[Column("ct_pdf")]
		[Display(Name="PdfImageFile")]
		public virtual string PdfImageFile { get; set; }

		[Column("ct_woref")]
		[Display(Name="WorksOrderReference")]
		public virtual string WorksOrderReference { get; set; }

		[Column("ct_unique")]
		[Display(Name="UniqueTranId")]
		public virtual string UniqueTranId { get; set; }

		[Column("ct_lc")]
		[Display(Name="TotalLandedCost")]
		public virtual decimal? TotalLandedCost { get; set; }

		[Column("ct_poref")]
		[Display(Name="PurchaseOrderReference")]
		public virtual string PurchaseOrderReference { get; set; }

		[Column("ct_shipref")]
		[Display(Name="ShippingReference")]
		public virtual string ShippingReference { get; set; }

		public virtual StockWarehouse Warehouse { get; set; }

		public virtual StockItem StockItem { get; set; }

		public virtual StockPerWarehouse StockPerWarehouse { get; set; }

		public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }

		public virtual StockGRNLine StockGRNLine { get; set; }

		public virtual ICollection<StockTransactionExtra> StockTransactionExtras { get; set; }

		/// <summary>
		/// NotMapped makes EF ignore this property despite its Column attribute, so it is never
		/// loaded from or saved to the database. It keeps the decimal default of 0 unless code
		/// assigns it.
		/// </summary>
		[Column("_Calculation_joinfield_ctran_StockTransactionExtras_f60ea57a732346c1aed3c4b3d89b4fbc")]
		[NotMapped]
		[Display(Name="_Calculation_joinfield_ctran_StockTransactionExtras_f60ea57a732346c1aed3c4b3d89b4fbc")]
		public virtual decimal _Calculation_joinfield_ctran_StockTransactionExtras_f60ea57a732346c1aed3c4b3d89b4fbc { get; set; }

		#endregion

		#region Extra Source Code
		/// <summary>
		/// Read-only and not mapped; it returns the transaction's StockReference and is never
		/// stored as a separate column.
		/// </summary>
		[NotMapped]
		public string ConversionSource => this.StockReference;

		/// <summary>
		/// Pass-through to StockItemMinimal: reading returns the navigation and assigning replaces
		/// it. NotMapped stops EF from treating it as a second relationship.
		/// </summary>
		[NotMapped]
		public Models.StockItemMinimal ConversionTarget {
			get => this.StockItemMinimal;
			set => this.StockItemMinimal = value;
		}

		/// <summary>
		/// Source of the stock-profile settings used by Quantity, QuantityMoved and CostPrice. When
		/// it or its profile is null, those getters use their hard-coded fallbacks instead of the
		/// item's settings.
		/// </summary>
		public virtual Models.StockItemMinimal StockItemMinimal { get; set; }
		#endregion
	}


	/// <summary>
	/// One row of ctxtra. ParentId holds an integer matching a transaction's id, and
	/// StockTransaction navigates back to that transaction. RecordType sits beside generic code,
	/// value and flag slots.
	/// </summary>
	[Table("ctxtra")]
	[PrimaryKey("RecordId")]
	public class StockTransactionExtra 
	{

		#region Explicit MultipleFields

		#endregion
		

		#region Properties
		[Column("id")]
		[Display(Name="RecordId")]
		[Key]
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name="RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name="RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name="RecordStatus")]
		public virtual short RecordStatus { get; set; }

		[Column("ctx_ctrnid")]
		[Display(Name="ParentId")]
		public virtual int ParentId { get; set; }

		/// <summary>
		/// Nullable decimal, so a row may carry no type at all; the slot meanings below are not
		/// fixed by anything in this class.
		/// </summary>
		[Column("ctx_type")]
		[Display(Name="RecordType")]
		public virtual decimal? RecordType { get; set; }

		[Column("ctx_code01")]
		[Display(Name="LookupCode01")]
		public virtual string LookupCode01 { get; set; }

		[Column("ctx_val01")]
		[Display(Name="RecordValue01")]
		public virtual decimal? RecordValue01 { get; set; }

		[Column("ctx_val02")]
		[Display(Name="RecordValue02")]
		public virtual decimal? RecordValue02 { get; set; }

		[Column("ctx_val03")]
		[Display(Name="RecordValue03")]
		public virtual decimal? RecordValue03 { get; set; }

		[Column("ctx_log01")]
		[Display(Name="RecordFlag01")]
		public virtual bool? RecordFlag01 { get; set; }

		public virtual StockLandedCostType StockLandedCostType { get; set; }

		/// <summary>
		/// Ignored by EF because of NotMapped; the Column name has no effect and the value stays
		/// null unless set in code.
		/// </summary>
		[Column("_Calculation_joinfield_ctxtra_StockLandedCostType_27e56b23f31d40e4bdbf72c3fcf5b593")]
		[NotMapped]
		[Display(Name="_Calculation_joinfield_ctxtra_StockLandedCostType_27e56b23f31d40e4bdbf72c3fcf5b593")]
		public virtual string _Calculation_joinfield_ctxtra_StockLandedCostType_27e56b23f31d40e4bdbf72c3fcf5b593 { get; set; }

		/// <summary>
		/// Navigation back to the owning transaction, the counterpart of
		/// StockTransaction.StockTransactionExtras.
		/// </summary>
		public virtual StockTransaction StockTransaction { get; set; }

		#endregion

		#region Extra Source Code

		#endregion
	}


	/// <summary>
	/// Row of cview storing a named view with a system flag, a default flag and six level strings.
	/// It declares no navigation properties, so it is loaded and queried on its own.
	/// </summary>
	[Table("cview")]
	[PrimaryKey("RecordId")]
	public class StockView 
	{

		#region Explicit MultipleFields

		#endregion
		

		#region Properties
		[Column("id")]
		[Display(Name="RecordId")]
		[Key]
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name="RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name="RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name="RecordStatus")]
		public virtual short RecordStatus { get; set; }

		[Column("cv_code")]
		[Display(Name="ViewCode")]
		public virtual string ViewCode { get; set; }

		[Column("cv_name")]
		[Display(Name="ViewName")]
		public virtual string ViewName { get; set; }

		/// <summary>
		/// Nullable flag; a null value is kept distinct from false in the model.
		/// </summary>
		[Column("cv_sysview")]
		[Display(Name="SystemView")]
		public virtual bool? SystemView { get; set; }

		[Column("cv_lvl1")]
		[Display(Name="Level1View")]
		public virtual string Level1View { get; set; }

		[Column("cv_lvl2")]
		[Display(Name="Level2View")]
		public virtual string Level2View { get; set; }

		[Column("cv_lvl3")]
		[Display(Name="Level3View")]
		public virtual string Level3View { get; set; }

		[Column("cv_lvl4")]
		[Display(Name="Level4View")]
		public virtual string Level4View { get; set; }

		[Column("cv_lvl5")]
		[Display(Name="Level5View")]
		public virtual string Level5View { get; set; }

		[Column("cv_lvl6")]
		[Display(Name="Level6View")]
		public virtual string Level6View { get; set; }

		[Column("cv_default")]
		[Display(Name="DefaultView")]
		public virtual bool? DefaultView { get; set; }

		#endregion

		#region Extra Source Code

		#endregion
	}


	/// <summary>
	/// Row of cware. Unlike the other classes here, the primary key is the warehouse code string
	/// rather than the integer id, so key lookups and relationships resolve by code.
	/// </summary>
	[Table("cware")]
	[PrimaryKey("WarehouseReference")]
	public class StockWarehouse 
	{

		#region Explicit MultipleFields

		#endregion
		

		#region Properties
		/// <summary>
		/// Still mapped from the id column but carries no Key attribute, so EF treats it as an
		/// ordinary value rather than the identity.
		/// </summary>
		[Column("id")]
		[Display(Name="RecordId")]
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name="RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name="RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name="RecordStatus")]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// Key matching the PrimaryKey attribute on the class; a lookup such as Find with a code
		/// string resolves here, not against RecordId.
		/// </summary>
		[Column("cw_code")]
		[Display(Name="WarehouseReference")]
		[Key]
		public virtual string WarehouseReference { get; set; }

		[Column("cw_desc")]
		[Display(Name="Description")]
		public virtual string Description { get; set; }

		[Column("cw_addr1")]
		[Display(Name="AddressLine1")]
		public virtual string AddressLine1 { get; set; }

		[Column("cw_addr2")]
		[Display(Name="AddressLine2")]
		public virtual string AddressLine2 { get; set; }

		[Column("cw_addr3")]
		[Display(Name="AddressLine3")]
		public virtual string AddressLine3 { get; set; }

		[Column("cw_addr4")]
		[Display(Name="AddressLine4")]
		public virtual string AddressLine4 { get; set; }

		[Column("cw_post")]
		[Display(Name="PostCode")]
		public virtual string PostCode { get; set; }

		[Column("cw_ctact")]
		[Display(Name="Contact")]
		public virtual string Contact { get; set; }

		[Column("cw_phone")]
		[Display(Name="TelephoneNumber")]
		public virtual string TelephoneNumber { get; set; }

		[Column("cw_fax")]
		[Display(Name="FaxNumber")]
		public virtual string FaxNumber { get; set; }

		[Column("cw_edi")]
		[Display(Name="EdiModemNumber")]
		public virtual string EdiModemNumber { get; set; }

		/// <summary>
		/// The four movement-blocking flags are nullable, so null, false and true are three
		/// separate stored states in the model.
		/// </summary>
		[Column("cw_rec")]
		[Display(Name="RecBlockMovements")]
		public virtual bool? RecBlockMovements { get; set; }

		[Column("cw_iss")]
		[Display(Name="IssBlockMovements")]
		public virtual bool? IssBlockMovements { get; set; }

		[Column("cw_ret")]
		[Display(Name="RetBlockMovements")]
		public virtual bool? RetBlockMovements { get; set; }

		[Column("cw_tranf")]
		[Display(Name="TrfBlockMovements")]
		public virtual bool? TrfBlockMovements { get; set; }

		[Column("cw_notes")]
		[Display(Name="Memo")]
		public virtual string Memo { get; set; }

		/// <summary>
		/// Nullable flag read as stored; nothing in this class enforces any transfer rule from it.
		/// </summary>
		[Column("cw_resneg")]
		[Display(Name="RestrictNegtransfer")]
		public virtual bool? RestrictNegtransfer { get; set; }

		[Column("cw_quant")]
		[Display(Name="QuarantineIndicator")]
		public virtual bool? QuarantineIndicator { get; set; }

		[Column("cw_cntr")]
		[Display(Name="CostCentreCode")]
		public virtual string CostCentreCode { get; set; }

		/// <summary>
		/// Collections of the many entity types that refer to a warehouse. Each is only populated
		/// when a query includes it or loads it some other way, and otherwise stays as EF leaves
		/// it.
		/// </summary>
		public virtual ICollection<StockHistoricalStock> StockHistoricalStocks { get; set; }

		public virtual ICollection<StockRTVLine> StockRTVLines { get; set; }

		public virtual ICollection<StockBatchSplit> StockBatchSplits { get; set; }

		public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }

		/// <summary>
		/// Inverse side of StockTransaction.Warehouse, holding transactions whose ct_loc matches
		/// this warehouse's key.
		/// </summary>
		public virtual ICollection<StockTransaction> StockTransactions { get; set; }

		public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }

		public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }

		public virtual ICollection<SOPHeader> SOPHeaders { get; set; }

		public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

		public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

		public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

		public virtual ICollection<SalesAccount> SalesAccounts { get; set; }

		public virtual ICollection<StockGRNLine> StockGRNLines { get; set; }

		public virtual ICollection<StockPerWarehouse> StockPerWarehouses { get; set; }

		public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

		public virtual ICollection<BOMAssemblyComponent> BOMAssemblyComponents { get; set; }

		public virtual ICollection<BOMWorkOrder> BOMWorkOrders { get; set; }

		#endregion

		#region Extra Source Code

		#endregion
	}

	#endregion
} // End Namespace
