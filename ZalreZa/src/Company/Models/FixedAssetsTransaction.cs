/*
 * Maps one row of the ftran table onto an EF Core entity with the same layout as
 * FixedAssetsOption: an int key RecordId, the four record columns, then nullable columns bound by
 * explicit Column names. Asset, location, cost centre and nominal account values appear in old and
 * new pairs held as plain strings, and numeric fields are decimal?. No navigation property ties a
 * row to another entity, so any join on AssetCode or SubAssetCode has to be written by the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The PrimaryKey attribute and the Key attribute on RecordId name the same property. By EF Core
/// convention an int key is generated by the store on insert unless configured otherwise, so new
/// rows can be added with RecordId left at 0.
/// </summary>
[PrimaryKey(nameof(RecordId))]
[Table("ftran")]
public class FixedAssetsTransaction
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
   
	[Column("ft_asset")]
   [Display(Name = "AssetCode")]
   public virtual string AssetCode { get; set; }
   
	[Column("ft_sub")]
   [Display(Name = "SubAssetCode")]
   public virtual string SubAssetCode { get; set; }
   
	[Column("ft_type")]
   [Display(Name = "TypeCode")]
   public virtual string TypeCode { get; set; }
   
	/// <summary>
	/// Unlike the ft_ columns, this property binds to a column named
	/// _Calculation_enumdisplay_ftran_TypeDisplayText. No attribute here marks that column as
	/// generated.
	/// </summary>
	[Column("_Calculation_enumdisplay_ftran_TypeDisplayText")]
   [Display(Name = "TypeDisplayText")]
   public virtual string TypeDisplayText { get; set; }
   
	/// <summary>
	/// Date is DateTime?, while RecordCreationDate is not, so a row can lack a transaction date but
	/// always carries a creation timestamp, which is DateTime.MinValue if it was never set.
	/// </summary>
	[Column("ft_date")]
   [Display(Name = "Date")]
   public virtual DateTime? Date { get; set; }
   
	/// <summary>
	/// Filtering these decimal? fields with an int such as 3 lifts the comparison to decimal?, so
	/// rows where the value is null never match.
	/// </summary>
	[Column("ft_period")]
   [Display(Name = "PeriodNumber")]
   public virtual decimal? PeriodNumber { get; set; }
   
	[Column("ft_year")]
   [Display(Name = "Year")]
   public virtual decimal? Year { get; set; }
   
	[Column("ft_ref1")]
   [Display(Name = "Comments")]
   public virtual string Comments { get; set; }
   
	[Column("ft_comment")]
   [Display(Name = "ExtComments")]
   public virtual string ExtComments { get; set; }
   
	[Column("ft_inputby")]
   [Display(Name = "InputBy")]
   public virtual string InputBy { get; set; }
   
	[Column("ft_deprty")]
   [Display(Name = "DepreciationThisYear")]
   public virtual decimal? DepreciationThisYear { get; set; }
   
	[Column("ft_qty")]
   [Display(Name = "Quantity")]
   public virtual decimal? Quantity { get; set; }
   
	[Column("ft_deprtp")]
   [Display(Name = "DepreciationValue")]
   public virtual decimal? DepreciationValue { get; set; }
   
	[Column("ft_oldloc")]
   [Display(Name = "OldLocation")]
   public virtual string OldLocation { get; set; }
   
	[Column("ft_oldcntr")]
   [Display(Name = "OldCostCentreCode")]
   public virtual string OldCostCentreCode { get; set; }
   
	[Column("ft_deprtd")]
   [Display(Name = "DepreciationToDate")]
   public virtual decimal? DepreciationToDate { get; set; }
   
	[Column("ft_dispno")]
   [Display(Name = "DispNumber")]
   public virtual decimal? DispNumber { get; set; }
   
	[Column("ft_loc")]
   [Display(Name = "Location")]
   public virtual string Location { get; set; }
   
	[Column("ft_cntr")]
   [Display(Name = "CostCentreCode")]
   public virtual string CostCentreCode { get; set; }
   
	[Column("ft_oldnldp")]
   [Display(Name = "OldNominalAccountCode")]
   public virtual string OldNominalAccountCode { get; set; }
   
	[Column("ft_newnldp")]
   [Display(Name = "NewNominalAccountCode")]
   public virtual string NewNominalAccountCode { get; set; }
   
	[Column("ft_nldp")]
   [Display(Name = "OrgDeprThisPeriodAccountCode")]
   public virtual string OrgDeprThisPeriodAccountCode { get; set; }
   
	[Column("ft_nasset")]
   [Display(Name = "NewAssetCode")]
   public virtual string NewAssetCode { get; set; }
   
	[Column("ft_nsub")]
   [Display(Name = "NewSubCode")]
   public virtual string NewSubCode { get; set; }
   
	[Column("ft_seq")]
   [Display(Name = "SeqNoDeprec")]
   public virtual decimal? SeqNoDeprec { get; set; }
   
	[Column("ft_lifeuse")]
   [Display(Name = "LifeUsed")]
   public virtual decimal? LifeUsed { get; set; }
   
	/// <summary>
	/// Under C# null semantics, which EF Core follows, a test such as WrittenDown == false does not
	/// match rows where the flag is null, so null rows need their own check.
	/// </summary>
	[Column("ft_writdwn")]
   [Display(Name = "WrittenDown")]
   public virtual bool? WrittenDown { get; set; }
   
	[Column("ft_deprun")]
   [Display(Name = "DepreciationRun")]
   public virtual decimal? DepreciationRun { get; set; }
   
	[Column("ft_trnsfr")]
   [Display(Name = "TransferredToNominalLedger")]
   public virtual bool? TransferredToNominalLedger { get; set; }
   
	[Column("ft_curcost")]
   [Display(Name = "CurrentCost")]
   public virtual decimal? CurrentCost { get; set; }
   
}
