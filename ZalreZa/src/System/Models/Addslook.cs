/*
 * Maps each row of the addslook table to an Entity Framework Core entity, with a type, code and
 * description string and an optional flag. The id, audit dates and state columns are repeated in
 * every model here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models;

[PrimaryKey("RecordId")]
[Table("addslook")]
public class Addslook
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
    /// null! only silences the compiler until a value is set; because the property is a
    /// non-nullable string, EF Core treats the column as required.
    /// </summary>
    [Column("lk_type")]
    [Display(Name = "LkType")]
    public virtual string LkType { get; set; } = null!;

    [Column("lk_code")]
    [Display(Name = "LkCode")]
    public virtual string LkCode { get; set; } = null!;

    [Column("lk_desc")]
    [Display(Name = "LkDesc")]
    public virtual string LkDesc { get; set; } = null!;

    [Column("lk_resv")]
    [Display(Name = "LkResv")]
    public virtual bool? LkResv { get; set; }

}
