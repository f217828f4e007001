/*
 * Maps the preasn table to an EF Core entity keyed on the string ReasonCode. It pairs each code
 * with a description and with the PurchaseTransaction rows that reference it.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models
{
    [Table("preasn")]
    [PrimaryKey("ReasonCode")]
    public class PurchaseReasonsForHolding
    {
        /// <summary>
        /// RecordId is not the key, so EF Core applies no value generation to it by convention, and
        /// an unset instance inserts 0.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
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

        [Column("po_code")]
        [Display(Name = "ReasonCode")]
        [Key()]
        public virtual string ReasonCode { get; set; }

        [Column("po_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        
        /// <summary>
        /// The collection starts null and stays null until it is assigned or loaded.
        /// </summary>
        public virtual ICollection<PurchaseTransaction> PurchaseTransactions { get; set; }
    }
}
