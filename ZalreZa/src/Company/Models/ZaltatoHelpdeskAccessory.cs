using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Helpdesk accessory items with additional metadata
/// </summary>
[Table("dmxsory")]
[PrimaryKey("RecordId")]
public class ZaltatoHelpdeskAccessory
{
    /// <summary>
    /// Unique identifier for the helpdesk accessory record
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
    /// Code of the helpdesk accessory
    /// </summary>
    [Column("xscode")]
    [Display(Name = "dmxsoryCode")]
    public virtual string dmxsoryCode { get; set; }

    /// <summary>
    /// Description of the helpdesk accessory
    /// </summary>
    [Column("xsdesc")]
    [Display(Name = "dmxsoryDescription")]
    public virtual string dmxsoryDescription { get; set; }
}
