/*
 * Maps a subset of the pline columns to a lighter entity: the key, our reference, line number and
 * stock reference, plus the StockItemMinimal link. Its LineNumberOfInvoice is non-nullable, which
 * is why converting from PurchasePirLinesDetail replaces a null line number with 1.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("pline")]
    [PrimaryKey(nameof(RecordId))]
    public class PurchasePirLinesDetailMinimal
    {

        [Column("id")]
        [Display(Name = "RecordId")]
        [Key] 
        public virtual int RecordId { get; set; }

        [Column("pl_trref")]
        [Display(Name = "OurReference")]
        public virtual string OurReference { get; set; }

        [Column("pl_line")]
        [Display(Name = "LineNumberOfInvoice")]
        public virtual decimal LineNumberOfInvoice { get; set; }

        [Column("pl_cnref")]
        [Display(Name = "OurStockReference")]
        public virtual string OurStockReference { get; set; }

        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }
}
