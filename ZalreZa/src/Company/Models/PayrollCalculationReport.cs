using System; // used for the DateTime data type
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// Calculation Reports
	/// </summary>
	[Table("wcarp")]
	[PrimaryKey(nameof(RecordId))]
	public class PayrollCalculationReport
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
		/// Reference
		/// </summary>
		[Column("wz_ref"), Display(Name = "EmployeeReference")]
		public virtual string EmployeeReference { get; set; }

		/// <summary>
		/// Report Text
		/// </summary>
		[Column("wz_text"), Display(Name = "ReportText")]
		public virtual string ReportText { get; set; }

		/// <summary>
		/// Pay Group Code
		/// </summary>
		[Column("wz_group"), Display(Name = "PayrollGroupCode")]
		public virtual string PayrollGroupCode { get; set; }
	}
}
