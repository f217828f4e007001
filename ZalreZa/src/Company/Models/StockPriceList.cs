/*
 * Maps the "clist" table to price lists identified jointly by PriceListCode and CurrencyCode. Each
 * list links to its price details and to the SystemExchangeRate entry for its currency.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlTypes;
using System.Web;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	#region GenerateObjectORM
	#region ClassComment

	#endregion ClassComment

	#region ClassUsageExample

	#endregion ClassUsageExample

	#region ClassHeader
	/// <summary>
	/// The key is composite, so one PriceListCode can appear once per currency, for example once
	/// with each of two currency codes. Key lookups must supply both values in the order given
	/// here.
	/// </summary>
	[Table("clist")]
	[PrimaryKey("PriceListCode", "CurrencyCode")]
	public class StockPriceList 
	{

	#endregion ClassHeader

		#region ClassBody

		[Column("id")]
		[Display(Name = "RecordId")]
		public virtual int RecordId {get; set;}
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual System.DateTime RecordCreationDate {get; set;}
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual System.DateTime RecordLastModifiedDate {get; set;}
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus {get; set;}
		/// <summary>
		/// Part of the composite key. Its trailing comment marks it as the value StockPriceDetails
		/// follows, without the currency.
		/// </summary>
		[Column("cl_code")]
		[Display(Name = "PriceListCode")]
		[Key]
		public virtual string PriceListCode {get; set;}
		[Column("cl_desc")]
		[Display(Name = "Description")]
		public virtual string Description {get; set;}
		[Column("cl_curr")]
		[Display(Name = "CurrencyCode")]
		[Key]
		public virtual string CurrencyCode {get; set;}
		/// <summary>
		/// Nullable, so a list may have no decimal-places setting stored.
		/// </summary>
		[Column("cl_fcdec")]
		[Display(Name = "DecimalPlaces")]
		public virtual decimal? DecimalPlaces {get; set;}

		//Add FK Relations
		
		public virtual System.Collections.Generic.ICollection<ZalreZa.OData.Company.Models.StockPriceDetail> StockPriceDetails {get; set;} // StockPriceList.PriceListCode

		/// <summary>
		/// The currency navigation, which its trailing comment ties to CurrencyCode, the second key
		/// column.
		/// </summary>
		public virtual SystemExchangeRate Currency {get; set;} //StockPriceList.CurrencyCode
		#region GenerateObjectORMPreserveFunction

    	#endregion GenerateObjectORMPreserveFunction
		#endregion ClassBody
		#region GenerateObjectORMPreserveFunction
   
        #endregion GenerateObjectORMPreserveFunction
	}
	#endregion GenerateObjectORM
}
