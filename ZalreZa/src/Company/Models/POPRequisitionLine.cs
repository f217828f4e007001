/*
 * Maps one drline row to an EF Core entity keyed on its integer id. The raw quantity and price sit
 * in the *_INNER columns. QuantityRequired and Price are projectable getters that format those raw
 * values using the stock profile reached through StockItemMinimal, so they can be used inside
 * queries as well as on loaded entities. The class exposes StockReference and StockItemMinimal
 * through the conversion members of IUserStockItemMinimal.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using System;
using ZalreZa.OData.Company.Context;

namespace ZalreZa.OData.Company.Models;

[Table("drline")]
[PrimaryKey(nameof(RecordId))]
public class POPRequisitionLine : IUserStockItemMinimal
{
	

	[Column("id")]
	[Display(Name = "RecordId")]
	[Key]
	public virtual int RecordId { get; set; }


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
	/// This shares the name and type of POPRequisitionHeader's key, but this class declares no
	/// navigation that uses it.
	/// </summary>
	[Column("dl_dhref")]
	[Display(Name = "DocumentReference")]
	public virtual string DocumentReference { get; set; }


	[Column("dl_lineno")]
	[Display(Name = "LineNumber")]
	public virtual decimal? LineNumber { get; set; }


	[Column("dl_onorder")]
	[Display(Name = "OnOrder")]
	public virtual decimal? OnOrder { get; set; }


	[Column("_Calculation_enumdisplay_drline_OnOrderDisplayText")]
	[Display(Name = "OnOrderDisplayText")]
	public virtual string OnOrderDisplayText { get; set; }


	[Column("dl_account")]
	[Display(Name = "PurchaseAccountCode")]
	public virtual string PurchaseAccountCode { get; set; }


	[Column("dl_supname")]
	[Display(Name = "SupplierName")]
	public virtual string SupplierName { get; set; }


	[Column("dl_supref")]
	[Display(Name = "SuppliersStockReference")]
	public virtual string SuppliersStockReference { get; set; }


	[Column("dl_cnref")]
	[Display(Name = "StockReference")]
	public virtual string StockReference { get; set; }


	[Column("dl_desc")]
	[Display(Name = "Description")]
	public virtual string Description { get; set; }


	[Column("dl_extend")]
	[Display(Name = "ExtendedDescription")]
	public virtual string ExtendedDescription { get; set; }


	/// <summary>
	/// Precision(12, 0) gives the column a scale of zero, so only whole numbers round-trip through
	/// it.
	/// </summary>
	[Column("dl_reqqty")]
	[Display(Name = "QuantityRequired")]
	[Precision(12, 0)]
	public virtual decimal QuantityRequired_INNER { get; set; }

    /// <summary>
    /// Projectables expands this getter inside LINQ queries. Rewrite turns each ?. into explicit
    /// null checks, because expression trees cannot hold the null-conditional operator.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual string QuantityRequired
	{
		// If StockItemMinimal or its profile is null, the call becomes
		// PgfnFormatQty(QuantityRequired_INNER, "D", 1, 2). On a loaded entity this also happens
		// when the navigation was not included.
		get => OperaServiceHelper.PgfnFormatQty(QuantityRequired_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
	}


	[Column("dl_price")]
	[Display(Name = "Price")]
	[Precision(12, 0)]
	public virtual decimal Price_INNER { get; set; }

    /// <summary>
    /// Unlike QuantityRequired, this returns a decimal. It has no setter, so writes go to
    /// Price_INNER.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual decimal Price
	{
		// The fallbacks differ from the quantity's: with no profile the call is
		// PgfnFormatVal(Price_INNER, "", 1, 2), and the last argument is 2 in every case.
		get => OperaServiceHelper.PgfnFormatVal(Price_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1, 2);
	}


	[Column("dl_value")]
	[Display(Name = "Value")]
	public virtual decimal? Value { get; set; }


	[Column("dl_discp")]
	[Display(Name = "DiscountPercentage")]
	public virtual decimal? DiscountPercentage { get; set; }


	[Column("dl_discv")]
	[Display(Name = "DiscountedValue")]
	public virtual decimal? DiscountedValue { get; set; }


	[Column("dl_minqty")]
	[Display(Name = "MinimumRequired")]
	public virtual decimal? MinimumRequired { get; set; }


	[Column("dl_reqqua")]
	[Display(Name = "QualityRequired")]
	public virtual string QualityRequired { get; set; }


	[Column("dl_reqdate")]
	[Display(Name = "DateRequired")]
	public virtual DateTime? DateRequired { get; set; }


	[Column("dl_quoted")]
	[Display(Name = "QuoteObtained")]
	public virtual bool? QuoteObtained { get; set; }


	[Column("dl_quodate")]
	[Display(Name = "DateQuoteObtained")]
	public virtual DateTime? DateQuoteObtained { get; set; }


	[Column("dl_jcstdoc")]
	[Display(Name = "JobNumber")]
	public virtual string JobNumber { get; set; }


	[Column("dl_jphase")]
	[Display(Name = "Phase")]
	public virtual string Phase { get; set; }


	[Column("dl_jccode")]
	[Display(Name = "CostCode")]
	public virtual string CostCode { get; set; }


	[Column("dl_jline")]
	[Display(Name = "JobLineNumber")]
	public virtual string JobLineNumber { get; set; }


	[Column("sq_crdate")]
	[Display(Name = "DateCreated")]
	public virtual DateTime? DateCreated { get; set; }


	[Column("sq_crtime")]
	[Display(Name = "TimeCreated")]
	public virtual string TimeCreated { get; set; }


	[Column("sq_cruser")]
	[Display(Name = "UserCreated")]
	public virtual string UserCreated { get; set; }


	[Column("sq_amdate")]
	[Display(Name = "DateLastAmendment")]
	public virtual DateTime? DateLastAmendment { get; set; }


	[Column("sq_amtime")]
	[Display(Name = "TimeLastAmendment")]
	public virtual string TimeLastAmendment { get; set; }


	[Column("sq_amuser")]
	[Display(Name = "UserLastAmended")]
	public virtual string UserLastAmended { get; set; }


	[Column("sq_memo")]
	[Display(Name = "Comments")]
	public virtual string Comments { get; set; }


	[Column("dl_suppcde")]
	[Display(Name = "SupplyCode")]
	public virtual string SupplyCode { get; set; }

	/// <summary>
	/// These navigations have no foreign key attributes and stay null unless they are included or
	/// loaded.
	/// </summary>
	public virtual PurchaseAccount PurchaseAccount { get; set; }
	public virtual StockItem StockItem { get; set; }

	/// <summary>
	/// NotMapped keeps both conversion members out of the table mapping, and this one always equals
	/// StockReference.
	/// </summary>
	[NotMapped]
	public string ConversionSource => StockReference;

	/// <summary>
	/// Reads and writes pass straight through, so assigning ConversionTarget sets the same
	/// navigation that the projectable getters read their profile from.
	/// </summary>
	[NotMapped]
	public StockItemMinimal ConversionTarget
	{
		get => StockItemMinimal;
		set => StockItemMinimal = value;
	}

    public virtual StockItemMinimal StockItemMinimal { get; set; }
}
