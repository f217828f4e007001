/*
 * Maps each row of the nrpkey table to a NominalReportKey with a description, identified by Key
 * and Code together.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The composite key orders Key before Code. One Key value can appear in many rows with different
/// Codes, and Find must receive both values in that order.
/// </summary>
[PrimaryKey(nameof(Key), nameof(Code))]
[Table("nrpkey")]
public class NominalReportKey
{
    [Column("id")]
    [Display(Name="RecordId")]
    public virtual int RecordId { get; set; }
    [Column("datecreated")]
    [Display(Name="RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }
    [Column("datemodified")]
    [Display(Name="RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    [Column("state")]
    [Display(Name="RecordStatus")]
    public virtual short RecordStatus { get; set; }
    [Column("nr_key")]
    [Display(Name="Key")]
    [Key]
    public virtual string Key { get; set; }
    [Column("nr_code")]
    [Display(Name="Code")]
    [Key]
    public virtual string Code { get; set; }
    [Column("nr_desc")]
    [Display(Name="Description")]
    public virtual string Description { get; set; }
}
