/*
 * Maps the ssale table to an EF Core entity keyed by the ss_acode text column, with the row id,
 * audit dates and state carried as plain columns. Attributes alone set the table, column and key
 * names, and eight collection properties expose the related sets reachable from one sales code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// [PrimaryKey] here and [Key] on SalesCodeId name the same property, so the key is the string
    /// code, not the integer id; keep the two in step when changing the key.
    /// </summary>
    [Table("ssale")]
    [PrimaryKey("SalesCodeId")]
    public class SalesCode
    {
        /// <summary>
        /// Despite its name this is not the key, so two entities with equal id but different codes
        /// are tracked by EF Core as distinct.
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

        [Column("ss_acode")]
        [Key]
        [Display(Name = "SalesCodeId")]
        public virtual string SalesCodeId { get; set; }

        [Column("ss_adesc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        [Column("ss_nominal")]
        [Display(Name = "NominalLedgerAccountCode")]
        public virtual string NominalLedgerAccountCode { get; set; }

        [Column("ss_vatcode")]
        [Display(Name = "VatCode")]
        public virtual string VatCode { get; set; }

        [Column("ss_qtyind")]
        [Display(Name = "QuantityIndicator")]
        public virtual string QuantityIndicator { get; set; }

        /// <summary>
        /// Mapped as an ordinary column; nothing in this class derives it from QuantityIndicator,
        /// so it can differ from that code if written separately.
        /// </summary>
        [Column("_Calculation_enumdisplay_ssale_QuantityIndicatorDisplayText")]
        [Display(Name = "QuantityIndicatorDisplayText")]
        public virtual string QuantityIndicatorDisplayText { get; set; }

        [Column("ss_costind")]
        [Display(Name = "CstIndicator")]
        public virtual string CstIndicator { get; set; }

        [Column("_Calculation_enumdisplay_ssale_CstIndicatorDisplayText")]
        [Display(Name = "CstIndicatorDisplayText")]
        public virtual string CstIndicatorDisplayText { get; set; }


        /// <summary>
        /// No foreign key attributes are declared on these collections, so their join columns are
        /// not set by this class; being virtual, they can be lazy-loaded when proxies are enabled,
        /// otherwise they stay null unless included in the query.
        /// </summary>
        public virtual ICollection<SalesHistory> SalesHistories { get; set; }
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }
        public virtual ICollection<StockItem> StockItems { get; set; }
        public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }
        public virtual ICollection<CostingCostCode> CostingCostCodes { get; set; }
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

    }
}
