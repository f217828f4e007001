/*
 * Maps one row of the jcntr table to an EF Core entity whose key is the string ContractReference,
 * so the id column loaded into RecordId is a plain value that plays no part in lookups. The scalar
 * properties fall into three groups: record bookkeeping columns, the contract's own data (customer
 * account, leader, dates, rate and budgets), and the sq_ audit columns. The audit columns hold a
 * date, a text time and a user for creation and for the last change. The last three properties are
 * navigations to a sales account and to collections of estimate and job headers.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// Both [PrimaryKey] and the [Key] on ContractReference name the same single column; if the key
    /// ever changes, change both together so the two declarations don't disagree.
    /// </summary>
    [Table("jcntr")]
    [PrimaryKey(nameof(ContractReference))]
    public class CostingContract
    {
        /// <summary>
        /// Every property is virtual, which lets EF Core build proxy subclasses for lazy loading or
        /// change tracking when those are enabled; removing virtual from a property stops
        /// change-tracking proxies from being created.
        /// </summary>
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
        /// Each contract must have a distinct value here, and because the type is non-nullable
        /// string, EF Core with nullable reference types enabled treats the column as required.
        /// </summary>
        [Column("jc_cntract")]
        [Display(Name = "ContractReference")]
        [Key]
        public virtual string ContractReference { set; get; }
        /// <summary>
        /// Non-nullable like the key, so a contract is expected to carry an account code; the
        /// SalesAccount navigation below has no [ForeignKey] attribute, so its join comes from EF
        /// Core conventions or fluent configuration.
        /// </summary>
        [Column("jc_account")]
        [Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { set; get; }
        [Column("jc_leader")]
        [Display(Name = "ProjectLeaderReference")]
        public virtual string ProjectLeaderReference { set; get; }
        [Column("jc_desc")]
        [Display(Name = "Description")]
        public virtual string Description { set; get; }
        [Column("jc_custref")]
        [Display(Name = "Reference")]
        public virtual string? Reference { set; get; }
        [Column("jc_terms")]
        [Display(Name = "ContractTerms")]
        public virtual string? ContractTerms { set; get; }
        [Column("jc_rate")]
        [Display(Name = "CostRate")]
        public virtual decimal? CostRate { set; get; }
        /// <summary>
        /// The planned StartDate and ExpectedCompletion sit beside ActualStartDate and
        /// ActualCompletion; all four are nullable, and nothing here checks that a completion falls
        /// after its start.
        /// </summary>
        [Column("jc_stdate")]
        [Display(Name = "StartDate")]
        public virtual System.DateTime? StartDate { set; get; }
        /// <summary>
        /// Held as decimal, so a length can carry a fraction of a day, such as 2.5.
        /// </summary>
        [Column("jc_length")]
        [Display(Name = "LengthInDays")]
        public virtual decimal? LengthInDays { set; get; }
        [Column("jc_xcmp")]
        [Display(Name = "ExpectedCompletion")]
        public virtual System.DateTime? ExpectedCompletion { set; get; }
        [Column("jc_astdate")]
        [Display(Name = "ActualStartDate")]
        public virtual System.DateTime? ActualStartDate { set; get; }
        [Column("jc_cmdate")]
        [Display(Name = "ActualCompletion")]
        public virtual System.DateTime? ActualCompletion { set; get; }
        /// <summary>
        /// Budgets come in pairs: a jc_tt...bg column and a matching jc_tt...rv column exposed as a
        /// Rev property, covering cost, write-off and revenue; all six are nullable, so an unset
        /// budget reads as null rather than zero.
        /// </summary>
        [Column("jc_ttcstbg")]
        [Display(Name = "CostBudget")]
        public virtual decimal? CostBudget { set; get; }
        [Column("jc_ttcstrv")]
        [Display(Name = "RevCostBudget")]
        public virtual decimal? RevCostBudget { set; get; }
        [Column("jc_ttwofbg")]
        [Display(Name = "WriteOffBudget")]
        public virtual decimal? WriteOffBudget { set; get; }
        [Column("jc_ttwofrv")]
        [Display(Name = "RevWriteOffBudget")]
        public virtual decimal? RevWriteOffBudget { set; get; }
        [Column("jc_ttrevbg")]
        [Display(Name = "RevenueBudget")]
        public virtual decimal? RevenueBudget { set; get; }
        [Column("jc_ttrevrv")]
        [Display(Name = "RevRevenueBudget")]
        public virtual decimal? RevRevenueBudget { set; get; }
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual string? Memo { set; get; }
        /// <summary>
        /// Creation and amendment are each split over three columns (a nullable date, the time as a
        /// string and the user), so code that needs a full timestamp must combine the date and text
        /// time itself; these are separate from the non-nullable RecordCreationDate and
        /// RecordLastModifiedDate.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual System.DateTime? DateCreated { set; get; }
        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string? TimeCreated { set; get; }
        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string? UserCreated { set; get; }
        [Column("sq_amdate")]
        [Display(Name = "DateLastAmendment")]
        public virtual System.DateTime? DateLastAmendment { set; get; }
        [Column("sq_amuser")]
        [Display(Name = "UserLastAmendment")]
        public virtual string? UserLastAmendment { set; get; }
        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmendment")]
        public virtual string? TimeLastAmendment { set; get; }
        [Column("jc_comitval")]
        [Display(Name = "CommitmentValue")]
        public virtual decimal? CommitmentValue { set; get; }

        // Navigation properties
        public virtual SalesAccount SalesAccount { get; set; }
        /// <summary>
        /// The collections are not initialised here, so on an instance made with new they stay null
        /// until assigned or loaded.
        /// </summary>
        public virtual ICollection<CostingEstimateHeader> CostingEstimateHeaders { set; get; }
        public virtual ICollection<CostingJobHeader> CostingJobHeaders { set; get; }
    }
}
