/*
 * Maps rows of the lsegm table to an Entity Framework Core entity keyed on RecordId. After the
 * shared id, date and state columns it holds the ls_ segment columns, all typed as String. Unlike
 * the two other entities here, it maps no sq_ audit columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
  [Table("lsegm")]
  [PrimaryKey("RecordId")]
  // Edition EDI Segment Detail
  public class EditionEdiSegmentDetail
  {
    [Display(Name = "RecordId")]
    [Column("id")]
    [Key]
    public virtual Int32 RecordId { get; set; }

    /// <summary>
    /// As in the other entities, these two dates are non-nullable, so a row must hold a value in
    /// each column to load.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus { get; set; }

    [Column("ls_message")]
    [Display(Name = "EdiMessageName")]
    public virtual String EdiMessageName { get; set; }

    [Column("ls_segment")]
    [Display(Name = "EdiSegmentIdent")]
    public virtual String EdiSegmentIdent { get; set; }

    [Column("ls_desc")]
    [Display(Name = "EdiSegmentDescription")]
    public virtual String EdiSegmentDescription { get; set; }

    [Column("ls_segman")]
    [Display(Name = "SegmentMandatory")]
    public virtual String SegmentMandatory { get; set; }

    /// <summary>
    /// The field name, length, decimal place, type and mandatory columns are plain strings with no
    /// parsing here, so any structure within them, and any agreement between them, is left to the
    /// code that reads them.
    /// </summary>
    [Column("ls_field")]
    [Display(Name = "FieldsInSegment")]
    public virtual String FieldsInSegment { get; set; }

    [Column("ls_length")]
    [Display(Name = "FieldLengthsInSeg")]
    public virtual String FieldLengthsInSeg { get; set; }

    [Column("ls_dps")]
    [Display(Name = "FieldDecimalPlaces")]
    public virtual String FieldDecimalPlaces { get; set; }

    [Column("ls_type")]
    [Display(Name = "FieldTypes")]
    public virtual String FieldTypes { get; set; }

    [Column("ls_mancon")]
    [Display(Name = "FieldMandatory")]
    public virtual String FieldMandatory { get; set; }

    [Column("ls_valid")]
    [Display(Name = "FieldValidationTbl")]
    public virtual String FieldValidationTbl { get; set; }

    [Column("ls_memo")]
    [Display(Name = "FieldUsesMemo")]
    public virtual String FieldUsesMemo { get; set; }
  }
}
