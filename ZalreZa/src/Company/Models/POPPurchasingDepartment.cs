/*
 * Maps the ddept table to POPPurchasingDepartment entities for Entity Framework Core, giving each
 * department a code, name, location and free-text comments alongside the record audit columns.
 */
namespace ZalreZa.OData.Company.Models {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    
    
    [Table("ddept")]
    [PrimaryKey("RecordId")]
    public class POPPurchasingDepartment {
        
        /// <summary>
        /// RecordId is the key; POPPurchasingDepartmentCode is an ordinary string column, so
        /// nothing in this mapping makes the code unique.
        /// </summary>
        [Key()]
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual int RecordId { get; set; }
        
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }
        
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        [Column("dd_ref")]
        [Display(Name="POPPurchasingDepartmentCode")]
        public virtual string POPPurchasingDepartmentCode { get; set; }
        
        [Column("dd_name")]
        [Display(Name="Name")]
        public virtual string Name { get; set; }
        
        [Column("dd_locatio")]
        [Display(Name="Location")]
        public virtual string Location { get; set; }
        
        /// <summary>
        /// The property name differs from its column, sq_memo. LINQ queries use Comments, and
        /// Entity Framework Core translates it to the column name.
        /// </summary>
        [Column("sq_memo")]
        [Display(Name="Comments")]
        public virtual string Comments { get; set; }
    }
}
