/*
 * Maps one row of the seqerr table for Entity Framework Core, pairing errkey and errmsg texts with
 * the id, datecreated, datemodified and state columns that every model here shares. It holds data
 * only, and every property is virtual so a runtime subclass may override it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqerr")]
	[PrimaryKey("RecordId")]
	public class Seqerr   {
        #region Properties

        /// <summary>
        /// Both this attribute and the class-level PrimaryKey name RecordId, so a key change must
        /// update both.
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

		[Column("errkey")]
		[Display(Name = "Errkey")]
		public virtual string Errkey { get; set; }

		[Column("errmsg")]
		[Display(Name = "Errmsg")]
		public virtual string Errmsg { get; set; }

        #endregion Properties

    }
}
