/*
 * Maps one row of the seqegrp table for Entity Framework Core, holding a report id, field group,
 * group text, a nullable decimal order and modules text. It holds data only and declares no
 * ordering or uniqueness.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqegrp")]
	[PrimaryKey("RecordId")]
	public class SystemReportEmailGroup   {
        #region Properties

        /// <summary>
        /// RecordId is the only key; Report and FieldGroup are plain columns, so duplicate pairs
        /// are not prevented here.
        /// </summary>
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
		/// Nullable decimal; nothing here requires distinct or whole-number values, so ties and
		/// nulls are possible.
		/// </summary>
		[Column("eg_order")]
		[Display(Name = "GroupOrder")]
		public virtual decimal? GroupOrder { get; set; }

		[Column("eg_modules")]
		[Display(Name = "Modules")]
		public virtual string Modules { get; set; }

        #endregion Properties

    }
}
