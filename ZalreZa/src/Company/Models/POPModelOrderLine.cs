using System;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;

namespace ZalreZa.OData.Company.Models;

/// <summary>
///Contractual and Machids Model Line
///Database Table Name [dmline]
///Software Name: Currently "Opera 3"
///Version      : Currently "Version 1.0"
/// </summary>
[Table("dmline")]
[PrimaryKey("RecordId")]
public class POPModelOrderLine : IUserStockItemMinimal
{
	/// <summary >
	///Description		: Opera Universal Reference
	///Maximum Length	: 4
	///Field Type		: (short) AutoIncrement
	///Indexed	: (short) Id
	/// </summary>
	[Column("id")][Display(Name ="RecordId")][Key]
	public virtual int RecordId {get; set;} 

	/// <summary >
	///Description		: Opera Universal Reference
	///Maximum Length	: 4
	///Field Type		: (short) BaseDate
	/// </summary>
	[Column("datecreated")][Display(Name ="RecordCreationDate")]
	public virtual DateTime RecordCreationDate {get; set;} 

	/// <summary >
	///Description		: Opera Universal Reference
	///Maximum Length	: 4
	///Field Type		: (short) BaseDate
	/// </summary>
	[Column("datemodified")][Display(Name ="RecordLastModifiedDate")]
	public virtual DateTime RecordLastModifiedDate {get; set;} 

	/// <summary >
	///Description		: Opera Universal Reference
	///Maximum Length	: 2
	///Field Type		: (short) Numeric
	/// </summary>
	[Column("state")][Display(Name ="RecordStatus")]
	public virtual short RecordStatus {get; set;} 

	/// <summary >
	///Description		: External Id associating non-stock contract lines to their originating Job Machids (Model) header (dmref: Machids: \"External Contract Reference\").
   //Stock Lines do NOT store their machids invoice Id in this field they store it to the do_mch field ID.
   //The purpose of this field is to store the MAAS invoice Id against any non-stock contractual lines across the ledger which may or may not be charged in machids.
   //This field is used as a EXTERNAL KEY(EK) on the dmhead_MUJT CP Header table
	///Maximum Length	: 10
	///Field Type		: (short) String
	/// </summary>
	[Column("do_dmref")][Display(Name ="ModelReference")]
	public virtual string? ModelReference {get; set;} 

	/// <summary >
	///Description		: External Machids Model Line Ledger Id (dmline: Machids: \"Line Id\") (External Key, EK)
	///Maximum Length	: 5
	///Field Type		: (short) Double
	/// </summary>
	[Column("do_dmline")][Display(Name ="ModelLine")]
	public virtual decimal? ModelLine {get; set;} 

	/// <summary >
	///Description		: Purchase Ledger account code.
	///Maximum Length	: 10
	///Field Type		: (short) String
	/// </summary>
	[Column("do_account")][Display(Name ="PurchaseAccountCode")]
	public virtual string? PurchaseAccountCode {get; set;} 

	/// <summary >
	///Description		: General Ledger account code.
	///Maximum Length	: 9
	///Field Type		: (short) String
	/// </summary>
	[Column("do_ledger")][Display(Name ="LedgerAccountCode")]
	public virtual string? LedgerAccountCode {get; set;} 

	/// <summary >
	///Description		: Supplier's reference.
	///Maximum Length	: 30
	///Field Type		: (short) String
	/// </summary>
	[Column("do_supref")][Display(Name ="SuppliersStockReference")]
	public virtual string? SuppliersStockReference {get; set;} 

	/// <summary >
	///Description		: Stock code.
	///Maximum Length	: 30
	///Field Type		: (short) String
	/// </summary>
	[Column("do_cnref")][Display(Name ="StockReference")]
	public virtual string? StockReference {get; set;} 

	/// <summary >
	///Description		: Free format description.
	///Maximum Length	: 2000
	///Field Type		: (short) String
	/// </summary>
	[Column("do_desc")][Display(Name ="Description")]
	public virtual string? Description {get; set;} 

