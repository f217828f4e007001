/*
 * Maps the same cgline table and key columns as StockGRNLine, but holds only the composite key,
 * the stock reference and the StockItemMinimal link. StockGRNLine.ToStockGRNLineMinimal builds
 * instances of it.
 */
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{   
    /// <summary>
    /// Minimal subset of StockGRNLine with only the keys and the reference to the stock code.
    /// </summary>
    [PrimaryKey("GrnReference", "LineNumber")]
    [Table("cgline")]
    public class StockGRNLineMinimal 
    {     
        [Key]
        [Column("ci_chref")]
        [Display(Name = ("GrnReference"))]
        public virtual System.String GrnReference { get; set; }

        /// <summary>
        /// Non-nullable here, unlike on StockGRNLine, so the conversion maps a missing line number
        /// to 1.
        /// </summary>
        [Key]
        [Column("ci_line")]
        [Display(Name = ("LineNumber"))]
        public virtual decimal LineNumber { get; set; }

        [Column("ci_cnref")]
        [Display(Name = ("StockReference"))]
        public virtual System.String StockReference { get; set; }

        public virtual StockItemMinimal StockItemMinimal { get; set; }

    }
}
