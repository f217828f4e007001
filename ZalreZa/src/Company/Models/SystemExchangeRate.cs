/*
 * Maps table zwchg keyed by currency code. Each row holds a description, a decimal-places count
 * and exchange rates for the sales, purchase and nominal ledgers, each with its own nominal
 * account code, plus a second set of Emu rates. Many collections of other entities hang off this
 * type. ToSystemExchangeRateMinimal turns a row into SystemExchangeRateMinimal, a two-column
 * mapping of the same table, filling in a default when the decimal places are null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;


/// <summary>
/// The key is the xc_curr column through CurrencyCode, not id. The same table is also mapped by
/// SystemExchangeRateMinimal.
/// </summary>
[Table("zxchg")]
[PrimaryKey(nameof(CurrencyCode))]
public class SystemExchangeRate
{
	/// <summary>
	/// An ordinary int column here, with no key attribute. EF Core identifies rows by CurrencyCode,
	/// so lookups by key use the currency code.
	/// </summary>
	[Column("id")]
	[Display(Name="RecordId")]
	public virtual int RecordId
	{
		get;
		set;
	}

	[Column("datecreated")]
	[Display(Name="RecordCreationDate")]
	public virtual DateTime RecordCreationDate
	{
		get;
		set;
	}

	[Column("datemodified")]
	[Display(Name="RecordLastModifiedDate")]
	public virtual DateTime RecordLastModifiedDate
	{
		get;
		set;
	}

	[Column("state")]
	[Display(Name="RecordStatus")]
	public virtual short RecordStatus
	{
		get;
		set;
	}

	/// <summary>
	/// Serves as the key for Find and change tracking, so one context cannot track two instances
	/// with the same code at the same time.
	/// </summary>
	[Column("xc_curr")]
	[Display(Name="CurrencyCode")]
	[Key]
	public virtual string? CurrencyCode
	{
		get;
		set;
	}

	[Column("xc_desc")]
	[Display(Name="Description")]
	public virtual string? Description
	{
		get;
		set;
	}

	/// <summary>
	/// Declared decimal? rather than as an integer type. When it is null,
	/// ToSystemExchangeRateMinimal substitutes 2.
	/// </summary>
	[Column("xc_dec")]
	[Display(Name="DecPlaces")]
	public virtual decimal? DecPlaces
	{
		get;
		set;
	}

	[Column("xc_srate")]
	[Display(Name="SalesLedgerExchangeRate")]
	public virtual decimal? SalesLedgerExchangeRate
	{
		get;
		set;
	}

	[Column("xc_prate")]
	[Display(Name="PurchaseLedgerExchangeRate")]
	public virtual decimal? PurchaseLedgerExchangeRate
	{
		get;
		set;
	}

	[Column("xc_snom")]
	[Display(Name="SalesLedgerNominalAccountCode")]
	public virtual string? SalesLedgerNominalAccountCode
	{
		get;
		set;
	}

	[Column("xc_pnom")]
	[Display(Name="PurchaseLedgerNominalAccountCode")]
	public virtual string? PurchaseLedgerNominalAccountCode
	{
		get;
		set;
	}

	/// <summary>
	/// Nullable bool with three states, so null must be handled apart from false.
	/// </summary>
	[Column("xc_mult")]
	[Display(Name="MultiplyRate")]
	public virtual bool? MultiplyRate
	{
		get;
		set;
	}

	[Column("xc_nrate")]
	[Display(Name="NominalLedgerExchangeRate")]
	public virtual decimal? NominalLedgerExchangeRate
	{
		get;
		set;
	}

	[Column("xc_nnom")]
	[Display(Name="NominalLedgerNominalAccountCode")]
	public virtual string? NominalLedgerNominalAccountCode
	{
		get;
		set;
	}

	[Column("xc_slnlco")]
	[Display(Name="SalesNominalLink")]
	public virtual string? SalesNominalLink
	{
		get;
		set;
	}

	[Column("xc_plnlco")]
	[Display(Name="PurchNominalLink")]
	public virtual string? PurchNominalLink
	{
		get;
		set;
	}

	/// <summary>
	/// The download date and time sit in separate columns, a nullable DateTime and a string, like
	/// the sq_ pairs elsewhere.
	/// </summary>
	[Column("xc_dldate")]
	[Display(Name="DateOfDownload")]
	public virtual DateTime? DateOfDownload
	{
		get;
		set;
	}

	[Column("xc_dltime")]
	[Display(Name="TimeOfDownload")]
	public virtual string? TimeOfDownload
	{
		get;
		set;
	}

	[Column("xc_dluser")]
	[Display(Name="DownloadUser")]
	public virtual string? DownloadUser
	{
		get;
		set;
	}

	[Column("xc_home")]
	[Display(Name="HomeCurrencyCode")]
	public virtual bool? HomeCurrencyCode
	{
		get;
		set;
	}

	[Column("xc_triang")]
	[Display(Name="TriangulationDate")]
	public virtual DateTime? TriangulationDate
	{
		get;
		set;
	}

	/// <summary>
	/// The Emu rates sit in their own columns beside the ledger rates above, and nothing in this
	/// class converts between the two sets.
	/// </summary>
	[Column("xc_esrate")]
	[Display(Name="EmuSalesLedgerExchangeRate")]
	public virtual decimal? EmuSalesLedgerExchangeRate
	{
		get;
		set;
	}

	[Column("xc_eprate")]
	[Display(Name="EmuPurchaseLedgerExchangeRate")]
	public virtual decimal? EmuPurchaseLedgerExchangeRate
	{
		get;
		set;
	}

	[Column("xc_enrate")]
	[Display(Name="EmuNominalLedgerExchangeRate")]
	public virtual decimal? EmuNominalLedgerExchangeRate
	{
		get;
		set;
	}

	/// <summary>
	/// Stored like any other column, but kept out of the OData model and serialized output.
	/// </summary>
	[Column("xc_passwd")]
	[IgnoreDataMember]
	[Display(Name="EmuPassword")]
	public virtual string? EmuPassword
	{
		get;
		set;
	}

	[Column("xc_fstrlng")]
	[Display(Name="SterlingAsFrgnCurr")]
	public virtual bool? SterlingAsFrgnCurr
	{
		get;
		set;
	}

	/// <summary>
	/// This collection and each one below it start uninitialised and stay null until EF Core loads
	/// them or code assigns them.
	/// </summary>
	public virtual ICollection<NominalBank>? NominalBanks
	{
		get;
		set;
	}

	public virtual ICollection<PurchaseAllocation>? PurchaseAllocations
	{
		get;
		set;
	}

	public virtual ICollection<PurchaseAnalysis>? PurchaseAnalysisSet
	{
		get;
		set;
	}

	public virtual ICollection<PurchasePirLinesDetail>? PurchasePirLinesDetails
	{
		get;
		set;
	}

	public virtual ICollection<PurchaseSupplierProfile>? PurchaseSupplierProfiles
	{
		get;
		set;
	}

	public virtual ICollection<PurchaseTransaction>? PurchaseTransactions
	{
		get;
		set;
	}

	public virtual ICollection<SalesAllocation>? SalesAllocations
	{
		get;
		set;
	}

	public virtual ICollection<SalesAnalysis>? SalesAnalysisSet
	{
		get;
		set;
	}

	public virtual ICollection<SalesCustomerProfile>? SalesCustomerProfiles
	{
		get;
		set;
	}

	public virtual ICollection<SalesTransaction>? SalesTransactions
	{
		get;
		set;
	}

	public virtual ICollection<SystemVatTransaction>? SystemVatDataCollections
	{
		get;
		set;
	}

	public virtual ICollection<StockPriceList>? StockPriceLists
	{
		get;
		set;
	}

	public virtual ICollection<POPModelOrderHeader>? POPModelOrderHeaders
	{
		get;
		set;
	}

	public virtual ICollection<POPModelOrderLine>? POPModelOrderLines
	{
		get;
		set;
	}

	public virtual ICollection<POPOrderLine>? POPOrderLines
	{
		get;
		set;
	}

	public virtual ICollection<POPSupplierProduct>? POPSupplierProducts
	{
		get;
		set;
	}

	public virtual ICollection<SOPTransaction>? SOPTransactions
	{
		get;
		set;
	}

	public virtual ICollection<PurchasePirHeader>? PurchasePirHeaders
	{
		get;
		set;
	}

	/// <summary>
	/// Copies CurrencyCode unchanged and replaces a null DecPlaces with 2. For example, DecPlaces 4
	/// gives 4 and null gives 2. It always returns a new object, which no context tracks until it
	/// is attached.
	/// </summary>
	public SystemExchangeRateMinimal? ToSystemExchangeRateMinimal() => new()
	{
		CurrencyCode = CurrencyCode,
		DecPlaces = DecPlaces ?? 2
	};
}
