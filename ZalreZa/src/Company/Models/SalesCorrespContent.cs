/*
 * Maps each row of the sladlett table to an EF Core entity through data annotations. [Table] names
 * the table, each [Column] binds a property to a column whose name differs from the property, and
 * [Display] repeats the property name as display metadata. A row holds an account code, a level
 * and a type code with a display text, and three text bodies: the letter content, an email cover
 * body and an email cover subject. It also holds two sets of audit stamps: the non-nullable
 * datecreated, datemodified and state columns, and nullable sq_ creation and amend columns where
 * date and time sit in separate fields. A navigation property links the row to a SalesAccount
 * entity.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using ZalreZa.OData.Company.Models;

/// <summary>
/// The key is RecordId on the int column id, named both by [PrimaryKey] here and by [Key] on the
/// property. RecordId, the two record dates and RecordStatus are non-nullable value types, so a
/// NULL in id, datecreated, datemodified or state makes EF Core throw while materialising the row.
/// The sq_ dates are DateTime? and read as null instead. CreationTime and UpdateTime are strings,
/// so joining one with its date needs parsing by the caller. All properties are virtual, so EF Core
/// proxies can override them when proxies are enabled.
/// </summary>
[PrimaryKey(nameof(RecordId))]
[Table("sladlett")]
public class SalesCorrespContent
{    
    /// <summary>
    /// RecordId
    /// </summary>
    [Key]
    [Column("id")]
    [Display(Name="RecordId")]
    public virtual int RecordId { get; set; }
    /// <summary>
    /// RecordCreationDate
    /// </summary>
    [Column("datecreated")]
    [Display(Name="RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }
    /// <summary>
    /// RecordLastModifiedDate
    /// </summary>
    [Column("datemodified")]
    [Display(Name="RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    /// <summary>
    /// RecordStatus
    /// </summary>
    [Column("state")]
    [Display(Name="RecordStatus")]
    public virtual short RecordStatus { get; set; }
    /// <summary>
    /// SalesAccountCode
    /// </summary>
    [Column("sb_account")]
    [Display(Name="SalesAccountCode")]
    public virtual string SalesAccountCode { get; set; }
    /// <summary>
    /// CorrespLevel
    /// </summary>
    [Column("sb_level")]
    [Display(Name="CorrespLevel")]
    public virtual decimal? CorrespLevel { get; set; }
    /// <summary>
    /// CorrespType
    /// </summary>
    [Column("sb_type")]
    [Display(Name="CorrespType")]
    public virtual string CorrespType { get; set; }
    /// <summary>
    /// CorrespTypeDisplayText
    /// </summary>
    [Column("_Calculation_enumdisplay_sladlett_CorrespTypeDisplayText")]
    [Display(Name="CorrespTypeDisplayText")]
    public virtual string CorrespTypeDisplayText { get; set; }
    /// <summary>
    /// CorrespContent
    /// </summary>
    [Column("sb_letter")]
    [Display(Name="CorrespContent")]
    public virtual string CorrespContent { get; set; }
    /// <summary>
    /// EmailCoverContent
    /// </summary>
    [Column("sb_emlcov")]
    [Display(Name="EmailCoverContent")]
    public virtual string EmailCoverContent { get; set; }
    /// <summary>
    /// DateLastUsed
    /// </summary>
    [Column("sb_lastused")]
    [Display(Name="DateLastUsed")]
    public virtual DateTime? DateLastUsed { get; set; }
    /// <summary>
    /// CreationDate
    /// </summary>
    [Column("sq_crdate")]
    [Display(Name="CreationDate")]
    public virtual DateTime? CreationDate { get; set; }
    /// <summary>
    /// CreationTime
    /// </summary>
    [Column("sq_crtime")]
    [Display(Name="CreationTime")]
    public virtual string CreationTime { get; set; }
    /// <summary>
    /// CreationUser
    /// </summary>
    [Column("sq_cruser")]
    [Display(Name="CreationUser")]
    public virtual string CreationUser { get; set; }
    /// <summary>
    /// UpdateDate
    /// </summary>
    [Column("sq_amdate")]
    [Display(Name="UpdateDate")]
    public virtual DateTime? UpdateDate { get; set; }
    /// <summary>
    /// UpdateTime
    /// </summary>
    [Column("sq_amtime")]
    [Display(Name="UpdateTime")]
    public virtual string UpdateTime { get; set; }
    /// <summary>
    /// UpdateUser
    /// </summary>
    [Column("sq_amuser")]
    [Display(Name="UpdateUser")]
    public virtual string UpdateUser { get; set; }
    /// <summary>
    /// EmailCoverSubject
    /// </summary>
    [Column("sb_emlsub")]
    [Display(Name="EmailCoverSubject")]
    public virtual string EmailCoverSubject { get; set; }
    
    /// <summary>
    /// This is a reference to the sales account. No [ForeignKey] attribute pairs it with
    /// SalesAccountCode (sb_account), so EF Core's model configuration decides which column joins
    /// the two. It stays null until it is loaded by Include, by lazy loading or by relationship
    /// fix-up with an already tracked SalesAccount.
    /// </summary>
    public virtual SalesAccount SalesAccountsSl { get; set; }
}
