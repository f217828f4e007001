/*
 * Maps one row of the "dmsarea" table to an EF Core entity with an int key, creation and
 * modification timestamps, a short state value, and an optional code and description.
 */
namespace ZalreZa.OData.Company.Models
{
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using EntityFrameworkCore.Projectables;
    
    /// <summary>
    /// RecordId is named as the key both here and by the Key attribute on the property.
    /// </summary>
    [Table("dmsarea")]
    [PrimaryKey("RecordId")]
    public class ZaltatoSvcArea
    {
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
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
        /// Both text columns are nullable, and the class neither requires a code nor keeps it
        /// unique.
        /// </summary>
        [Column("code")]
        [Display(Name="dmsareaCode")]
        public virtual string? dmsareaCode { get; set; }
        
        [Column("descript")]
        [Display(Name="dmsareaDescription")]
        public virtual string? dmsareaDescription { get; set; }
    }
}
