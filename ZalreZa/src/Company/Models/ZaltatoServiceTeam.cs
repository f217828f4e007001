using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Service teams with additional metadata
/// </summary>
[Table("dmteams")]
[PrimaryKey("RecordId")]
public class ZaltatoServiceTeam
{
    /// <summary>
    /// Unique identifier for the service team record
    /// </summary>
    [Key]
    [Column("id")]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// Date the record was created in the system
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    /// <summary>
    /// Date the record was last modified in the system
    /// </summary>
    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    /// <summary>
    /// Record status
    /// </summary>
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// Code of the service team
    /// </summary>
    [Column("code")]
    [Display(Name = "dmteamsCode")]
    public virtual string dmteamsCode { get; set; }

    /// <summary>
    /// Description of the service team
    /// </summary>
    [Column("descript")]
    [Display(Name = "dmteamsDescription")]
    public virtual string dmteamsDescription { get; set; }
}
