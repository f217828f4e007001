/*
 * Maps each row of the aalog table to a CashbookEcbActivityLog entity for Entity Framework Core,
 * each property bound to a column by its Column attribute and keyed on id. It shares the id,
 * datecreated, datemodified and state columns that the other models map.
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
  [Table("aalog")]
  [PrimaryKey(nameof(RecordId))]
  public class CashbookEcbActivityLog
  {
    [Key]
    [Column("id")]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; }
    /// <summary>
    /// Non-nullable DateTime, so a NULL in datecreated or datemodified cannot be read into this
    /// entity.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }
    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }
    [Column("aa_acnt")]
    [Display(Name = "BankAccountCode")]
    public virtual string BankAccountCode { get; set; }
    [Column("aa_cntr")]
    [Display(Name = "CostCentreCode")]
    public virtual string CostCentreCode { get; set; }
    [Column("aa_user")]
    [Display(Name = "UserId")]
    public virtual string UserId { get; set; }
    /// <summary>
    /// Nullable, unlike the record dates above, so rows may lack an activity date.
    /// </summary>
    [Column("aa_date")]
    [Display(Name = "DateOfActivity")]
    public virtual DateTime? DateOfActivity { get; set; }
    /// <summary>
    /// Held as a string apart from the date, so sorting or filtering on it compares text, not
    /// times.
    /// </summary>
    [Column("aa_time")]
    [Display(Name = "TimeOfActivity")]
    public virtual string TimeOfActivity { get; set; }
    [Column("aa_bksoft")]
    [Display(Name = "BankingSoftwareCode")]
    public virtual string BankingSoftwareCode { get; set; }
    [Column("aa_func")]
    [Display(Name = "FunctionCode")]
    public virtual string FunctionCode { get; set; }
    [Column("aa_extra")]
    [Display(Name = "ExtraData")]
    public virtual string ExtraData { get; set; }
  }
}
