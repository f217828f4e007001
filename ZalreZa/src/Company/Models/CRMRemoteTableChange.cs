/*
 * Maps rows of the dmchanges table onto an Entity Framework Core entity keyed by RecordId. Each
 * row carries a table name, a primary key value, a field name and old and new values held as
 * strings. The id, both dates and state are required value types, while the other columns may be
 * null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

[Table("dmchanges")]
[PrimaryKey("RecordId")]
public class CRMRemoteTableChange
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

    [Column("tablename")]
    [Display(Name = "TableName")]
    public virtual string TableName { get; set; }

    /// <summary>
    /// The key value is stored as int?, so only integer keys fit this column.
    /// </summary>
    [Column("primarykey")]
    [Display(Name = "PrimaryKeyValue")]
    public virtual int? PrimaryKeyValue { get; set; }

    [Column("timestamp")]
    [Display(Name = "TimeStamp")]
    public virtual DateTime? TimeStamp { get; set; }

    /// <summary>
    /// Being bool?, a null here is distinct from false, so a query testing ChangeApplied == false
    /// skips rows where the column is null; the same holds for ChangeCancelled.
    /// </summary>
    [Column("applied")]
    [Display(Name = "ChangeApplied")]
    public virtual bool? ChangeApplied { get; set; }

    [Column("cancelled")]
    [Display(Name = "ChangeCancelled")]
    public virtual bool? ChangeCancelled { get; set; }

    [Column("sessionid")]
    [Display(Name = "SessionId")]
    public virtual string SessionId { get; set; }

    [Column("fieldname")]
    [Display(Name = "FieldName")]
    public virtual string FieldName { get; set; }

    [Column("oldvalue")]
    [Display(Name = "OldValue")]
    public virtual string OldValue { get; set; }

    /// <summary>
    /// Old and new values are both plain strings whatever the type of the changed field, so callers
    /// convert them themselves.
    /// </summary>
    [Column("newvalue")]
    [Display(Name = "NewValue")]
    public virtual string NewValue { get; set; }
}
