using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Sales types with additional metadata
/// </summary>
[Table("dmstype")]
[PrimaryKey("SalesTypeCode")]
public class CRMSalesType
{
    /// <summary>
    /// Unique identifier for the sales type record
    /// </summary>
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
    /// Sales type code
    /// </summary>
    [Key]
    [Column("code")]
    [Display(Name = "SalesTypeCode")]
    public virtual string SalesTypeCode { get; set; }

    /// <summary>
    /// Description of the sales type
    /// </summary>
    [Column("descript")]
    [Display(Name = "SalesTypeDescription")]
    public virtual string SalesTypeDescription { get; set; }

    /// <summary>
    /// Navigation to CRMSalesProject
    /// </summary>
    public virtual ICollection<CRMSalesProject> CRMSalesProjects { get; set; }
}
