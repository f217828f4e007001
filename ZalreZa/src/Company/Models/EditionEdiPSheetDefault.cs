/*
 * Maps rows of the lsheet table to an Entity Framework Core entity. It has the same record id,
 * creation, modification and state columns as the other entities here, followed by the lp_ sheet
 * settings and the sq_ audit columns. Each property reaches its column only through its Column
 * attribute. The virtual modifier lets Entity Framework Core override the properties in a
 * generated proxy type when proxies are enabled.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
  /// <summary>
  /// RecordId is named as the key twice, once at class level and once by Key on the property, so
  /// both must be kept in step if the key changes.
  /// </summary>
  [Table("lsheet")]
  [PrimaryKey("RecordId")]
  // Edition EDI Production Sheet
  public class EditionEdiPSheetDefault
  {
    [Display(Name = "RecordId")]
    [Column("id")]
    [Key]
    public virtual Int32 RecordId { get; set; }

    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    /// <summary>
    /// Unlike the sq_ dates, the datecreated and datemodified columns map to non-nullable DateTime,
    /// so a null in either column makes reading the row fail.
    /// </summary>
    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus { get; set; }

    [Column("lp_ref")]
    [Display(Name = "ProductionSheetReference")]
    public virtual String ProductionSheetReference { get; set; }

    [Column("lp_feature")]
    [Display(Name = "FeatureIdentifier")]
    public virtual String FeatureIdentifier { get; set; }

    [Column("lp_rdate")]
    [Display(Name = "ReportRevisionDate")]
    public virtual DateTime? ReportRevisionDate { get; set; }

    [Column("lp_heading")]
    [Display(Name = "ReportHeading")]
    public virtual String ReportHeading { get; set; }

    [Column("lp_ordtype")]
    [Display(Name = "ReportOrderType")]
    public virtual String ReportOrderType { get; set; }

    [Column("lp_locrept")]
    [Display(Name = "LocationReport")]
    public virtual String LocationReport { get; set; }

    [Column("lp_dbasis")]
    [Display(Name = "DateBasis")]
    public virtual String DateBasis { get; set; }

    [Column("lp_export")]
    [Display(Name = "ExportType")]
    public virtual String ExportType { get; set; }

    /// <summary>
    /// ReportStart and ReportEnd are nullable decimals, so a missing bound reads as null rather
    /// than zero.
    /// </summary>
    [Column("lp_from")]
    [Display(Name = "ReportStart")]
    public virtual Decimal? ReportStart { get; set; }

    [Column("lp_to")]
    [Display(Name = "ReportEnd")]
    public virtual Decimal? ReportEnd { get; set; }

    [Column("lp_memo")]
    [Display(Name = "AdditionalRepHead")]
    public virtual String AdditionalRepHead { get; set; }

    [Column("lp_codes")]
    [Display(Name = "ReportCodes")]
    public virtual String ReportCodes { get; set; }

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
