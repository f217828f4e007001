/*
 * Maps one row of the seqgrp table for Entity Framework Core: a group code, name and system id
 * plus flags and counts attached to that group. It holds data only and enforces none of the
 * relations between its fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqgrp")]
	[PrimaryKey("RecordId")]
	public class SystemNotificationGroup   {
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

		[Column("gp_grpid")]
		[Display(Name = "GroupCode")]
		public virtual string GroupCode { get; set; }

		[Column("gp_grpdesc")]
		[Display(Name = "GroupName")]
		public virtual string GroupName { get; set; }

		[Column("gp_sysid")]
		[Display(Name = "GroupSystem")]
		public virtual string GroupSystem { get; set; }

		/// <summary>
		/// Nullable bool, like the other bool? columns here, so a null column comes back as null
		/// rather than false and callers must check for it.
		/// </summary>
		[Column("cruise")]
		[Display(Name = "Cruise")]
		public virtual bool? Cruise { get; set; }

		[Column("cos")]
		[Display(Name = "Cos")]
		public virtual string Cos { get; set; }

		[Column("manager")]
		[Display(Name = "Manager")]
		public virtual bool? Manager { get; set; }

		/// <summary>
		/// Property Pricavv reads and writes column privacc; LINQ queries use the property name,
		/// while raw SQL must use the column name.
		/// </summary>
		[Column("privacc")]
		[Display(Name = "Pricavv")]
		public virtual bool? Pricavv { get; set; }

		/// <summary>
		/// Stored as a nullable decimal, while PdmAccessRights below is a nullable bool, so the two
		/// access settings are not interchangeable in code.
		/// </summary>
		[Column("spmaccess")]
		[Display(Name = "SpmAccessRights")]
		public virtual decimal? SpmAccessRights { get; set; }

		[Column("pdmuser")]
		[Display(Name = "PdmAccessRights")]
		public virtual bool? PdmAccessRights { get; set; }

		[Column("cruisepdm")]
		[Display(Name = "PdmWhilePostingContinuously")]
		public virtual bool? PdmWhilePostingContinuously { get; set; }

		[Column("access")]
		[Display(Name = "Access")]
		public virtual string Access { get; set; }

		/// <summary>
		/// Both counts are nullable decimals; nothing here bounds them or ties one to the other.
		/// </summary>
		[Column("count1")]
		[Display(Name = "Count1")]
		public virtual decimal? Count1 { get; set; }

		[Column("count2")]
		[Display(Name = "Count2")]
		public virtual decimal? Count2 { get; set; }

        #endregion Properties

    }
}
