/*
 * Maps each row of the doline table to an EF Core purchase order line entity keyed on RecordId.
 * Quantity and money columns are stored in *_INNER properties and read through projectable
 * properties that pass the raw value to OperaServiceHelper formatters. The quantity properties
 * take their format settings from the linked StockItemMinimal's stock profile, and the money
 * properties take theirs from this line's DecimalPlaces. Navigation properties link the line to
 * its documents, accounts, stock and warehouse records. The IUserStockItemMinimal members expose
 * StockReference as the conversion source and StockItemMinimal as its target.
 */
using ZalreZa.OData.Company.Context;
using ZalreZa.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// Table and PrimaryKey tie the entity to doline with RecordId as its only key; the Key
	/// attribute on RecordId states the same key, so both must be changed together.
	/// </summary>
	[Table("doline")]
	[PrimaryKey(nameof(RecordId))]
	public class POPOrderLine : IUserStockItemMinimal
	{
		[Column("id")]
		[Display(Name = "RecordId")]
		[Key]
		public virtual int RecordId { get; set; }
		/// <summary>
		/// RecordCreationDate, RecordLastModifiedDate and RecordStatus are non-nullable value
		/// types, so a row with null in these columns cannot be materialised into this entity.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }
		/// <summary>
		/// The line can point at three documents, each by a reference string plus a line number
		/// held as a nullable decimal: the requisition here, then the uncommitted document, then
		/// the committed purchase order; any pair may be null.
		/// </summary>
		[Column("do_dhref")]
		[Display(Name = "RequisitionDocumentReference")]
		public virtual string? RequisitionDocumentReference { get; set; }
		[Column("do_dlline")]
		[Display(Name = "RequisitionLineNumber")]
		public virtual decimal? RequisitionLineNumber { get; set; }
		[Column("do_duref")]
		[Display(Name = "UncommittedDocumentReference")]
		public virtual string? UncommittedDocumentReference { get; set; }
		[Column("do_duline")]
		[Display(Name = "DocumentLine")]
		public virtual decimal? DocumentLine { get; set; }
		[Column("do_dcref")]
		[Display(Name = "CommittedPurchaseOrderReference")]
		public virtual string? CommittedPurchaseOrderReference { get; set; }
		[Column("do_dcline")]
		[Display(Name = "PurchaseOrderLineNumber")]
		public virtual decimal? PurchaseOrderLineNumber { get; set; }
		[Column("do_account")]
		[Display(Name = "PurchaseAccountCode")]
		public virtual string? PurchaseAccountCode { get; set; }
		[Column("do_ledger")]
		[Display(Name = "LedgerAccountCode")]
		public virtual string? LedgerAccountCode { get; set; }
		[Column("do_supref")]
		[Display(Name = "SuppliersStockReference")]
		public virtual string? SuppliersStockReference { get; set; }
		/// <summary>
		/// StockReference is also returned as ConversionSource, so changing it changes the key the
		/// stock-item conversion reads.
		/// </summary>
		[Column("do_cnref")]
		[Display(Name = "StockReference")]
		public virtual string? StockReference { get; set; }
		[Column("do_desc")]
		[Display(Name = "Description")]
		public virtual string? Description { get; set; }
		[Column("do_extend")]
		[Display(Name = "ExtendedDescription")]
		public virtual string? ExtendedDescription { get; set; }
		[Column("do_cwcode")]
		[Display(Name = "IntendedWarehouseReference")]
		public virtual string? IntendedWarehouseReference { get; set; }
		[Column("do_jcstdoc")]
		[Display(Name = "JobNumber")]
		public virtual string? JobNumber { get; set; }
		[Column("do_jphase")]
		[Display(Name = "Phase")]
		public virtual string? Phase { get; set; }
		[Column("do_jccode")]
		[Display(Name = "CostCode")]
		public virtual string? CostCode { get; set; }
		[Column("do_jline")]
		[Display(Name = "JobLineNumber")]
		public virtual string? JobLineNumber { get; set; }
		/// <summary>
		/// Raw stored quantity; Precision(12, 0) configures the column with scale zero, and
		/// QuantityRequired below is the formatted value callers see.
		/// </summary>
		[Column("do_reqqty")]
		[Display(Name = "QuantityRequired")]
		[Precision(12, 0)]
		public virtual decimal QuantityRequired_INNER { get; set; }
		/// <summary>
		/// Projectable lets EF Core Projectables inline this expression into queries, and the
		/// Rewrite option turns the ?. chains into explicit null checks so they can be translated.
		/// When StockItemMinimal or its StockProfileMinimal is null, the formatter gets "D", factor
		/// 1 and 2 decimal places; for example, a line with no stock item and
		/// QuantityRequired_INNER 5 calls PgfnFormatQty(5, "D", 1, 2). The result is a string,
		/// unlike the money properties.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual string QuantityRequired => OperaServiceHelper.PgfnFormatQty(
				QuantityRequired_INNER,
				this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
				this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
				this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
		/// <summary>
		/// Formatted exactly like QuantityRequired; the fallback arguments must stay in step across
		/// all three quantity properties.
		/// </summary>
		[Column("do_recqty")]
		[Display(Name = "QuantityReceived")]
		[Precision(12, 0)]
		public virtual decimal QuantityReceived_INNER { get; set; }
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual string QuantityReceived => OperaServiceHelper.PgfnFormatQty(
				QuantityReceived_INNER,
				this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
				this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
				this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
		[Column("do_invqty")]
		[Display(Name = "QuantityInvoiced")]
		[Precision(12, 0)]
		public virtual decimal QuantityInvoiced_INNER { get; set; }
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual string QuantityInvoiced => OperaServiceHelper.PgfnFormatQty(
				QuantityInvoiced_INNER,
				this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
				this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
				this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
		[Column("do_reqqua")]
		[Display(Name = "QualityRequired")]
		public virtual string? QualityRequired { get; set; }
		[Column("do_recqua")]
		[Display(Name = "QualityReceived")]
		public virtual string? QualityReceived { get; set; }
		[Column("do_reqdat")]
		[Display(Name = "DateRequired")]
		public virtual DateTime? DateRequired { get; set; }
		[Column("do_recdat")]
		[Display(Name = "DateReceived")]
		public virtual DateTime? DateReceived { get; set; }
		[Column("do_quoted")]
		[Display(Name = "QuoteObtained")]
		public virtual bool? QuoteObtained { get; set; }
		[Column("do_quodat")]
		[Display(Name = "DateQuoteObtained")]
		public virtual DateTime? DateQuoteObtained { get; set; }
		[Column("do_price")]
		[Display(Name = "Price")]
		[Precision(12, 0)]
		public virtual decimal Price_INNER { get; set; }
		/// <summary>
		/// Money values are formatted with the fixed "y" flag, this line's DecimalPlaces and a
		/// constant 2, and stay decimal rather than string. A null DecimalPlaces is passed as 0, so
		/// Price_INNER 1250 with no DecimalPlaces becomes PgfnFormatVal(1250, "y", 0, 2). Value and
		/// DiscountedValue use the same arguments.
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual decimal Price => OperaServiceHelper.PgfnFormatVal(
				Price_INNER,
				"y",
				DecimalPlaces ?? 0,
				2);
		[Column("do_value")]
		[Display(Name = "Value")]
		[Precision(12, 0)]
		public virtual decimal Value_INNER { get; set; }
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual decimal Value => OperaServiceHelper.PgfnFormatVal(
				Value_INNER,
				"y",
				DecimalPlaces ?? 0,
				2);
		/// <summary>
		/// DiscountPercentage has no formatted counterpart and is read as stored.
		/// </summary>
		[Column("do_discp")]
		[Display(Name = "DiscountPercentage")]
		public virtual decimal? DiscountPercentage { get; set; }
		[Column("do_discv")]
		[Display(Name = "DiscountedValue")]
		[Precision(12, 0)]
		public virtual decimal DiscountedValue_INNER { get; set; }
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual decimal DiscountedValue => OperaServiceHelper.PgfnFormatVal(
				DiscountedValue_INNER,
				"y",
				DecimalPlaces ?? 0,
				2);
		[Column("do_commit")]
		[Display(Name = "Committed")]
		public virtual bool? Committed { get; set; }
		[Column("do_orddso")]
		[Display(Name = "ApplyOverallDiscount")]
		public virtual bool? ApplyOverallDiscount { get; set; }
		[Column("do_cmpltd")]
		[Display(Name = "OrderCompleted")]
		public virtual bool? OrderCompleted { get; set; }
		[Column("do_cmplti")]
		[Display(Name = "InvoiceCompleted")]
		public virtual bool? InvoiceCompleted { get; set; }
		[Column("do_currcy")]
		[Display(Name = "CurrencyCode")]
		public virtual string? CurrencyCode { get; set; }
		/// <summary>
		/// DecimalPlaces drives the formatting of Price, Value and DiscountedValue; it is nullable
		/// and passed as 0 when missing.
		/// </summary>
		[Column("do_dplace")]
		[Display(Name = "DecimalPlaces")]
		public virtual decimal? DecimalPlaces { get; set; }
		[Column("do_cmprefd")]
		[Display(Name = "DeliveryReferenceSet")]
		public virtual string? DeliveryReferenceSet { get; set; }
		[Column("do_cmprefi")]
		[Display(Name = "InvoiceReferenceSet")]
		public virtual string? InvoiceReferenceSet { get; set; }
		/// <summary>
		/// Creation and amendment are each split into a date column, a separate time string and a
		/// user; only DateCreated is non-nullable.
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "DateCreated")]
		public virtual DateTime DateCreated { get; set; }
		[Column("sq_crtime")]
		[Display(Name = "TimeCreated")]
		public virtual string? TimeCreated { get; set; }
		[Column("sq_cruser")]
		[Display(Name = "UserCreated")]
		public virtual string? UserCreated { get; set; }
		[Column("sq_amdate")]
		[Display(Name = "DateLastAmendment")]
		public virtual DateTime? DateLastAmendment { get; set; }
		[Column("sq_amtime")]
		[Display(Name = "TimeLastAmendment")]
		public virtual string? TimeLastAmendment { get; set; }
		[Column("sq_amuser")]
		[Display(Name = "UserLastAmended")]
		public virtual string? UserLastAmended { get; set; }
		[Column("sq_memo")]
		[Display(Name = "Comments")]
		public virtual string? Comments { get; set; }
		[Column("do_suppcde")]
		[Display(Name = "SupplyCode")]
		public virtual string? SupplyCode { get; set; }
		[Column("do_delref")]
		[Display(Name = "DeliveryReference")]
		public virtual string? DeliveryReference { get; set; }
		[Column("do_comment")]
		[Display(Name = "CommentForReceipt")]
		public virtual string? CommentForReceipt { get; set; }
		[Column("do_sorder")]
		[Display(Name = "SalesOrderNumber")]
		public virtual string? SalesOrderNumber { get; set; }
		[Column("do_socust")]
		[Display(Name = "SOrderCustomer")]
		public virtual string? SOrderCustomer { get; set; }
		[Column("do_sodoc")]
		[Display(Name = "SOrderDocumentReference")]
		public virtual string? SOrderDocumentReference { get; set; }
		[Column("do_sorecno")]
		[Display(Name = "SOrderRecordNumber")]
		public virtual decimal? SOrderRecordNumber { get; set; }
		[Column("do_fundec")]
		[Display(Name = "ForeignUnitDecimal")]
		public virtual decimal? ForeignUnitDecimal { get; set; }
		[Column("do_cntr")]
		[Display(Name = "CostCentreCode")]
		public virtual string? CostCentreCode { get; set; }
		[Column("do_jlineid")]
		[Display(Name = "JobLineId")]
		public virtual int? JobLineId { get; set; }
		[Column("do_project")]
		[Display(Name = "NominalProjectCode")]
		public virtual string? NominalProjectCode { get; set; }
		[Column("do_job")]
		[Display(Name = "NominalDepartmentCode")]
		public virtual string? NominalDepartmentCode { get; set; }
		[Column("do_origdoc")]
		[Display(Name = "OriginalDocument")]
		public virtual string? OriginalDocument { get; set; }
		[Column("do_origsup")]
		[Display(Name = "OriginalSupplier")]
		public virtual string? OriginalSupplier { get; set; }
		[Column("do_origdte")]
		[Display(Name = "OriginalDocumentDate")]
		public virtual DateTime? OriginalDocumentDate { get; set; }
		[Column("do_origlne")]
		[Display(Name = "OriginalDocumentLine")]
		public virtual decimal? OriginalDocumentLine { get; set; }

		/// <summary>
		/// All navigations are nullable and are null when the related row is absent or not loaded,
		/// so code reading them must allow for null.
		/// </summary>
		public virtual SystemExchangeRate? Currency { get; set; }
		public virtual POPRequisitionHeader? RequisitionDocument { get; set; }
		public virtual CostingJobDetail? CostingJobDetail { get; set; }
		/// <summary>
		/// One-to-many collections: matched GRN lines here and PIR match rows further down.
		/// </summary>
		public virtual ICollection<StockGRNLinesMatched>? StockGRNLinesMatchedPOrds { get; set; }
		public virtual PurchasePirLinesDetail? PurchasePirLinesDetail { get; set; }
		public virtual PurchaseAccount? PurchaseAccount { get; set; }
		public virtual StockItem? StockItem { get; set; }
		public virtual StockPerWarehouse? StockPerWarehouse { get; set; }
		public virtual StockWarehouse? StockWarehouse { get; set; }
		public virtual POPPurchaseOrder? POPPurchaseOrder { get; set; }
		/// <summary>
		/// POPRequisitionDocument and POPUncommittedDocument share a target type, as do
		/// PurchaseAccount and PurchaseAccountOriginalSupplier, so EF Core cannot pair them by type
		/// alone and each needs its own relationship mapping.
		/// </summary>
		public virtual POPUncommittedDocument? POPRequisitionDocument { get; set; }
		public virtual POPUncommittedDocument? POPUncommittedDocument { get; set; }
		public virtual PurchaseAccount? PurchaseAccountOriginalSupplier { get; set; }
		public virtual ICollection<PurchasePirMatchTable>? PurchasePirMatchTables { get; set; }
		/// <summary>
		/// NotMapped keeps these interface members out of the table; ConversionSource is read-only
		/// and mirrors StockReference.
		/// </summary>
		[NotMapped]
		public string? ConversionSource => this.StockReference;

		/// <summary>
		/// Getting or setting ConversionTarget reads or writes StockItemMinimal directly, so
		/// assigning it also changes where the formatted quantities take their stock profile from.
		/// </summary>
		[NotMapped]
		public StockItemMinimal? ConversionTarget
		{
			get => this.StockItemMinimal;
			set { this.StockItemMinimal = value; }
		}
		/// <summary>
		/// Mapped navigation behind ConversionTarget; it supplies ForeignDecimalOrFactor, Factor
		/// and QDecimalPlaces to the three quantity properties.
		/// </summary>
		public virtual StockItemMinimal? StockItemMinimal { get; set; }
	}
}
