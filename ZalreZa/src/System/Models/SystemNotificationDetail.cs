/*
 * Maps one row of the seqmsgdist table for Entity Framework Core. It ties a user group code and a
 * message id to a record type, next to the shared id, datecreated, datemodified and state columns.
 * It holds data only, with no logic of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqmsgdist")]
	[PrimaryKey("RecordId")]
	public class SystemNotificationDetail   {
        #region Properties

        [Key]
		[Column("id")]
		[Display(Name = "RecordId")]
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual global::System.DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// Both record timestamps are non-nullable DateTime, so a new instance holds
		/// default(DateTime) until they are set.
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }

		[Column("md_usrgrp")]
		[Display(Name = "UserGroupCode")]
		public virtual string UserGroupCode { get; set; }

		[Column("md_msgid")]
		[Display(Name = "MessageId")]
		public virtual string MessageId { get; set; }

		[Column("md_rectype")]
		[Display(Name = "RecordType")]
		public virtual string RecordType { get; set; }

		/// <summary>
		/// The class never derives this text from RecordType; its value comes only from the column
		/// named here.
		/// </summary>
		[Column("_Calculation_enumdisplay_seqmsgdist_RecordTypeDisplayText")]
		[Display(Name = "RecordTypeDisplayText")]
		public virtual string RecordTypeDisplayText { get; set; }

        #endregion Properties

    }
}
