/*
 * Maps one row of table zwximf to an EF Core entity that records a single changed field. It holds
 * the table and field names, a friendly name, and the previous, new and Opera3FieldValue values of
 * that field. It has no navigation properties. Its only tie to a change request is the
 * PwxChangeRequestId string, so any join on it must be written in the query.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

[Table("zwximf")]
[PrimaryKey("RecordId")]
public class SystemPwxChangedField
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

    [Column("zf_o3table")]
    [Display(Name = "Opera3TableName")]
    public virtual string? Opera3TableName { get; set; }

    [Column("zf_o3field")]
    [Display(Name = "Opera3FieldName")]
    public virtual string? Opera3FieldName { get; set; }

    [Column("zf_frnname")]
    [Display(Name = "Opera3FieldFriendlyName")]
    public virtual string? Opera3FieldFriendlyName { get; set; }

    /// <summary>
    /// Each value below is stored as a pair of a plain column and a memo column; UseMemoFieldFlag
    /// is stored beside them, and nothing in this class chooses between the pair, so readers must
    /// pick the column themselves.
    /// </summary>
    [Column("zf_usememo")]
    [Display(Name = "UseMemoFieldFlag")]
    public virtual bool? UseMemoFieldFlag { get; set; }

    [Column("zf_oldval")]
    [Display(Name = "PreviousFieldValue")]
    public virtual string? PreviousFieldValue { get; set; }

    [Column("zf_oldvalm")]
    [Display(Name = "PreviousMemoFieldValue")]
    public virtual string? PreviousMemoFieldValue { get; set; }

    [Column("zf_newval")]
    [Display(Name = "NewFieldValue")]
    public virtual string? NewFieldValue { get; set; }

    [Column("zf_newvalm")]
    [Display(Name = "NewMemoFieldValue")]
    public virtual string? NewMemoFieldValue { get; set; }

    /// <summary>
    /// Opera3FieldValue sits next to the previous and new values, giving three values of the same
    /// field in one row.
    /// </summary>
    [Column("zf_op3val")]
    [Display(Name = "Opera3FieldValue")]
    public virtual string? Opera3FieldValue { get; set; }

    [Column("zf_op3valm")]
    [Display(Name = "Opera3MemoFieldValue")]
    public virtual string? Opera3MemoFieldValue { get; set; }

    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    /// <summary>
    /// Time is kept as a string separate from CreationDate, as in the other entities here.
    /// </summary>
    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual string? CreationTime { get; set; }

    /// <summary>
    /// Same string type as SystemPwxChangeRequest.PwxChangeRequestId; no navigation or key
    /// attribute ties it to that entity.
    /// </summary>
    [Column("zf_pwxcrid")]
    [Display(Name = "PwxChangeRequestId")]
    public virtual string? PwxChangeRequestId { get; set; }
}
