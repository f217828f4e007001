/*
 * Maps one row of the addaort table to an Entity Framework Core entity, with each property bound
 * to a named column and given a display name equal to its property name. The first four columns
 * are non-nullable audit fields, while every war_ column is nullable, so a missing database value
 * reads as null rather than a default. Properties are virtual so EF Core proxies can override them
 * where proxies are enabled.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace ZalreZa.OData.SystemData.Models 
{
	[Table("addaort")]
	[PrimaryKey("RecordId")]
	public class LatestAttachmentOrderRatesAndBand
	{
		/// <summary>
		/// The key is declared twice, by the class-level PrimaryKey and by Key here, and both name
		/// RecordId.
		/// </summary>
		[Key]
		[Column("id")]
		[Display(Name = "RecordId")]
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

		[Column("war_type")]
		[Display(Name = "WarType")]
        public virtual Nullable<decimal> WarType { get; set; }

		[Column("war_fromdt")]
		[Display(Name = "WarFromdt")]
        public virtual Nullable<DateTime> WarFromdt { get; set; }

		[Column("war_todt")]
		[Display(Name = "WarTodt")]
        public virtual Nullable<DateTime> WarTodt { get; set; }

		[Column("war_payfrq")]
		[Display(Name = "WarPayfrq")]
        public virtual string WarPayfrq { get; set; }

		[Column("war_band")]
		[Display(Name = "WarBand")]
        public virtual Nullable<decimal> WarBand { get; set; }

		[Column("war_rate")]
		[Display(Name = "WarRate")]
        public virtual Nullable<decimal> WarRate { get; set; }

		[Column("war_rtperc")]
		[Display(Name = "WarRtperc")]
        public virtual Nullable<bool> WarRtperc { get; set; }

		[Column("war_rmdr")]
		[Display(Name = "WarRmdr")]
        public virtual Nullable<decimal> WarRmdr { get; set; }

		[Column("war_usebnd")]
		[Display(Name = "WarUsebnd")]
        public virtual Nullable<bool> WarUsebnd { get; set; }

		[Column("war_min")]
		[Display(Name = "WarMin")]
        public virtual Nullable<decimal> WarMin { get; set; }
	}
}
