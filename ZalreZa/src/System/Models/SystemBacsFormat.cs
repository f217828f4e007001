/*
 * Maps the bacsformat table to an EF Core entity beside the shared key, audit dates and state. It
 * holds a required format-type string, an optional format id, an optional sequence number and an
 * optional formula string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models;

[PrimaryKey("RecordId")]
[Table("bacsformat")]
public class SystemBacsFormat
{
    [Key]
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

    [Column("formattype")]
    [Display(Name = "HeaderBodyFooter")]
    public virtual string HeaderBodyFooter { get; set; } = null!;

    /// <summary>
    /// BacsFormatId is decimal?, the same type as the header, body and footer format ids in
    /// SystemBacsStyle, so values can be compared directly between the two.
    /// </summary>
    [Column("formatid")]
    [Display(Name = "BacsFormatId")]
    public virtual decimal? BacsFormatId { get; set; }

    [Column("sequence")]
    [Display(Name = "Sequence")]
    public virtual decimal? Sequence { get; set; }

    [Column("formula")]
    [Display(Name = "Formula")]
    public virtual string? Formula { get; set; }

}
