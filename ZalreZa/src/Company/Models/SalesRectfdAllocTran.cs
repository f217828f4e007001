/*
 * Maps each row of the sdealloct table to an EF Core entity for one transaction line of an
 * allocation. A line carries a source code and a type code with their display texts, a date and
 * two references, cashbook and nominal account and cost-centre codes with before and after values,
 * and the transaction and VAT values with balances before and after. It also carries a
 * foreign-currency block (code, rate, decimal places, value, balances and a multiply flag),
 * advance, removal and exchange-adjustment flags, and link ids. Three navigations join it to a
 * header SalesRectfdAllocation, a SalesTransaction and a CashbookEntry. The header's Transactions
 * collection is the other side of the first navigation. Each before and after pair is stored as
 * read and is never recalculated here.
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
/// The key is RecordId (id), declared by both [PrimaryKey] and [Key]. RecordSourceDisplayText,
/// TransactionTypeDisplayText and AdvanceIndicatorDisplayText map to their own
/// _Calculation_enumdisplay_ columns beside the raw codes sg_source, sg_trtype and sg_advance. The
/// class treats these as plain settable strings and does not keep them in step with the codes, so
/// changing a code in memory leaves its text as it was. RecordSource is a decimal? while the other
/// two codes are strings. Every sg_ column maps to a nullable type, and the flags are bool?, so a
/// null flag is distinct from false.
/// </summary>
[PrimaryKey(nameof(RecordId))]
[Table("sdealloct")]
public class SalesRectfdAllocTran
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
    /// RecordSource
    /// </summary>
    [Column("sg_source")]
    [Display(Name="RecordSource")]
    public virtual decimal? RecordSource { get; set; }
    /// <summary>
    /// RecordSourceDisplayText
    /// </summary>
    [Column("_Calculation_enumdisplay_sdealloct_RecordSourceDisplayText")]
    [Display(Name="RecordSourceDisplayText")]
    public virtual string RecordSourceDisplayText { get; set; }
    /// <summary>
    /// TransactionDate
    /// </summary>
    [Column("sg_trdate")]
    [Display(Name="TransactionDate")]
    public virtual DateTime? TransactionDate { get; set; }
    /// <summary>
    /// Reference1
    /// </summary>
    [Column("sg_ref1")]
    [Display(Name="Reference1")]
    public virtual string Reference1 { get; set; }
    /// <summary>
    /// Reference2
    /// </summary>
    [Column("sg_ref2")]
    [Display(Name="Reference2")]
    public virtual string Reference2 { get; set; }
    /// <summary>
    /// TransactionType
    /// </summary>
    [Column("sg_trtype")]
    [Display(Name="TransactionType")]
    public virtual string TransactionType { get; set; }
    /// <summary>
    /// TransactionTypeDisplayText
    /// </summary>
    [Column("_Calculation_enumdisplay_sdealloct_TransactionTypeDisplayText")]
    [Display(Name="TransactionTypeDisplayText")]
    public virtual string TransactionTypeDisplayText { get; set; }
    /// <summary>
    /// CashbookTypeCode
    /// </summary>
    [Column("sg_cbtype")]
    [Display(Name="CashbookTypeCode")]
    public virtual string CashbookTypeCode { get; set; }
    /// <summary>
    /// CashbookAccountCode
    /// </summary>
    [Column("sg_aeacnt")]
    [Display(Name="CashbookAccountCode")]
    public virtual string CashbookAccountCode { get; set; }
    /// <summary>
    /// CashbookCostCentreCode
    /// </summary>
    [Column("sg_aecntr")]
    [Display(Name="CashbookCostCentreCode")]
    public virtual string CashbookCostCentreCode { get; set; }
    /// <summary>
    /// CashbookValueBefore
    /// </summary>
    [Column("sg_aeval1")]
    [Display(Name="CashbookValueBefore")]
    public virtual decimal? CashbookValueBefore { get; set; }
    /// <summary>
    /// CashbookValueAfter
    /// </summary>
    [Column("sg_aeval2")]
    [Display(Name="CashbookValueAfter")]
    public virtual decimal? CashbookValueAfter { get; set; }
    /// <summary>
    /// CashbookUniqueId
    /// </summary>
    [Column("sg_aeid")]
    [Display(Name="CashbookUniqueId")]
    public virtual int? CashbookUniqueId { get; set; }
    /// <summary>
    /// NominalAccountCode
    /// </summary>
    [Column("sg_nacnt")]
    [Display(Name="NominalAccountCode")]
    public virtual string NominalAccountCode { get; set; }
    /// <summary>
    /// NominalCostCentreCode
    /// </summary>
    [Column("sg_ncntr")]
    [Display(Name="NominalCostCentreCode")]
    public virtual string NominalCostCentreCode { get; set; }
    /// <summary>
    /// TransactionValue
    /// </summary>
    [Column("sg_trvalue")]
    [Display(Name="TransactionValue")]
    public virtual decimal? TransactionValue { get; set; }
    /// <summary>
    /// VatValue
    /// </summary>
    [Column("sg_vatval")]
    [Display(Name="VatValue")]
    public virtual decimal? VatValue { get; set; }
    /// <summary>
    /// TransactionBalanceBefore
    /// </summary>
    [Column("sg_trbal1")]
    [Display(Name="TransactionBalanceBefore")]
    public virtual decimal? TransactionBalanceBefore { get; set; }
    /// <summary>
    /// TransactionBalanceAfter
    /// </summary>
    [Column("sg_trbal2")]
    [Display(Name="TransactionBalanceAfter")]
    public virtual decimal? TransactionBalanceAfter { get; set; }
    /// <summary>
    /// ForeignCurrencyCode
    /// </summary>
    [Column("sg_fcurr")]
    [Display(Name="ForeignCurrencyCode")]
    public virtual string ForeignCurrencyCode { get; set; }
    /// <summary>
    /// ForeignCurrencyRate
    /// </summary>
    [Column("sg_fcrate")]
    [Display(Name="ForeignCurrencyRate")]
    public virtual decimal? ForeignCurrencyRate { get; set; }
    /// <summary>
    /// ForeignCurrencyDecPlaces
    /// </summary>
    [Column("sg_fcdec")]
    [Display(Name="ForeignCurrencyDecPlaces")]
    public virtual decimal? ForeignCurrencyDecPlaces { get; set; }
    /// <summary>
    /// ForeignCurrencyValue
    /// </summary>
    [Column("sg_fcval")]
    [Display(Name="ForeignCurrencyValue")]
    public virtual decimal? ForeignCurrencyValue { get; set; }
    /// <summary>
    /// ForeignCurrencyBalanceBefore
    /// </summary>
    [Column("sg_fcbal1")]
    [Display(Name="ForeignCurrencyBalanceBefore")]
    public virtual decimal? ForeignCurrencyBalanceBefore { get; set; }
    /// <summary>
    /// ForeignCurrencyBalanceAfter
    /// </summary>
    [Column("sg_fcbal2")]
    [Display(Name="ForeignCurrencyBalanceAfter")]
    public virtual decimal? ForeignCurrencyBalanceAfter { get; set; }
    /// <summary>
    /// ForeignCurrencyMultiplies
    /// </summary>
    [Column("sg_fcmult")]
    [Display(Name="ForeignCurrencyMultiplies")]
    public virtual bool? ForeignCurrencyMultiplies { get; set; }
    /// <summary>
    /// AdvanceIndicator
    /// </summary>
    [Column("sg_advance")]
    [Display(Name="AdvanceIndicator")]
    public virtual string AdvanceIndicator { get; set; }
    /// <summary>
    /// AdvanceIndicatorDisplayText
    /// </summary>
    [Column("_Calculation_enumdisplay_sdealloct_AdvanceIndicatorDisplayText")]
    [Display(Name="AdvanceIndicatorDisplayText")]
    public virtual string AdvanceIndicatorDisplayText { get; set; }
    /// <summary>
    /// BankAccountCode
    /// </summary>
    [Column("sg_nkacnt")]
    [Display(Name="BankAccountCode")]
    public virtual string BankAccountCode { get; set; }
    /// <summary>
    /// CostCentreCode
    /// </summary>
    [Column("sg_nkcntr")]
    [Display(Name="CostCentreCode")]
    public virtual string CostCentreCode { get; set; }
    /// <summary>
    /// NominalValueBefore
    /// </summary>
    [Column("sg_nkbal1")]
    [Display(Name="NominalValueBefore")]
    public virtual decimal? NominalValueBefore { get; set; }
    /// <summary>
    /// NominalValueAfter
    /// </summary>
    [Column("sg_nkbal2")]
    [Display(Name="NominalValueAfter")]
    public virtual decimal? NominalValueAfter { get; set; }
    /// <summary>
    /// CashbookEntry
    /// </summary>
    [Column("sg_entry")]
    [Display(Name="CashbookEntry")]
    public virtual string CashbookEntry { get; set; }
    /// <summary>
    /// TransactionRemoved
    /// </summary>
    [Column("sg_removed")]
    [Display(Name="TransactionRemoved")]
    public virtual bool? TransactionRemoved { get; set; }
    /// <summary>
    /// PostingUniqueId
    /// </summary>
    [Column("sg_postid")]
    [Display(Name="PostingUniqueId")]
    public virtual string PostingUniqueId { get; set; }
    /// <summary>
    /// TransactionLineId
    /// </summary>
    [Column("sg_trid")]
    [Display(Name="TransactionLineId")]
    public virtual int? TransactionLineId { get; set; }
    /// <summary>
    /// HeaderTableId
    /// </summary>
    [Column("sg_sfid")]
    [Display(Name="HeaderTableId")]
    public virtual int? HeaderTableId { get; set; }
    /// <summary>
    /// ExchangeRateAdjustment
    /// </summary>
    [Column("sg_xratadj")]
    [Display(Name="ExchangeRateAdjustment")]
    public virtual bool? ExchangeRateAdjustment { get; set; }
    
    /// <summary>
    /// This is the allocation header that groups this line; the header's Transactions collection
    /// points back here. When EF Core pairs the two as one relationship, fix-up fills both ends
    /// once both entities are tracked. HeaderTableId (sg_sfid) is an int? matching the type of the
    /// header's int RecordId. No [ForeignKey] attribute names it, though, so EF Core's model
    /// configuration decides which column joins the line to its header. The property is null until
    /// the header is loaded or attached.
    /// </summary>
    public virtual SalesRectfdAllocation Header { get; set; }
    /// <summary>
    /// This is the sales transaction linked to the line. TransactionLineId (sg_trid) is the
    /// nullable int id carried on this row, but no attribute binds it to this navigation, so the
    /// relationship's key comes from EF Core's model configuration. The navigation is only
    /// populated when the transaction is loaded by Include, by lazy loading or by fix-up against a
    /// tracked SalesTransaction.
    /// </summary>
    public virtual SalesTransaction SalesTransaction { get; set; }
    /// <summary>
    /// The string property CashbookEntry (sg_entry) has the same name as the CashbookEntry type
    /// used here. In a type position C# looks up only types, not properties, so this declaration
    /// still resolves to the entity type. The string property keeps its name and stays separate,
    /// which is why the navigation has the longer name. CashbookUniqueId (sg_aeid) is the int? id
    /// carried for the cashbook side, yet no [ForeignKey] ties it to this navigation. The
    /// navigation is null until it is loaded or fixed up.
    /// </summary>
    public virtual CashbookEntry CashbookEntrySalesRectify { get; set; }
}
