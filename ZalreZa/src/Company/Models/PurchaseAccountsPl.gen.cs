/*
 * Maps the ppurch table to an EF Core entity keyed on the string SupplyCode. Each row holds a
 * description, a nominal code and a VAT code, and the entity carries collections of the entities
 * that reference that code.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models
{
    [Table("ppurch")]
    [PrimaryKey("SupplyCode")]
    public class PurchaseSupplyCode
    {
        /// <summary>
        /// RecordId is mapped to the id column but is not the key. EF Core therefore gives it no
        /// generated value by convention, and an insert sends whatever the instance holds, which is
        /// 0 if it was never set.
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

        /// <summary>
        /// Being the key, SupplyCode drives identity resolution: a tracking query that returns a
        /// code already tracked in the context yields the existing instance.
        /// </summary>
        [Column("pp_acode")]
        [Display(Name = "SupplyCode")]
        [Key()]
        public virtual string SupplyCode { get; set; }

        [Column("pp_adesc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        [Column("pp_nominal")]
        [Display(Name = "NominalLedgerAccountCode")]
        public virtual string NominalLedgerAccountCode { get; set; }

        [Column("pp_vatcode")]
        [Display(Name = "VatCode")]
        public virtual string VatCode { get; set; }

        [Column("pp_qtyind")]
        [Display(Name = "QuantityIndicator")]
        public virtual string QuantityIndicator { get; set; }
        
        /// <summary>
        /// None of these collections is initialized, so each one stays null on a new instance until
        /// it is assigned, loaded with Include or lazy-loaded.
        /// </summary>
        public virtual ICollection<PurchaseHistory> PurchaseHistories { get; set; }
        public virtual ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }
        public virtual ICollection<PurchaseAccount> PurchaseAccountsPls { get; set; }
        public virtual ICollection<StockItem> StockItems { get; set; }
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }
        public virtual ICollection<CostingCostCode> CostingCostCodes { get; set; }
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }
    }
}
