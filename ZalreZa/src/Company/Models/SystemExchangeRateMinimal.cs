/*
 * Maps only the xc_curr and xc_dec columns of zxchg, the table SystemExchangeRate also maps, keyed
 * by currency code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;


[Table("zxchg")]
[PrimaryKey(nameof(CurrencyCode))]
public class SystemExchangeRateMinimal
{
	[Column("xc_curr")]
	[Display(Name="CurrencyCode")]
	[Key]
	public virtual string? CurrencyCode
	{
		get;
		set;
	}

	/// <summary>
	/// Non-nullable here, unlike the DecPlaces on SystemExchangeRate, whose null value
	/// ToSystemExchangeRateMinimal replaces with 2.
	/// </summary>
	[Column("xc_dec")]
	[Display(Name="DecPlaces")]
	public virtual decimal DecPlaces
	{
		get;
		set;
	}
}
