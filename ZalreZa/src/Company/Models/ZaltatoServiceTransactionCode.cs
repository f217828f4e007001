using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Transaction codes for service contracts with additional metadata
/// </summary>
[Table("dmtran")]
[PrimaryKey("RecordId")]
public class ZaltatoServiceTransactionCode
{
    /// <summary>
    /// Unique identifier for the service transaction code record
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
    /// Transaction code
    /// </summary>
    [Column("code")]
    [Display(Name = "dmtranCode")]
    public virtual string dmtranCode { get; set; }

    /// <summary>
    /// Description of the transaction
    /// </summary>
    [Column("descript")]
    [Display(Name = "dmtranDescription")]
    public virtual string dmtranDescription { get; set; }
}
