/*
 * Maps the "clndcg" table to landed cost groups keyed by the string Code. Each group holds a
 * description, a memo and three account codes, and links to its StockLandedCostTypes through a
 * collection navigation.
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
	/// Code is the key, through both this attribute and [Key] on the property. The id column behind
	/// RecordId is an ordinary column, so the model does not treat it as unique.
	/// </summary>
	[Table("clndcg")]
	[PrimaryKey("Code")]
	public class StockLandedCostGroup 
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
		/// This is the value the StockLandedCostTypes collection follows, as its trailing comment
		/// states.
		/// </summary>
		[Column("clg_code")]
		[Display(Name = "Code")]
		[Key]
		public virtual string Code {get; set;}
		[Column("clg_desc")]
		[Display(Name = "Description")]
		public virtual string Description {get; set;}
		[Column("clg_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo {get; set;}
		/// <summary>
		/// These account codes are plain strings with no navigation, so nothing in this model
		/// checks that they name existing accounts.
		/// </summary>
		[Column("clg_lcin")]
		[Display(Name = "LandedCostInAccountCode")]
		public virtual string LandedCostInAccountCode {get; set;}
		[Column("clg_lcout")]
		[Display(Name = "LandedCostOutAccountCode")]
		public virtual string LandedCostOutAccountCode {get; set;}
		[Column("clg_lcst")]
		[Display(Name = "StockLandedCostAccountCode")]
		public virtual string StockLandedCostAccountCode {get; set;}

		//Add FK Relations
		
		public virtual System.Collections.Generic.ICollection<ZalreZa.OData.Company.Models.StockLandedCostType> StockLandedCostTypes {get; set;} // StockLandedCostGroup.Code


		#region GenerateObjectORMPreserveFunction

    	#endregion GenerateObjectORMPreserveFunction
		#endregion ClassBody
		#region GenerateObjectORMPreserveFunction
   
        #endregion GenerateObjectORMPreserveFunction
	}
	#endregion GenerateObjectORM
}
