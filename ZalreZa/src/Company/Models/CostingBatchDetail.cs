/*
 * Maps one row of the jbline table to an Entity Framework Core entity, with one scalar property
 * per column and reference navigations to related entities. The strings in the Column attributes
 * must match the database column names exactly. Property names can change without touching the
 * database. The class has no methods or logic, so values move only through its property getters
 * and setters. Navigations hold related rows only when the context loads or attaches them, and
 * each Display name repeats its property name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;



namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Table sets the mapped table name, and PrimaryKey names RecordId as the only key, in line with
/// the Key attribute on that property, so each instance is identified and tracked by RecordId
/// alone.
/// </summary>
[Table("jbline")]
[PrimaryKey("RecordId")]
public class CostingBatchDetail
{
    /// <summary>
    /// Because RecordId is the key, one context cannot track two instances with the same value at
    /// once.
    /// </summary>
    [Column("id")]
    [Key]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// Non-nullable DateTime, so a NULL in datecreated or datemodified fails when the row is
    /// materialized. These record stamps are separate from the nullable sq_ audit columns further
    /// down.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    /// <summary>
    /// A short mapped to the state column; no status values are interpreted in this class.
    /// </summary>
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }

    [Column("jb_batch")]
    [Display(Name = "BatchNumber")]
    public virtual string? BatchNumber { get; set; }

    [Column("jb_cstdoc")]
    [Display(Name = "JobNumber")]
    public virtual string? JobNumber { get; set; }

    [Column("jb_phase")]
    [Display(Name = "Phase")]
    public virtual string? Phase { get; set; }

    [Column("jb_line")]
    [Display(Name = "LineNumber")]
    public virtual string? LineNumber { get; set; }

    /// <summary>
    /// CostCode here and CostRate below have the same names and types as the two key parts of
    /// CostingCostCodeRate.
    /// </summary>
    [Column("jb_ccode")]
    [Display(Name = "CostCode")]
    public virtual string? CostCode { get; set; }

    [Column("jb_rate")]
    [Display(Name = "CostRate")]
    public virtual decimal? CostRate { get; set; }

    [Column("jb_scode")]
    [Display(Name = "SalesCodeId")]
    public virtual string? SalesCodeId { get; set; }

    [Column("jb_pcode")]
    [Display(Name = "PurchaseCode")]
    public virtual string? PurchaseCode { get; set; }

    /// <summary>
    /// CostType and TranType are decimal?, so filters compare decimal values; an int literal such
    /// as 2 converts implicitly to 2m.
    /// </summary>
    [Column("jb_csttype")]
    [Display(Name = "CostType")]
    public virtual decimal? CostType { get; set; }

    /// <summary>
    /// These display-text columns are separate strings next to the numeric codes. Nothing here
    /// derives one from the other, so each holds only what the database returns.
    /// </summary>
    [Column("_Calculation_enumdisplay_jbline_CostTypeDisplayText")]
    [Display(Name = "CostTypeDisplayText")]
    public virtual string? CostTypeDisplayText { get; set; }

    [Column("jb_desc")]
    [Display(Name = "Description")]
    public virtual string? Description { get; set; }

    [Column("jb_trtype")]
    [Display(Name = "TranType")]
    public virtual decimal? TranType { get; set; }

    [Column("_Calculation_enumdisplay_jbline_TranTypeDisplayText")]
    [Display(Name = "TranTypeDisplayText")]
    public virtual string? TranTypeDisplayText { get; set; }

    [Column("jb_trdate")]
    [Display(Name = "Date")]
    public virtual DateTime? Date { get; set; }

    [Column("jb_trref")]
    [Display(Name = "Reference")]
    public virtual string? Reference { get; set; }

    /// <summary>
    /// Quantity, Cost and Value are independent nullable decimals; this class never computes Value
    /// from Quantity and Cost.
    /// </summary>
    [Column("jb_qty")]
    [Display(Name = "Quantity")]
    public virtual decimal? Quantity { get; set; }

    [Column("jb_cstunit")]
    [Display(Name = "Cost")]
    public virtual decimal? Cost { get; set; }

    [Column("jb_value")]
    [Display(Name = "Value")]
    public virtual decimal? Value { get; set; }

    [Column("jb_ohead")]
    [Display(Name = "OverheadValue")]
    public virtual decimal? OverheadValue { get; set; }

    /// <summary>
    /// Year and period are decimals rather than ints, so comparisons against them use decimal
    /// values.
    /// </summary>
    [Column("jb_year")]
    [Display(Name = "YearOfTransaction")]
    public virtual decimal? YearOfTransaction { get; set; }

    [Column("jb_period")]
    [Display(Name = "Period")]
    public virtual decimal? Period { get; set; }

    [Column("jb_wgrup")]
    [Display(Name = "PayrollGroupCode")]
    public virtual string? PayrollGroupCode { get; set; }

    [Column("jb_wgper")]
    [Display(Name = "PayrollPeriod")]
    public virtual decimal? PayrollPeriod { get; set; }

    [Column("jb_wgemp")]
    [Display(Name = "PayrollEmployeeReference")]
    public virtual string? PayrollEmployeeReference { get; set; }

    [Column("jb_wgpay")]
    [Display(Name = "PayrollPaymentCode")]
    public virtual string? PayrollPaymentCode { get; set; }

    [Column("jb_stref")]
    [Display(Name = "StockReference")]
    public virtual string? StockReference { get; set; }

    [Column("jb_stwh")]
    [Display(Name = "StockWarehouseReference")]
    public virtual string? StockWarehouseReference { get; set; }

    [Column("jb_subcnt")]
    [Display(Name = "SubcontractorCode")]
    public virtual string? SubcontractorCode { get; set; }

    [Column("jb_comment")]
    [Display(Name = "Comment")]
    public virtual string? Comment { get; set; }

    [Column("sq_memo")]
    [Display(Name = "Memo")]
    public virtual string? Memo { get; set; }

    /// <summary>
    /// Each sq_ audit moment is split into a nullable DateTime and a separate string time, so a
    /// full timestamp needs both, with the time text parsed.
    /// </summary>
    [Column("sq_crdate")]
    [Display(Name = "DateCreated")]
    public virtual DateTime? DateCreated { get; set; }

    [Column("sq_crtime")]
    [Display(Name = "TimeCreated")]
    public virtual string? TimeCreated { get; set; }

    [Column("sq_cruser")]
    [Display(Name = "UserCreated")]
    public virtual string? UserCreated { get; set; }

    [Column("sq_amdate")]
    [Display(Name = "DateLastAmendment")]
    public virtual DateTime? DateLastAmendment { get; set; }

    [Column("sq_amtime")]
    [Display(Name = "TimeLastAmendment")]
    public virtual string? TimeLastAmendment { get; set; }

    [Column("sq_amuser")]
    [Display(Name = "UserLastAmendment")]
    public virtual string? UserLastAmendment { get; set; }

    /// <summary>
    /// None of the reference navigations below carries a ForeignKey attribute, so this class does
    /// not say which columns link them, and each stays null until loaded.
    /// </summary>
    public virtual CostingBatchHeader? CostingBatchHeader { get; set; }

    public virtual CostingCostCode? CostingCostCode { get; set; }

    public virtual PurchaseSupplyCode? PurchaseSupplyCode { get; set; }

    public virtual SalesCode? SalesCode { get; set; }

    public virtual StockItem? StockItem { get; set; }

    public virtual StockWarehouse? StockWarehouse { get; set; }

    public virtual CostingSubcontractor? Subcontractor { get; set; }

    public virtual PayrollEmployee? PayrollEmployee { get; set; }

    public virtual PayrollPaymentsDeductn? PayrollPayment { get; set; }

    public virtual CostingJobDetail? CostingJobDetail { get; set; }
    public virtual StockPerWarehouse? StockPerWarehouse { get; set; }
}
