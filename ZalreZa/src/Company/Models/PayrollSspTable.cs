/*
 * Maps each row of the wsspt table to one object through Entity Framework Core: an int key, the
 * shared created, modified and state columns, and three nullable decimal values for number, rate
 * and range, with no behaviour of its own.
 */
#pragma warning disable CS1591
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

[Table("wsspt")]
[PrimaryKey(nameof(RecordId))]
public class PayrollSspTable
{
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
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

    [Column("ws_number")]
    [Display(Name = "SspNumber")]
    public virtual decimal? SspNumber { get; set; }

    /// <summary>
    /// SspRate and SspRange are decimal?, so a NULL column loads as null, and arithmetic on it,
    /// such as SspRate * 2, gives null rather than zero.
    /// </summary>
    [Column("ws_ssprt")]
    [Display(Name = "SspRate")]
    public virtual decimal? SspRate { get; set; }

    [Column("ws_ssprg")]
    [Display(Name = "SspRange")]
    public virtual decimal? SspRange { get; set; }

}
