/*
 * Maps each row of the ndist table to an Entity Framework Core entity keyed on the integer
 * RecordId from column id, with the shared creation, modification and state columns plus a
 * nullable account code, cost centre code and percentage.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    [Table("ndist")]
    [PrimaryKey("RecordId")]
    public class NominalDistribution
    {
        [Column("id")]
        [Display( Name = "RecordId" )]
        [Key]
        public virtual System.Int32 RecordId { get; set; }
        [Column("datecreated")]
        [Display( Name = "RecordCreationDate" )]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display( Name = "RecordLastModifiedDate" )]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display( Name = "RecordStatus" )]
        public virtual System.Int16 RecordStatus { get; set; }
        [Column("nd_accnt")]
        [Display( Name = "AccountCode" )]
        public virtual System.String? AccountCode { get; set; }
        [Column("nd_cntr")]
        [Display( Name = "CostCentreCode" )]
        public virtual System.String? CostCentreCode { get; set; }
        /// <summary>
        /// Nullable decimal, so a row can hold no percentage at all; nothing in this class checks
        /// its range or any total across rows.
        /// </summary>
        [Column("nd_percent")]
        [Display( Name = "Percentage" )]
        public virtual System.Decimal? Percentage { get; set; }
    
    }

}
