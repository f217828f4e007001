/*
 * Maps each row of the zvonline table to one object for Entity Framework Core, column by column
 * through the Column attributes, with the id column as the primary key. Every property is virtual,
 * which lets EF Core substitute proxy subclasses for lazy loading or change tracking if those are
 * enabled. Nullable property types mark columns that may hold NULL; reading a NULL into a
 * non-nullable property fails when the row is materialised.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData.ModelBuilder;

/// <summary>
/// Provides data about VAT submission information for period ended.
/// SQL Source Table: zvonline
/// </summary>
[Table("zvonline")]
[PrimaryKey(nameof(RecordId))]
public class SystemVatSubmission
{
    #region Properties

    /// <summary>
    /// Both this Key attribute and the class-level PrimaryKey attribute name this property, so the
    /// key is the same whichever one EF Core reads. As an int key with no other configuration here,
    /// EF Core by convention treats it as generated by the database on insert, so new objects leave
    /// it at zero.
    /// </summary>
    [Key]
    [Column("id")]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// Not nullable, unlike the sq_ audit dates further down, so a row with NULL in datecreated or
    /// datemodified cannot be loaded.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    /// <summary>
    /// Int16 limits the status to the range -32768 to 32767.
    /// </summary>
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus { get; set; }

    [Column("vo_date")]
    [Display(Name = "PeriodEndedDate")]
    public virtual DateTime? PeriodEndedDate { get; set; }

    [Column("vo_notes")]
    [Display(Name = "Notes")]
    public virtual System.String? Notes { get; set; }

    /// <summary>
    /// Each CommBox pairs with the SubmBox of the same number through the shared column suffix, for
    /// example vo_comm1 with vo_subm1.
    /// </summary>
    [Column("vo_comm1")]
    [Display(Name = "CommBox1")]
    public virtual decimal? CommBox1 { get; set; }

    [Column("vo_comm2")]
    [Display(Name = "CommBox2")]
    public virtual decimal? CommBox2 { get; set; }

    [Column("vo_comm4")]
    [Display(Name = "CommBox4")]
    public virtual decimal? CommBox4 { get; set; }

    [Column("vo_comm6")]
    [Display(Name = "CommBox6")]
    public virtual decimal? CommBox6 { get; set; }

    [Column("vo_comm7")]
    [Display(Name = "CommBox7")]
    public virtual decimal? CommBox7 { get; set; }

    [Column("vo_comm8")]
    [Display(Name = "CommBox8")]
    public virtual decimal? CommBox8 { get; set; }

    [Column("vo_comm9")]
    [Display(Name = "CommBox9")]
    public virtual decimal? CommBox9 { get; set; }

    [Column("vo_subm1")]
    [Display(Name = "SubmBox1")]
    public virtual decimal? SubmBox1 { get; set; }

    [Column("vo_subm2")]
    [Display(Name = "SubmBox2")]
    public virtual decimal? SubmBox2 { get; set; }

    [Column("vo_subm4")]
    [Display(Name = "SubmBox4")]
    public virtual decimal? SubmBox4 { get; set; }

    [Column("vo_subm6")]
    [Display(Name = "SubmBox6")]
    public virtual decimal? SubmBox6 { get; set; }

    [Column("vo_subm7")]
    [Display(Name = "SubmBox7")]
    public virtual decimal? SubmBox7 { get; set; }

    [Column("vo_subm8")]
    [Display(Name = "SubmBox8")]
    public virtual decimal? SubmBox8 { get; set; }

    [Column("vo_subm9")]
    [Display(Name = "SubmBox9")]
    public virtual decimal? SubmBox9 { get; set; }

    [Column("vo_resp")]
    [Display(Name = "GovernmentResponse")]
    public virtual System.String? GovernmentResponse { get; set; }

    [Column("vo_aas")]
    [Display(Name = "AasBalance")]
    public virtual decimal? AasBalance { get; set; }

    /// <summary>
    /// Nullable bool gives three states: true, false, and NULL for not set.
    /// </summary>
    [Column("vo_useaas")]
    [Display(Name = "UseAas")]
    public virtual bool? UseAas { get; set; }

    [Column("vo_mtd")]
    [Display(Name = "MtdSubmission")]
    public virtual bool? MtdSubmission { get; set; }

    [Column("vo_consol")]
    [Display(Name = "GroupConsolidation")]
    public virtual bool? GroupConsolidation { get; set; }

    [Column("vo_source")]
    [Display(Name = "SourceCompany")]
    public virtual System.String? SourceCompany { get; set; }

    [Column("vo_origin")]
    [Display(Name = "RecordOrigin")]
    public virtual decimal? RecordOrigin { get; set; }

    /// <summary>
    /// Date and time are kept in separate columns, and the time is a string, so getting one instant
    /// means parsing CreationTime and combining it with this date.
    /// </summary>
    [Column("sq_crdate")]
    [Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }

    [Column("sq_crtime")]
    [Display(Name = "CreationTime")]
    public virtual System.String? CreationTime { get; set; }

    [Column("sq_cruser")]
    [Display(Name = "CreationUser")]
    public virtual System.String? CreationUser { get; set; }

    /// <summary>
    /// The amendment date, time and user follow the same split as the creation columns above.
    /// </summary>
    [Column("sq_amdate")]
    [Display(Name = "AmendmentDate")]
    public virtual DateTime? AmendmentDate { get; set; }

    [Column("sq_amtime")]
    [Display(Name = "AmendmentTime")]
    public virtual System.String? AmendmentTime { get; set; }

    [Column("sq_amuser")]
    [Display(Name = "AmendmentUser")]
    public virtual System.String? AmendmentUser { get; set; }

    #endregion
}
