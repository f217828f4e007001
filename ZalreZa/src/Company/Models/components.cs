/*
 * Maps six database tables to Entity Framework Core entity classes: asset details, asset
 * locations, asset categories, category groups, custom field definitions, and custom field values.
 * Each class ties itself to a table through [Table] and to columns through [Column], so C#
 * property names can change without touching the schema. Every class also carries the same four
 * bookkeeping properties: an int key plus creation date, modified date and status. The classes
 * declare no navigation properties. The only links visible here are shared code strings such as
 * asset, sub-asset and category group codes, so any join must match those values in the query.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    #nullable enable

    /// <summary>
    /// Keyed only by RecordId. AssetCode and SubAssetCode name the asset the row describes, but
    /// nothing in this class makes that pair unique. Property, vehicle, computer and maintenance
    /// columns all sit in one row, and any of them may be unused for a given asset.
    /// </summary>
    [Table("fassex")]
    [PrimaryKey("RecordId")]
    public class FixedAssetsAssetDetail
    {

        /// <summary>
        /// [PrimaryKey] on the class and [Key] here both name RecordId, so renaming the property
        /// means updating both. By EF Core convention a single int key is generated on add, so a
        /// new entity left at 0 receives its value from the database on SaveChanges.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set;}
        

        /// <summary>
        /// Non-nullable DateTime, so the column is required in the model. A new entity whose date
        /// is never set is written with default(DateTime), that is DateTime.MinValue, rather than
        /// null.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate {get; set;}
        

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate {get; set;}
        

        /// <summary>
        /// Stored as a short. Nothing in these classes limits or interprets its values.
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set;}
        

        /// <summary>
        /// Under the #nullable enable context above, EF Core treats non-nullable string properties
        /// like this one as required in its model. Nullable value types such as DateTime? and
        /// decimal? are optional.
        /// </summary>
        [Column("fe_asset")]
        [Display(Name="AssetCode")]
        public virtual string AssetCode {get; set;}
        

        [Column("fe_sub")]
        [Display(Name="SubAssetCode")]
        public virtual string SubAssetCode {get; set;}
        

        [Column("fe_name")]
        [Display(Name="Name")]
        public virtual string Name {get; set;}
        

        [Column("fe_addr1")]
        [Display(Name="AddressLine1")]
        public virtual string AddressLine1 {get; set;}
        

        [Column("fe_addr2")]
        [Display(Name="AddressLine2")]
        public virtual string AddressLine2 {get; set;}
        

        [Column("fe_addr3")]
        [Display(Name="AddressLine3")]
        public virtual string AddressLine3 {get; set;}
        

        [Column("fe_addr4")]
        [Display(Name="AddressLine4")]
        public virtual string AddressLine4 {get; set;}
        

        [Column("fe_pstcode")]
        [Display(Name="PostCode")]
        public virtual string PostCode {get; set;}
        

        [Column("fe_tel")]
        [Display(Name="TelephoneNumber")]
        public virtual string TelephoneNumber {get; set;}
        

        [Column("fe_faxno")]
        [Display(Name="Facsimile")]
        public virtual string Facsimile {get; set;}
        

        [Column("fe_contact")]
        [Display(Name="Contact")]
        public virtual string Contact {get; set;}
        

        [Column("fe_locdeed")]
        [Display(Name="LocationOfDeeds")]
        public virtual string LocationOfDeeds {get; set;}
        

        [Column("fe_leaset")]
        [Display(Name="TermsOfLease")]
        public virtual string TermsOfLease {get; set;}
        

        /// <summary>
        /// Nullable, so "no expiry recorded" is null rather than a sentinel date.
        /// </summary>
        [Column("fe_leased")]
        [Display(Name="LeaseExpiryDate")]
        public virtual System.DateTime? LeaseExpiryDate {get; set;}
        

        [Column("fe_colour")]
        [Display(Name="Colour")]
        public virtual string Colour {get; set;}
        

        [Column("fe_engine")]
        [Display(Name="EngineSize")]
        public virtual string EngineSize {get; set;}
        

        [Column("fe_regnum")]
        [Display(Name="RegistrationNo")]
        public virtual string RegistrationNo {get; set;}
        

        [Column("fe_chsnum")]
        [Display(Name="ChassisNumber")]
        public virtual string ChassisNumber {get; set;}
        

        [Column("fe_fltnum")]
        [Display(Name="FleetNumber")]
        public virtual string FleetNumber {get; set;}
        

        [Column("fe_regdate")]
        [Display(Name="RegistrationDate")]
        public virtual System.DateTime? RegistrationDate {get; set;}
        

        [Column("fe_rfldate")]
        [Display(Name="TaxDueDate")]
        public virtual System.DateTime? TaxDueDate {get; set;}
        

        [Column("fe_motdate")]
        [Display(Name="MotDate")]
        public virtual System.DateTime? MotDate {get; set;}
        

        /// <summary>
        /// TotalMileage, BusinessMileage and PrivateMileage are stored independently. Nothing here
        /// keeps the total equal to business plus private, so 100, 60 and 30 can be saved as they
        /// are.
        /// </summary>
        [Column("fe_tmiles")]
        [Display(Name="TotalMileage")]
        public virtual decimal? TotalMileage {get; set;}
        

        [Column("fe_bmiles")]
        [Display(Name="BusinessMileage")]
        public virtual decimal? BusinessMileage {get; set;}
        

        [Column("fe_pmiles")]
        [Display(Name="PrivateMileage")]
        public virtual decimal? PrivateMileage {get; set;}
        

        [Column("fe_hw")]
        [Display(Name="HardwareConfig")]
        public virtual string HardwareConfig {get; set;}
        

        [Column("fe_os")]
        [Display(Name="OperatingSystem")]
        public virtual string OperatingSystem {get; set;}
        

        [Column("fe_scr")]
        [Display(Name="Screen")]
        public virtual string Screen {get; set;}
        

        [Column("fe_mou")]
        [Display(Name="Mouse")]
        public virtual string Mouse {get; set;}
        

        [Column("fe_oth")]
        [Display(Name="Other")]
        public virtual string Other {get; set;}
        

        [Column("fe_key")]
        [Display(Name="Keyboard")]
        public virtual string Keyboard {get; set;}
        

        [Column("fe_sw")]
        [Display(Name="Software")]
        public virtual string Software {get; set;}
        

        [Column("fe_maintby")]
        [Display(Name="MaintainedBy")]
        public virtual string MaintainedBy {get; set;}
        

        [Column("fe_mnttel")]
        [Display(Name="MaintenanceTel")]
        public virtual string MaintenanceTel {get; set;}
        

        [Column("fe_wardat")]
        [Display(Name="WarrantyExpiryDate")]
        public virtual System.DateTime? WarrantyExpiryDate {get; set;}
        

        [Column("fe_mntdat")]
        [Display(Name="NextServiceDate")]
        public virtual System.DateTime? NextServiceDate {get; set;}
        

        /// <summary>
        /// A stored figure like ReplacementValue below. No code in this class accumulates or
        /// recalculates it.
        /// </summary>
        [Column("fe_mntcost")]
        [Display(Name="ServiceCostToDate")]
        public virtual decimal? ServiceCostToDate {get; set;}
        

        [Column("fe_repval")]
        [Display(Name="ReplacementValue")]
        public virtual decimal? ReplacementValue {get; set;}
        

        [Column("fe_repdate")]
        [Display(Name="ReplacementDate")]
        public virtual System.DateTime? ReplacementDate {get; set;}
        

        [Column("fe_mntref")]
        [Display(Name="MaintenanceReference")]
        public virtual string MaintenanceReference {get; set;}
        

        [Column("fe_milesd")]
        [Display(Name="MileageRecordDate")]
        public virtual System.DateTime? MileageRecordDate {get; set;}
        
    }

    /// <summary>
    /// A location row names its asset with the same AssetCode and SubAssetCode values as
    /// FixedAssetsAssetDetail. The link is by value only, so one asset may have any number of
    /// location rows, or none.
    /// </summary>
    [Table("fasslc")]
    [PrimaryKey("RecordId")]
    public class FixedAssetsAssetLocation
    {

        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set;}
        

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate {get; set;}
        

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate {get; set;}
        

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set;}
        

        [Column("fs_asset")]
        [Display(Name="AssetCode")]
        public virtual string AssetCode {get; set;}
        

        [Column("fs_sub")]
        [Display(Name="SubAssetCode")]
        public virtual string SubAssetCode {get; set;}
        

        [Column("fs_loc")]
        [Display(Name="LocationCode")]
        public virtual string LocationCode {get; set;}
        

        [Column("fs_cntr")]
        [Display(Name="CostCentreCode")]
        public virtual string CostCentreCode {get; set;}
        

        /// <summary>
        /// Nullable decimal, so a row with no quantity stays distinct from a quantity of 0.
        /// </summary>
        [Column("fs_qty")]
        [Display(Name="Quantity")]
        public virtual decimal? Quantity {get; set;}
        

        [Column("fs_nldp")]
        [Display(Name="NominalAccountCode")]
        public virtual string NominalAccountCode {get; set;}
        

        /// <summary>
        /// Held as a separate column next to NominalAccountCode. The class applies no rule between
        /// the two values.
        /// </summary>
        [Column("fs_oldnldp")]
        [Display(Name="OldNominalAccountCode")]
        public virtual string OldNominalAccountCode {get; set;}
        

        [Column("fs_tmpwrk")]
        [Display(Name="TemporaryWorkArea")]
        public virtual decimal? TemporaryWorkArea {get; set;}
        

        /// <summary>
        /// The column prefix here differs from the other columns of this table. [Column] alone
        /// binds the property, so the attribute text must match the schema exactly whatever the
        /// property is called.
        /// </summary>
        [Column("sq_memo")]
        [Display(Name="Memo")]
        public virtual string Memo {get; set;}
        
    }

    /// <summary>
    /// A category points to its group through CategoryGroupCode, the same value held by
    /// FixedAssetsCategoryGroup. Its four account-code strings are plain values with no key or
    /// navigation attached.
    /// </summary>
    [Table("fcatg")]
    [PrimaryKey("RecordId")]
    public class FixedAssetsCategory
    {

        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set;}
        

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate {get; set;}
        

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate {get; set;}
        

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set;}
        

        [Column("fc_catg")]
        [Display(Name="CategoryCode")]
        public virtual string CategoryCode {get; set;}
        

        [Column("fc_desc")]
        [Display(Name="Description")]
        public virtual string Description {get; set;}
        

        [Column("fc_bsgrp")]
        [Display(Name="BalanceSheetGroup")]
        public virtual decimal? BalanceSheetGroup {get; set;}
        

        [Column("fc_cagrp")]
        [Display(Name="CategoryGroupCode")]
        public virtual string CategoryGroupCode {get; set;}
        

        /// <summary>
        /// A numeric code held as decimal?. This class does not define what each value means.
        /// </summary>
        [Column("fc_depmeth")]
        [Display(Name="DepreciationMethod")]
        public virtual decimal? DepreciationMethod {get; set;}
        

        /// <summary>
        /// No [DatabaseGenerated] or similar attribute marks this column, so EF Core includes it in
        /// inserts and updates like any other mapped property.
        /// </summary>
        [Column("_Calculation_enumdisplay_fcatg_DepreciationMethodDisplayText")]
        [Display(Name="DepreciationMethodDisplayText")]
        public virtual string DepreciationMethodDisplayText {get; set;}
        

        /// <summary>
        /// bool? gives three states for each of these flags: true, false, and null when no value is
        /// stored.
        /// </summary>
        [Column("fc_dep1st")]
        [Display(Name="FirstPeriodDepr")]
        public virtual bool? FirstPeriodDepr {get; set;}
        

        [Column("fc_deplst")]
        [Display(Name="DisposalPeriodDepr")]
        public virtual bool? DisposalPeriodDepr {get; set;}
        

        [Column("fc_depfull")]
        [Display(Name="FullPeriodsDepr")]
        public virtual bool? FullPeriodsDepr {get; set;}
        

        /// <summary>
        /// ExpectedLife and DeprRate are stored side by side. No calculation in this class derives
        /// one from the other.
        /// </summary>
        [Column("fc_explife")]
        [Display(Name="ExpectedLife")]
        public virtual decimal? ExpectedLife {get; set;}
        

        [Column("fc_deprate")]
        [Display(Name="DeprRate")]
        public virtual decimal? DeprRate {get; set;}
        

        [Column("fc_nlca")]
        [Display(Name="OriginalCostAccountCode")]
        public virtual string OriginalCostAccountCode {get; set;}
        

        [Column("fc_nldt")]
        [Display(Name="DepreciationToDateAccountCode")]
        public virtual string DepreciationToDateAccountCode {get; set;}
        

        [Column("fc_nlda")]
        [Display(Name="DisposalAdjustmentAccountCode")]
        public virtual string DisposalAdjustmentAccountCode {get; set;}
        

        [Column("fc_nldp")]
        [Display(Name="DepreciationAccountCode")]
        public virtual string DepreciationAccountCode {get; set;}
        

        [Column("sq_memo")]
        [Display(Name="Memo")]
        public virtual string Memo {get; set;}
        
    }

    /// <summary>
    /// Holds one value per Asset, SubAsset and FieldName combination. FieldName is matched by value
    /// against the FieldName of GECustomField rows, and nothing here stops duplicate combinations.
    /// </summary>
    [Table("fcfdta")]
    [PrimaryKey("RecordId")]
    public class GECustomFieldData
    {

        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set;}
        

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate {get; set;}
        

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate {get; set;}
        

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set;}
        

        [Column("fd_asset")]
        [Display(Name="Asset")]
        public virtual string Asset {get; set;}
        

        [Column("fd_sub")]
        [Display(Name="SubAsset")]
        public virtual string SubAsset {get; set;}
        

        [Column("fd_field")]
        [Display(Name="FieldName")]
        public virtual string FieldName {get; set;}
        

        /// <summary>
        /// Stored as a string whatever the matching definition's FieldType says, so any typed use
        /// has to parse it, for example turning "12.5" into a decimal.
        /// </summary>
        [Column("fd_value")]
        [Display(Name="FieldValue")]
        public virtual string FieldValue {get; set;}
        
    }

    /// <summary>
    /// Group rows are found by CategoryGroupCode. FixedAssetsCategory and GECustomField carry the
    /// same code to refer to a group.
    /// </summary>
    [Table("fgroup")]
    [PrimaryKey("RecordId")]
    public class FixedAssetsCategoryGroup
    {

        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set;}
        

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate {get; set;}
        

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate {get; set;}
        

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set;}
        

        [Column("fg_cagrp")]
        [Display(Name="CategoryGroupCode")]
        public virtual string CategoryGroupCode {get; set;}
        

        [Column("fg_desc")]
        [Display(Name="Description")]
        public virtual string Description {get; set;}
        
    }

    /// <summary>
    /// Defines a custom field for a category group. CategoryGroup here holds the same kind of value
    /// as CategoryGroupCode in FixedAssetsCategoryGroup.
    /// </summary>
    [Table("fgrpcf")]
    [PrimaryKey("RecordId")]
    public class GECustomField
    {

        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set;}
        

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate {get; set;}
        

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate {get; set;}
        

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set;}
        

        [Column("fr_cagrp")]
        [Display(Name="CategoryGroup")]
        public virtual string CategoryGroup {get; set;}
        

        [Column("fr_field")]
        [Display(Name="FieldName")]
        public virtual string FieldName {get; set;}
        

        /// <summary>
        /// A numeric code held as decimal?, with FieldFormat beside it as free text. This class
        /// does not interpret or check either value.
        /// </summary>
        [Column("fr_type")]
        [Display(Name="FieldType")]
        public virtual decimal? FieldType {get; set;}
        

        [Column("fr_format")]
        [Display(Name="FieldFormat")]
        public virtual string FieldFormat {get; set;}
        
    }
}
#nullable restore
