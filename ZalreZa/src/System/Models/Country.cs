/*
 * Maps the frwcntry table to an EF Core entity holding two code columns and a description, all
 * nullable strings, beside the shared key, audit dates and state.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models;

[PrimaryKey("RecordId")]
[Table("frwcntry")]
public class Country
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

    /// <summary>
    /// Unlike the string columns in Addslook, these three are string? and so optional in the EF
    /// model, and code reading them must allow null.
    /// </summary>
    [Column("frc_code3")]
    [Display(Name = "FrcCode3")]
    public virtual string? FrcCode3 { get; set; }

    [Column("frc_code2")]
    [Display(Name = "FrcCode2")]
    public virtual string? FrcCode2 { get; set; }

    [Column("frc_desc")]
    [Display(Name = "FrcDesc")]
    public virtual string? FrcDesc { get; set; }

}
