/*
 * Maps one row of the wsqdhr table to an Entity Framework Core entity for a qualifying-day
 * pattern: its code, description, memo, start date and audit columns. The code, not the id column,
 * is the key. Two collection navigations hold the employee qualifying-day rows and the detail rows
 * tied to the pattern.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("wsqdhr")]
[PrimaryKey(nameof(SspQualifyingDayPatternCode))]
public class PayrollSspQdsProfHeader
{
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

    /// <summary>
    /// PrimaryKey and Key both name this code, so EF Core treats two headers with the same code as
    /// the same entity even if their id values differ.
    /// </summary>
    [Column("wj_code")]
    [Display(Name = "SspQualifyingDayPatternCode")]
    [Key()]
    public virtual string? SspQualifyingDayPatternCode { get; set; }

    [Column("wj_desc")]
    [Display(Name = "SspQualifyingDayPatternDesc")]
    public virtual string? SspQualifyingDayPatternDesc { get; set; }

    [Column("wj_memo")]
    [Display(Name = "SspQualifyingDayPatternMemo")]
    public virtual string? SspQualifyingDayPatternMemo { get; set; }

    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual string? CreationTime { get; set; }

    [Column("sq_cruser")]
    [Display(Name = "CreationUser")]
    public virtual string? CreationUser { get; set; }

    [Column("sq_amdate")]
    [Display(Name = "AmendmentDate")]
    public virtual DateTime? AmendmentDate { get; set; }

    [Column("sq_amtime")]
    [Display(Name = "AmendmentTime")]
    public virtual string? AmendmentTime { get; set; }

    [Column("sq_amuser")]
    [Display(Name = "AmendmentUser")]
    public virtual string? AmendmentUser { get; set; }

    [Column("wj_startdt")]
    [Display(Name = "ProfileStartDate")]
    public virtual DateTime? ProfileStartDate { get; set; }

    /// <summary>
    /// Neither collection is initialized here, so both are null on a new instance until they are
    /// assigned or loaded by EF Core.
    /// </summary>
    virtual public ICollection<PayrollSspEmployeeQualifyingDay> PayrollSspEmployeeQualifyingDays { get; set; }

    virtual public ICollection<PayrollSspQdsProfDetail> PayrollSspQdsProfDetails { get; set; }

}
