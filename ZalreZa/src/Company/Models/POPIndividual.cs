using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// POP Individual with additional metadata
/// </summary>
[Table("dname")]
[PrimaryKey("RecordId")]
public class POPIndividual
{
    /// <summary>
    /// Unique identifier for the POP Individual record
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
    /// Reference code of the individual
    /// </summary>
    [Column("dn_ref")]
    [Display(Name = "IndividualCode")]
    public virtual string IndividualCode { get; set; }

    /// <summary>
    /// Reference code of the department
    /// </summary>
    [Column("dn_ddref")]
    [Display(Name = "POPPurchasingDepartmentCode")]
    public virtual string POPPurchasingDepartmentCode { get; set; }

    /// <summary>
    /// Job title of the individual
    /// </summary>
    [Column("dn_jtitle")]
    [Display(Name = "JobTitle")]
    public virtual string JobTitle { get; set; }

    /// <summary>
    /// Telephone number
    /// </summary>
    [Column("dn_wteleno")]
    [Display(Name = "Telephone")]
    public virtual string Telephone { get; set; }

    /// <summary>
    /// Fax number
    /// </summary>
    [Column("dn_wfaxno")]
    [Display(Name = "FaxNumber")]
    public virtual string FaxNumber { get; set; }

    /// <summary>
    /// Checksum value
    /// </summary>
    [Column("check1")]
    [Display(Name = "Checksum1")]
    public virtual decimal? Checksum1 { get; set; }

    /// <summary>
    /// Flag indicating if the individual is inactive
    /// </summary>
    [Column("dn_inact")]
    [Display(Name = "Inactive")]
    public virtual bool? Inactive { get; set; }

    /// <summary>
    /// Comments or additional information
    /// </summary>
    [Column("sq_memo")]
    [Display(Name = "Comments")]
    public virtual string Comments { get; set; }
}
