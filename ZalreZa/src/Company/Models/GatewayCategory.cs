/*
 * Maps the cwcat table to GatewayCategory entities for Entity Framework Core, holding a category
 * code and its description alongside the record audit columns.
 */
namespace ZalreZa.OData.Company.Models {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    
    
    [Table("cwcat")]
    [PrimaryKey("RecordId")]
    public class GatewayCategory {
        
        [Key()]
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual int RecordId { get; set; }
        
        /// <summary>
        /// This DateTime is not nullable, so a NULL in datecreated makes materialization throw; the
        /// same holds for datemodified.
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
        
        [Column("cg_code")]
        [Display(Name="CategoryCode")]
        public virtual string CategoryCode { get; set; }
        
        [Column("cg_desc")]
        [Display(Name="CategoryDescription")]
        public virtual string CategoryDescription { get; set; }
        
        /// <summary>
        /// Unlike the record dates above, this one is nullable, so a category that was never
        /// updated reads as null. The time of that update is stored separately as text in
        /// LastUpdatedTime rather than in this value.
        /// </summary>
        [Column("cg_lupdate")]
        [Display(Name="LastUpdatedDate")]
        public virtual System.Nullable<System.DateTime> LastUpdatedDate { get; set; }
        
        [Column("cg_luptime")]
        [Display(Name="LastUpdatedTime")]
        public virtual string LastUpdatedTime { get; set; }
    }
}
