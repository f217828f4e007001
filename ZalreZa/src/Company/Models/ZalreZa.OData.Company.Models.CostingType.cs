/*
 * Maps the jctype table to an EF Core entity keyed by a decimal? CostType with a description, and
 * exposes the cost codes of that type through CostingCostCodes.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    [Table("jctype")]
    [PrimaryKey(nameof(CostType))]
    public class CostingType
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { set; get; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { set; get; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { set; get; }
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { set; get; }
        /// <summary>
        /// Declared decimal?, the same type as CostingCostCode.CostType, so values compare directly
        /// across the two tables; each row needs a distinct type number.
        /// </summary>
        [Column("je_csttype")]
        [Display(Name = "CostType")]
        [Key]
        public virtual decimal? CostType { set; get; }
        [Column("je_desc")]
        [Display(Name = "Description")]
        public virtual string Description { set; get; }

        // Navigation properties
        public virtual ICollection<CostingCostCode> CostingCostCodes { set; get; }
    }
}
