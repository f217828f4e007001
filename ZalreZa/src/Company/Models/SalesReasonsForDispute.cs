/*
 * Maps the sreasn table of dispute reason codes to an EF Core entity keyed by the so_code string,
 * with a description and the sales transactions linked to each reason.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("sreasn")]
    [PrimaryKey("ReasonCode")]
    public class SalesReasonsForDispute
    {
        /// <summary>
        /// Not the key; rows are identified by ReasonCode, so id plays no part in EF Core lookups
        /// or change tracking.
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

        [Column("so_code")]
        [Key]
        [Display(Name = "ReasonCode")]
        public virtual string ReasonCode { get; set; }

        [Column("so_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        public virtual ICollection<SalesTransaction> SalesTransactions {get;set;}
    }
}
