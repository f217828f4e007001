/*
 * Maps one row of the seqerpt table for Entity Framework Core. For a report id it keeps modules,
 * recipient, subject, body, attachment filename and report name as text, plus a nullable decimal
 * for attachment version digits. It holds data only and builds no email itself.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
	[Table("seqerpt")]
	[PrimaryKey("RecordId")]
	public class SystemReportEmailDetail   {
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
		/// Report is a plain string with no navigation property; SystemReportEmailGroup also
		/// carries a Report string, but no relationship between them is declared, so any join is
		/// written in queries.
		/// </summary>
		[Column("er_reptid")]
		[Display(Name = "Report")]
		public virtual string Report { get; set; }

		[Column("er_modules")]
		[Display(Name = "Modules")]
		public virtual string Modules { get; set; }

		[Column("er_recpnt")]
		[Display(Name = "Recipient")]
		public virtual string Recipient { get; set; }

		[Column("er_subject")]
		[Display(Name = "Subject")]
		public virtual string Subject { get; set; }

		[Column("er_body")]
		[Display(Name = "Body")]
		public virtual string Body { get; set; }

		[Column("er_attname")]
		[Display(Name = "AttachmentFilename")]
		public virtual string AttachmentFilename { get; set; }

		/// <summary>
		/// Nullable decimal, so absent digits come back as null, not zero; nothing here limits its
		/// range or scale.
		/// </summary>
		[Column("er_verdgts")]
		[Display(Name = "AttachmentFileVersionDigits")]
		public virtual decimal? AttachmentFileVersionDigits { get; set; }

		[Column("er_reptnam")]
		[Display(Name = "ReportName")]
		public virtual string ReportName { get; set; }

        #endregion Properties

    }
}
