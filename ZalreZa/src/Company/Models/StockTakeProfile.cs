/*
 * Maps one row of the ctakepr table to an Entity Framework Core entity whose key is the Code
 * string, not the integer id column. Scalar properties hold the profile's counting settings, and
 * most are nullable, so an empty column reads as null. Three navigation properties tie the profile
 * to stock profiles, per-warehouse stock rows and a stock parameter record.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;



namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Represents a physical stock counting profile. This entity defines the parameters and conditions under
    /// which a stock take (inventory audit) is performed, including tolerance levels, intervals between counts,
    /// and worksheet requirements. It also tracks cost valuation methods used during the counting process.
    /// </summary>
	[PrimaryKey("Code")]
    [Table("ctakepr")]
    public class StockTakeProfile 
	{
		/// <summary>
		/// Read from the id column but not part of the key, so EF Core identifies and tracks
		/// profiles by Code alone.
		/// </summary>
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

		/// <summary>
		/// Declared as the key twice, by [Key] and by the class-level PrimaryKey attribute, so two
		/// rows sharing a code would resolve to the same tracked instance.
		/// </summary>
		[Key]
		[Column("ctk_code")]
		[Display(Name = "Code")]
        public virtual string Code { get; set; }

		[Column("ctk_desc")]
		[Display(Name = "Description")]
        public virtual string Description { get; set; }

		[Column("ctk_ignore")]
		[Display(Name = "DoNotCount")]
        public virtual System.Nullable<bool> DoNotCount { get; set; }

		[Column("ctk_tolpc")]
		[Display(Name = "TolerancePercentage")]
        public virtual System.Nullable<decimal> TolerancePercentage { get; set; }

		[Column("ctk_interv")]
		[Display(Name = "Interval")]
        public virtual System.Nullable<decimal> Interval { get; set; }

		[Column("ctk_sheets")]
		[Display(Name = "RequiredWorksheets")]
        public virtual System.Nullable<decimal> RequiredWorksheets { get; set; }

		/// <summary>
		/// Held as a nullable decimal, so a profile with no cost basis set reads as null rather
		/// than zero.
		/// </summary>
		[Column("ctk_cost")]
		[Display(Name = "CostBasis")]
        public virtual System.Nullable<decimal> CostBasis { get; set; }

		/// <summary>
		/// Mapped as an ordinary column next to CostBasis; nothing in this class derives it from
		/// CostBasis, so changing one leaves the other as it was read.
		/// </summary>
		[Column("_Calculation_enumdisplay_ctakepr_CostBasisDisplayText")]
		[Display(Name = "CostBasisDisplayText")]
        public virtual string CostBasisDisplayText { get; set; }

		/// <summary>
		/// Navigation properties; no foreign-key attributes appear in this class, so the columns
		/// these join on are not set here.
		/// </summary>
		public virtual ICollection<StockProfile> StockProfiles { get; set; }
		public virtual StockParameter StockParameter { get; set; }
		public virtual ICollection<StockPerWarehouse> StockPerWarehouses { get; set; }
    }
}
