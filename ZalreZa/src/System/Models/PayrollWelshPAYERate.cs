/*
 * Maps each row of table frwpayec to one Entity Framework Core object, with the same properties
 * and column names as PayrollPAYERate but a different table, so rows saved through one type never
 * appear when querying the other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


#pragma warning disable CS1591, CS8632

namespace ZalreZa.OData.SystemData.Models
{
    [Table(name: "frwpayec")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollWelshPAYERate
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
        /// Column names match those in frwpaye, so a change to one of these types leaves the other
        /// as it is unless edited too.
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
