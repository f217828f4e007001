/*
 * Maps one row of the seqfaves table for Entity Framework Core. For a user and system id it keeps
 * a favourites group, command id, caption and image path as text, with nullable decimal group and
 * item orders. It holds data only and does not sort or validate its entries.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqfaves")]
	[PrimaryKey("RecordId")]
	public class SystemUserFavourite   {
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

		[Column("fav_user")]
		[Display(Name = "UserId")]
		public virtual string UserId { get; set; }

		[Column("fav_group")]
		[Display(Name = "FavouritesGroupId")]
		public virtual string FavouritesGroupId { get; set; }

		[Column("fav_command")]
		[Display(Name = "CommandIdExe")]
		public virtual string CommandIdExe { get; set; }

		[Column("fav_caption")]
		[Display(Name = "CaptionToUseInFavourites")]
		public virtual string CaptionToUseInFavourites { get; set; }

		/// <summary>
		/// The image path is stored as text only; nothing here checks that the file exists.
		/// </summary>
		[Column("fav_image")]
		[Display(Name = "PathToImageFile")]
		public virtual string PathToImageFile { get; set; }

		/// <summary>
		/// GroupOrder and ItemOrder are separate nullable decimals; nothing here keeps them
		/// distinct or non-null, so sorting code must cope with ties and nulls.
		/// </summary>
		[Column("fav_gord")]
		[Display(Name = "GroupOrder")]
		public virtual decimal? GroupOrder { get; set; }

		[Column("fav_iord")]
		[Display(Name = "ItemOrder")]
		public virtual decimal? ItemOrder { get; set; }

		[Column("sysid")]
		[Display(Name = "SystemId")]
		public virtual string SystemId { get; set; }

        #endregion Properties

    }
}
