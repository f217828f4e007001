/*
 * Maps one row of the seqefld table for Entity Framework Core: a field group, field name, caption
 * and default expression as text, and a nullable decimal field number within the group. The
 * default expression is only stored as text; nothing here evaluates it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqefld")]
	[PrimaryKey("RecordId")]
	public class SystemReportEmailField   {
        #region Properties

        [Key]
		[Column("id")]
		[Display(Name = "RecordId")]
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual global::System.DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// Matches by name the FieldGroup property of SystemReportEmailGroup, but no foreign key or
		/// navigation ties them, so any join is written by hand.
		/// </summary>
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

		[Column("ef_fldno")]
		[Display(Name = "GroupFieldNumber")]
		public virtual decimal? GroupFieldNumber { get; set; }

        #endregion Properties

    }
}
