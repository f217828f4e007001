/*
 * Maps one row of the ftrex table to an Entity Framework Core entity, so fixed-asset transaction
 * records can be queried and saved through a DbContext. Each property is tied to a database column
 * by a Column attribute. LINQ queries therefore use the property names, while the SQL sent to the
 * database uses the short column names such as fr_asset. Most columns carry an fr_ or fd_ prefix,
 * and many fd_ columns repeat an fr_ suffix, as fr_curcost and fd_curcost do. The class holds no
 * logic; it only describes column shapes, nullability and the key.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
#pragma warning disable CA1050 // Declare types in namespaces
namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The key is declared twice, here at class level and by the Key attribute on RecordId, and
    /// both name the same property. The string here is not checked by the compiler, so renaming
    /// RecordId without updating it leaves this attribute naming a property that no longer exists.
    /// </summary>
    [PrimaryKey("RecordId")]
    [Table("ftrex")]
    public class FixedAssetsTransactionsExtra
    {
        /// <summary>
        /// As a single int key, RecordId is treated by EF Core convention as generated on add: a
        /// new entity left at 0 gets its value from the database on SaveChanges, while a nonzero
        /// value is sent as given. Every property in the class is virtual, which lets EF Core
        /// lazy-loading or change-tracking proxies override it when those proxies are enabled.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// A non-nullable DateTime maps to a required column, so a NULL in datecreated makes
        /// reading the row throw. Nothing in this class fills the value, so an entity added without
        /// setting it writes DateTime.MinValue.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// RecordStatus is a non-nullable short, so like the two dates it is required. An unset
        /// value is saved as 0, and a NULL in the state column fails when the row is read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// With nullable annotations disabled, string properties such as AssetCode accept null
        /// without warnings. No Required or MaxLength attribute is present, so EF Core passes null
        /// and any length through and leaves limits to the database column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_asset")]
        [System.ComponentModel.DataAnnotations.Display(Name = "AssetCode")]
        public virtual string AssetCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_sub")]
        [System.ComponentModel.DataAnnotations.Display(Name = "SubAssetCode")]
        public virtual string SubAssetCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_type")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TypeCode")]
        public virtual string TypeCode { get; set; }
        /// <summary>
        /// This and the two other DisplayText properties map to columns whose names are
        /// _Calculation_enumdisplay_ftrex_ followed by the property name. The attribute alone makes
        /// EF Core read and write them like any other column, and nothing here links their text to
        /// TypeCode, DifDeprMethod or OrgDeprMethod.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("_Calculation_enumdisplay_ftrex_TypeDisplayText")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; }
        /// <summary>
        /// Period, year and number values are decimal? rather than int, so queries compare them
        /// with decimal literals or casts, for example x.PeriodNumber == 3m. Rows where the column
        /// is NULL never match that filter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_period")]
        [System.ComponentModel.DataAnnotations.Display(Name = "PeriodNumber")]
        public virtual decimal? PeriodNumber { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_year")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Year")]
        public virtual decimal? Year { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dispno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DispNumber")]
        public virtual decimal? DispNumber { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dspname")]
        [System.ComponentModel.DataAnnotations.Display(Name = "SoldTo")]
        public virtual string SoldTo { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_revalue")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RevalueAmountToDate")]
        public virtual decimal? RevalueAmountToDate { get; set; }
        /// <summary>
        /// Flags are bool?, which gives them three states. A filter such as x.BackDateOverride ==
        /// true leaves out rows where the column is NULL as well as rows holding false, so unset
        /// flags need their own null check when counted.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_backdat")]
        [System.ComponentModel.DataAnnotations.Display(Name = "BackDateOverride")]
        public virtual bool? BackDateOverride { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_pstjrnl")]
        [System.ComponentModel.DataAnnotations.Display(Name = "PostNominalJournal")]
        public virtual bool? PostNominalJournal { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_depfull")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifFullPeriodDepr")]
        public virtual bool? DifFullPeriodDepr { get; set; }
        /// <summary>
        /// The account-code columns come in fd_ and fr_ versions with matching suffixes, for
        /// example fd_nlda for DifDispAdjAccountCode and fr_nlda for OrgDispAdjAccountCode. When
        /// adding a mapping, pair each prefix with the matching Dif or Org property, because a
        /// swapped Column name still compiles and silently reads the other column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_nlda")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDispAdjAccountCode")]
        public virtual string DifDispAdjAccountCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_nldp")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDeprThisPeriodAccountCode")]
        public virtual string DifDeprThisPeriodAccountCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_nlca")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifNominalLedgerCostAccountCode")]
        public virtual string DifNominalLedgerCostAccountCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_nldt")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifAccmDeprAccountCode")]
        public virtual string DifAccmDeprAccountCode { get; set; }
        /// <summary>
        /// OrgExpectedLife and OrgRemainingLife are decimals, so fractional values are kept as
        /// stored. No precision attribute is given, so if EF Core creates the schema, the column's
        /// numeric scale comes from the provider default.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_explife")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgExpectedLife")]
        public virtual decimal? OrgExpectedLife { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_remlife")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgRemainingLife")]
        public virtual decimal? OrgRemainingLife { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dep1st")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgFirstPeriodDepr")]
        public virtual bool? OrgFirstPeriodDepr { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_deplst")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgDispMonthDepr")]
        public virtual bool? OrgDispMonthDepr { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_catg")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgCategory")]
        public virtual string OrgCategory { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_depfull")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgFullPerDepr")]
        public virtual bool? OrgFullPerDepr { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_nlca")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgOrigCostAccountCode")]
        public virtual string OrgOrigCostAccountCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_nldt")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgDeprToDateAccountCode")]
        public virtual string OrgDeprToDateAccountCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_nlda")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgDispAdjAccountCode")]
        public virtual string OrgDispAdjAccountCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_nlalloc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "UpdateAllocNominal")]
        public virtual bool? UpdateAllocNominal { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_catg")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifCategory")]
        public virtual string DifCategory { get; set; }
        /// <summary>
        /// DifDeprMethod is stored as a nullable decimal code rather than an enum, so any number in
        /// the column is accepted on read. Its text form sits in the separate
        /// DifDeprMethodDisplayText property below.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_depmeth")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDeprMethod")]
        public virtual decimal? DifDeprMethod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("_Calculation_enumdisplay_ftrex_DifDeprMethodDisplayText")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDeprMethodDisplayText")]
        public virtual string DifDeprMethodDisplayText { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_explife")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifExpectedLife")]
        public virtual decimal? DifExpectedLife { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_inter")]
        [System.ComponentModel.DataAnnotations.Display(Name = "InterGroup")]
        public virtual bool? InterGroup { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_deprate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgDeprRate")]
        public virtual decimal? OrgDeprRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_resdval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgResidualValue")]
        public virtual decimal? OrgResidualValue { get; set; }
        /// <summary>
        /// Amount fields such as OrgCurrentCost and DifCurrentCost share a suffix under the fr_ and
        /// fd_ prefixes (fr_curcost, fd_curcost). They are independent columns, and updating one
        /// does not change the other.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_curcost")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgCurrentCost")]
        public virtual decimal? OrgCurrentCost { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_curnbv")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgNbvCurrent")]
        public virtual decimal? OrgNbvCurrent { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_insrval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgInsuranceValue")]
        public virtual decimal? OrgInsuranceValue { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_proloss")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ProfitOrLossAmnt")]
        public virtual decimal? ProfitOrLossAmnt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_curcost")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifCurrentCost")]
        public virtual decimal? DifCurrentCost { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_resdval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifResdValue")]
        public virtual decimal? DifResdValue { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_curnbv")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifNbvCurrent")]
        public virtual decimal? DifNbvCurrent { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_insrval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifInsuranceValue")]
        public virtual decimal? DifInsuranceValue { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_deprate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDeprRate")]
        public virtual decimal? DifDeprRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_deprtd")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDeprToDate")]
        public virtual decimal? DifDeprToDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_deprty")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDeprThisYear")]
        public virtual decimal? DifDeprThisYear { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_remlife")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifRemainingLife")]
        public virtual decimal? DifRemainingLife { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_deprtp")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDeprThisPeriod")]
        public virtual decimal? DifDeprThisPeriod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_dep1st")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifFirstPerDepr")]
        public virtual bool? DifFirstPerDepr { get; set; }
        /// <summary>
        /// DisposalType is a string, while the depreciation method codes are decimals, so filters
        /// on it compare text. Casing or padding in stored values then affects matches according to
        /// the database collation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dsptype")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DisposalType")]
        public virtual string DisposalType { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fd_deplst")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DifDispPeriodDep")]
        public virtual bool? DifDispPeriodDep { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dspinv")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DispInvNumber")]
        public virtual string DispInvNumber { get; set; }
        /// <summary>
        /// OrgDeprMethod sits apart from the other Org fields but follows the same pattern as
        /// DifDeprMethod: a decimal code in fr_depmeth, paired with display text in its own column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_depmeth")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgDeprMethod")]
        public virtual decimal? OrgDeprMethod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("_Calculation_enumdisplay_ftrex_OrgDeprMethodDisplayText")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgDeprMethodDisplayText")]
        public virtual string OrgDeprMethodDisplayText { get; set; }
        /// <summary>
        /// Unlike the record dates above, DispInvDate and OrgStartDepr are nullable, so an unset
        /// value stays null instead of becoming DateTime.MinValue.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dspinvd")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DispInvDate")]
        public virtual DateTime? DispInvDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_orgqty")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgQuantity")]
        public virtual decimal? OrgQuantity { get; set; }
        /// <summary>
        /// DisposalProceeds and DeprDisposalTd are separate nullable amounts. Code that combines
        /// them, such as proceeds minus depreciation, must handle null, because in C# 500m minus a
        /// null decimal? gives null rather than 500.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dspval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DisposalProceeds")]
        public virtual decimal? DisposalProceeds { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dspdepr")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeprDisposalTd")]
        public virtual decimal? DeprDisposalTd { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_dspacc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_deprst")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgStartDepr")]
        public virtual DateTime? OrgStartDepr { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_depper")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgPeriodDepr")]
        public virtual decimal? OrgPeriodDepr { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_depyear")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrgYearDepr")]
        public virtual decimal? OrgYearDepr { get; set; }
        /// <summary>
        /// Authority maps fr_author and is the last mapped column. EF Core ignores table columns
        /// that have no property, so any further ftrex column needs its own property with a Column
        /// attribute here before it can be read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("fr_author")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Authority")]
        public virtual string Authority { get; set; }
    }
}
#pragma warning restore CA1050 // Declare types in namespaces
