/*
 * Maps the ncntr table of cost centres for Entity Framework Core, keyed by the cost-centre code
 * and carrying a collection of related NominalAccount entities.
 */
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models {
	/// <summary>
	/// The key is the string CostCentreCode, not RecordId; lookups by key and relationships go
	/// through the code, while RecordId is an ordinary column here.
	/// </summary>
	[PrimaryKey(nameof(CostCentreCode))]
	[Table("ncntr")]
	public class NominalCostCentre {
		[Column("id")]
		[Display(Name = "RecordId")]
		public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }

		[Key]
		[Column("nc_cntr")]
		[Display(Name = "CostCentreCode")]
		public virtual string CostCentreCode { get; set; }

		[Column("nc_desc")]
		[Display(Name = "Description")]
		public virtual string Description { get; set; }

		[Column("nc_extcode")]
		[Display(Name = "ExternalCostCentre")]
		public virtual string ExternalCostCentre { get; set; }

		[Column("nc_crbudg")]
		[Display(Name = "CreditBudget")]
		public virtual bool? CreditBudget { get; set; }

		/// <summary>
		/// Collection navigation with no initializer, so it stays null until EF loads or includes
		/// it; code that iterates it must check for null first.
		/// </summary>
		public virtual ICollection<NominalAccount> NominalAccounts { get; set; }


	}
}
