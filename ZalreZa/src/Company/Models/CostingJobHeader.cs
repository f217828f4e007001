/*
 * Maps the jchead table to an EF Core entity with one row per JobNumber and Phase pair; that pair,
 * not the integer id column, is its key. Besides descriptive text and start and completion dates,
 * it keeps money totals in groups of four for cost, write-off and revenue: a budget, a
 * Rev-prefixed budget, a plain figure and an Upl-prefixed one. These are nullable decimals, so a
 * NULL column reads as null, not zero, and a sum over them has to decide what null counts as.
 * Navigation properties reach the sales account, costing department and contract, and collect the
 * lines, work-in-progress rows and PurchasePirLinesDetail rows of the job. CostingJobDetail points
 * back here through its CostingJobHeader property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// PrimaryKey fixes the composite key as JobNumber then Phase, and EF Core takes key values in
	/// that order, so Find("J100", "01") passes the job number first. The Key markers on both
	/// properties repeat the same choice. Because the key is two strings, one JobNumber can occur
	/// once for each distinct Phase, and the id column plays no part in lookups by key.
	/// </summary>
	[Table("jchead")]
    [PrimaryKey(nameof(JobNumber), nameof(Phase))]
    public class CostingJobHeader
    {
		    // jchead.id
            [Column("id"), Display(Name = "RecordId")]
            public virtual int RecordId { get; set; }

            // jchead.datecreated
            [Column("datecreated"),
             Display(Name = "RecordCreationDate")]
            public virtual DateTime RecordCreationDate { get; set; }

            // jchead.datemodified
            [Column("datemodified"),
             Display(Name = "RecordLastModifiedDate")]
            public virtual DateTime RecordLastModifiedDate { get; set; }

            // jchead.state
            [Column("state"), Display(Name = "RecordStatus")]
            public virtual Int16 RecordStatus { get; set; }

            // jchead.jh_cstdoc
            [Column("jh_cstdoc"),
             Display(Name = "JobNumber")]
            [Key]
            public virtual String JobNumber { get; set; }

            // jchead.jh_phase
            [Column("jh_phase"),
             Display(Name = "Phase")]
            [Key]
            public virtual String Phase { get; set; }

            // jchead.jh_cntract
            [Column("jh_cntract"),
             Display(Name = "ContractReference")]
            public virtual String ContractReference { get; set; }

            // jchead.jh_account
            [Column("jh_account"),
             Display(Name = "SalesAccountCode")]
            public virtual String SalesAccountCode { get; set; }

            // jchead.jh_leader
            [Column("jh_leader"),
             Display(Name = "ProjectLeaderReference")]
            public virtual String ProjectLeaderReference { get; set; }

            // jchead.jh_prjdept
            [Column("jh_prjdept"),
             Display(Name = "CostingDepartmentCode")]
            public virtual String CostingDepartmentCode { get; set; }

            // jchead.jh_desc
            [Column("jh_desc"), Display(Name = "Description")]
            public virtual String Description { get; set; }

            // jchead.jh_custref
            [Column("jh_custref"), Display(Name = "Reference")]
            public virtual String Reference { get; set; }

            // jchead.jh_terms
            [Column("jh_terms"),
             Display(Name = "ContractTerms")]
            public virtual String ContractTerms { get; set; }

            // jchead.jh_rate
            [Column("jh_rate"), Display(Name = "CostRate")]
            public virtual Decimal? CostRate { get; set; }

            // jchead.jh_stdate
            [Column("jh_stdate"), Display(Name = "StartDate")]
            public virtual DateTime? StartDate { get; set; }

            // jchead.jh_length
            [Column("jh_length"),
             Display(Name = "LengthInDays")]
            public virtual Decimal? LengthInDays { get; set; }

            // jchead.jh_xcmp
            [Column("jh_xcmp"),
             Display(Name = "ExpectedCompletion")]
            public virtual DateTime? ExpectedCompletion { get; set; }

            // jchead.jh_astdate
            [Column("jh_astdate"),
             Display(Name = "ActualStartDate")]
            public virtual DateTime? ActualStartDate { get; set; }

            // jchead.jh_cmdate
            [Column("jh_cmdate"),
             Display(Name = "ActualCompletion")]
            public virtual DateTime? ActualCompletion { get; set; }

            // jchead.jh_ccfixed
            [Column("jh_ccfixed"),
             Display(Name = "CostCodeBudgets")]
            public virtual Boolean? CostCodeBudgets { get; set; }

            // jchead.jh_opntype
            [Column("jh_opntype"),
             Display(Name = "OpenItem")]
            public virtual Boolean? OpenItem { get; set; }

            // jchead.jh_budfix
            [Column("jh_budfix"),
             Display(Name = "BudgetsAgreed")]
            public virtual Boolean? BudgetsAgreed { get; set; }

            // jchead.jh_ttcstbg
            [Column("jh_ttcstbg"),
             Display(Name = "CostBudget")]
            public virtual Decimal? CostBudget { get; set; }

            // jchead.jh_ttcstrv
            [Column("jh_ttcstrv"),
             Display(Name = "RevCostBudget")]
            public virtual Decimal? RevCostBudget { get; set; }

            // jchead.jh_ttcst
            [Column("jh_ttcst"), Display(Name = "Cost")]
            public virtual Decimal? Cost { get; set; }

            // jchead.jh_ttcstup
            [Column("jh_ttcstup"),
             Display(Name = "UplCost")]
            public virtual Decimal? UplCost { get; set; }

            // jchead.jh_ttwofbg
            [Column("jh_ttwofbg"),
             Display(Name = "WriteOffBudget")]
            public virtual Decimal? WriteOffBudget { get; set; }

            // jchead.jh_ttwofrv
            [Column("jh_ttwofrv"),
             Display(Name = "RevWriteOffBudget")]
            public virtual Decimal? RevWriteOffBudget { get; set; }

            // jchead.jh_ttwof
            [Column("jh_ttwof"), Display(Name = "WriteOff")]
            public virtual Decimal? WriteOff { get; set; }

            // jchead.jh_ttwofup
            [Column("jh_ttwofup"),
             Display(Name = "UplWriteOff")]
            public virtual Decimal? UplWriteOff { get; set; }

            // jchead.jh_ttrevbg
            [Column("jh_ttrevbg"),
             Display(Name = "RevenueBudget")]
            public virtual Decimal? RevenueBudget { get; set; }

            // jchead.jh_ttrevrv
            [Column("jh_ttrevrv"),
             Display(Name = "RevRevenueBudget")]
            public virtual Decimal? RevRevenueBudget { get; set; }

            // jchead.jh_ttrev
            [Column("jh_ttrev"), Display(Name = "Revenue")]
            public virtual Decimal? Revenue { get; set; }

            // jchead.jh_ttrevup
            [Column("jh_ttrevup"),
             Display(Name = "UplRevenue")]
            public virtual Decimal? UplRevenue { get; set; }

            // jchead.jh_prevest
            [Column("jh_prevest"),
             Display(Name = "FromEstimate")]
            public virtual Boolean? FromEstimate { get; set; }

            // jchead.jh_prevref
            [Column("jh_prevref"),
             Display(Name = "ModelReference")]
            public virtual String ModelReference { get; set; }

            // jchead.jh_prevphs
            [Column("jh_prevphs"),
             Display(Name = "ModelPhase")]
            public virtual String ModelPhase { get; set; }

            // jchead.jh_key1
            [Column("jh_key1"), Display(Name = "Key1Field")]
            public virtual String Key1Field { get; set; }

            // jchead.jh_key2
            [Column("jh_key2"), Display(Name = "Key2Field")]
            public virtual String Key2Field { get; set; }

            // jchead.jh_key3
            [Column("jh_key3"), Display(Name = "Key3Field")]
            public virtual String Key3Field { get; set; }

            // jchead.jh_key4
            [Column("jh_key4"), Display(Name = "Key4Field")]
            public virtual String Key4Field { get; set; }

            // jchead.sq_memo
            [Column("sq_memo"), Display(Name = "Memo")]
            public virtual String Memo { get; set; }

            // jchead.sq_crdate
            [Column("sq_crdate"),
             Display(Name = "DateCreated")]
            public virtual DateTime? DateCreated { get; set; }

            // jchead.sq_crtime
            [Column("sq_crtime"),
             Display(Name = "TimeCreated")]
            public virtual String TimeCreated { get; set; }

            // jchead.sq_amdate
            [Column("sq_amdate"),
             Display(Name = "DateLastAmendment")]
            public virtual DateTime? DateLastAmendment { get; set; }

            // jchead.sq_cruser
            [Column("sq_cruser"),
             Display(Name = "UserCreated")]
            public virtual String UserCreated { get; set; }

            // jchead.sq_amtime
            [Column("sq_amtime"),
             Display(Name = "TimeLastAmendment")]
            public virtual String TimeLastAmendment { get; set; }

            // jchead.sq_amuser
            [Column("sq_amuser"),
             Display(Name = "UserLastAmendment")]
            public virtual String UserLastAmendment { get; set; }

            // jchead.jh_comitval
            [Column("jh_comitval"),
             Display(Name = "CommitmentValue")]
            public virtual Decimal? CommitmentValue { get; set; }


           /// <summary>
           /// SalesAccountCode is the text field beside this reference, but no attribute in this
           /// class names it as the join column. Like every navigation here, it is null after a
           /// query that doesn't Include it, unless lazy-loading proxies are active.
           /// </summary>
           public virtual SalesAccount SalesAccount { get; set; }

           /// <summary>
           /// CostingDepartmentCode is the matching text field in this class, again with no
           /// attribute tying the two together.
           /// </summary>
           public virtual CostingDepartment CostingDepartment { get; set; }

           /// <summary>
           /// Each CostingJobDetail has its own JobNumber and Phase and one CostingJobHeader
           /// reference, the inverse of this collection. The property has no initializer, so for a
           /// header built in code a list has to be assigned before lines are added.
           /// </summary>
           public virtual ICollection<CostingJobDetail> CostingJobDetails { get; set; }

           /// <summary>
           /// CostingJobDetail declares a collection of this type as well, so a work-in-progress
           /// row can be reached from its header or from its line.
           /// </summary>
           public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

           /// <summary>
           /// Has the same shape as the work-in-progress collection: CostingJobDetail also declares
           /// a PurchasePirLinesDetails collection.
           /// </summary>
           public virtual ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

           /// <summary>
           /// The property is named Contract while its type is CostingContract. ContractReference
           /// is the text column next to it, and nothing in this class links the two.
           /// </summary>
           public virtual CostingContract Contract { get; set; }

    }
}
