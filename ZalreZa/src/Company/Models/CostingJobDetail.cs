/*
 * Maps each row of the jcline table to an Entity Framework Core entity found by its integer id
 * alone. Scalar properties carry the line's quantities, costs and values in plain, budget and
 * Rev-prefixed forms. Audit data comes twice: as non-null DateTime columns, and as sq_ columns
 * where the date and its time text sit apart, so a full timestamp needs both. Reference properties
 * lead to the header, a cost-code rate, a framework and a stock item, and the collections gather
 * rows in other tables that point back at this line. Every member is virtual, which is what EF
 * Core's lazy-loading proxies need in order to override navigation getters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// The key is declared twice, by the class-level PrimaryKey attribute and by Key on RecordId,
	/// and both name the same single column. Unlike the header, whose key is a pair of strings, a
	/// line is found by id only, so this mapping lets two lines share JobNumber, Phase and
	/// LineNumber.
	/// </summary>
	[Table("jcline")]
    [PrimaryKey(nameof(RecordId))]
    public class CostingJobDetail
    {
		    // jcline.id
            [Column("id"),  Display(Name = "RecordId"), Key]
            public virtual int RecordId { get; set; }

            // jcline.datecreated
            [Column("datecreated"),
             Display(Name = "RecordCreationDate")]
            public virtual DateTime RecordCreationDate { get; set; }

            // jcline.datemodified
            [Column("datemodified"),
             Display(Name = "RecordLastModifiedDate")]
            public virtual DateTime RecordLastModifiedDate { get; set; }

            // jcline.state
            [Column("state"), Display(Name = "RecordStatus")]
            public virtual Int16 RecordStatus { get; set; }

            // jcline.jd_cstdoc
            [Column("jd_cstdoc"),
             Display(Name = "JobNumber")]
            public virtual String JobNumber { get; set; }

            // jcline.jd_phase
            [Column("jd_phase"),
             Display(Name = "Phase")]
            public virtual String Phase { get; set; }

            // jcline.jd_line
            [Column("jd_line"),
             Display(Name = "LineNumber")]
            public virtual String LineNumber { get; set; }

            // jcline.jd_ccode
            [Column("jd_ccode"),
             Display(Name = "CostCode")]
            public virtual String CostCode { get; set; }

            // jcline.jd_rate
            [Column("jd_rate"), Display(Name = "CostRate")]
            public virtual Decimal? CostRate { get; set; }

            // jcline.jd_profile
            [Column("jd_profile"),
             Display(Name = "FrameworkNumber")]
            public virtual String FrameworkNumber { get; set; }

            // jcline.jd_stref
            [Column("jd_stref"),
             Display(Name = "StockReference")]
            public virtual String StockReference { get; set; }

            // jcline.jd_desc
            [Column("jd_desc"), Display(Name = "Description")]
            public virtual String Description { get; set; }

            // jcline.jd_profqty
            [Column("jd_profqty"),
             Display(Name = "FrameworkQuantity")]
            public virtual Decimal? FrameworkQuantity { get; set; }

            // jcline.jd_qty
            [Column("jd_qty"), Display(Name = "Quantity")]
            public virtual Decimal? Quantity { get; set; }

            // jcline.jd_qtybg
            [Column("jd_qtybg"),
             Display(Name = "BudgetQuantity")]
            public virtual Decimal? BudgetQuantity { get; set; }

            // jcline.jd_qtyrv
            [Column("jd_qtyrv"),
             Display(Name = "RevBudgetQuantity")]
            public virtual Decimal? RevBudgetQuantity { get; set; }

            // jcline.jd_cstunit
            [Column("jd_cstunit"),
             Display(Name = "CostUnit")]
            public virtual Decimal? CostUnit { get; set; }

            // jcline.jd_cstbg
            [Column("jd_cstbg"),
             Display(Name = "BudgetCost")]
            public virtual Decimal? BudgetCost { get; set; }

            // jcline.jd_cstrv
            [Column("jd_cstrv"),
             Display(Name = "RevBudgetCost")]
            public virtual Decimal? RevBudgetCost { get; set; }

            // jcline.jd_value
            [Column("jd_value"), Display(Name = "Value")]
            public virtual Decimal? Value { get; set; }

            // jcline.jd_valbg
            [Column("jd_valbg"),
             Display(Name = "BudgetValue")]
            public virtual Decimal? BudgetValue { get; set; }

            // jcline.jd_valrv
            [Column("jd_valrv"),
             Display(Name = "RevBudgetValue")]
            public virtual Decimal? RevBudgetValue { get; set; }

            // jcline.jd_wipr
            [Column("jd_wipr"),
             Display(Name = "WorkInProgress")]
            public virtual Boolean? WorkInProgress { get; set; }

            // jcline.sq_memo
            [Column("sq_memo"), Display(Name = "Memo")]
            public virtual String Memo { get; set; }

            // jcline.sq_crdate
            [Column("sq_crdate"),
             Display(Name = "DateCreated")]
            public virtual DateTime? DateCreated { get; set; }

            // jcline.sq_crtime
            [Column("sq_crtime"),
             Display(Name = "TimeCreated")]
            public virtual String TimeCreated { get; set; }

            // jcline.sq_cruser
            [Column("sq_cruser"),
             Display(Name = "UserCreated")]
            public virtual String UserCreated { get; set; }

            // jcline.sq_amdate
            [Column("sq_amdate"),
             Display(Name = "DateLastAmendment")]
            public virtual DateTime? DateLastAmendment { get; set; }

            // jcline.sq_amuser
            [Column("sq_amuser"),
             Display(Name = "UserLastAmendment")]
            public virtual String UserLastAmendment { get; set; }

            // jcline.sq_amtime
            [Column("sq_amtime"),
             Display(Name = "TimeLastAmendment")]
            public virtual String TimeLastAmendment { get; set; }

            // jcline.jd_comitval
            [Column("jd_comitval"),
             Display(Name = "CommitmentValue")]
            public virtual Decimal? CommitmentValue { get; set; }


           /// <summary>
           /// After a plain query a single reference like this is null unless it was loaded with
           /// Include, explicit loading or lazy-loading proxies; with proxies off, reading it sends
           /// no query.
           /// </summary>
           public virtual CostingCostCodeRate CostingCostCodeRate { get; set; }

           /// <summary>
           /// The header's key is the pair JobNumber and Phase, and this class has string
           /// properties of those names, but no attribute here binds them as the foreign key. This
           /// property and the header's CostingJobDetails collection are the only navigation pair
           /// between the two types, so EF Core can match them as inverses.
           /// </summary>
           public virtual CostingJobHeader CostingJobHeader { get; set; }

           public virtual CostingFramework CostingFramework { get; set; }

           public virtual StockItem StockItem { get; set; }

           /// <summary>
           /// This type and PurchasePirLinesDetail are also collected on CostingJobHeader, so their
           /// rows relate to both a header and a line. None of the collections here has an
           /// initializer, so on an instance made with new they are null until a collection is
           /// assigned.
           /// </summary>
           public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

           public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

           public virtual ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

           public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }

           public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

           /// <summary>
           /// Two collections here hold SOPTransaction. When more than one navigation joins the
           /// same pair of types, EF Core can't pair each with its inverse by convention, so each
           /// collection has to be bound to its own relationship for a transaction to land in the
           /// right list.
           /// </summary>
           public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

           /// <summary>
           /// Filled through the second SOPTransaction relationship, so one transaction can show up
           /// in both lists, in one, or in neither, depending on which of its references hold this
           /// line.
           /// </summary>
           public virtual ICollection<SOPTransaction> SOPTransactionsPurchaseJobLineId { get; set; }

    }
}
