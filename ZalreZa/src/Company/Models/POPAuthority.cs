/*
 * Maps the dauth table to POPAuthority entities for Entity Framework Core, pairing a purchasing
 * department code with an individual code and a monetary limit.
 */
namespace ZalreZa.OData.Company.Models {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    
    
    [Table("dauth")]
    [PrimaryKey("RecordId")]
    public class POPAuthority {
        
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
        
        /// <summary>
        /// This holds the same kind of code as POPPurchasingDepartment.POPPurchasingDepartmentCode,
        /// but no navigation is declared, so matching an authority to its department needs an
        /// explicit join on this string.
        /// </summary>
        [Column("da_ddref")]
        [Display(Name="POPPurchasingDepartmentCode")]
        public virtual string POPPurchasingDepartmentCode { get; set; }
        
        [Column("da_dnref")]
        [Display(Name="IndividualCode")]
        public virtual string IndividualCode { get; set; }
        
        /// <summary>
        /// The limit is a nullable decimal, so a missing limit (null) stays distinct from a limit
        /// of zero.
        /// </summary>
        [Column("da_amount")]
        [Display(Name="Limit")]
        public virtual System.Nullable<decimal> Limit { get; set; }
    }
}
