/*
 * Maps rows of the jsctr table to subcontractor transaction entities for EF Core, keyed by the
 * integer id column. Each row holds a subcontractor code, job, phase and line values, and a
 * transaction date. It also has payment and tax-withheld amounts, sq_ audit columns and two tax
 * flags, plus a navigation back to its CostingSubcontractor.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("jsctr"), PrimaryKey("RecordId")]
    public class CostingSubcontractorTransaction
    {
        #region Properties

        [Key, Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Code maps ju_subcnt. No ForeignKey attribute ties it to the CostingSubcontractor
        /// navigation, so the join column comes from model configuration or EF Core conventions
        /// rather than from this class.
        /// </summary>
        [Column("ju_subcnt"), Display(Name = "Code")]
        public virtual string Code { get; set; }

        [Column("ju_cstdoc"), Display(Name = "JobNumber")]
        public virtual string JobNumber { get; set; }

        [Column("ju_phase"), Display(Name = "Phase")]
        public virtual string Phase { get; set; }

        [Column("ju_line"), Display(Name = "CostingLine")]
        public virtual string CostingLine { get; set; }

        [Column("ju_trdate"), Display(Name = "TransactionDate")]
        public virtual DateTime? TransactionDate { get; set; }

        /// <summary>
        /// PaymentValue and TaxWithheld are nullable decimals, so a missing amount reads as null
        /// rather than zero, and any total over them must decide how to treat null.
        /// </summary>
        [Column("ju_payval"), Display(Name = "PaymentValue")]
        public virtual decimal? PaymentValue { get; set; }

        [Column("ju_taxheld"), Display(Name = "TaxWithheld")]
        public virtual decimal? TaxWithheld { get; set; }

        [Column("sq_memo"), Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [Column("sq_crdate"), Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }

        [Column("sq_crtime"), Display(Name = "TimeCreated")]
        public virtual string TimeCreated { get; set; }

        [Column("sq_cruser"), Display(Name = "UserCreated")]
        public virtual string UserCreated { get; set; }

        [Column("sq_amdate"), Display(Name = "DateLastAmendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [Column("sq_amtime"), Display(Name = "TimeLastAmendment")]
        public virtual string TimeLastAmendment { get; set; }

        [Column("sq_amuser"), Display(Name = "UserLastAmendment")]
        public virtual string UserLastAmendment { get; set; }

        [Column("ju_ptax"), Display(Name = "ThisPeriodTax")]
        public virtual bool? ThisPeriodTax { get; set; }

        [Column("ju_ytax"), Display(Name = "ThisYearTax")]
        public virtual bool? ThisYearTax { get; set; }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// This stays null unless EF Core loads the related subcontractor, for example through
        /// Include, or the caller sets it.
        /// </summary>
        public virtual CostingSubcontractor CostingSubcontractor { get; set; }

        #endregion

    }
}
