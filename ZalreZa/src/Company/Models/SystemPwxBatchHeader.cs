/*
 * Maps one row of table zwximb to the EF Core entity for a batch. Change requests, timesheet
 * employee details and order headers each hang from it through its three collection navigations. A
 * batch keeps an XML text and a CSV text as plain strings, plus a nullable failure flag and
 * free-text failure details.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;

namespace ZalreZa.OData.Company.Models;

[Table("zwximb")]
[PrimaryKey("RecordId")]
public class SystemPwxBatchHeader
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

    [Column("zb_svccode")]
    [Display(Name = "ServiceCode")]
    public virtual string? ServiceCode { get; set; }

    /// <summary>
    /// The whole XML payload is held as one string column; the entity itself does no parsing of it.
    /// </summary>
    [Column("zb_getxml")]
    [Display(Name = "ChangeRequestBatchXml")]
    public virtual string? ChangeRequestBatchXml { get; set; }

    [Column("zb_setcsv")]
    [Display(Name = "StatusUpdateBatchCsv")]
    public virtual string? StatusUpdateBatchCsv { get; set; }

    [Column("zb_btchcmt")]
    [Display(Name = "ChangeRequestComment")]
    public virtual string? ChangeRequestComment { get; set; }

    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    /// <summary>
    /// Creation time is a string kept apart from CreationDate, so a full timestamp needs both
    /// values combined.
    /// </summary>
    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual string? CreationTime { get; set; }

    [Column("sq_cruser")]
    [Display(Name = "CreationUser")]
    public virtual string? CreationUser { get; set; }

    /// <summary>
    /// FailureIndicator is nullable, so a batch can be true, false or unset, and FailureDetails is
    /// stored independently of it.
    /// </summary>
    [Column("zb_failure")]
    [Display(Name = "FailureIndicator")]
    public virtual bool? FailureIndicator { get; set; }

    [Column("zb_faildet")]
    [Display(Name = "FailureDetails")]
    public virtual string? FailureDetails { get; set; }

    /// <summary>
    /// None of the three collections has an initializer, so each is null on a new instance until
    /// assigned or loaded by EF.
    /// </summary>
    public virtual ICollection<SystemPwxChangeRequest> SystemPwxChangeRequests { get; set; }

    public virtual ICollection<PegasusWebXchangeTimesheetEmployeeDetail> PegasusWebXchangeTimesheetEmployeeDetails { get; set; }

    public virtual ICollection<PegasusWebXchangePwxOrderHeader> PegasusWebXchangePwxOrderHeaders { get; set; }
}
