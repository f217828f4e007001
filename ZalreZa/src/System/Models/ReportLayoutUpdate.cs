/*
 * Maps the addrplay table to an EF Core entity with a long list of settings columns beside the
 * shared key, audit dates and state. Every one of those settings columns is nullable, unlike the
 * required strings in some sibling models. A row may therefore leave any of them unset, and
 * readers must supply their own fallback.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models;

[PrimaryKey("RecordId")]
[Table("addrplay")]
public class ReportLayoutUpdate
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

    [Column("do_reptid")]
    [Display(Name = "DoReptid")]
    public virtual string? DoReptid { get; set; }

    [Column("do_docid")]
    [Display(Name = "DoDocid")]
    public virtual string? DoDocid { get; set; }

    [Column("do_repdesc")]
    [Display(Name = "DoRepdesc")]
    public virtual string? DoRepdesc { get; set; }

    /// <summary>
    /// decimal? maps to a numeric column whose precision and scale are not set by these attributes,
    /// so EF Core uses the provider default unless the model builder sets them.
    /// </summary>
    [Column("do_margin")]
    [Display(Name = "DoMargin")]
    public virtual decimal? DoMargin { get; set; }

    [Column("do_prname")]
    [Display(Name = "DoPrname")]
    public virtual string? DoPrname { get; set; }

    [Column("do_default")]
    [Display(Name = "DoDefault")]
    public virtual bool? DoDefault { get; set; }

    [Column("do_repfunc")]
    [Display(Name = "DoRepfunc")]
    public virtual string? DoRepfunc { get; set; }

    /// <summary>
    /// The size, width, length, resolution and copy values are int?, so a missing value reads as
    /// null rather than zero.
    /// </summary>
    [Column("do_psize")]
    [Display(Name = "DoPsize")]
    public virtual int? DoPsize { get; set; }

    [Column("do_pwidth")]
    [Display(Name = "DoPwidth")]
    public virtual int? DoPwidth { get; set; }

    [Column("do_plength")]
    [Display(Name = "DoPlength")]
    public virtual int? DoPlength { get; set; }

    [Column("do_yres")]
    [Display(Name = "DoYres")]
    public virtual int? DoYres { get; set; }

    [Column("do_ncopies")]
    [Display(Name = "DoNcopies")]
    public virtual int? DoNcopies { get; set; }

    [Column("do_maildef")]
    [Display(Name = "DoMaildef")]
    public virtual bool? DoMaildef { get; set; }

    [Column("do_update")]
    [Display(Name = "DoUpdate")]
    public virtual string? DoUpdate { get; set; }

    [Column("sq_date")]
    [Display(Name = "SqDate")]
    public virtual DateTime? SqDate { get; set; }

    /// <summary>
    /// SqTime is typed DateTime? like SqDate, so a time read from it also carries a date part.
    /// </summary>
    [Column("sq_time")]
    [Display(Name = "SqTime")]
    public virtual DateTime? SqTime { get; set; }

}
