/*
 * Maps rows of the bacsseq table to BacsSequence objects for Entity Framework Core. Rows are keyed
 * on the integer id column and hold a bank code and a sequence number.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Formatter;

namespace ZalreZa.OData.Company.Models
{
    [PrimaryKey("RecordId")]
    [Table("bacsseq")]
    public class BacsSequence
    {
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("bcs_bnkcde")]
        [Display(Name = "BankCode")]
        public virtual String BankCode { get; set; }

        /// <summary>
        /// Nullable, so a row can exist with no number. It is a decimal rather than an integer
        /// type, so reading code must allow for null values.
        /// </summary>
        [Column("bcs_seqno")]
        [Display(Name = "BacsUniqueNumber")]
        public virtual decimal? BacsUniqueNumber { get; set; }

    }
}
