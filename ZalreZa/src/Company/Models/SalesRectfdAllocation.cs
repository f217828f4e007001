/*
 * Maps each row of the sdealloch table to an EF Core entity that acts as the header of an
 * allocation. A header holds the sales account code, a pay flag, the customer balance before and
 * after, the allocation date, a remove-transactions flag, a comment, and a creation date, time
 * (kept as a string) and user. Its navigations reach the SalesAccount and a collection of
 * SalesRectfdAllocTran lines, whose Header navigation points back to it, so one header groups many
 * lines.
 */
namespace ZalreZa.OData.Company.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using ZalreZa.OData.Company.Models;

/// <summary>
/// The key is RecordId (id), declared by both [PrimaryKey] and [Key]. Only id, datecreated,
/// datemodified and state are non-nullable; every sf_ and sq_ column maps to a nullable type.
/// </summary>
[PrimaryKey(nameof(RecordId))]
[Table("sdealloch")]
public class SalesRectfdAllocation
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
    [Column("sf_account")]
    [Display(Name="SalesAccountCode")]
    public virtual string SalesAccountCode { get; set; }
    /// <summary>
    /// AllocationPayflag
    /// </summary>
    [Column("sf_payflag")]
    [Display(Name="AllocationPayflag")]
    public virtual decimal? AllocationPayflag { get; set; }
    /// <summary>
    /// CustomerBalanceBefore
    /// </summary>
    [Column("sf_snbal1")]
    [Display(Name="CustomerBalanceBefore")]
    public virtual decimal? CustomerBalanceBefore { get; set; }
    /// <summary>
    /// CustomerBalanceAfter
    /// </summary>
    [Column("sf_snbal2")]
    [Display(Name="CustomerBalanceAfter")]
    public virtual decimal? CustomerBalanceAfter { get; set; }
    /// <summary>
    /// AllocationDate
    /// </summary>
    [Column("sf_aldate")]
    [Display(Name="AllocationDate")]
    public virtual DateTime? AllocationDate { get; set; }
    /// <summary>
    /// RemoveTransactions
    /// </summary>
    [Column("sf_remove")]
    [Display(Name="RemoveTransactions")]
    public virtual bool? RemoveTransactions { get; set; }
    /// <summary>
    /// Comment
    /// </summary>
    [Column("sf_comment")]
    [Display(Name="Comment")]
    public virtual string Comment { get; set; }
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
    /// This is a reference to the sales account. No [ForeignKey] attribute pairs it with
    /// SalesAccountCode (sf_account). It stays null until it is loaded or fixed up.
    /// </summary>
    public virtual SalesAccount SalesAccountsSl { get; set; }
    /// <summary>
    /// This holds the allocation's lines. It has no initialiser, so on a header built with new it
    /// is null until it is assigned. Code adding lines to a fresh header must set it, for example
    /// to a new List, before calling Add.
    /// </summary>
    public virtual ICollection<SalesRectfdAllocTran> Transactions { get; set; }
}
