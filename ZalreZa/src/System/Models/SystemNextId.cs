/*
 * Maps rows of the "nextid" table to SystemNextId entities for Entity Framework Core, with the
 * same record columns as the other models and data only.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
  [Table("nextid")]
  [PrimaryKey(nameof(RecordId))]
  public  class SystemNextId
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

    [Column("tablename")]
    [Display(Name = "Tablename")]
    public virtual String? Tablename { get; set; }

    /// <summary>
    /// Nextid only stores the value and may be null; this class does not increment, reserve or
    /// check it.
    /// </summary>
    [Column("nextid")]
    [Display(Name = "Nextid")]
    public virtual Int32? Nextid { get; set; }
  }
}
