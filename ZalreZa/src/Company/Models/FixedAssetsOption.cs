/*
 * Maps one row of the fparm table onto an Entity Framework Core entity, binding each property to
 * its column through the explicit Column attribute rather than by property name. The class holds
 * no logic: every member is an auto-property, so any rule on the values has to live in the code
 * that loads or saves the entity. With nullable annotations off, every string is nullable, and the
 * dates, counts and flags are nullable value types, so only the id, the two record timestamps and
 * the status short can never be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// This attribute and the Key attribute on RecordId name the same single property, so the key is a
/// simple int and not a composite.
/// </summary>
[PrimaryKey(nameof(RecordId))]
[Table("fparm")]
public class FixedAssetsOption
{
   /// <summary>
   /// Under EF Core convention, an int key with no other configuration is generated by the store on
   /// insert, so a new entity can be added with RecordId left at 0.
   /// </summary>
   [Key]
   [Column("id")]
   [Display(Name = "RecordId")]
   public virtual int RecordId { get; set; }
   
	/// <summary>
	/// A non-nullable DateTime cannot be left as null: if a new entity is saved without a value, it
	/// is written as DateTime.MinValue, 0001-01-01 00:00:00.
	/// </summary>
	[Column("datecreated")]
   [Display(Name = "RecordCreationDate")]
   public virtual DateTime RecordCreationDate { get; set; }
   
	[Column("datemodified")]
   [Display(Name = "RecordLastModifiedDate")]
   public virtual DateTime RecordLastModifiedDate { get; set; }
   
	/// <summary>
	/// Because this is a non-nullable short, an entity whose status is never assigned is saved with
	/// 0.
	/// </summary>
	[Column("state")]
   [Display(Name = "RecordStatus")]
   public virtual short RecordStatus { get; set; }
   
	/// <summary>
	/// Counts here are decimal? rather than int, so a caller must convert them before using them as
	/// an index. For example, a stored 12 comes back as 12m and (int)12m gives 12, but casting a
	/// null to int throws InvalidOperationException, so null must be checked first.
	/// </summary>
	[Column("fp_periods")]
   [Display(Name = "Periods")]
   public virtual decimal? Periods { get; set; }
   
	/// <summary>
	/// The period dates are declared in two runs: 01 to 13 here, and 14 to 24 further down after
	/// the transfer flag. The column names fp_per1 to fp_per24 carry the numbering, so code that
	/// walks the periods must cover both runs.
	/// </summary>
	[Column("fp_per1")]
   [Display(Name = "Period01")]
   public virtual DateTime? Period01 { get; set; }
   
	[Column("fp_per2")]
   [Display(Name = "Period02")]
   public virtual DateTime? Period02 { get; set; }
   
	[Column("fp_per3")]
   [Display(Name = "Period03")]
   public virtual DateTime? Period03 { get; set; }
   
	[Column("fp_per4")]
   [Display(Name = "Period04")]
   public virtual DateTime? Period04 { get; set; }
   
	[Column("fp_per5")]
   [Display(Name = "Period05")]
   public virtual DateTime? Period05 { get; set; }
   
	[Column("fp_per6")]
   [Display(Name = "Period06")]
   public virtual DateTime? Period06 { get; set; }
   
	[Column("fp_per7")]
   [Display(Name = "Period07")]
   public virtual DateTime? Period07 { get; set; }
   
	[Column("fp_per8")]
   [Display(Name = "Period08")]
   public virtual DateTime? Period08 { get; set; }
   
	[Column("fp_per9")]
   [Display(Name = "Period09")]
   public virtual DateTime? Period09 { get; set; }
   
	[Column("fp_per10")]
   [Display(Name = "Period10")]
   public virtual DateTime? Period10 { get; set; }
   
	[Column("fp_per11")]
   [Display(Name = "Period11")]
   public virtual DateTime? Period11 { get; set; }
   
	[Column("fp_per12")]
   [Display(Name = "Period12")]
   public virtual DateTime? Period12 { get; set; }
   
	[Column("fp_per13")]
   [Display(Name = "Period13")]
   public virtual DateTime? Period13 { get; set; }
   
	/// <summary>
	/// CurrentPeriod and CurrentYear are also decimal?, so comparing either with an int lifts the
	/// comparison to decimal?, and any relational comparison against a null value yields false.
	/// </summary>
	[Column("fp_perno")]
   [Display(Name = "CurrentPeriod")]
   public virtual decimal? CurrentPeriod { get; set; }
   
	[Column("fp_year")]
   [Display(Name = "CurrentYear")]
   public virtual decimal? CurrentYear { get; set; }
   
	[Column("fp_eoy")]
   [Display(Name = "EndOfYear")]
   public virtual DateTime? EndOfYear { get; set; }
   
	[Column("fp_keep")]
   [Display(Name = "KeepAssets")]
   public virtual decimal? KeepAssets { get; set; }
   
	/// <summary>
	/// Nothing in this class limits the length or format of these four account strings; only the
	/// column binding and display name are declared.
	/// </summary>
	[Column("fp_nlpl")]
   [Display(Name = "ProfitAndLossSuspense")]
   public virtual string ProfitAndLossSuspense { get; set; }
   
	[Column("fp_nlbs")]
   [Display(Name = "BalanceSheetSuspense")]
   public virtual string BalanceSheetSuspense { get; set; }
   
	[Column("fp_nlvr")]
   [Display(Name = "RevaluationReserve")]
   public virtual string RevaluationReserve { get; set; }
   
	[Column("fp_nlve")]
   [Display(Name = "RevaluationExpense")]
   public virtual string RevaluationExpense { get; set; }
   
	/// <summary>
	/// Flags are bool?, so null is a third state distinct from false. A test written as
	/// UseCostCentres == true treats null as off, while reading .Value on a null throws.
	/// </summary>
	[Column("fp_usecntr")]
   [Display(Name = "UseCostCentres")]
   public virtual bool? UseCostCentres { get; set; }
   
	[Column("fp_useloc")]
   [Display(Name = "UseLocations")]
   public virtual bool? UseLocations { get; set; }
   
	[Column("fp_dprwght")]
   [Display(Name = "DeprWeightingDays")]
   public virtual bool? DeprWeightingDays { get; set; }
   
	[Column("fp_nlcomp")]
   [Display(Name = "NominalCompanyId")]
   public virtual string NominalCompanyId { get; set; }
   
	[Column("fp_autonum")]
   [Display(Name = "AutoStartNumber")]
   public virtual string AutoStartNumber { get; set; }
   
	[Column("fp_unldisp")]
   [Display(Name = "PostDispToNominalLedger")]
   public virtual bool? PostDispToNominalLedger { get; set; }
   
	/// <summary>
	/// Here the column name fp_active and the property name DeleteLiveAssets differ in wording; the
	/// Column attribute alone decides which column is read, so renaming the property leaves the
	/// mapping intact.
	/// </summary>
	[Column("fp_active")]
   [Display(Name = "DeleteLiveAssets")]
   public virtual bool? DeleteLiveAssets { get; set; }
   
	/// <summary>
	/// The seven balance sheet groups are separate columns, fp_bsgrp1 to fp_bsgrp7, rather than a
	/// collection, so adding an eighth needs both a new column and a new property.
	/// </summary>
	[Column("fp_bsgrp1")]
   [Display(Name = "BalanceSheetGroup1")]
   public virtual string BalanceSheetGroup1 { get; set; }
   
	[Column("fp_bsgrp2")]
   [Display(Name = "BalanceSheetGroup2")]
   public virtual string BalanceSheetGroup2 { get; set; }
   
	[Column("fp_bsgrp3")]
   [Display(Name = "BalanceSheetGroup3")]
   public virtual string BalanceSheetGroup3 { get; set; }
   
	[Column("fp_bsgrp4")]
   [Display(Name = "BalanceSheetGroup4")]
   public virtual string BalanceSheetGroup4 { get; set; }
   
	[Column("fp_bsgrp5")]
   [Display(Name = "BalanceSheetGroup5")]
   public virtual string BalanceSheetGroup5 { get; set; }
   
	[Column("fp_bsgrp6")]
   [Display(Name = "BalanceSheetGroup6")]
   public virtual string BalanceSheetGroup6 { get; set; }
   
	[Column("fp_bsgrp7")]
   [Display(Name = "BalanceSheetGroup7")]
   public virtual string BalanceSheetGroup7 { get; set; }
   
	/// <summary>
	/// The twelve disposal type slots follow the same one-property-per-column pattern, numbered
	/// without zero padding in both column and property names, unlike Period01.
	/// </summary>
	[Column("fp_dstyp1")]
   [Display(Name = "DisposalType1")]
   public virtual string DisposalType1 { get; set; }
   
	[Column("fp_dstyp2")]
   [Display(Name = "DisposalType2")]
   public virtual string DisposalType2 { get; set; }
   
	[Column("fp_dstyp3")]
   [Display(Name = "DisposalType3")]
   public virtual string DisposalType3 { get; set; }
   
	[Column("fp_dstyp4")]
   [Display(Name = "DisposalType4")]
   public virtual string DisposalType4 { get; set; }
   
	[Column("fp_dstyp5")]
   [Display(Name = "DisposalType5")]
   public virtual string DisposalType5 { get; set; }
   
	[Column("fp_dstyp6")]
   [Display(Name = "DisposalType6")]
   public virtual string DisposalType6 { get; set; }
   
	[Column("fp_dstyp7")]
   [Display(Name = "DisposalType7")]
   public virtual string DisposalType7 { get; set; }
   
	[Column("fp_dstyp8")]
   [Display(Name = "DisposalType8")]
   public virtual string DisposalType8 { get; set; }
   
	[Column("fp_dstyp9")]
   [Display(Name = "DisposalType9")]
   public virtual string DisposalType9 { get; set; }
   
	[Column("fp_dstyp10")]
   [Display(Name = "DisposalType10")]
   public virtual string DisposalType10 { get; set; }
   
	[Column("fp_dstyp11")]
   [Display(Name = "DisposalType11")]
   public virtual string DisposalType11 { get; set; }
   
	[Column("fp_dstyp12")]
   [Display(Name = "DisposalType12")]
   public virtual string DisposalType12 { get; set; }
   
	[Column("fp_ctype1")]
   [Display(Name = "AssetDetailsType1")]
   public virtual string AssetDetailsType1 { get; set; }
   
	[Column("fp_ctype2")]
   [Display(Name = "AssetDetailsType2")]
   public virtual string AssetDetailsType2 { get; set; }
   
	[Column("fp_ctype3")]
   [Display(Name = "AssetDetailsType3")]
   public virtual string AssetDetailsType3 { get; set; }
   
	[Column("fp_ctype4")]
   [Display(Name = "AssetDetailsType4")]
   public virtual string AssetDetailsType4 { get; set; }
   
	[Column("fp_ctype5")]
   [Display(Name = "AssetDetailsType5")]
   public virtual string AssetDetailsType5 { get; set; }
   
	[Column("fp_ctype6")]
   [Display(Name = "AssetDetailsType6")]
   public virtual string AssetDetailsType6 { get; set; }
   
	[Column("fp_ctype7")]
   [Display(Name = "AssetDetailsType7")]
   public virtual string AssetDetailsType7 { get; set; }
   
	[Column("fp_ctype8")]
   [Display(Name = "AssetDetailsType8")]
   public virtual string AssetDetailsType8 { get; set; }
   
	[Column("fp_ctype9")]
   [Display(Name = "AssetDetailsType9")]
   public virtual string AssetDetailsType9 { get; set; }
   
	/// <summary>
	/// FixedAssetsTransaction has a property of the same name mapped to its own ft_deprun column,
	/// but no navigation or key in either class links the two.
	/// </summary>
	[Column("fp_deprun")]
   [Display(Name = "DepreciationRun")]
   public virtual decimal? DepreciationRun { get; set; }
   
	[Column("fp_trnsfr")]
   [Display(Name = "TransferRunForPer")]
   public virtual bool? TransferRunForPer { get; set; }
   
	/// <summary>
	/// EF Core uses declaration order only when it generates a schema, so placing periods 14 to 24
	/// here affects at most column order in a created table, not how existing columns are matched.
	/// </summary>
	[Column("fp_per14")]
   [Display(Name = "Period14")]
   public virtual DateTime? Period14 { get; set; }
   
	[Column("fp_per15")]
   [Display(Name = "Period15")]
   public virtual DateTime? Period15 { get; set; }
   
	[Column("fp_per16")]
   [Display(Name = "Period16")]
   public virtual DateTime? Period16 { get; set; }
   
	[Column("fp_per17")]
   [Display(Name = "Period17")]
   public virtual DateTime? Period17 { get; set; }
   
	[Column("fp_per18")]
   [Display(Name = "Period18")]
   public virtual DateTime? Period18 { get; set; }
   
	[Column("fp_per19")]
   [Display(Name = "Period19")]
   public virtual DateTime? Period19 { get; set; }
   
	[Column("fp_per20")]
   [Display(Name = "Period20")]
   public virtual DateTime? Period20 { get; set; }
   
	[Column("fp_per21")]
   [Display(Name = "Period21")]
   public virtual DateTime? Period21 { get; set; }
   
	[Column("fp_per22")]
   [Display(Name = "Period22")]
   public virtual DateTime? Period22 { get; set; }
   
	[Column("fp_per23")]
   [Display(Name = "Period23")]
   public virtual DateTime? Period23 { get; set; }
   
	[Column("fp_per24")]
   [Display(Name = "Period24")]
   public virtual DateTime? Period24 { get; set; }
   
}
