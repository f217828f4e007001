/*
 * Maps the jrate table to a standalone EF Core entity keyed by RecordId, pairing a nullable
 * decimal cost rate with a description plus the shared record and sq_ audit columns.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Table("jrate")]
[PrimaryKey(nameof(RecordId))]
public class CostingRate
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
    /// CostRate may be null, and multiplying a null rate by any quantity in C# yields null rather
    /// than zero.
    /// </summary>
    [Column("jt_rate")]
    [Display(Name ="CostRate")]
    public virtual decimal? CostRate { get; set; }

    [Column("jt_desc")]
    [Display(Name ="Description")]
    public virtual string? Description { get; set; }

    /// <summary>
    /// As in the other costing tables, each creation and amendment stamp is split into a nullable
    /// date and a text time, so rebuilding a full timestamp needs both.
    /// </summary>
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
}
