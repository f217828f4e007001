/*
 * Maps rows of the "search" table to Search entities for Entity Framework Core; Column attributes
 * tie each property to its column, and the class holds data only, with no logic or validation.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
  /// <summary>
  /// PrimaryKey and Key both make RecordId, on column "id", the key, so renaming it means changing
  /// both.
  /// </summary>
  [Table("search")]
  [PrimaryKey(nameof(RecordId))]
  public  class Search
  {
    [Column("id")]
    [Display(Name = "RecordId")]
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

    [Column("table_name")]
    [Display(Name = "TableName")]
    public virtual String? TableName { get; set; }

    [Column("list_seq")]
    [Display(Name = "ListSeq")]
    public virtual Decimal? ListSeq { get; set; }

    [Column("field_name")]
    [Display(Name = "FieldName")]
    public virtual String? FieldName { get; set; }

    [Column("result_seq")]
    [Display(Name = "ResultSeq")]
    public virtual Decimal? ResultSeq { get; set; }

    /// <summary>
    /// Ticked is a nullable Boolean, so a row can hold true, false or null.
    /// </summary>
    [Column("ticked")]
    [Display(Name = "Ticked")]
    public virtual Boolean? Ticked { get; set; }
  }
}
