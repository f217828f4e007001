/*
 * Maps two code tables, hjobs and hmarrd, to Entity Framework Core entities, each keyed by a
 * string code rather than by its integer id column. Both carry the same audit columns:
 * non-nullable record dates and a status number, plus nullable creation and amendment dates with
 * their times and users stored as separate strings. Each entity holds a navigation collection that
 * stays null until EF Core loads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models {
  [Table("hjobs")]
  [PrimaryKey(nameof(JobCode))]
  public class PersonnelJobsFile {
    /// <summary>
    /// Not part of the key: EF Core tells tracked rows apart by JobCode, so two rows that share an
    /// id can still be tracked together.
    /// </summary>
    [Column("id")]
    [Display(Name = "RecordId")]
    public virtual int RecordId{ get; set; }
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate{ get; set; }
    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate{ get; set; }
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus{ get; set; }
    [Column("hz_code")]
    [Display(Name = "JobCode")]
    [Key]
    public virtual string JobCode{ get; set; }
    [Column("hz_desc")]
    [Display(Name = "JobTitle")]
    public virtual string JobTitle{ get; set; }
    /// <summary>
    /// Nullable, so a job with no hours recorded reads as null rather than 0.
    /// </summary>
    [Column("hz_hours")]
    [Display(Name = "HoursPerWeek")]
    public virtual Decimal? HoursPerWeek{ get; set; }
    [Column("hz_memo")]
    [Display(Name = "Memo")]
    public virtual string Memo{ get; set; }
    /// <summary>
    /// Holds only the date; the time of day sits in the string CreationTime column beside it, and
    /// the amendment columns follow the same split.
    /// </summary>
    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate{ get; set; }
    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual string CreationTime{ get; set; }
    [Column("sq_cruser")]
    [Display(Name = "CreationUser")]
    public virtual string CreationUser{ get; set; }
    [Column("sq_amdate")]
    [Display(Name = "AmendmentDate")]
    public virtual DateTime? AmendmentDate{ get; set; }
    [Column("sq_amtime")]
    [Display(Name = "AmendmentTime")]
    public virtual string AmendmentTime{ get; set; }
    [Column("sq_amuser")]
    [Display(Name = "AmendmentUser")]
    public virtual string AmendmentUser{ get; set; }

    /// <summary>
    /// Left unset by the class, so it is null until EF Core loads the related detail rows.
    /// </summary>
    public virtual ICollection<PersonnelJobDetail> PersonnelJobDetails { get; set; }
  }

  [Table("hmarrd")]
  [PrimaryKey(nameof(StatusCode))]
  public class PersonnelMaritalStatusFile {
    [Column("id")]
    [Display(Name = "RecordId")]
    public virtual int RecordId{ get; set; }
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate{ get; set; }
    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate{ get; set; }
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus{ get; set; }
    [Column("hy_code")]
    [Display(Name = "StatusCode")]
    [Key]
    public virtual string StatusCode{ get; set; }
    [Column("hy_desc")]
    [Display(Name = "Description")]
    public virtual string Description{ get; set; }
    [Column("hy_memo")]
    [Display(Name = "Memo")]
    public virtual string Memo{ get; set; }
    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate{ get; set; }
    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual string CreationTime{ get; set; }
    [Column("sq_cruser")]
    [Display(Name = "CreationUser")]
    public virtual string CreationUser{ get; set; }
    [Column("sq_amdate")]
    [Display(Name = "AmendmentDate")]
    public virtual DateTime? AmendmentDate{ get; set; }
    [Column("sq_amtime")]
    [Display(Name = "AmendmentTime")]
    public virtual string AmendmentTime{ get; set; }
    [Column("sq_amuser")]
    [Display(Name = "AmendmentUser")]
    public virtual string AmendmentUser{ get; set; }

    /// <summary>
    /// Null until EF Core loads the employees that refer to this status.
    /// </summary>
    public virtual ICollection<PersonnelEmployee> PersonnelEmployees { get; set; }
  }
}
