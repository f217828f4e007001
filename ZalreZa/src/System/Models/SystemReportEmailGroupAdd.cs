/*
 * Maps each addegrp row to an EF Core entity keyed on RecordId that ties a Report to a FieldGroup
 * with its GroupText, GroupOrder and Modules values, next to the id, datecreated, datemodified and
 * state bookkeeping columns.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace ZalreZa.OData.SystemData.Models 
{
	/// <summary>
	/// Maps table addegrp. It is not in the EDM model, so it is not exposed through OData.
	/// </summary>
	[Table("addegrp")]
	[PrimaryKey("RecordId")]
	public class SystemReportEmailGroupAdd
	{
		/// <summary>
		/// RecordId is named as the key both here and by the class-level PrimaryKey attribute, so a
		/// key change must update both.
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

		/// <summary>
		/// Report and FieldGroup are plain columns, not a key, so nothing here stops two rows
		/// naming the same group for one report.
		/// </summary>
		[Column("eg_reptid")]
		[Display(Name = "Report")]
        public virtual string Report { get; set; }

		[Column("eg_group")]
		[Display(Name = "FieldGroup")]
        public virtual string FieldGroup { get; set; }

		[Column("eg_grptext")]
		[Display(Name = "GroupText")]
        public virtual string GroupText { get; set; }

		/// <summary>
		/// Nullable, so sorting by GroupOrder must decide where groups with no order go.
		/// </summary>
		[Column("eg_order")]
		[Display(Name = "GroupOrder")]
        public virtual decimal? GroupOrder { get; set; }

		[Column("eg_modules")]
		[Display(Name = "Modules")]
        public virtual string Modules { get; set; }

		/// <summary>
		/// MainTag, VersionNumber and Product map the same column names as on the adderpt and
		/// addefld entities.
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
