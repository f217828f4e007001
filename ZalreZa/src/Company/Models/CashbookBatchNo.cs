/*
 * Maps each row of the abatch table to a CashbookBatchNo entity for Entity Framework Core, binding
 * every property to a column through its Column attribute, with the id column as the single key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using ZalreZa.OData.Company.Context;

namespace ZalreZa.OData.Company.Models
{
  /// <summary>
  /// PrimaryKey here and Key on RecordId both name the same key, so keep them in step if the key
  /// ever changes.
  /// </summary>
  [Table("abatch")]
  [PrimaryKey(nameof(RecordId))]
  public class CashbookBatchNo
  {
    [Key]
    [Column("id")]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; }
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }
    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }
    [Column("ab_account")]
    [Display(Name = "BankAccountCode")]
    public virtual string BankAccountCode { get; set; }
    [Column("ab_centre")]
    [Display(Name = "BankCostCentreCode")]
    public virtual string BankCostCentreCode { get; set; }
    [Column("ab_type")]
    [Display(Name = "CashbookTypeCode")]
    public virtual string CashbookTypeCode { get; set; }
    [Column("ab_entry")]
    [Display(Name = "CashbookBatchNumber")]
    public virtual string CashbookBatchNumber { get; set; }
    /// <summary>
    /// Nullable, so a NULL in ab_complet reads as null rather than false, and callers must handle
    /// three states.
    /// </summary>
    [Column("ab_complet")]
    [Display(Name = "CompletedFlag")]
    public virtual bool? CompletedFlag { get; set; }
  }
}
