using System; // used for the DateTime data type
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// Payroll Calendar
	/// </summary>
	[Table("wclndr")]
	[PrimaryKey(nameof(RecordId))]
	public class PayrollCalendar
	{
		/// <summary>
		/// The database table primary key used to uniquely identify records in the system.
		/// </summary>
		[Column("id"), Display(Name = "RecordId"), Key]
		public virtual int RecordId { get; set; }

		/// <summary>
		/// The record creation date within the system, populated via a database trigger.
		/// </summary>
		[Column("datecreated"), Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// The record last modification date within the system, populated via a database trigger.
		/// </summary>
		[Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// The current status for the record within the system.
		/// </summary>
		[Column("state"), Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// Pay group code
		/// </summary>
		[Column("wd_group"), Display(Name = "PayrollGroupCode")]
		public virtual string PayrollGroupCode { get; set; }

		/// <summary>
		/// Frequency
		/// </summary>
		[Column("wd_payfrq"), Display(Name = "PayFrequency")]
		public virtual string PayFrequency { get; set; }

		/// <summary>
		/// PayFrequencyDisplayText
		/// </summary>
		[Column("_Calculation_enumdisplay_wclndr_PayFrequencyDisplayText"), Display(Name = "PayFrequencyDisplayText")]
		public virtual string PayFrequencyDisplayText { get; set; }

		/// <summary>
		/// Tax year
		/// </summary>
		[Column("wd_taxyear"), Display(Name = "TaxYear")]
		public virtual string TaxYear { get; set; }

		/// <summary>
		/// Pay period
		/// </summary>
		[Column("wd_period"), Display(Name = "PayPeriod")]
		public virtual decimal? PayPeriod { get; set; }

		/// <summary>
		/// Start date
		/// </summary>
		[Column("wd_startdt"), Display(Name = "StartDate")]
		public virtual DateTime? StartDate { get; set; }

		/// <summary>
		/// End date
		/// </summary>
		[Column("wd_enddt"), Display(Name = "EndDate")]
		public virtual DateTime? EndDate { get; set; }

		/// <summary>
		/// Usual pay date
		/// </summary>
		[Column("wd_paydt"), Display(Name = "UsualPayDate")]
		public virtual DateTime? UsualPayDate { get; set; }

		/// <summary>
		/// Updated
		/// </summary>
		[Column("wd_updated"), Display(Name = "Updated")]
		public virtual bool? Updated { get; set; }

		/// <summary>
		/// Creation date
		/// </summary>
		[Column("sq_crdate"), Display(Name = "CreationDate")]
		public virtual DateTime? CreationDate { get; set; }

		/// <summary>
		/// Creation time
		/// </summary>
		[Column("sq_crtime"), Display(Name = "CreationTime")]
		public virtual string CreationTime { get; set; }

		/// <summary>
		/// Creation user ID
		/// </summary>
		[Column("sq_cruser"), Display(Name = "CreationUser")]
		public virtual string CreationUser { get; set; }

		/// <summary>
		/// Amendment date
		/// </summary>
		[Column("sq_amdate"), Display(Name = "AmendmentDate")]
		public virtual DateTime? AmendmentDate { get; set; }

		/// <summary>
		/// Amendment time
		/// </summary>
		[Column("sq_amtime"), Display(Name = "AmendmentTime")]
		public virtual string AmendmentTime { get; set; }

		/// <summary>
		/// Amendment user ID
		/// </summary>
		[Column("sq_amuser"), Display(Name = "AmendmentUser")]
		public virtual string AmendmentUser { get; set; }

		/// <summary>
		/// Memo line
		/// </summary>
		[Column("wd_memo"), Display(Name = "Memo")]
		public virtual string Memo { get; set; }

		/// <summary>
		/// Actual pay date
		/// </summary>
		[Column("wd_actpydt"), Display(Name = "ActualPayDate")]
		public virtual DateTime? ActualPayDate { get; set; }
	}
}
