/*
 * Maps the pdbufs table to an EF Core entity whose rows hold Chart, Field, User and Choices as
 * plain strings, next to the usual id, audit date and status columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("pdbufs")]
    [PrimaryKey(nameof(RecordId))]
    public class ReporterDashboardFiltersD
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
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

        [Column("db_chart")]
        [Display(Name = "Chart")]
        public virtual string Chart { get; set; }

        [Column("db_field")]
        [Display(Name = "Field")]
        public virtual string Field { get; set; }

        /// <summary>
        /// User is a plain text column, and no relation to any user entity is declared.
        /// </summary>
        [Column("db_user")]
        [Display(Name = "User")]
        public virtual string User { get; set; }

        /// <summary>
        /// Choices is a single string column; any structure inside it, such as several selected
        /// values, is neither parsed nor checked by this class.
        /// </summary>
        [Column("db_choices")]
        [Display(Name = "Choices")]
        public virtual string Choices { get; set; }
    }

}
