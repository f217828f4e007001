/*
 * Maps the jehead table to an EF Core entity for a costing estimate header, identified by the pair
 * EstimateNumber and Phase rather than by the id column. Much of its shape mirrors
 * CostingContract: a contract reference, sales account, leader, description, terms, rate, planned
 * dates, and cost, write-off and revenue budgets. It has no Rev budget columns and no actual
 * dates. Navigations tie each header to its sales account, its contract, an optional department
 * and a collection of estimate detail rows.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// [PrimaryKey] lists EstimateNumber before Phase, which fixes the order of the composite key;
    /// the two [Key] attributes alone don't give EF Core that order. For example, estimate E100
    /// phase 1 and E100 phase 2 are separate rows, while a second E100 phase 1 would clash.
    /// </summary>
    [Table("jehead")]
    [PrimaryKey(nameof(EstimateNumber), nameof(Phase))]
    public class CostingEstimateHeader
    {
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
        [Column("jh_estdoc")]
        [Display(Name = "EstimateNumber")]
        [Key]
        public virtual string EstimateNumber { set; get; }
        [Column("jh_phase")]
        [Display(Name = "Phase")]
        [Key]
        public virtual string Phase { set; get; }
        /// <summary>
        /// Non-nullable, so every header names a contract; its type matches
        /// CostingContract.ContractReference, the contract table's key, though no attribute here
        /// marks it as the foreign key for the Contract navigation.
        /// </summary>
        [Column("jh_cntract")]
        [Display(Name = "ContractReference")]
        public virtual string ContractReference { set; get; }
        [Column("jh_account")]
        [Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { set; get; }
        /// <summary>
        /// Nullable here although the matching property on CostingContract is not, so an estimate
        /// header can be saved without a leader.
        /// </summary>
        [Column("jh_leader")]
        [Display(Name = "ProjectLeaderReference")]
        public virtual string? ProjectLeaderReference { set; get; }
        /// <summary>
        /// Nullable, unlike the key it matches on CostingDepartment, so a header can carry no
        /// department code.
        /// </summary>
        [Column("jh_prjdept")]
        [Display(Name = "CostingDepartmentCode")]
        public virtual string? CostingDepartmentCode { set; get; }
        [Column("jh_desc")]
        [Display(Name = "Description")]
        public virtual string? Description { set; get; }
        [Column("jh_custref")]
        [Display(Name = "Reference")]
        public virtual string? Reference { set; get; }
        [Column("jh_terms")]
        [Display(Name = "ContractTerms")]
        public virtual string? ContractTerms { set; get; }
        [Column("jh_rate")]
        [Display(Name = "CostRate")]
        public virtual decimal? CostRate { set; get; }
        [Column("jh_stdate")]
        [Display(Name = "StartDate")]
        public virtual System.DateTime? StartDate { set; get; }
        [Column("jh_length")]
        [Display(Name = "LengthInDays")]
        public virtual decimal? LengthInDays { set; get; }
        [Column("jh_xcmp")]
        [Display(Name = "ExpectedCompletion")]
        public virtual System.DateTime? ExpectedCompletion { set; get; }
        /// <summary>
        /// Both flags are bool?, which gives three states: true, false, or null when the column is
        /// unset; any test on them has to handle null as well.
        /// </summary>
        [Column("jh_opntype")]
        [Display(Name = "OpenItem")]
        public virtual bool? OpenItem { set; get; }
        /// <summary>
        /// Only the three jh_tt...bg budgets exist here; the Rev counterparts found on
        /// CostingContract have no column on this table.
        /// </summary>
        [Column("jh_ttcstbg")]
        [Display(Name = "CostBudget")]
        public virtual decimal? CostBudget { set; get; }
        [Column("jh_ttwofbg")]
        [Display(Name = "WriteOffBudget")]
        public virtual decimal? WriteOffBudget { set; get; }
        [Column("jh_ttrevbg")]
        [Display(Name = "RevenueBudget")]
        public virtual decimal? RevenueBudget { set; get; }
        [Column("jh_prevest")]
        [Display(Name = "FromEstimate")]
        public virtual bool? FromEstimate { set; get; }
        /// <summary>
        /// ModelReference and ModelPhase are two nullable strings with the same shape as the
        /// EstimateNumber and Phase key, but nothing here links them to another row.
        /// </summary>
        [Column("jh_prevref")]
        [Display(Name = "ModelReference")]
        public virtual string? ModelReference { set; get; }
        [Column("jh_prevphs")]
        [Display(Name = "ModelPhase")]
        public virtual string? ModelPhase { set; get; }
        /// <summary>
        /// Despite their names, the four Key fields are plain nullable text columns and play no
        /// part in the primary key, which is only EstimateNumber and Phase.
        /// </summary>
        [Column("jh_key1")]
        [Display(Name = "Key1Field")]
        public virtual string? Key1Field { set; get; }
        [Column("jh_key2")]
        [Display(Name = "Key2Field")]
        public virtual string? Key2Field { set; get; }
        [Column("jh_key3")]
        [Display(Name = "Key3Field")]
        public virtual string? Key3Field { set; get; }
        [Column("jh_key4")]
        [Display(Name = "Key4Field")]
        public virtual string? Key4Field { set; get; }
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual string? Memo { set; get; }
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
        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmendment")]
        public virtual string? TimeLastAmendment { set; get; }
        [Column("sq_amuser")]
        [Display(Name = "UserLastAmendment")]
        public virtual string? UserLastAmendment { set; get; }

        // Navigation properties
        public virtual SalesAccount SalesAccount { get; set; }
        /// <summary>
        /// Named Contract rather than CostingContract, while the contract side exposes
        /// CostingEstimateHeaders; no attribute here ties this navigation to ContractReference.
        /// </summary>
        public virtual CostingContract Contract { get; set; }
        public virtual CostingDepartment CostingDepartment { get; set; }
        /// <summary>
        /// Not initialised, so this is null on a new instance until it is assigned or loaded.
        /// </summary>
        public virtual ICollection<CostingEstimateDetail> CostingEstimateDetails { set; get; }
    }
}
