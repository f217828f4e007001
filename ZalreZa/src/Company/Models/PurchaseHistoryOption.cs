/*
 * Maps the hpparm table to PurchaseHistoryOption for Entity Framework Core. Besides the shared id,
 * timestamp and state columns, it holds six numbered pairs of analysis titles and sequences,
 * stored as separate hp_anNtitl and hp_anNseq columns rather than as a collection. The layout
 * matches SalesHistoryOption column for column, apart from the hp_ prefix and the retention field
 * that the other class adds.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hpparm")]
    [PrimaryKey("RecordId")]
    public partial class PurchaseHistoryOption
    {
        /// <summary>
        /// The key is declared both by the class-level PrimaryKey string and by Key here, so a
        /// rename must update both.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Both timestamps are non-nullable, so a NULL in either column makes EF Core throw on
        /// read.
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

        /// <summary>
        /// Titles 1 to 6 are separate properties, so code that walks them must name each one, and
        /// adding a seventh takes both a new property and a new column.
        /// </summary>
        [Column("hp_an1titl")]
        [Display(Name = "Analysis1Title")]
        public virtual string Analysis1Title { get; set; }

        [Column("hp_an2titl")]
        [Display(Name = "Analysis2Title")]
        public virtual string Analysis2Title { get; set; }

        [Column("hp_an3titl")]
        [Display(Name = "Analysis3Title")]
        public virtual string Analysis3Title { get; set; }

        [Column("hp_an4titl")]
        [Display(Name = "Analysis4Title")]
        public virtual string Analysis4Title { get; set; }

        [Column("hp_an5titl")]
        [Display(Name = "Analysis5Title")]
        public virtual string Analysis5Title { get; set; }

        [Column("hp_an6titl")]
        [Display(Name = "Analysis6Title")]
        public virtual string Analysis6Title { get; set; }

        /// <summary>
        /// Each sequence is stored as a string, so if one is compared as an ordering it sorts as
        /// text, with "10" before "9".
        /// </summary>
        [Column("hp_an1seq")]
        [Display(Name = "Analysis1Sequence")]
        public virtual string Analysis1Sequence { get; set; }

        [Column("hp_an2seq")]
        [Display(Name = "Analysis2Sequence")]
        public virtual string Analysis2Sequence { get; set; }

        [Column("hp_an3seq")]
        [Display(Name = "Analysis3Sequence")]
        public virtual string Analysis3Sequence { get; set; }

        [Column("hp_an4seq")]
        [Display(Name = "Analysis4Sequence")]
        public virtual string Analysis4Sequence { get; set; }

        [Column("hp_an5seq")]
        [Display(Name = "Analysis5Sequence")]
        public virtual string Analysis5Sequence { get; set; }

        [Column("hp_an6seq")]
        [Display(Name = "Analysis6Sequence")]
        public virtual string Analysis6Sequence { get; set; }
    }
}
