using System; // used for the DateTime data type
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// Payroll Bank Details
	/// </summary>
	[Table("wbank")]
	[PrimaryKey(nameof(BankSortCode))]
	public class PayrollBankDetail
	{
		/// <summary>
		/// The database table primary key used to uniquely identify records in the system.
		/// </summary>
		[Column("id"), Display(Name = "RecordId")]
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
		/// Bank Sort Code
		/// </summary>
		[Column("wk_bksort"), Display(Name = "BankSortCode")]
		[Key]
		public virtual string BankSortCode { get; set; }

		/// <summary>
		/// Name
		/// </summary>
		[Column("wk_bkname"), Display(Name = "BankName")]
		public virtual string BankName { get; set; }

		/// <summary>
		/// Branch
		/// </summary>
		[Column("wk_bkbrch"), Display(Name = "BankBranch")]
		public virtual string BankBranch { get; set; }

		/// <summary>
		/// Address Line 1
		/// </summary>
		[Column("wk_addrs1"), Display(Name = "AddressLine1")]
		public virtual string AddressLine1 { get; set; }

		/// <summary>
		/// Address Line 2
		/// </summary>
		[Column("wk_addrs2"), Display(Name = "AddressLine2")]
		public virtual string AddressLine2 { get; set; }

		/// <summary>
		/// Address Line 3
		/// </summary>
		[Column("wk_addrs3"), Display(Name = "AddressLine3")]
		public virtual string AddressLine3 { get; set; }

		/// <summary>
		/// Address Line 4
		/// </summary>
		[Column("wk_addrs4"), Display(Name = "AddressLine4")]
		public virtual string AddressLine4 { get; set; }

		/// <summary>
		/// Address Line 5
		/// </summary>
		[Column("wk_addrs5"), Display(Name = "AddressLine5")]
		public virtual string AddressLine5 { get; set; }

		/// <summary>
		/// Post Code
		/// </summary>
		[Column("wk_pcode"), Display(Name = "PostCode")]
		public virtual string PostCode { get; set; }

		/// <summary>
		/// Telephone Number
		/// </summary>
		[Column("wk_telno"), Display(Name = "TelephoneNumber")]
		public virtual string TelephoneNumber { get; set; }

		/// <summary>
		/// Contact
		/// </summary>
		[Column("wk_contact"), Display(Name = "Contact")]
		public virtual string Contact { get; set; }

		/// <summary>
		/// Employees whose bank details point at this record. The link runs through BankSortCode,
		/// the declared primary key, not through RecordId, so a sort code must be unique and should
		/// not be edited while employees still refer to it.
		/// </summary>
		public virtual ICollection<PayrollEmployee> PayrollEmployees { get; set; }
		/// <summary>
		/// Payroll option records that refer to this bank by sort code; like PayrollEmployees,
		/// these depend on BankSortCode staying stable.
		/// </summary>
		public virtual ICollection<PayrollOption> PayrollOptions { get; set; }
	}
}
