/*
 * Maps one row of the ctitem table to an Entity Framework Core entity keyed by its integer id.
 * Each row carries a stock reference, optional batch and serial strings, the goods-received
 * reference and delivery line it came from, and an exhausted flag. It also links to the
 * batch-number and serial-number entities.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;



namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Represents a trackable stock item, such as a batch number or serial number, that is used to monitor and manage inventory movements and transactions.
    /// </summary>
	[PrimaryKey("RecordId")]
    [Table("ctitem")]
    public class StockTraceableItem 
	{
		[Key]
		[Column("id")]
		[Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

		[Column("state")]
		[Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

		[Column("cu_cnref")]
		[Display(Name = "StockReference")]
        public virtual string StockReference { get; set; }

		[Column("cu_bref")]
		[Display(Name = "BatchNumber")]
        public virtual string BatchNumber { get; set; }

		[Column("cu_sref")]
		[Display(Name = "SerialNumberValue")]
        public virtual string SerialNumberValue { get; set; }

		[Column("cu_chref")]
		[Display(Name = "GrnReference")]
        public virtual string GrnReference { get; set; }

		/// <summary>
		/// Nullable decimal, so a row with no delivery line reads as null, not zero.
		/// </summary>
		[Column("cu_cgline")]
		[Display(Name = "DeliveryLine")]
        public virtual System.Nullable<decimal> DeliveryLine { get; set; }

		/// <summary>
		/// Nullable, so a row can be true, false or unknown; a filter on false alone leaves out the
		/// null rows.
		/// </summary>
		[Column("cu_alliss")]
		[Display(Name = "Exhausted")]
        public virtual System.Nullable<bool> Exhausted { get; set; }

		[Column("cu_account")]
		[Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

		/// <summary>
		/// No foreign-key attribute is declared for either reference here, so the columns they join
		/// on are not fixed by this class.
		/// </summary>
		public virtual StockBatchNumber StockBatchNumber { get; set; }
		public virtual StockSerialNumber StockSerialNumber { get; set; }
    }
}
