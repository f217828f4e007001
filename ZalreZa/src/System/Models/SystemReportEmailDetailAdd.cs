/*
 * Maps the adderpt table to an EF Core entity describing a report's email details. These are the
 * report id, recipient, subject, body, attachment name and version-digit count, report name, main
 * tag, version number and product. Report, Recipient, ReportName, MainTag, VersionNumber and
 * Product are non-nullable strings, so EF Core treats them as required; the rest may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models;

[PrimaryKey("RecordId")]
[Table("adderpt")]
public class SystemReportEmailDetailAdd
{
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

    [Column("er_reptid")]
    [Display(Name = "Report")]
    public virtual string Report { get; set; } = null!;

    [Column("er_modules")]
    [Display(Name = "Modules")]
    public virtual string? Modules { get; set; }

    [Column("er_recpnt")]
    [Display(Name = "Recipient")]
    public virtual string Recipient { get; set; } = null!;

    [Column("er_subject")]
    [Display(Name = "Subject")]
    public virtual string? Subject { get; set; }

    [Column("er_body")]
    [Display(Name = "Body")]
    public virtual string? Body { get; set; }

    [Column("er_attname")]
    [Display(Name = "AttachmentFilename")]
    public virtual string? AttachmentFilename { get; set; }

    /// <summary>
    /// This is decimal? rather than an integer type, so any use as a count needs a conversion and a
    /// null check.
    /// </summary>
    [Column("er_verdgts")]
    [Display(Name = "AttachmentFileVersionDigits")]
    public virtual decimal? AttachmentFileVersionDigits { get; set; }

    [Column("er_reptnam")]
    [Display(Name = "ReportName")]
    public virtual string ReportName { get; set; } = null!;

    [Column("maintag")]
    [Display(Name = "MainTag")]
    public virtual string MainTag { get; set; } = null!;

    /// <summary>
    /// VersionNumber is held as a string, not a number, so ordering by it sorts as text rather than
    /// numerically.
    /// </summary>
    [Column("verno")]
    [Display(Name = "VersionNumber")]
    public virtual string VersionNumber { get; set; } = null!;

    [Column("product")]
    [Display(Name = "Product")]
    public virtual string Product { get; set; } = null!;

}
