/*
 * Maps the jpline table to an EF Core entity keyed by the integer RecordId, holding a line with a
 * cost code, description, quantity and rate. It refers back to one CostingFramework and optionally
 * to one CostingCostCode through virtual navigations.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Table("jpline")]
[PrimaryKey(nameof(RecordId))]
public class CostingFrameworkDetail
{
    [Column("id")]
    [Display(Name ="RecordId")]
    [Key]
    public virtual int RecordId { get; set; }

    [Column("datecreated")]
    [Display(Name ="RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name ="RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name ="RecordStatus")]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// FrameworkNumber and LineNumber are both nullable strings, so this class checks neither for
    /// presence nor for format.
    /// </summary>
    [Column("jr_profile")]
    [Display(Name ="FrameworkNumber")]
    public virtual string? FrameworkNumber { get; set; }

    [Column("jr_line")]
    [Display(Name ="LineNumber")]
    public virtual string? LineNumber { get; set; }

    [Column("jr_ccode")]
    [Display(Name ="CostCode")]
    public virtual string? CostCode { get; set; }

    [Column("jr_desc")]
    [Display(Name ="Description")]
    public virtual string? Description { get; set; }

    [Column("jr_qty")]
    [Display(Name ="Quantity")]
    public virtual decimal? Quantity { get; set; }

    [Column("sq_crdate")]
    [Display(Name ="DateCreated")]
    public virtual DateTime? DateCreated { get; set; }

    [Column("sq_crtime")]
    [Display(Name ="TimeCreated")]
    public virtual string? TimeCreated { get; set; }

    [Column("sq_cruser")]
    [Display(Name ="UserCreated")]
    public virtual string? UserCreated { get; set; }

    [Column("sq_amdate")]
    [Display(Name ="DateLastAmendment")]
    public virtual DateTime? DateLastAmendment { get; set; }

    [Column("sq_amtime")]
    [Display(Name ="TimeLastAmendment")]
    public virtual string? TimeLastAmendment { get; set; }

    [Column("sq_amuser")]
    [Display(Name ="UserLastAmendment")]
    public virtual string? UserLastAmendment { get; set; }

    /// <summary>
    /// CostRate is declared after the audit columns, but EF Core maps by the Column name, so
    /// property order does not affect which column it reads.
    /// </summary>
    [Column("jr_rate")]
    [Display(Name ="CostRate")]
    public virtual decimal? CostRate { get; set; }

    /// <summary>
    /// The cost code navigation is declared nullable, while the framework one uses null! to claim a
    /// value; either is still null until EF Core loads it.
    /// </summary>
    public virtual CostingCostCode? CostingCostCode { get; set; }

    public virtual CostingFramework CostingFramework { get; set; } = null!;
}
