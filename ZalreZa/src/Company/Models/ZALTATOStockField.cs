/*
 * Maps rows of the dmcname table onto an Entity Framework Core entity keyed by RecordId. Each row
 * holds a stock reference, equipment model and product type codes and an import flag, all of which
 * may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

[Table("dmcname")]
[PrimaryKey("RecordId")]
public class ZALTATOStockField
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

    [Column("cn_ref")]
    [Display(Name = "dmcnameStockReference")]
    public virtual string dmcnameStockReference { get; set; }

    /// <summary>
    /// As bool?, this flag has three states, and a null value matches neither true nor false in
    /// queries.
    /// </summary>
    [Column("cn_eimport")]
    [Display(Name = "EquipmentRegisterImport")]
    public virtual bool? EquipmentRegisterImport { get; set; }

    [Column("cn_modcode")]
    [Display(Name = "EquipmentModelCode")]
    public virtual string EquipmentModelCode { get; set; }

    [Column("cn_prodtpe")]
    [Display(Name = "EquipmentProductType")]
    public virtual string EquipmentProductType { get; set; }
}