	/// <summary >
	///Description		: Warehouse allocated.
	///Maximum Length	: 2
	///Field Type		: (short) Logical
	/// </summary>
	[Column("do_extend")][Display(Name ="ExtendedWarehouse")]
	public virtual string? ExtendedWarehouse {get; set;} 

	/// <summary >
	///Maximum Length	: 8
	///Field Type		: (short) String
	/// </summary>
	[Column("do_cwcode")][Display(Name ="IntendedWarehouseReference")]
	public virtual string? IntendedWarehouseReference {get; set;} 

	/// <summary >
	///Description		: Required job reference.
	///Maximum Length	: 10
	///Field Type		: (short) String
	/// </summary>
	[Column("do_jcstdoc")][Display(Name ="JobNumber")]
	public virtual string? JobNumber {get; set;} 

	/// <summary >
	///Description		: Required job phase reference.
	///Maximum Length	: 30
	///Field Type		: (short) String
	/// </summary>
	[Column("do_jphase")][Display(Name ="Phase")]
	public virtual string? Phase {get; set;} 

	/// <summary >
	///Description		: Required job cost code
	///Maximum Length	: 30
	///Field Type		: (short) String
	/// </summary>
	[Column("do_jccode")][Display(Name ="CostCode")]
	public virtual string? CostCode {get; set;} 

	/// <summary >
	///Description		: Job line as per Job Costing record.
	///Maximum Length	: 4
	///Field Type		: (short) Numeric
	/// </summary>
	[Column("do_jline")][Display(Name ="JobLineNumber")]
	public virtual string? JobLineNumber {get; set;} 

