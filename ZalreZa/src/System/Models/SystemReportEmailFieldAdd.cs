/*
 * Maps one row of the addefld table to an Entity Framework Core entity; column attributes bind
 * each property to its stored column, while display names match the property names.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace ZalreZa.OData.SystemData.Models 
{
	[Table("addefld")]
	[PrimaryKey("RecordId")]
	public class SystemReportEmailFieldAdd
	{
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

		/// <summary>
		/// Status is a short, so stored values must fit in the 16-bit range.
		/// </summary>
		[Column("state")]
		[Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

		[Column("ef_group")]
		[Display(Name = "FieldGroup")]
        public virtual string FieldGroup { get; set; }

		[Column("ef_fldname")]
		[Display(Name = "FieldName")]
        public virtual string FieldName { get; set; }

		[Column("ef_fldtext")]
		[Display(Name = "FieldCaption")]
        public virtual string FieldCaption { get; set; }

		[Column("ef_defexpr")]
		[Display(Name = "FieldDefaultExpression")]
        public virtual string FieldDefaultExpression { get; set; }

		/// <summary>
		/// Stored as a nullable decimal, so whole numbers come back as decimal values and a null
		/// column stays null.
		/// </summary>
		[Column("ef_fldno")]
		[Display(Name = "GroupFieldNumber")]
        public virtual Nullable<decimal> GroupFieldNumber { get; set; }

		/// <summary>
		/// Like the string columns above, these are reference types and read as null when the
		/// database value is null.
		/// </summary>
		[Column("maintag")]
		[Display(Name = "MainTag")]
        public virtual string MainTag { get; set; }

		[Column("verno")]
		[Display(Name = "VersionNumber")]
        public virtual string VersionNumber { get; set; }

		[Column("product")]
		[Display(Name = "Product")]
        public virtual string Product { get; set; }
	}
}
