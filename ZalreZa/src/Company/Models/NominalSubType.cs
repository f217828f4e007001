/*
 * Maps each row of the nsubt table to a NominalSubType identified by subtype and type code
 * together. Each instance carries a balance and links to its NominalType and to related accounts
 * and histories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The composite key orders SubtypeCode before TypeCode. The same subtype code can recur under
/// different type codes, and Find expects the values as Find(subtype, type).
/// </summary>
[PrimaryKey(nameof(SubtypeCode), nameof(TypeCode))]
[Table("nsubt")]
public class NominalSubType
{
    [Column("id")]
    [Display(Name="RecordId")]
    public virtual int RecordId { get; set; }
    [Column("datecreated")]
    [Display(Name="RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }
    [Column("datemodified")]
    [Display(Name="RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    [Column("state")]
    [Display(Name="RecordStatus")]
    public virtual short RecordStatus { get; set; }
    [Column("ns_subt")]
    [Display(Name="SubtypeCode")]
    [Key]
    public virtual string SubtypeCode { get; set; }
    [Column("ns_desc")]
    [Display(Name="SubtypeDescription")]
    public virtual string SubtypeDescription { get; set; }
    [Column("ns_type")]
    [Display(Name="TypeCode")]
    [Key]
    public virtual string TypeCode { get; set; }
    [Column("ns_balance")]
    [Display(Name="Balance")]
    public virtual decimal? Balance { get; set; }
    public virtual ICollection<NominalAccount> NominalAccountsNls { get; set; }
    public virtual ICollection<NominalHistory> NominalHistories { get; set; }
    /// <summary>
    /// NominalType is a single reference that stays null until EF Core loads it or code assigns it,
    /// so reading its members on a fresh instance throws.
    /// </summary>
    public virtual NominalType NominalType { get; set; }
}
