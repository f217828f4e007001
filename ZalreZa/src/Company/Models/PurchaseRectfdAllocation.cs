/*
 * Maps rows of the pdealloch table to an EF Core entity for an allocation against a purchase
 * account. Through Transactions it has a one-to-many link to its PurchaseRectfdAllocTran rows. As
 * in the other models here, every column is bound by an explicit name, with the same id, audit
 * date and status fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("pdealloch")]
    [PrimaryKey(nameof(RecordId))]
    public class PurchaseRectfdAllocation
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

        [Column("pf_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

        [Column("pf_payflag")]
        [Display(Name = "AllocationPayflag")]
        public virtual decimal? AllocationPayflag { get; set; }

        /// <summary>
        /// SupplierBalanceBefore and SupplierBalanceAfter are stored as separate nullable values,
        /// and the class does not check that their difference matches the allocated transactions.
        /// </summary>
        [Column("pf_pnbal1")]
        [Display(Name = "SupplierBalanceBefore")]
        public virtual decimal? SupplierBalanceBefore { get; set; }

        [Column("pf_pnbal2")]
        [Display(Name = "SupplierBalanceAfter")]
        public virtual decimal? SupplierBalanceAfter { get; set; }

        [Column("pf_aldate")]
        [Display(Name = "AllocationDate")]
        public virtual DateTime? AllocationDate { get; set; }

        [Column("pf_remove")]
        [Display(Name = "RemoveTransactions")]
        public virtual bool? RemoveTransactions { get; set; }

        [Column("pf_comment")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// The creation time is kept as a string apart from CreationDate, so callers must join the
        /// two into one moment themselves, and no text format for it is fixed here.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }

        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }


        /// <summary>
        /// This collection navigation has no initializer, so it is null on a new instance or when
        /// not loaded; a collection must be assigned before items are added.
        /// </summary>
        public virtual ICollection<PurchaseRectfdAllocTran> Transactions { get; set; }
    }

}
