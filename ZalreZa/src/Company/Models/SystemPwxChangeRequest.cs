/*
 * Maps one change-request row of table zwximc to an EF Core entity attached to a batch through the
 * SystemPwxBatchHeader navigation. Each request stores its status flag and failure reason as
 * string codes. Each code has a display-text column beside it, mapped as a column of its own. The
 * request date and time are kept in separate date and string columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

[Table("zwximc")]
[PrimaryKey("RecordId")]
public class SystemPwxChangeRequest
{
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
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
    /// BatchId is nullable, so a request row can carry no batch id value.
    /// </summary>
    [Column("zh_batchid")]
    [Display(Name = "BatchId")]
    public virtual int? BatchId { get; set; }

    /// <summary>
    /// A string id; SystemPwxChangedField has a property of the same name but no navigation links
    /// the two, so matching them takes an explicit join on this value.
    /// </summary>
    [Column("zh_pwxcrid")]
    [Display(Name = "PwxChangeRequestId")]
    public virtual string? PwxChangeRequestId { get; set; }

    [Column("zh_webpage")]
    [Display(Name = "PwxWebpage")]
    public virtual string? PwxWebpage { get; set; }

    [Column("zh_chrqdte")]
    [Display(Name = "PwxChangeRequestDate")]
    public virtual DateTime? PwxChangeRequestDate { get; set; }

    /// <summary>
    /// Stored as a string code; ProcessStatusFlagDisplayText is read from its own column, so
    /// changing this flag in memory does not change that text.
    /// </summary>
    [Column("zh_chrqflg")]
    [Display(Name = "ProcessStatusFlag")]
    public virtual string? ProcessStatusFlag { get; set; }

    [Column("_Calculation_enumdisplay_zwximc_ProcessStatusFlagDisplayText")]
    [Display(Name = "ProcessStatusFlagDisplayText")]
    public virtual string? ProcessStatusFlagDisplayText { get; set; }

    /// <summary>
    /// The failure reason follows the same code-plus-display-column pattern as the status flag.
    /// </summary>
    [Column("zh_chrnflg")]
    [Display(Name = "ProcessStatusFailedReason")]
    public virtual string? ProcessStatusFailedReason { get; set; }

    [Column("_Calculation_enumdisplay_zwximc_ProcessStatusFailedReasonDisplayText")]
    [Display(Name = "ProcessStatusFailedReasonDisplayText")]
    public virtual string? ProcessStatusFailedReasonDisplayText { get; set; }

    [Column("zh_chrqdtl")]
    [Display(Name = "PwxChangeRequestDetails")]
    public virtual string? PwxChangeRequestDetails { get; set; }

    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual string? CreationTime { get; set; }

    [Column("zh_chrqby")]
    [Display(Name = "PssUser")]
    public virtual string? PssUser { get; set; }

    /// <summary>
    /// Request time is kept as a string apart from PwxChangeRequestDate, the same way CreationTime
    /// is kept apart from CreationDate.
    /// </summary>
    [Column("zh_chrqtim")]
    [Display(Name = "PwxChangeRequestTime")]
    public virtual string? PwxChangeRequestTime { get; set; }

    /// <summary>
    /// Inverse of SystemPwxBatchHeader.SystemPwxChangeRequests; null until loaded, included or
    /// assigned.
    /// </summary>
    public virtual SystemPwxBatchHeader? SystemPwxBatchHeader { get; set; }
}
