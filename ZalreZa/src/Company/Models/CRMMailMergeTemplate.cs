using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Mail merge templates with additional metadata
/// </summary>
[Table("dmtemplate")]
[PrimaryKey("MailMergeTemplateCode")]
public class CRMMailMergeTemplate
{
    /// <summary>
    /// Unique identifier for the mail merge template record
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
    /// Mail merge template code
    /// </summary>
    [Key]
    [Column("code")]
    [Display(Name = "MailMergeTemplateCode")]
    public virtual string MailMergeTemplateCode { get; set; }

    /// <summary>
    /// Mail merge template description
    /// </summary>
    [Column("descript")]
    [Display(Name = "MailMergeTemplateDescription")]
    public virtual string MailMergeTemplateDescription { get; set; }

    /// <summary>
    /// File location of the template
    /// </summary>
    [Column("fileloc")]
    [Display(Name = "FileLocation")]
    public virtual string FileLocation { get; set; }

    /// <summary>
    /// Type of mail merge
    /// </summary>
    [Column("mergetype")]
    [Display(Name = "MailmergeType")]
    public virtual string MailmergeType { get; set; }

    /// <summary>
    /// Activity type code linked to this template
    /// </summary>
    [Column("activtype")]
    [Display(Name = "ActivityTypeCode")]
    public virtual string ActivityTypeCode { get; set; }

    /// <summary>
    /// Navigation to CRMNote
    /// </summary>
    public virtual ICollection<CRMNote> CRMNotes { get; set; }
}
