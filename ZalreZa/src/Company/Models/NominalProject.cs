/*
 * Maps each row of the nproj table to a NominalProject keyed by its code string. It exposes six
 * navigation collections through which EF Core reaches related cashbook and nominal records tied
 * to the project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The key is NominalProjectCode, not RecordId. The id column is mapped as an ordinary value, so
/// rows are the same entity when their nr_project strings match, and Find takes the code.
/// </summary>
[PrimaryKey(nameof(NominalProjectCode))]
[Table("nproj")]
public class NominalProject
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
    [Column("nr_project")]
    [Display(Name="NominalProjectCode")]
    [Key]
    public virtual string NominalProjectCode { get; set; }
    [Column("nr_desc")]
    [Display(Name="Description")]
    public virtual string Description { get; set; }
    [Column("nr_crbudg")]
    [Display(Name="CreditBudget")]
    public virtual bool? CreditBudget { get; set; }
    [Column("nr_extcode")]
    [Display(Name="ExternalProjectCode")]
    public virtual string ExternalProjectCode { get; set; }
    /// <summary>
    /// These collections start as null because nothing initializes them. Adding to one on a new
    /// instance throws NullReferenceException unless EF Core has loaded it or code has assigned a
    /// collection.
    /// </summary>
    public virtual ICollection<CashbookNominalTransfer> CashbookNominalTransfers { get; set; }
    public virtual ICollection<CashbookRecurringTransaction> CashbookRecurringTrans { get; set; }
    public virtual ICollection<NominalAccount> NominalAccountsNls { get; set; }
    public virtual ICollection<NominalPreJournal> NominalPreJournals { get; set; }
    public virtual ICollection<NominalHistory> NominalHistories { get; set; }
    public virtual ICollection<NominalTransaction> NominalTransactions { get; set; }
}
