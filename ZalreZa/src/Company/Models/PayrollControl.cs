/*
 * Maps the wctrl table to an EF Core entity holding per-group payroll control flags and run
 * counters. It is keyed by the group code rather than the integer id, so there is at most one row
 * per group code. It also links to the group, the payroll option and a collection of transactions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [PrimaryKey("PayrollGroupCode")]
    [Table("wctrl")]
    public class PayrollControl
    {
        /// <summary>
        /// Mapped but not the key, so EF Core does not enforce uniqueness of id for this entity.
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
        [Column("wu_calc")]
        [Display(Name = "CalculationFlag")]
        public virtual bool? CalculationFlag { get; set; }
        /// <summary>
        /// Run counts are stored as nullable decimals; treat null as an unset column, not as zero.
        /// </summary>
        [Column("wu_bacs")]
        [Display(Name = "NumberOfBacsRuns")]
        public virtual decimal? NumberOfBacsRuns { get; set; }
        [Column("wu_bobs")]
        [Display(Name = "NumberOfBobsRuns")]
        public virtual decimal? NumberOfBobsRuns { get; set; }
        [Column("wu_nominal")]
        [Display(Name = "NumberOfNominalLedgerTranfrs")]
        public virtual decimal? NumberOfNominalLedgerTranfrs { get; set; }
        [Column("wu_group")]
        [Display(Name = "PayrollGroupCode")]
        [Key]
        public virtual string PayrollGroupCode { get; set; }
        [Column("wu_cbtrans")]
        [Display(Name = "CashbookTransfer")]
        public virtual bool? CashbookTransfer { get; set; }

        public virtual PayrollGroup PayrollGroup { get; set; }
        public virtual PayrollOption PayrollOption { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until EF Core loads it or code assigns a collection.
        /// </summary>
        public virtual ICollection<PayrollTransaction> PayrollTransactions { get; set; }
    }
}
