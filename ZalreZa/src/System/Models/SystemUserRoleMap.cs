/*
 * Maps the sequrmap table to an EF Core entity in which each row pairs one user id with one role
 * name, so a user who holds several roles appears as several rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
    [Table("sequrmap")]
    [PrimaryKey("RecordId")]
    public class SystemUserRoleMap
    {
        [Key]
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        /// <summary>
        /// Both fields of the pair are nullable, and no unique constraint is declared here, so
        /// duplicate or half-filled pairs can be stored.
        /// </summary>
        [Column("userid")]
        [Display(Name="UserId")]
        public virtual int? UserId { get; set; }

        [Column("rolename")]
        [Display(Name="RoleName")]
        public virtual string? RoleName { get; set; }
    }
}
