/*
 * Maps rows of the dmspeccnd table to an Entity Framework Core entity keyed by its text code. It
 * also carries a collection of CRMContactProcessingPurpose entities, so EF Core can load the
 * purposes linked to a condition along with it.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models {
	/// <summary>
	/// Identity comes from SpecialConditionCode, through both the class-level PrimaryKey attribute
	/// and the Key attribute on that property. RecordId is mapped but plays no part in the key, so
	/// two rows with the same code and different ids would collide in EF Core tracking.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.Table("dmspeccnd")]
	[PrimaryKey("SpecialConditionCode")]
	public class CRMGDPRSpecialCondition {
		[System.ComponentModel.DataAnnotations.Schema.Column("id")]
		[System.ComponentModel.DataAnnotations.Display(Name = "RecordId")]
		public virtual int RecordId { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		[System.ComponentModel.DataAnnotations.Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		[System.ComponentModel.DataAnnotations.Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("state")]
		[System.ComponentModel.DataAnnotations.Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("code")]
		[System.ComponentModel.DataAnnotations.Key]
		[System.ComponentModel.DataAnnotations.Display(Name = "SpecialConditionCode")]
		public virtual string? SpecialConditionCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("descript")]
		[System.ComponentModel.DataAnnotations.Display(Name = "SpecialCondiitonDescription")]
		public virtual string? SpecialCondiitonDescription { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("details")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Details")]
		public virtual string? Details { get; set; }
		/// <summary>
		/// This property is bound to no column. EF Core treats it as a relationship to
		/// CRMContactProcessingPurpose. With no initializer it stays null until it is loaded, for
		/// example through Include, or until a lazy-loading proxy fills it through the virtual
		/// getter.
		/// </summary>
		public virtual ICollection<CRMContactProcessingPurpose>? CRMContactProcessingPurposes { get; set; }
	}
}
