/*
 * Maps the addservice table to an EF Core entity holding a required service string and an optional
 * flag beside the shared key, audit dates and state.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models;

[PrimaryKey("RecordId")]
[Table("addservice")]
public class PWXServiceUpdate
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

    [Column("sv_service")]
    [Display(Name = "SvService")]
    public virtual string SvService { get; set; } = null!;

    /// <summary>
    /// bool? keeps a database NULL apart from false, so code reading SvMand must handle three
    /// states.
    /// </summary>
    [Column("sv_mand")]
    [Display(Name = "SvMand")]
    public virtual bool? SvMand { get; set; }

}
