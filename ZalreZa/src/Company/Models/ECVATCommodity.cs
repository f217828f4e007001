using System; // used for the DateTime data type
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// EC Business VAT Commodity Maintenance
	/// </summary>
	[Table("vcomm")]
	[PrimaryKey(nameof(CommodityCode))]
	public class ECVATCommodity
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
		/// Commodity Code
		/// </summary>
		[Column("vc_commod"), Display(Name = "CommodityCode")]
		[Key]
		public virtual string CommodityCode { get; set; }

		/// <summary>
		/// Description
		/// </summary>
		[Column("vc_desc"), Display(Name = "Description")]
		public virtual string Description { get; set; }

		/// <summary>
		/// Second Quantity key
		/// </summary>
		[Column("vc_2ndqty"), Display(Name = "SecondQuantity")]
		public virtual string SecondQuantity { get; set; }

		/// <summary>
		/// Export Key Field 1
		/// </summary>
		[Column("vc_key1"), Display(Name = "Key1Field")]
		public virtual string Key1Field { get; set; }

		/// <summary>
		/// Export Key Field 2
		/// </summary>
		[Column("vc_key2"), Display(Name = "Key2Field")]
		public virtual string Key2Field { get; set; }

		/// <summary>
		/// Export Key Field 3
		/// </summary>
		[Column("vc_key3"), Display(Name = "Key3Field")]
		public virtual string Key3Field { get; set; }

		/// <summary>
		/// Export Key Field 4
		/// </summary>
		[Column("vc_key4"), Display(Name = "Key4Field")]
		public virtual string Key4Field { get; set; }

		/// <summary>
		/// Navigations keyed on CommodityCode rather than RecordId, because the class declares
		/// CommodityCode as its primary key. Changing a commodity code therefore breaks the link
		/// from every dependent row unless they change with it.
		/// </summary>
		public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }
		/// <summary>
		/// VAT transaction rows that carry this commodity code; the same set of dependent types
		/// also hangs off ECVATCountry.
		/// </summary>
		public virtual ICollection<SystemVatTransaction> SystemVatDataCollections { get; set; }
		/// <summary>
		/// Stock items classed under this commodity; empty or null when none are loaded or none
		/// exist.
		/// </summary>
		public virtual ICollection<StockItem> StockItems { get; set; }
		/// <summary>
		/// Sales order transactions that carry this commodity code.
		/// </summary>
		public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }
	}
}
