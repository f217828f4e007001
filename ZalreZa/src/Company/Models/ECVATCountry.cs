using System; // used for the DateTime data type
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// EC Business VAT Countries
	/// </summary>
	[Table("vcntry")]
	[PrimaryKey(nameof(Code))]
	public class ECVATCountry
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
		/// Country Code
		/// </summary>
		[Column("vt_country"), Display(Name = "Code")]
		[Key]
		public virtual string Code { get; set; }

		/// <summary>
		/// Alternative three character code
		/// </summary>
		[Column("vt_altctry"), Display(Name = "AlternativeCode")]
		public virtual string AlternativeCode { get; set; }

		/// <summary>
		/// Three digit numeric code
		/// </summary>
		[Column("vt_numctry"), Display(Name = "NumberCode")]
		public virtual string NumberCode { get; set; }

		/// <summary>
		/// Country Description
		/// </summary>
		[Column("vt_desc"), Display(Name = "Description")]
		public virtual string Description { get; set; }

		/// <summary>
		/// Home Country?
		/// </summary>
		[Column("vt_home"), Display(Name = "HomeIndicator")]
		public virtual bool? HomeIndicator { get; set; }

		/// <summary>
		/// EC Member State?
		/// </summary>
		[Column("vt_member"), Display(Name = "EcMember")]
		public virtual bool? EcMember { get; set; }

		/// <summary>
		/// Country VAT registered
		/// </summary>
		[Column("vt_vatregd"), Display(Name = "VatRegistered")]
		public virtual bool? VatRegistered { get; set; }

		/// <summary>
		/// Is settlement discount calculated after VAT?
		/// </summary>
		[Column("vt_after"), Display(Name = "AfterSettlementDiscount")]
		public virtual bool? AfterSettlementDiscount { get; set; }

		/// <summary>
		/// Currency (if not home) in which VAT system is managed
		/// </summary>
		[Column("vt_basecur"), Display(Name = "BaseCurrencyCode")]
		public virtual string BaseCurrencyCode { get; set; }

		/// <summary>
		/// Currency (if not home) in which Sales VAT data is maintained
		/// </summary>
		[Column("vt_slcurr"), Display(Name = "SalesCurrencyCode")]
		public virtual string SalesCurrencyCode { get; set; }

		/// <summary>
		/// Currency (if not home) in which Purchase VAT data is maintained
		/// </summary>
		[Column("vt_plcurr"), Display(Name = "PurchaseCurrencyCode")]
		public virtual string PurchaseCurrencyCode { get; set; }

		/// <summary>
		/// Tax Description
		/// </summary>
		[Column("vt_taxdesc"), Display(Name = "TaxDescription")]
		public virtual string TaxDescription { get; set; }

		/// <summary>
		/// Navigation collections for the records that refer to this country. EF Core links them
		/// through the primary key, which is Code and not RecordId, so renaming or re-keying Code
		/// changes every one of these relationships.
		/// </summary>
		public virtual ICollection<PurchaseAccount> PurchaseAccountsPls { get; set; }
		/// <summary>
		/// Sales analysis rows tied to this country; leave it null or empty when none exist, since
		/// nothing here requires the set to be loaded.
		/// </summary>
		public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }
		/// <summary>
		/// Sales ledger accounts that name this country; paired with PurchaseAccountsPls so both
		/// ledgers can be navigated from one country record.
		/// </summary>
		public virtual ICollection<SalesAccount> SalesAccountsSls { get; set; }
		/// <summary>
		/// VAT transaction rows recorded against this country, reached through the Code key.
		/// </summary>
		public virtual ICollection<SystemVatTransaction> SystemVatDataCollections { get; set; }
		/// <summary>
		/// Stock items that carry this country; loaded only when the query asks for it, since the
		/// property is virtual and may be lazily filled.
		/// </summary>
		public virtual ICollection<StockItem> StockItems { get; set; }
		/// <summary>
		/// Sales order transactions that refer to this country code.
		/// </summary>
		public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }
	}
}
