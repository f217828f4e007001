/*
 * Maps one row of the seqforms table for Entity Framework Core. For a user and resource id it
 * keeps a position, size and dock position as nullable decimals, free text in per_cargo, a
 * last-used time and a system id. It holds data only; nothing here checks that positions or sizes
 * fall in any range.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqforms")]
	[PrimaryKey("RecordId")]
	public class SystemPersistenceInfo   {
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

		[Column("per_user")]
		[Display(Name = "UserId")]
		public virtual string UserId { get; set; }

		[Column("per_resourceid")]
		[Display(Name = "ResourceId")]
		public virtual string ResourceId { get; set; }

		/// <summary>
		/// Position and size are nullable decimals, so a missing value stays null instead of
		/// becoming zero, and arithmetic on them yields null if any operand is null.
		/// </summary>
		[Column("per_top")]
		[Display(Name = "ItemYPos")]
		public virtual decimal? ItemYPos { get; set; }

		[Column("per_left")]
		[Display(Name = "ItemXPos")]
		public virtual decimal? ItemXPos { get; set; }

		[Column("per_height")]
		[Display(Name = "ItemHeight")]
		public virtual decimal? ItemHeight { get; set; }

		[Column("per_width")]
		[Display(Name = "ItemWidth")]
		public virtual decimal? ItemWidth { get; set; }

		[Column("per_dockpos")]
		[Display(Name = "DockPositionForToolbars")]
		public virtual decimal? DockPositionForToolbars { get; set; }

		[Column("per_cargo")]
		[Display(Name = "MiscInformation")]
		public virtual string MiscInformation { get; set; }

		/// <summary>
		/// Unlike the record timestamps above, this one is nullable, so a null column maps to null,
		/// while those hold default(DateTime) until set.
		/// </summary>
		[Column("lastused")]
		[Display(Name = "DatetimeResourceLastUsed")]
		public virtual global::System.DateTime? DatetimeResourceLastUsed { get; set; }

		[Column("sysid")]
		[Display(Name = "SystemId")]
		public virtual string SystemId { get; set; }

        #endregion Properties

    }
}
