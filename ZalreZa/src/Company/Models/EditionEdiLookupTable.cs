/*
 * Maps rows of the ltabl table to an Entity Framework Core entity; each property is bound to its
 * database column by the Column attribute, so the C# names can differ from the short column names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
  /// <summary>
  /// The class-level PrimaryKey and the Key attribute on RecordId name the same property, so if the
  /// key property is renamed, both must be updated.
  /// </summary>
  [Table("ltabl")]
  [PrimaryKey("RecordId")]
  // Edition EDI Lookup Table
  public class EditionEdiLookupTable
  {
    [Display(Name = "RecordId")]
    [Column("id")]
    [Key]
    public virtual Int32 RecordId { get; set; }

    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus { get; set; }

    [Column("lb_table")]
    [Display(Name = "TableName")]
    public virtual String TableName { get; set; }

    [Column("lb_desc")]
    [Display(Name = "TableDescription")]
    public virtual String TableDescription { get; set; }

    /// <summary>
    /// Creation and amendment are each split into a nullable date column and a separate string time
    /// column, so a full timestamp needs both values combined.
    /// </summary>
    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual String CreationTime { get; set; }

    [Column("sq_cruser")]
    [Display(Name = "CreationUser")]
    public virtual String CreationUser { get; set; }

    [Column("sq_amdate")]
    [Display(Name = "AmendmentDate")]
    public virtual DateTime? AmendmentDate { get; set; }

    [Column("sq_amtime")]
    [Display(Name = "AmendmentTime")]
    public virtual String AmendmentTime { get; set; }

    [Column("sq_amuser")]
    [Display(Name = "AmendmentUser")]
    public virtual String AmendmentUser { get; set; }
  }
}
