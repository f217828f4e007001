using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Service contract transactions with additional metadata
/// </summary>
[Table("dmstrn")]
[PrimaryKey("RecordId")]
public class ZaltatoServiceContractTran
{
    /// <summary>
    /// Unique identifier for the service contract transaction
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
    /// Service contract item ID
    /// </summary>
    [Column("strnid")]
    [Display(Name = "dmstrnItem")]
    public virtual int? dmstrnItem { get; set; }

    /// <summary>
    /// Service contract number
    /// </summary>
    [Column("contractno")]
    [Display(Name = "ContractNumber")]
    public virtual string ContractNumber { get; set; }

    /// <summary>
    /// Transaction code for the service contract
    /// </summary>
    [Column("trancode")]
    [Display(Name = "TransactionCode")]
    public virtual string TransactionCode { get; set; }

    /// <summary>
    /// Date of the transaction
    /// </summary>
    [Column("date")]
    [Display(Name = "Date")]
    public virtual DateTime? Date { get; set; }

    /// <summary>
    /// Additional charge applicable to the transaction
    /// </summary>
    [Column("charge")]
    [Display(Name = "AdditionalCharge")]
    public virtual decimal? AdditionalCharge { get; set; }

    /// <summary>
    /// Number of hours involved in the transaction
    /// </summary>
    [Column("hours")]
    [Display(Name = "Hours")]
    public virtual decimal? Hours { get; set; }

    /// <summary>
    /// Additional notes regarding the transaction
    /// </summary>
    [Column("notes")]
    [Display(Name = "dmstrnNotes")]
    public virtual string dmstrnNotes { get; set; }

    /// <summary>
    /// Number of minutes involved in the transaction
    /// </summary>
    [Column("minutes")]
    [Display(Name = "Minutes")]
    public virtual decimal? Minutes { get; set; }

    /// <summary>
    /// Contact ID associated with this transaction
    /// </summary>
    [Column("contid")]
    [Display(Name = "dmstrnContactId")]
    public virtual int? dmstrnContactId { get; set; }

    /// <summary>
    /// Additional cost applicable to the transaction
    /// </summary>
    [Column("addcost")]
    [Display(Name = "AdditionalCost")]
    public virtual decimal? AdditionalCost { get; set; }
}
