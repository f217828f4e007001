/*
 * Maps one row of the seqlock table for Entity Framework Core: a user id with lock code, process,
 * company, tidy reference and session id as text, plus a nullable bool from lk_crash. It holds
 * data only; no lock is taken or released here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqlock")]
	[PrimaryKey("RecordId")]
	public class SystemUserLock   {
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

		[Column("lk_userid")]
		[Display(Name = "UserId")]
		public virtual string UserId { get; set; }

		[Column("lk_code")]
		[Display(Name = "LockCode")]
		public virtual string LockCode { get; set; }

		[Column("lk_process")]
		[Display(Name = "LockProcess")]
		public virtual string LockProcess { get; set; }

		[Column("lk_co")]
		[Display(Name = "LockCompany")]
		public virtual string LockCompany { get; set; }

		/// <summary>
		/// Despite its name, SystemCrashUserId holds a nullable bool, not an id, so null, true and
		/// false are all possible values.
		/// </summary>
		[Column("lk_crash")]
		[Display(Name = "SystemCrashUserId")]
		public virtual bool? SystemCrashUserId { get; set; }

		[Column("lk_tidy")]
		[Display(Name = "SystemTidyReference")]
		public virtual string SystemTidyReference { get; set; }

		[Column("lk_sessionid")]
		[Display(Name = "LkSessionid")]
		public virtual string LkSessionid { get; set; }

        #endregion Properties

    }
}
