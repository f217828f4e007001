/*
 * Maps a row of the cdisc table to an EF Core entity keyed on the integer id column. Each row
 * carries a discount code and description, a single Discount value, ten numbered quantity and
 * discount column pairs, three more numbered percentage columns, and a last-update date with a
 * separate text time. The class holds data only and computes nothing, so any choice between the
 * breaks is made by the code that reads it. Every discount and quantity column is a nullable
 * decimal, so an unset break comes through as null rather than zero.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    using EntityFrameworkCore.Projectables;

    /// <summary>
    /// The PrimaryKey attribute and the Key attribute on RecordId name the same property, so
    /// changing the key means changing both.
    /// </summary>
    [PrimaryKey("RecordId")]
	[Table("cdisc")]
	public class StockDiscountMatrix
    {
        [Column("id")]
        [Key]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// RecordCreationDate, RecordLastModifiedDate and RecordStatus use the same column names as
        /// the matching properties on StockGRNHeader and StockProfile. The two DateTime properties
        /// are non-nullable, so EF Core cannot read a row where either column is NULL.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("sd_code")]
        [Display(Name = "DiscountCode")]
        public virtual string DiscountCode { get; set; }

        [Column("sd_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        [Column("sd_disc")]
        [Display(Name = "Discount")]
        public virtual decimal? Discount { get; set; }

        /// <summary>
        /// Each break N is the pair sd_quanN and sd_qdisN. The entity enforces no ordering between
        /// breaks and lets either half of a pair be null on its own, so readers must handle gaps
        /// such as a set quantity with a null discount.
        /// </summary>
        [Column("sd_quan1")]
        [Display(Name = "QuantityBreak1")]
        public virtual decimal? QuantityBreak1 { get; set; }

        [Column("sd_qdis1")]
        [Display(Name = "QuantityBreak1Discount")]
        public virtual decimal? QuantityBreak1Discount { get; set; }

        [Column("sd_quan2")]
        [Display(Name = "QuantityBreak2")]
        public virtual decimal? QuantityBreak2 { get; set; }

        [Column("sd_qdis2")]
        [Display(Name = "QuantityBreak2Discount")]
        public virtual decimal? QuantityBreak2Discount { get; set; }

        [Column("sd_quan3")]
        [Display(Name = "QuantityBreak3")]
        public virtual decimal? QuantityBreak3 { get; set; }

        [Column("sd_qdis3")]
        [Display(Name = "QuantityBreak3Discount")]
        public virtual decimal? QuantityBreak3Discount { get; set; }

        [Column("sd_quan4")]
        [Display(Name = "QuantityBreak4")]
        public virtual decimal? QuantityBreak4 { get; set; }

        [Column("sd_qdis4")]
        [Display(Name = "QuantityBreak4Discount")]
        public virtual decimal? QuantityBreak4Discount { get; set; }

        [Column("sd_quan5")]
        [Display(Name = "QuantityBreak5")]
        public virtual decimal? QuantityBreak5 { get; set; }

        [Column("sd_qdis5")]
        [Display(Name = "QuantityBreak5Discount")]
        public virtual decimal? QuantityBreak5Discount { get; set; }

        [Column("sd_quan6")]
        [Display(Name = "QuantityBreak6")]
        public virtual decimal? QuantityBreak6 { get; set; }

        [Column("sd_qdis6")]
        [Display(Name = "QuantityBreak6Discount")]
        public virtual decimal? QuantityBreak6Discount { get; set; }

        [Column("sd_quan7")]
        [Display(Name = "QuantityBreak7")]
        public virtual decimal? QuantityBreak7 { get; set; }

        [Column("sd_qdis7")]
        [Display(Name = "QuantityBreak7Discount")]
        public virtual decimal? QuantityBreak7Discount { get; set; }

        [Column("sd_quan8")]
        [Display(Name = "QuantityBreak8")]
        public virtual decimal? QuantityBreak8 { get; set; }

        [Column("sd_qdis8")]
        [Display(Name = "QuantityBreak8Discount")]
        public virtual decimal? QuantityBreak8Discount { get; set; }

        [Column("sd_quan9")]
        [Display(Name = "QuantityBreak9")]
        public virtual decimal? QuantityBreak9 { get; set; }

        [Column("sd_qdis9")]
        [Display(Name = "QuantityBreak9Discount")]
        public virtual decimal? QuantityBreak9Discount { get; set; }

        [Column("sd_quan10")]
        [Display(Name = "QuantityBreak10")]
        public virtual decimal? QuantityBreak10 { get; set; }

        [Column("sd_qdis10")]
        [Display(Name = "QuantityBreak10Discount")]
        public virtual decimal? QuantityBreak10Discount { get; set; }

        /// <summary>
        /// Only three of these columns exist, numbered 1 to 3, and nothing in the class ties them
        /// to the matching quantity break pairs.
        /// </summary>
        [Column("sd_cdis1")]
        [Display(Name = "QuantityBreak1DiscountPercentage")]
        public virtual decimal? QuantityBreak1DiscountPercentage { get; set; }

        [Column("sd_cdis2")]
        [Display(Name = "QuantityBreak2DiscountPercentage")]
        public virtual decimal? QuantityBreak2DiscountPercentage { get; set; }

        [Column("sd_cdis3")]
        [Display(Name = "QuantityBreak3DiscountPercentage")]
        public virtual decimal? QuantityBreak3DiscountPercentage { get; set; }

        /// <summary>
        /// The update date and time are kept apart, with the time as text, so a caller that needs a
        /// single moment has to combine and parse them itself.
        /// </summary>
        [Column("sd_lupdate")]
        [Display(Name = "LastUpdatedDate")]
        public virtual DateTime? LastUpdatedDate { get; set; }

        [Column("sd_luptime")]
        [Display(Name = "LastUpdatedTime")]
        public virtual string LastUpdatedTime { get; set; }
    }
}
