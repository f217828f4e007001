/*
 * Maps the bacsbank table to an EF Core entity pairing a required bank code with an optional style
 * id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models;

[PrimaryKey("RecordId")]
[Table("bacsbank")]
public class SystemBacsBank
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

    [Column("bankcode")]
    [Display(Name = "BacsBank")]
    public virtual string BacsBank { get; set; } = null!;

    /// <summary>
    /// This has the same column name and decimal? type as SystemBacsStyle.BacsStyleId, but no
    /// navigation property links the two, so matching a bank to a style means comparing these
    /// values in a query.
    /// </summary>
    [Column("styleid")]
    [Display(Name = "BacsStyleId")]
    public virtual decimal? BacsStyleId { get; set; }

}
