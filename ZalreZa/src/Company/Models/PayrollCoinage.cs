using System; // used for the DateTime data type
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// Coin Numbers
	/// </summary>
	[Table("wcnvd")]
	[PrimaryKey(nameof(RecordId))]
	public class PayrollCoinage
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
		/// Coin. No.
		/// </summary>
		[Column("wc_number"), Display(Name = "CoinageNumber")]
		public virtual decimal? CoinageNumber { get; set; }

		/// <summary>
		/// Coin. Desc.
		/// </summary>
		[Column("wc_desc"), Display(Name = "Description")]
		public virtual string Description { get; set; }

		/// <summary>
		/// Amount
		/// </summary>
		[Column("wc_amt"), Display(Name = "Amount")]
		public virtual decimal? Amount { get; set; }
	}
}
