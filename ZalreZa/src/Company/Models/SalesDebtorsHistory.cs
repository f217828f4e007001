/*
 * Maps each row of the shist table to an EF Core entity that holds one set of figures for a sales
 * account over a period. The figures are a period end date, the days in the period, turnover, VAT,
 * cash and adjustment amounts, outstanding and order balances, an average debtors-days figure, and
 * the outstanding amount split into a current column and five period buckets (si_period1 to
 * si_period5). Every si_ figure is a nullable decimal or date, so a missing value reads as null
 * rather than zero. Nothing in the class computes one figure from another or checks that they
 * agree. A navigation property ties the row to a SalesAccount.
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
/// The key is RecordId (id), declared by both [PrimaryKey] and [Key]. Only id, datecreated,
/// datemodified and state map to non-nullable types, so a NULL in one of those fails
/// materialisation. Because every bucket is decimal?, C# lifted arithmetic makes a total null when
/// any term is null. For example, CurrentOutstandingAmount 100 plus AmountAgedIntoPeriod1 null
/// gives null, not 100. A caller wanting a total across the buckets must coalesce each term with ??
/// 0 first.
/// </summary>
[PrimaryKey(nameof(RecordId))]
[Table("shist")]
public class SalesDebtorsHistory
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
    [Column("si_account")]
    [Display(Name="SalesAccountCode")]
    public virtual string SalesAccountCode { get; set; }
    /// <summary>
    /// Age
    /// </summary>
    [Column("si_age")]
    [Display(Name="Age")]
    public virtual decimal? Age { get; set; }
    /// <summary>
    /// PeriodEndDate
    /// </summary>
    [Column("si_pedate")]
    [Display(Name="PeriodEndDate")]
    public virtual DateTime? PeriodEndDate { get; set; }
    /// <summary>
    /// DaysInPeriod
    /// </summary>
    [Column("si_perdays")]
    [Display(Name="DaysInPeriod")]
    public virtual decimal? DaysInPeriod { get; set; }
    /// <summary>
    /// Turnover
    /// </summary>
    [Column("si_turn")]
    [Display(Name="Turnover")]
    public virtual decimal? Turnover { get; set; }
    /// <summary>
    /// VatAmount
    /// </summary>
    [Column("si_vat")]
    [Display(Name="VatAmount")]
    public virtual decimal? VatAmount { get; set; }
    /// <summary>
    /// CashAmount
    /// </summary>
    [Column("si_cash")]
    [Display(Name="CashAmount")]
    public virtual decimal? CashAmount { get; set; }
    /// <summary>
    /// AdjustmentAmount
    /// </summary>
    [Column("si_adjamt")]
    [Display(Name="AdjustmentAmount")]
    public virtual decimal? AdjustmentAmount { get; set; }
    /// <summary>
    /// OutstandingBalance
    /// </summary>
    [Column("si_outbal")]
    [Display(Name="OutstandingBalance")]
    public virtual decimal? OutstandingBalance { get; set; }
    /// <summary>
    /// OrderBalance
    /// </summary>
    [Column("si_ordbal")]
    [Display(Name="OrderBalance")]
    public virtual decimal? OrderBalance { get; set; }
    /// <summary>
    /// AverageDebtorsDays
    /// </summary>
    [Column("si_avgdays")]
    [Display(Name="AverageDebtorsDays")]
    public virtual decimal? AverageDebtorsDays { get; set; }
    /// <summary>
    /// CurrentOutstandingAmount
    /// </summary>
    [Column("si_current")]
    [Display(Name="CurrentOutstandingAmount")]
    public virtual decimal? CurrentOutstandingAmount { get; set; }
    /// <summary>
    /// AmountAgedIntoPeriod1
    /// </summary>
    [Column("si_period1")]
    [Display(Name="AmountAgedIntoPeriod1")]
    public virtual decimal? AmountAgedIntoPeriod1 { get; set; }
    /// <summary>
    /// AmountAgedIntoPeriod2
    /// </summary>
    [Column("si_period2")]
    [Display(Name="AmountAgedIntoPeriod2")]
    public virtual decimal? AmountAgedIntoPeriod2 { get; set; }
    /// <summary>
    /// AmountAgedIntoPeriod3
    /// </summary>
    [Column("si_period3")]
    [Display(Name="AmountAgedIntoPeriod3")]
    public virtual decimal? AmountAgedIntoPeriod3 { get; set; }
    /// <summary>
    /// AmountAgedIntoPeriod4
    /// </summary>
    [Column("si_period4")]
    [Display(Name="AmountAgedIntoPeriod4")]
    public virtual decimal? AmountAgedIntoPeriod4 { get; set; }
    /// <summary>
    /// AmountAgedIntoPeriod5plus
    /// </summary>
    [Column("si_period5")]
    [Display(Name="AmountAgedIntoPeriod5plus")]
    public virtual decimal? AmountAgedIntoPeriod5plus { get; set; }
    
    /// <summary>
    /// This is a reference to the sales account. No [ForeignKey] attribute links it to
    /// SalesAccountCode (si_account), so EF Core's model configuration chooses the joining column.
    /// It remains null unless loaded by Include, by lazy loading or by fix-up against a tracked
    /// SalesAccount.
    /// </summary>
    public virtual SalesAccount SalesAccountsSl { get; set; }
}
