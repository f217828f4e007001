/*
 * Maps each row of the phist table to an Entity Framework Core entity that holds one purchase
 * account's creditor figures for a period: turnover, VAT, cash, adjustments, balances, average
 * days and five aging buckets. The Column attributes bind the database columns, and the Display
 * names repeat the property names. Every property is virtual, so EF Core proxies can override them
 * when that feature is turned on. A single navigation reaches the related PurchaseAccount, while
 * PurchaseAccountCode keeps the account code as a plain column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models;

    [Table("phist")]
    [Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
    public class PurchaseCreditorsHistory
    {
    
        /// <summary>
        /// The class-level PrimaryKey attribute and this Key attribute both name RecordId as the
        /// key. If the key ever moves, both must change together so they stay in agreement.
        /// </summary>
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

        /// <summary>
        /// This non-nullable string has no initializer, so it stays null until EF Core materializes
        /// a row or a caller sets it.
        /// </summary>
        [Column("pi_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

        /// <summary>
        /// Every figure from here down is a nullable decimal, so a NULL column reads as null rather
        /// than zero. In C#, adding null to a decimal? gives null, so totals over these fields must
        /// handle null explicitly.
        /// </summary>
        [Column("pi_age")]
        [Display(Name = "Age")]
        public virtual decimal? Age { get; set; }

        [Column("pi_pedate")]
        [Display(Name = "PeriodEndDate")]
        public virtual DateTime? PeriodEndDate { get; set; }

        [Column("pi_perdays")]
        [Display(Name = "DaysInPeriod")]
        public virtual decimal? DaysInPeriod { get; set; }

        [Column("pi_turn")]
        [Display(Name = "Turnover")]
        public virtual decimal? Turnover { get; set; }

        [Column("pi_vat")]
        [Display(Name = "VatAmount")]
        public virtual decimal? VatAmount { get; set; }

        [Column("pi_cash")]
        [Display(Name = "CashAmount")]
        public virtual decimal? CashAmount { get; set; }

        [Column("pi_adjamt")]
        [Display(Name = "AdjustmentAmount")]
        public virtual decimal? AdjustmentAmount { get; set; }

        [Column("pi_outbal")]
        [Display(Name = "OutstandingBalance")]
        public virtual decimal? OutstandingBalance { get; set; }

        [Column("pi_ordbal")]
        [Display(Name = "OrderBalance")]
        public virtual decimal? OrderBalance { get; set; }

        [Column("pi_avgdays")]
        [Display(Name = "AverageCreditorsDays")]
        public virtual decimal? AverageCreditorsDays { get; set; }

        [Column("pi_current")]
        [Display(Name = "CurrentOutstandingAmount")]
        public virtual decimal? CurrentOutstandingAmount { get; set; }

        /// <summary>
        /// The aging amounts sit in five separate columns, not a collection. The last one's name
        /// marks it as period 5 and later.
        /// </summary>
        [Column("pi_period1")]
        [Display(Name = "AmountAgedIntoPeriod1")]
        public virtual decimal? AmountAgedIntoPeriod1 { get; set; }

        [Column("pi_period2")]
        [Display(Name = "AmountAgedIntoPeriod2")]
        public virtual decimal? AmountAgedIntoPeriod2 { get; set; }

        [Column("pi_period3")]
        [Display(Name = "AmountAgedIntoPeriod3")]
        public virtual decimal? AmountAgedIntoPeriod3 { get; set; }

        [Column("pi_period4")]
        [Display(Name = "AmountAgedIntoPeriod4")]
        public virtual decimal? AmountAgedIntoPeriod4 { get; set; }

        [Column("pi_period5")]
        [Display(Name = "AmountAgedIntoPeriod5plus")]
        public virtual decimal? AmountAgedIntoPeriod5plus { get; set; }

        /*--------------------------Forge.JoinRelationship(s)--------------------------*/

        public virtual PurchaseAccount? PurchaseAccountsPl { get; set; }

}
