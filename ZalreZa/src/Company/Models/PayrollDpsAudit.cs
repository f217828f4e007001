/*
 * Maps each row of the wggaud table to an Entity Framework Core entity, with one virtual auto
 * property per column and no logic of its own. The attributes carry the whole mapping: Table names
 * the table, each Column names one field, and both PrimaryKey and Key point at RecordId. Because
 * the Column attributes, not the property names, decide the database names, a property can be
 * renamed only while its Column attribute keeps the column name.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// PrimaryKey and Key name the same property, so if the key moves to another property both
    /// attributes must move together.
    /// </summary>
    [Table("wggaud")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollDpsAudit
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key()]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so EF Core treats the column as required, and reading a row where
        /// it is null fails when the entity is built.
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

        [Column("wgd_srvice")]
        [Display(Name = "QuasalixService")]
        public virtual string? QuasalixService { get; set; }

        [Column("wgd_norec")]
        [Display(Name = "NumberOfRecords")]
        public virtual decimal? NumberOfRecords { get; set; }

        [Column("wgd_highw")]
        [Display(Name = "HighWaterMark")]
        public virtual decimal? HighWaterMark { get; set; }

        [Column("wgd_mdat")]
        [Display(Name = "MoreDataIndicator")]
        public virtual bool? MoreDataIndicator { get; set; }

        [Column("wgd_timest")]
        [Display(Name = "DpsTimestamp")]
        public virtual string? DpsTimestamp { get; set; }

        [Column("wgd_dttime")]
        [Display(Name = "DateAndTime")]
        public virtual DateTime? DateAndTime { get; set; }

        [Column("wgd_usrid")]
        [Display(Name = "GovGatewayUser")]
        public virtual string? GovGatewayUser { get; set; }

        /// <summary>
        /// Creation date and creation time sit in two columns, with the time held as text, so a
        /// full timestamp needs both values.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string? CreationTime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string? CreationUser { get; set; }

    }
}
