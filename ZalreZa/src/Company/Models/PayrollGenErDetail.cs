/*
 * Maps each row of the wmisc table to an Entity Framework Core entity keyed on the id column,
 * carrying the record audit fields plus four nullable dates and a free-text memo.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The class-level PrimaryKey attribute and the Key attribute on RecordId name the same
    /// property, so renaming RecordId means updating the string here too.
    /// </summary>
    [Table("wmisc")]
    [PrimaryKey("RecordId")]
    public class PayrollGenErDetail
    {
        
        [Column("id")]    
        [Key]    
        [Display(Name="RecordId")]
        public virtual int RecordId { get; set; }
        
        /// <summary>
        /// Non-nullable, so a NULL in this column makes Entity Framework throw when it materialises
        /// the row.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }
        
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        /// <summary>
        /// Nullable, so rows without this date read as null rather than DateTime.MinValue.
        /// </summary>
        [Column("wms_aestdt")]
        [Display(Name="DutiesStartOrStagingDate")]
        public virtual DateTime? DutiesStartOrStagingDate { get; set; }
        
        [Column("wms_aergdt")]
        [Display(Name="EmployerRegistersWithTpr")]
        public virtual DateTime? EmployerRegistersWithTpr { get; set; }
        
        [Column("wms_aetxt")]
        [Display(Name="MemoForInputOfMiscNotes")]
        public virtual string MemoForInputOfMiscNotes { get; set; }
        
        [Column("wms_aecred")]
        [Display(Name="CycReEnrolDt")]
        public virtual DateTime? CycReEnrolDt { get; set; }
        
        [Column("wms_aeredt")]
        [Display(Name="CycReDeclDt")]
        public virtual DateTime? CycReDeclDt { get; set; }
    }
}
