/*
 * Maps one payroll profile row of the wprof table to an Entity Framework Core entity, with one
 * property per column and Display names for presentation, plus two collection navigations for the
 * employee and archive rows loaded with it. The row is identified by ProfileNumber, not by the id
 * column. Nullable properties mirror columns that may hold no value, so readers must treat null
 * separately from false or zero.
 */
namespace ZalreZa.OData.Company.Models;

using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// PrimaryKey here and Key on ProfileNumber name the same single key property, so changing the key
/// means changing both attributes together.
/// </summary>
[Table("wprof")]
[PrimaryKey(nameof(ProfileNumber))]
public class PayrollProfile
{
    /// <summary>
    /// RecordId maps the id column but is not the entity key, so EF Core does not use it for
    /// identity tracking. Two tracked instances with the same RecordId but different ProfileNumber
    /// values are distinct entities.
    /// </summary>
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

    [Column("wf_number")]
    [Display(Name = "ProfileNumber")]
    [Key()]
    public virtual decimal ProfileNumber { get; set; }

    /// <summary>
    /// Flag properties are bool?, so a column with no value reads as null, which is neither true
    /// nor false. A test such as CompFlag == true treats null the same as false.
    /// </summary>
    [Column("wf_comp")]
    [Display(Name = "CompFlag")]
    public virtual bool? CompFlag { get; set; }

    [Column("wf_sspdays")]
    [Display(Name = "SspDays")]
    public virtual decimal? SspDays { get; set; }

    [Column("wf_holent")]
    [Display(Name = "AnnHoliday")]
    public virtual decimal? AnnHoliday { get; set; }

    /// <summary>
    /// wf_moddate is stored apart from the datemodified column above, and nothing in this class
    /// keeps the two dates equal.
    /// </summary>
    [Column("wf_moddate")]
    [Display(Name = "LastModified")]
    public virtual DateTime? LastModified { get; set; }

    [Column("wf_descrip")]
    [Display(Name = "Description")]
    public virtual string? Description { get; set; }

    [Column("wf_paymth")]
    [Display(Name = "PayMethod")]
    public virtual string? PayMethod { get; set; }

    [Column("_Calculation_enumdisplay_wprof_PayMethodDisplayText")]
    [Display(Name = "PayMethodDisplayText")]
    public virtual string? PayMethodDisplayText { get; set; }

    [Column("wf_dir")]
    [Display(Name = "DirsFlag")]
    public virtual bool? DirsFlag { get; set; }

    [Column("wf_car")]
    [Display(Name = "CcarFlag")]
    public virtual bool? CcarFlag { get; set; }

    [Column("wf_payded")]
    [Display(Name = "PaymentsDeductions")]
    public virtual string? PaymentsDeductions { get; set; }

    [Column("wf_trf2cb")]
    [Display(Name = "CashbookTransfer")]
    public virtual bool? CashbookTransfer { get; set; }

    [Column("wf_nlcd")]
    [Display(Name = "NominalLedgerBankAccountCode")]
    public virtual string? NominalLedgerBankAccountCode { get; set; }

    [Column("wf_cbtype")]
    [Display(Name = "CashbookType")]
    public virtual string? CashbookType { get; set; }

    [Column("wf_pay")]
    [Display(Name = "ListOfPayIds")]
    public virtual string? ListOfPayIds { get; set; }

    [Column("wf_ded")]
    [Display(Name = "ListOfDedIds")]
    public virtual string? ListOfDedIds { get; set; }

    [Column("wf_qdcode")]
    [Display(Name = "SspQdsProfileCode")]
    public virtual string? SspQdsProfileCode { get; set; }

    [Column("wf_trdisp")]
    [Display(Name = "EmpProfileOnTradeDispute")]
    public virtual bool? EmpProfileOnTradeDispute { get; set; }

    [Column("wf_keepnpr")]
    [Display(Name = "KeepEmployeeNominalProject")]
    public virtual bool? KeepEmployeeNominalProject { get; set; }

    [Column("wf_keepnjb")]
    [Display(Name = "KeepEmployeeNominalDepartment")]
    public virtual bool? KeepEmployeeNominalDepartment { get; set; }

    [Column("wf_cptocr")]
    [Display(Name = "CompToCosrNi")]
    public virtual bool? CompToCosrNi { get; set; }

    [Column("wf_holpayd")]
    [Display(Name = "HolAverageDays")]
    public virtual decimal? HolAverageDays { get; set; }

    /// <summary>
    /// Collection navigations are not initialized here, so on a newly constructed profile they are
    /// null until they are assigned or filled by EF Core.
    /// </summary>
    virtual public ICollection<PayrollEmployee> PayrollEmployees { get; set; }

    virtual public ICollection<PayrollEeMainArchive> PayrollEeMainArchives { get; set; }

}
