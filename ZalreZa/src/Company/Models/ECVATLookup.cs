using System; // used for the DateTime data type
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// EC Business VAT Look Up File
	/// </summary>
	[Table("vlook")]
	[PrimaryKey(nameof(RecordId))]
	public class ECVATLookup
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
		/// Type
		/// </summary>
		[Column("lk_type"), Display(Name = "Type")]
		public virtual string Type { get; set; }

		/// <summary>
		/// TypeDisplayText
		/// </summary>
		[Column("_Calculation_enumdisplay_vlook_TypeDisplayText"), Display(Name = "TypeDisplayText")]
		public virtual string TypeDisplayText { get; set; }

		/// <summary>
		/// Code
		/// </summary>
		[Column("lk_code"), Display(Name = "Code")]
		public virtual string Code { get; set; }

		/// <summary>
		/// Description
		/// </summary>
		[Column("lk_desc"), Display(Name = "Description")]
		public virtual string Description { get; set; }
	}
}
