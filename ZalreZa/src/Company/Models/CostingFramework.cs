/*
 * Maps the jphead table to an EF Core entity keyed by the string FrameworkNumber rather than by
 * the integer RecordId, and links it to three collections of detail rows.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Table("jphead")]
[PrimaryKey(nameof(FrameworkNumber))]
public class CostingFramework
{
    /// <summary>
    /// RecordId carries no Key attribute here because PrimaryKey names FrameworkNumber, so EF Core
    /// treats this column as an ordinary value and cannot track two rows with the same
    /// FrameworkNumber.
    /// </summary>
    [Column("id")]
    [Display(Name ="RecordId")]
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
    /// As the key, this must be set before the entity is added; null! only silences the nullable
    /// warning and supplies no value.
    /// </summary>
    [Column("jf_profile")]
    [Display(Name ="FrameworkNumber")]
    [Key]
    public virtual string FrameworkNumber { get; set; } = null!;

    [Column("jf_desc")]
    [Display(Name ="Description")]
    public virtual string? Description { get; set; }

    [Column("sq_memo")]
    [Display(Name ="Memo")]
    public virtual string? Memo { get; set; }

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
    /// These collections have no initializer, so each is null until EF Core loads the related rows
    /// or code assigns a collection.
    /// </summary>
    public virtual ICollection<CostingJobDetail> CostingJobDetails { get; set; }

    public virtual ICollection<CostingEstimateDetail> CostingEstimateDetails { get; set; }

    public virtual ICollection<CostingFrameworkDetail> CostingFrameworkDetails { get; set; }
}
