/*
 * Maps rows of the dmchglog table onto an Entity Framework Core entity keyed by RecordId, giving
 * readable property names to short column names; only ContactId and LastUpdatedTimeStamp accept
 * nulls.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

[Table("dmchglog")]
[PrimaryKey("RecordId")]
public class CRMRemoteContactChange
{
    /// <summary>
    /// The class-level PrimaryKey attribute names this property by string, so renaming the property
    /// means updating that string too.
    /// </summary>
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

    [Column("contid")]
    [Display(Name = "ContactId")]
    public virtual int? ContactId { get; set; }

    [Column("timestamp")]
    [Display(Name = "LastUpdatedTimeStamp")]
    public virtual DateTime? LastUpdatedTimeStamp { get; set; }
}
