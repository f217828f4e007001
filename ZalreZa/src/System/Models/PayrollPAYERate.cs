/*
 * Maps each row of table frwpaye to one Entity Framework Core object with an int key, three
 * required record fields and three nullable decimal columns; the class has no behaviour of its
 * own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


#pragma warning disable CS1591, CS8632

namespace ZalreZa.OData.SystemData.Models
{
    [Table(name: "frwpaye")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollPAYERate
    {
        [Column("id")]
        [Display(Name = nameof(RecordId))]
        [Key]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name = nameof(RecordCreationDate))]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = nameof(RecordLastModifiedDate))]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = nameof(RecordStatus))]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// All three value columns are decimal?, so a row may leave any of them null, which callers
        /// must tell apart from zero.
        /// </summary>
        [Column("we_number")]
        [Display(Name = nameof(WeNumber))]
        public virtual decimal? WeNumber { get; set; }

        [Column("we_intx")]
        [Display(Name = nameof(WeIntx))]
        public virtual decimal? WeIntx { get; set; }

        [Column("we_cmbw")]
        [Display(Name = nameof(WeCmbw))]
        public virtual decimal? WeCmbw { get; set; }
    }
}
#pragma warning restore CS1591, CS8632
