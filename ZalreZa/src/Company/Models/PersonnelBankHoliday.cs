/*
 * Maps each row of the hbhols table to a bank holiday entry for Entity Framework Core. Each entry
 * holds one nullable date, a description, a pwxid string and two sets of audit values. It has no
 * navigation properties. The integer RecordId is the key; the class-level PrimaryKey attribute and
 * the Key attribute on the property both name it. Every property is virtual, so EF Core proxies
 * can override them when proxies are enabled.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hbhols")]
    [PrimaryKey("RecordId")]
    public class PersonnelBankHoliday
    {
        /// <summary>
        /// Maps column id. Both key declarations name this same property, so they agree.
        /// </summary>
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        
        
        /// <summary>
        /// This value is non-nullable, so a null in datecreated cannot be read into this entity;
        /// the same holds for datemodified below.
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
        /// Nullable, so a row can exist with no holiday date set.
        /// </summary>
        [Column("ha_date")]
        [Display(Name = "BankHolidayDate")]
        public virtual DateTime? BankHolidayDate { get; set; }
        
        
        [Column("ha_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        
        
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        
        
        /// <summary>
        /// The creation time is kept as text beside the separate sq_crdate date, so callers must
        /// combine the two to get a full timestamp.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }
        
        
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }
        
        
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }
        
        
        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; }
        
        
        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; }
        
        
        /// <summary>
        /// Maps pwxid as a plain string. Nothing in this class constrains its format or uniqueness.
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }
        
        
    } // End class PersonnelBankHoliday

} // End namespace