	/// <summary >
	///Description		: Physical quantity required.
	///Maximum Length	: 12
	///Field Type		: (short) Double
	/// </summary>
	[Column("do_reqqty")][Display(Name ="QuantityRequired")][Precision(12, 0)]
	public virtual decimal QuantityRequired_INNER {get; set;} 
	/// <summary>
	/// Raw quantities are stored in QuantityRequired_INNER and this read-only text is derived from
	/// them. Because the property is projectable, the expression is rewritten into the query, so it
	/// must stay translatable and may not call code that cannot be projected. The null-conditional
	/// chain is rewritten as well, so a missing stock item or profile gives the fallbacks "D", a
	/// factor of 1 and 2 decimal places rather than an error.
	/// </summary>
	[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual string QuantityRequired => OperaServiceHelper.PgfnFormatQty(this.QuantityRequired_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

	/// <summary >
	///Description		: Required quality in units.
	///Maximum Length	: 4
	///Field Type		: (short) Integer
	/// </summary>
	[Column("do_reqqua")][Display(Name ="QualityRequired")]
	public virtual string? QualityRequired {get; set;} 

	/// <summary >
	///Description		: Date parts required.
	///Maximum Length	: 4
	///Field Type		: (short) BaseDate
	/// </summary>
	[Column("do_reqdat")][Display(Name ="DateRequired")]
	public virtual DateTime? DateRequired {get; set;} 

	/// <summary >
	///Description		: Quote received for parts
	///Maximum Length	: 2
	///Field Type		: (short) Logical
	/// </summary>
	[Column("do_quoted")][Display(Name ="QuoteObtained")]
	public virtual bool? QuoteObtained {get; set;} 

	/// <summary >
	///Description		: Date quote received for parts
	///Maximum Length	: 4
	///Field Type		: (short) Date
	/// </summary>
	[Column("do_quodat")][Display(Name ="DateQuoteObtained")]
	public virtual DateTime? DateQuoteObtained {get; set;} 

	/// <summary >
	///Description		: Calculated price.
	///Maximum Length	: 11
	///Field Type		: (short) Double
	/// </summary>
	[Column("do_price")][Display(Name ="Price")]
	public virtual decimal? Price {get; set;} 

	/// <summary >
	///Description		: Line value.
	///Maximum Length	: 11
	///Field Type		: (short) Double
	/// </summary>
	[Column("do_value")][Display(Name ="Value")][Precision(12, 0)]
	public virtual decimal Value_INNER {get; set;} 
	/// <summary>
	/// The stored line value is held in Value_INNER and formatted here with the line's own
	/// DecimalPlaces. When DecimalPlaces is null the value is formatted with 0 places, not with the
	/// final argument of 2. Keep the same arguments as DiscountedValue so that the two values stay
	/// comparable on one line.
	/// </summary>
	[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual decimal Value => OperaServiceHelper.PgfnFormatVal(this.Value_INNER, "y", this.DecimalPlaces ?? 0, 2);

	/// <summary >
	///Description		: Customer's applicable line discount %.
	///Maximum Length	: 5
	///Field Type		: (short) Double
	/// </summary>
	[Column("do_discp")][Display(Name ="DiscountPercentage")]
	public virtual decimal? DiscountPercentage {get; set;} 

	/// <summary >
	///Description		: Line value after line discount.
	///Maximum Length	: 11
	///Field Type		: (short) Double
	/// </summary>
	[Column("do_discv")][Display(Name ="DiscountedValue")][Precision(12, 0)]
	public virtual decimal DiscountedValue_INNER {get; set;} 
	/// <summary>
	/// Formatted with the same mode, decimal places and fallback of 0 as Value, so both amounts on
	/// one line use the same rounding.
	/// </summary>
	[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual decimal DiscountedValue => OperaServiceHelper.PgfnFormatVal(this.DiscountedValue_INNER, "y", this.DecimalPlaces ?? 0, 2);

	/// <summary >
	///Description		: Is this Order subject to discount?
	///Maximum Length	: 1
	///Field Type		: (short) Logical
	/// </summary>
	[Column("do_orddso")][Display(Name ="ApplyOverallDiscount")]
	public virtual bool? ApplyOverallDiscount {get; set;} 

	/// <summary >
	///Description		: Currency code.
	///Maximum Length	: 3
	///Field Type		: (short) CharacterFixed
	/// </summary>
	[Column("do_currcy")][Display(Name ="CurrencyCode")]
	public virtual string? CurrencyCode {get; set;} 

	/// <summary >
	///Description		: Invoice decimal places.
	///Maximum Length	: 1
	///Field Type		: (short) Numeric
	/// </summary>
	[Column("do_dplace")][Display(Name ="DecimalPlaces")]
	public virtual decimal? DecimalPlaces {get; set;} 

	/// <summary >
	///Description		: Creation date.
	///Maximum Length	: 4
	///Field Type		: (short) Date
	/// </summary>
	[Column("sq_crdate")][Display(Name ="DateCreated")]
	public virtual DateTime? DateCreated {get; set;} 

	/// <summary >
	///Description		: Creation time.
	///Maximum Length	: 4
	///Field Type		: (short) DateTime
	/// </summary>
	[Column("sq_crtime")][Display(Name ="TimeCreated")]
	public virtual string? TimeCreated {get; set;} 

	/// <summary >
	///Description		: Created by user.
	///Maximum Length	: 10
	///Field Type		: (short) String
	/// </summary>
	[Column("sq_cruser")][Display(Name ="UserCreated")]
	public virtual string? UserCreated {get; set;} 

	/// <summary >
	///Description		: Amendment date.
	///Maximum Length	: 4
	///Field Type		: (short) Date
	/// </summary>
	[Column("sq_amdate")][Display(Name ="DateLastAmendment")]
	public virtual DateTime? DateLastAmendment {get; set;} 

	/// <summary >
	///Description		: Amendment time.
	///Maximum Length	: 4
	///Field Type		: (short) DateTime
	/// </summary>
	[Column("sq_amtime")][Display(Name ="TimeLastAmendment")]
	public virtual string? TimeLastAmendment {get; set;} 

	/// <summary >
	///Description		: Last amended by user.
	///Maximum Length	: 10
	///Field Type		: (short) String
	/// </summary>
	[Column("sq_amuser")][Display(Name ="UserLastAmended")]
	public virtual string? UserLastAmended {get; set;} 

	/// <summary >
	///Description		: Order comment.
	///Maximum Length	: 1000
	///Field Type		: (short) Memo
	/// </summary>
	[Column("sq_memo")][Display(Name ="Comments")]
	public virtual string? Comments {get; set;} 

	/// <summary >
	///Maximum Length	: 30
	///Field Type		: (short) String
	/// </summary>
	[Column("do_suppcde")][Display(Name ="SupplyCode")]
	public virtual string? SupplyCode {get; set;} 

	/// <summary >
	///Maximum Length	: 30
	///Field Type		: (short) String
	/// </summary>
	[Column("do_delref")][Display(Name ="DeliveryReference")]
	public virtual string? DeliveryReference {get; set;} 

	/// <summary >
	///Maximum Length	: 1000
	///Field Type		: (short) Memo
	/// </summary>
	[Column("do_comment")][Display(Name ="CommentForReceipt")]
	public virtual string? CommentForReceipt {get; set;} 

	/// <summary >
	///Maximum Length	: 8
	///Field Type		: (short) Double
	/// </summary>
	[Column("do_fundec")][Display(Name ="ForeignUnitDecimal")]
	public virtual decimal? ForeignUnitDecimal {get; set;} 

	/// <summary >
	///Maximum Length	: 4
	///Field Type		: (short) Integer
	/// </summary>
	[Column("do_jlineid")][Display(Name ="JobLineId")]
	public virtual int? JobLineId {get; set;} 

	/// <summary >
	///Maximum Length	: 10
	///Field Type		: (short) String
	/// </summary>
	[Column("do_project")][Display(Name ="NominalProjectCode")]
	public virtual string? NominalProjectCode {get; set;} 

	/// <summary >
	///Maximum Length	: 10
	///Field Type		: (short) String
	/// </summary>
	[Column("do_job")][Display(Name ="NominalDepartmentCode")]
	public virtual string? NominalDepartmentCode {get; set;} 

	/// <summary >
	///Maximum Length	: 10
	///Field Type		: (short) String
	/// </summary>
	[Column("do_cntr")][Display(Name ="CostCentreCode")]
	public virtual string? CostCentreCode {get; set;}
	/// <summary>
	/// Navigation properties for related records. They are virtual, so lazy-loading proxies can
	/// override them, and each may be null when no related row exists.
	/// </summary>
	public virtual PurchaseAccount? PurchaseAccount {get; set;}
	public virtual StockItem? StockItem {get; set;}
	public virtual SystemExchangeRate? Currency {get; set;}
	public virtual StockWarehouse? IntendedWarehouse {get; set;}
	/// <summary>
	/// The model header that this line belongs to.
	/// </summary>
	public virtual POPModelOrderHeader? Model {get; set;}
	public virtual CostingJobDetail? CostingJobDetail {get; set;}
	/// <summary>
	/// Stock levels for the item at a warehouse.
	/// </summary>
	public virtual StockPerWarehouse? StockPerWarehouse {get; set;}
	/// <summary>
	/// Not mapped to a column; it exposes StockReference as the key used to look up the matching
	/// minimal stock item.
	/// </summary>
	[NotMapped]
	public string ConversionSource => this.StockReference;
	/// <summary>
	/// Not mapped to a column; it reads and writes the same object as StockItemMinimal. Setting it
	/// replaces the navigation that the projected QuantityRequired reads from.
	/// </summary>
	[NotMapped]
	public StockItemMinimal ConversionTarget
	{
		get
		{
			return this.StockItemMinimal;
		}
		set
		{
			this.StockItemMinimal = value;
		}
	}
	public virtual StockItemMinimal StockItemMinimal {get; set;}
}
