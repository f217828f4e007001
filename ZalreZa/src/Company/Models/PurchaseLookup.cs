/*
 * Maps rows of the plook table to an EF Core entity keyed on the id column. Each row pairs a type
 * code and a code with a description, plus creation, modification and status columns. The two
 * collections hold the PurchaseAccount and PurchasePirHeader records linked to a lookup row, and
 * they contain only what a query or the context has loaded.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("plook")]
    [PrimaryKey(nameof(RecordId))]
    public class PurchaseLookup
    {

        [Column("id")]
        [Display(Name = "RecordId")]
        [Key] 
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

        [Column("lk_type")]
        [Display(Name = "TypeCode")]
        public virtual string TypeCode { get; set; }

        [Column("lk_code")]
        [Display(Name = "Code")]
        public virtual string Code { get; set; }

        [Column("lk_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        public virtual ICollection<PurchaseAccount> PurchaseAccountsPls { get; set; }

        public virtual ICollection<PurchasePirHeader> PurchasePirHeaders { get; set; }
    }
}
