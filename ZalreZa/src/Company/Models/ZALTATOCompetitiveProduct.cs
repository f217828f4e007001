/*
 * Maps rows of the dmcmpet table onto an Entity Framework Core entity keyed by RecordId. It links
 * an optional company id and contact id to a competitor reference, stock references, a quantity, a
 * price, notes and several dates. Only the id, the creation and modification dates and state are
 * non-nullable value types, so the other columns may be left null on insert.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

[Table("dmcmpet")]
[PrimaryKey("RecordId")]
public class ZALTATOCompetitiveProduct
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

    /// <summary>
    /// Some properties keep the dmcmpet prefix in both name and Display name, so for these the
    /// Display value only repeats the property name rather than giving a friendlier label.
    /// </summary>
    [Column("compid")]
    [Display(Name = "dmcmpetCompanyId")]
    public virtual int? dmcmpetCompanyId { get; set; }

    [Column("contid")]
    [Display(Name = "dmcmpetContactId")]
    public virtual int? dmcmpetContactId { get; set; }

    /// <summary>
    /// CompetitorReference is a plain string rather than a foreign key, so no navigation or
    /// relationship to a competitor entity is defined here.
    /// </summary>
    [Column("competid")]
    [Display(Name = "CompetitorReference")]
    public virtual string CompetitorReference { get; set; }

    [Column("pstk")]
    [Display(Name = "dmcmpetStockReference")]
    public virtual string dmcmpetStockReference { get; set; }

    [Column("thierpstk")]
    [Display(Name = "CompetitorStockReference")]
    public virtual string CompetitorStockReference { get; set; }

    [Column("thierdesc")]
    [Display(Name = "CompetitorStockDescription")]
    public virtual string CompetitorStockDescription { get; set; }

    [Column("reason")]
    [Display(Name = "dmcmpetReason")]
    public virtual string dmcmpetReason { get; set; }

    /// <summary>
    /// Both decimal columns take the provider's default precision, since no precision or column
    /// type is set on them.
    /// </summary>
    [Column("annqty")]
    [Display(Name = "AnnualQuantity")]
    public virtual decimal? AnnualQuantity { get; set; }

    [Column("priceper")]
    [Display(Name = "BuyPrice")]
    public virtual decimal? BuyPrice { get; set; }

    [Column("date")]
    [Display(Name = "EntryDate")]
    public virtual DateTime? EntryDate { get; set; }

    [Column("nxtorddue")]
    [Display(Name = "NextOrderDue")]
    public virtual DateTime? NextOrderDue { get; set; }

    [Column("calldate")]
    [Display(Name = "dmcmpetDateToCall")]
    public virtual DateTime? dmcmpetDateToCall { get; set; }

    [Column("notes")]
    [Display(Name = "CompetitorNotes")]
    public virtual string CompetitorNotes { get; set; }
}
