/*
 * Maps each row of the nparm table to one NominalOption object through Entity Framework Core
 * attributes. [Table] picks the table, each [Column] ties a property to a column name, and each
 * [Display] repeats the property's own name as its display name. The class holds only data, with
 * no methods or checks, so any rule about the values is kept by the code that reads or writes
 * them. Most properties accept null: strings are unannotated under #nullable disable, and the
 * value types other than the four record fields are declared with ?.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The class-level [PrimaryKey] and the [Key] on RecordId name the same single property, so the id
/// column alone identifies a row. EF Core tracks, finds and updates rows by that integer. Two
/// instances with the same RecordId cannot both be tracked by one context.
/// </summary>
[PrimaryKey(nameof(RecordId))]
[Table("nparm")]
public class NominalOption
{
    /// <summary>
    /// Every property is virtual, so Entity Framework Core proxies can override it for lazy loading
    /// or change tracking when a context enables them; without proxies the class behaves as a plain
    /// object.
    /// </summary>
    [Column("id")]
    [Display(Name="RecordId")]
    [Key]
    public virtual int RecordId { get; set; }
    /// <summary>
    /// The id, datecreated, datemodified and state columns use non-nullable types. A row holding
    /// NULL in any of them cannot be materialized, so the query fails instead of yielding a default
    /// value.
    /// </summary>
    [Column("datecreated")]
    [Display(Name="RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }
    [Column("datemodified")]
    [Display(Name="RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    [Column("state")]
    [Display(Name="RecordStatus")]
    public virtual short RecordStatus { get; set; }
    [Column("np_budgets")]
    [Display(Name="Budgets")]
    public virtual string Budgets { get; set; }
    /// <summary>
    /// Periods, PeriodNumber, Year and NextJournal are decimal?, not int. Code that needs an
    /// integer must first check HasValue and then convert, for example (int)PeriodNumber.Value,
    /// because an empty column reads as null.
    /// </summary>
    [Column("np_periods")]
    [Display(Name="Periods")]
    public virtual decimal? Periods { get; set; }
    [Column("np_perno")]
    [Display(Name="PeriodNumber")]
    public virtual decimal? PeriodNumber { get; set; }
    [Column("np_year")]
    [Display(Name="Year")]
    public virtual decimal? Year { get; set; }
    [Column("np_nexjrnl")]
    [Display(Name="NextJournal")]
    public virtual decimal? NextJournal { get; set; }
    /// <summary>
    /// Unlike NextJournal, NextDocument is a string, so it is stored and compared as text: in an
    /// ordinal comparison "10" sorts before "9".
    /// </summary>
    [Column("np_nexdoc")]
    [Display(Name="NextDocument")]
    public virtual string NextDocument { get; set; }
    [Column("np_dca")]
    [Display(Name="DebtorsControlAccountCode")]
    public virtual string DebtorsControlAccountCode { get; set; }
    [Column("np_cca")]
    [Display(Name="CreditorControlAccountCode")]
    public virtual string CreditorControlAccountCode { get; set; }
    [Column("np_dsa")]
    [Display(Name="DebtorsSuspAccountCode")]
    public virtual string DebtorsSuspAccountCode { get; set; }
    [Column("np_csa")]
    [Display(Name="CreditorsSuspAccountCode")]
    public virtual string CreditorsSuspAccountCode { get; set; }
    [Column("np_pla")]
    [Display(Name="ProfitAndLossAccountCode")]
    public virtual string ProfitAndLossAccountCode { get; set; }
    [Column("np_consol")]
    [Display(Name="ConsolidationAccountCode")]
    public virtual string ConsolidationAccountCode { get; set; }
    /// <summary>
    /// The column names drop the leading zero that the property names keep. Period01 maps to
    /// np_per1 and Period10 maps to np_per10, so a column name cannot be built just by prefixing
    /// the property's digits.
    /// </summary>
    [Column("np_per1")]
    [Display(Name="Period01")]
    public virtual DateTime? Period01 { get; set; }
    [Column("np_per2")]
    [Display(Name="Period02")]
    public virtual DateTime? Period02 { get; set; }
    [Column("np_per3")]
    [Display(Name="Period03")]
    public virtual DateTime? Period03 { get; set; }
    [Column("np_per4")]
    [Display(Name="Period04")]
    public virtual DateTime? Period04 { get; set; }
    [Column("np_per5")]
    [Display(Name="Period05")]
    public virtual DateTime? Period05 { get; set; }
    [Column("np_per6")]
    [Display(Name="Period06")]
    public virtual DateTime? Period06 { get; set; }
    [Column("np_per7")]
    [Display(Name="Period07")]
    public virtual DateTime? Period07 { get; set; }
    [Column("np_per8")]
    [Display(Name="Period08")]
    public virtual DateTime? Period08 { get; set; }
    [Column("np_per9")]
    [Display(Name="Period09")]
    public virtual DateTime? Period09 { get; set; }
    [Column("np_per10")]
    [Display(Name="Period10")]
    public virtual DateTime? Period10 { get; set; }
    [Column("np_per11")]
    [Display(Name="Period11")]
    public virtual DateTime? Period11 { get; set; }
    [Column("np_per12")]
    [Display(Name="Period12")]
    public virtual DateTime? Period12 { get; set; }
    [Column("np_per13")]
    [Display(Name="Period13")]
    public virtual DateTime? Period13 { get; set; }
    [Column("np_retain")]
    [Display(Name="RetentionYears")]
    public virtual decimal? RetentionYears { get; set; }
    [Column("np_keepimg")]
    [Display(Name="JournalImageRetain")]
    public virtual decimal? JournalImageRetain { get; set; }
    [Column("np_keepimp")]
    [Display(Name="JournalImagePeriod")]
    public virtual decimal? JournalImagePeriod { get; set; }
    /// <summary>
    /// TransfImageSummary and the other bool? flags have three states, and null is distinct from
    /// false. A test such as TransfImageSummary == true treats a null column like false, while
    /// reading .Value on a null flag throws InvalidOperationException.
    /// </summary>
    [Column("np_imgsumm")]
    [Display(Name="TransfImageSummary")]
    public virtual bool? TransfImageSummary { get; set; }
    [Column("np_eoy")]
    [Display(Name="EndOfYear")]
    public virtual DateTime? EndOfYear { get; set; }
    [Column("np_consa")]
    [Display(Name="ConsSuspenseAccountCode")]
    public virtual string ConsSuspenseAccountCode { get; set; }
    /// <summary>
    /// Period14 through Period24 are declared after ConsSuspenseAccountCode rather than after
    /// Period13, which has no effect on mapping because EF Core binds each one by its [Column]
    /// name. Together with Period01 to Period13 they give 24 independent nullable dates. Nothing
    /// here checks that they ascend or that the number filled in matches Periods.
    /// </summary>
    [Column("np_per14")]
    [Display(Name="Period14")]
    public virtual DateTime? Period14 { get; set; }
    [Column("np_per15")]
    [Display(Name="Period15")]
    public virtual DateTime? Period15 { get; set; }
    [Column("np_per16")]
    [Display(Name="Period16")]
    public virtual DateTime? Period16 { get; set; }
    [Column("np_per17")]
    [Display(Name="Period17")]
    public virtual DateTime? Period17 { get; set; }
    [Column("np_per18")]
    [Display(Name="Period18")]
    public virtual DateTime? Period18 { get; set; }
    [Column("np_per19")]
    [Display(Name="Period19")]
    public virtual DateTime? Period19 { get; set; }
    [Column("np_per20")]
    [Display(Name="Period20")]
    public virtual DateTime? Period20 { get; set; }
    [Column("np_per21")]
    [Display(Name="Period21")]
    public virtual DateTime? Period21 { get; set; }
    [Column("np_per22")]
    [Display(Name="Period22")]
    public virtual DateTime? Period22 { get; set; }
    [Column("np_per23")]
    [Display(Name="Period23")]
    public virtual DateTime? Period23 { get; set; }
    [Column("np_per24")]
    [Display(Name="Period24")]
    public virtual DateTime? Period24 { get; set; }
    [Column("np_summprj")]
    [Display(Name="AllowSummProject")]
    public virtual bool? AllowSummProject { get; set; }
    [Column("np_summjob")]
    [Display(Name="AllowSummJob")]
    public virtual bool? AllowSummJob { get; set; }
    [Column("np_summcc")]
    [Display(Name="AllowSummCc")]
    public virtual bool? AllowSummCc { get; set; }
    /// <summary>
    /// The account-code properties are plain strings with no length or format check in this class.
    /// Any length limit comes from the database column and surfaces only when changes are saved.
    /// </summary>
    [Column("np_stgdia")]
    [Display(Name="GoodsInAccountCode")]
    public virtual string GoodsInAccountCode { get; set; }
    [Column("np_stgdoa")]
    [Display(Name="GoodsOutAccountCode")]
    public virtual string GoodsOutAccountCode { get; set; }
    [Column("np_stocka")]
    [Display(Name="StockAccountCode")]
    public virtual string StockAccountCode { get; set; }
    [Column("np_bomwima")]
    [Display(Name="BomWipMoveAccountCode")]
    public virtual string BomWipMoveAccountCode { get; set; }
    [Column("np_bomwia")]
    [Display(Name="BomWipAccountCode")]
    public virtual string BomWipAccountCode { get; set; }
    [Column("np_stsusp")]
    [Display(Name="StockSuspensePAndL")]
    public virtual string StockSuspensePAndL { get; set; }
    [Column("np_stsusb")]
    [Display(Name="StockSuspenseBS")]
    public virtual string StockSuspenseBS { get; set; }
    [Column("np_sttrin")]
    [Display(Name="TransfersIn")]
    public virtual string TransfersIn { get; set; }
    [Column("np_sttrout")]
    [Display(Name="TransfersOut")]
    public virtual string TransfersOut { get; set; }
    [Column("np_peid")]
    [Display(Name="PeriodEndTransactionId")]
    public virtual decimal? PeriodEndTransactionId { get; set; }
    [Column("np_opawarn")]
    [Display(Name="WarnIfPostingNonCurrent")]
    public virtual bool? WarnIfPostingNonCurrent { get; set; }
    [Column("np_lcin")]
    [Display(Name="LandedCostInAccountCode")]
    public virtual string LandedCostInAccountCode { get; set; }
    [Column("np_lcout")]
    [Display(Name="LandedCostOutAccountCode")]
    public virtual string LandedCostOutAccountCode { get; set; }
    [Column("np_lcst")]
    [Display(Name="StockLandedCostAccountCode")]
    public virtual string StockLandedCostAccountCode { get; set; }
    [Column("np_lcsusp")]
    [Display(Name="LandedCostSuspPLAccountCode")]
    public virtual string LandedCostSuspPLAccountCode { get; set; }
    [Column("np_lcsusb")]
    [Display(Name="LandedCostSuspBsAccountCode")]
    public virtual string LandedCostSuspBsAccountCode { get; set; }
}
