/*
 * Maps each row of table frwnml to one Entity Framework Core object: the key and record fields,
 * then a nullable date, two nullable decimals, two nullable strings and a nullable decimal status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


#pragma warning disable CS1591, CS8632

namespace ZalreZa.OData.SystemData.Models
{
    [Table(name: "frwnml")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollNationalMinimumAndLivingWageBand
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

        [Column("wmw_dtfr")]
        [Display(Name = nameof(WmwDtfr))]
        public virtual DateTime? WmwDtfr { get; set; }

        /// <summary>
        /// WmwFromag and WmwToag are separate nullable decimals; nothing in this class checks their
        /// order or requires either.
        /// </summary>
        [Column("wmw_fromag")]
        [Display(Name = nameof(WmwFromag))]
        public virtual decimal? WmwFromag { get; set; }

        [Column("wmw_toag")]
        [Display(Name = nameof(WmwToag))]
        public virtual decimal? WmwToag { get; set; }

        /// <summary>
        /// No MaxLength attribute is set, so any length limit comes from the column or other
        /// configuration.
        /// </summary>
        [Column("wmw_type")]
        [Display(Name = nameof(WmwType))]
        public virtual string? WmwType { get; set; }

        [Column("wmw_desc")]
        [Display(Name = nameof(WmwDesc))]
        public virtual string? WmwDesc { get; set; }

        /// <summary>
        /// A nullable decimal kept apart from RecordStatus, which is a required short.
        /// </summary>
        [Column("wmw_status")]
        [Display(Name = nameof(WmwStatus))]
        public virtual decimal? WmwStatus { get; set; }
    }
}
#pragma warning restore CS1591, CS8632
