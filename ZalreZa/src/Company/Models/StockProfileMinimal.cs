/*
 * Maps five cfact columns, keyed on the same cf_code as StockProfile, to a slim entity that
 * carries the values used to format quantities and prices. Its decimals are non-nullable, so nulls
 * must be replaced before use, as StockProfile.ToStockProfileMinimal does.
 */
namespace ZalreZa.OData.Company.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    using EntityFrameworkCore.Projectables;

    /// <summary>
    /// Minimal version of StockProfile.
    /// </summary>
    [PrimaryKey("StockProfileCode")]
    [Table("cfact")]
    public class StockProfileMinimal
    {
        [Column("cf_code")]
        [Key]
        [Display(Name = "StockProfileCode")]
        public virtual string StockProfileCode { get; set; }

        [Column("cf_factdp")]
        [Display(Name = "ForeignDecimalOrFactor")]
        public virtual string ForeignDecimalOrFactor { get; set; }

        [Column("cf_dps")]
        [Display(Name = "QDecimalPlaces")]
        public virtual decimal QDecimalPlaces { get; set; }

        /// <summary>
        /// Factor is non-nullable here, although the same column is nullable on StockProfile.
        /// </summary>
        [Column("cf_factor")]
        [Display(Name = "Factor")]
        public virtual decimal Factor { get; set; }

        [Column("cf_selldps")]
        [Display(Name = "PDecimalPlaces")]
        public virtual decimal PDecimalPlaces { get; set; }
    }
}
