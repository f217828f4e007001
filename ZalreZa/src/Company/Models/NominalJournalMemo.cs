/*
 * Maps each row of the njmemo table to an EF Core entity keyed by RecordId. Each row holds the
 * memo text for a journal number, report image data kept as text, and a nullable flag named
 * BinaryImage.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("njmemo")]
    [PrimaryKey(nameof(RecordId))]
    public class NominalJournalMemo
    {
        [Column("id")]
        [Display(Name = "RecordId")] 
        [Key]
        public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")] public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")] public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")] public virtual short RecordStatus { get; set; }
        /// <summary>
        /// JournalNumber is nullable and no navigation is declared here, so within this class a
        /// memo is tied to a journal only by the stored number.
        /// </summary>
        [Column("nj_journal")]
        [Display(Name = "JournalNumber")] public virtual decimal? JournalNumber { get; set; }
        [Column("nj_memo")]
        [Display(Name = "JournalMemo")] public virtual string JournalMemo { get; set; }
        [Column("nj_image")]
        [Display(Name = "JournalReportImage")] public virtual string JournalReportImage { get; set; }
        [Column("nj_txtrep")]
        [Display(Name = "TextImage")] public virtual string TextImage { get; set; }
        [Column("nj_binrep")]
        [Display(Name = "BinaryImage")] public virtual bool? BinaryImage { get; set; }
    }
}
