/*
 * Maps the hparm table to SalesHistoryOption for Entity Framework Core, with each property tied to
 * a column by its Column attribute. After the shared id, timestamp and state columns come a
 * retention count and six numbered pairs of analysis titles and sequences in hs_-prefixed columns.
 * The analysis layout mirrors PurchaseHistoryOption pair for pair, so a change to one class's
 * pairs is not reflected in the other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hparm")]
    [PrimaryKey("RecordId")]
    public partial class SalesHistoryOption
    {
        /// <summary>
        /// The PrimaryKey attribute names RecordId as a string while Key marks the same property,
        /// so both must change together on a rename.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// This type is non-nullable, as is datecreated above, so a NULL in either column makes EF
        /// Core throw when the row is read.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// This is a nullable decimal, so a NULL column reads as null rather than zero, and code
        /// using it as a count must handle both null and any fractional part.
        /// </summary>
        [Column("hs_retain")]
        [Display(Name = "PeriodsToRetain")]
        public virtual decimal? PeriodsToRetain { get; set; }

        /// <summary>
        /// The six titles are individual properties rather than a list, so loops over them must
        /// name each property, and a seventh would need a new property and column.
        /// </summary>
        [Column("hs_an1titl")]
        [Display(Name = "Analysis1Title")]
        public virtual string Analysis1Title { get; set; }

        [Column("hs_an2titl")]
        [Display(Name = "Analysis2Title")]
        public virtual string Analysis2Title { get; set; }

        [Column("hs_an3titl")]
        [Display(Name = "Analysis3Title")]
        public virtual string Analysis3Title { get; set; }

        [Column("hs_an4titl")]
        [Display(Name = "Analysis4Title")]
        public virtual string Analysis4Title { get; set; }

        [Column("hs_an5titl")]
        [Display(Name = "Analysis5Title")]
        public virtual string Analysis5Title { get; set; }

        [Column("hs_an6titl")]
        [Display(Name = "Analysis6Title")]
        public virtual string Analysis6Title { get; set; }

        /// <summary>
        /// Sequences are strings, so if they are ever ordered they sort as text, placing "10"
        /// before "9".
        /// </summary>
        [Column("hs_an1seq")]
        [Display(Name = "Analysis1Sequence")]
        public virtual string Analysis1Sequence { get; set; }

        [Column("hs_an2seq")]
        [Display(Name = "Analysis2Sequence")]
        public virtual string Analysis2Sequence { get; set; }

        [Column("hs_an3seq")]
        [Display(Name = "Analysis3Sequence")]
        public virtual string Analysis3Sequence { get; set; }

        [Column("hs_an4seq")]
        [Display(Name = "Analysis4Sequence")]
        public virtual string Analysis4Sequence { get; set; }

        [Column("hs_an5seq")]
        [Display(Name = "Analysis5Sequence")]
        public virtual string Analysis5Sequence { get; set; }

        [Column("hs_an6seq")]
        [Display(Name = "Analysis6Sequence")]
        public virtual string Analysis6Sequence { get; set; }
    }
}
