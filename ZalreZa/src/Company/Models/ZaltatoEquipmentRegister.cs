/*
 * Maps each row of the dmereg database table to one object for Entity Framework Core, so queries
 * and saves on this type read and write that table column for column. The class holds only
 * auto-properties and no logic, so every value is stored and returned as set, and no property is
 * computed from another. Attributes carry all the mapping: the table name, a column name for each
 * property, the single-column key, and a display name for each property.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
/// <summary>
/// The table name and key are set by attribute. nameof ties the PrimaryKey attribute to the
/// property, so renaming RecordId keeps the two in step while the stored column name stays id.
/// </summary>
[Table("dmereg")]
[PrimaryKey(nameof(RecordId))]
public class ZaltatoEquipmentRegister
{

    /// <summary>
    /// PrimaryKey on the class and Key here both name this property, so the key is the single id
    /// column. By EF Core convention an int key is generated on add, so a new entity left at 0 gets
    /// its value from the database when saved.
    /// </summary>
    [Display(Name = "RecordId")]
    [Column("id")]
    [Key]
    public virtual int RecordId { get; set; }


    /// <summary>
    /// Non-nullable DateTime, so a row whose datecreated is NULL cannot be materialized and the
    /// query throws. A new entity left unset is written as DateTime.MinValue (0001-01-01), because
    /// nothing in this class fills the date in.
    /// </summary>
    [Display(Name = "RecordCreationDate")]
    [Column("datecreated")]
    public virtual DateTime RecordCreationDate { get; set; }


    /// <summary>
    /// Nothing in this class updates this value, so it only changes when whatever saves an edit
    /// sets it.
    /// </summary>
    [Display(Name = "RecordLastModifiedDate")]
    [Column("datemodified")]
    public virtual DateTime RecordLastModifiedDate { get; set; }


    /// <summary>
    /// Stored as a short with no enum attached, so this class does not define what each number
    /// means. It is required, and a new entity defaults to 0.
    /// </summary>
    [Display(Name = "RecordStatus")]
    [Column("state")]
    public virtual short RecordStatus { get; set; }


    /// <summary>
    /// String columns such as this one carry no MaxLength or StringLength attribute, so nothing
    /// here limits their length before a save.
    /// </summary>
    [Display(Name = "ImportedSopDocumentReference")]
    [Column("impdoc")]
    public virtual string ImportedSopDocumentReference { get; set; }


    /// <summary>
    /// The l-prefixed columns (lvalue, lcost, ldate, lpriceid) sit beside the value and cost
    /// columns. This class never copies one into the other, so keeping them in step falls to the
    /// caller.
    /// </summary>
    [Display(Name = "EquipmentChargeOldValue")]
    [Column("lvalue")]
    public virtual decimal? EquipmentChargeOldValue { get; set; }


    [Display(Name = "EquipmentCostOldValue")]
    [Column("lcost")]
    public virtual decimal? EquipmentCostOldValue { get; set; }


    [Display(Name = "EquipmentPriceChangeDate")]
    [Column("ldate")]
    public virtual DateTime? EquipmentPriceChangeDate { get; set; }


    /// <summary>
    /// Holds an int id, not a name. Like the other int? id columns in this class, it has no
    /// navigation property, so EF sees no relationship, and joins on it must be written explicitly
    /// in queries.
    /// </summary>
    [Display(Name = "EquipmentPriceChangeBy")]
    [Column("lpriceid")]
    public virtual int? EquipmentPriceChangeBy { get; set; }


    [Display(Name = "dmeregInvoiceReference")]
    [Column("invcode")]
    public virtual string dmeregInvoiceReference { get; set; }


    /// <summary>
    /// A nullable int with no navigation, so null simply means no link, and this class implies no
    /// foreign-key constraint.
    /// </summary>
    [Display(Name = "dmeregItem")]
    [Column("eregid")]
    public virtual int? dmeregItem { get; set; }


    [Display(Name = "dmeregStockReference")]
    [Column("pstk")]
    public virtual string dmeregStockReference { get; set; }


    [Display(Name = "dmeregContactId")]
    [Column("contid")]
    public virtual int? dmeregContactId { get; set; }


    [Display(Name = "dmeregSerialNumber")]
    [Column("serial_no")]
    public virtual string dmeregSerialNumber { get; set; }


    [Display(Name = "EquipmentDescription")]
    [Column("eqdesc")]
    public virtual string EquipmentDescription { get; set; }


    /// <summary>
    /// This is separate from RecordCreationDate (datecreated). It is nullable and maps to its own
    /// created column, so the two values need not agree.
    /// </summary>
    [Display(Name = "dmeregCreatedOn")]
    [Column("created")]
    public virtual DateTime? dmeregCreatedOn { get; set; }


    [Display(Name = "dmeregNotes")]
    [Column("notes")]
    public virtual string dmeregNotes { get; set; }


    [Display(Name = "IssueNumber")]
    [Column("issue")]
    public virtual string IssueNumber { get; set; }


    [Display(Name = "dmeregOwnerId")]
    [Column("ownerid")]
    public virtual int? dmeregOwnerId { get; set; }


    /// <summary>
    /// ownerid, createdid and servid are plain nullable ints. EF does not check that the ids exist
    /// in any other table.
    /// </summary>
    [Display(Name = "dmeregCreatedId")]
    [Column("createdid")]
    public virtual int? dmeregCreatedId { get; set; }


    [Display(Name = "dmeregContractId")]
    [Column("servid")]
    public virtual int? dmeregContractId { get; set; }


    [Display(Name = "Manufacturer")]
    [Column("madeby")]
    public virtual string Manufacturer { get; set; }


    /// <summary>
    /// Nullable, so an item with no warranty date stores NULL rather than a default date.
    /// </summary>
    [Display(Name = "dmeregWarrantyExpiryDate")]
    [Column("warrdate")]
    public virtual DateTime? dmeregWarrantyExpiryDate { get; set; }


    [Display(Name = "BuiltDate")]
    [Column("builton")]
    public virtual DateTime? BuiltDate { get; set; }


    [Display(Name = "dmeregHistoryText")]
    [Column("histtext")]
    public virtual string dmeregHistoryText { get; set; }


    /// <summary>
    /// cudf1 to cudf8 are eight free-text columns. This class does not interpret their contents.
    /// </summary>
    [Display(Name = "dmeregUserDefinedField1")]
    [Column("cudf1")]
    public virtual string dmeregUserDefinedField1 { get; set; }


    [Display(Name = "dmeregUserDefinedField2")]
    [Column("cudf2")]
    public virtual string dmeregUserDefinedField2 { get; set; }


    [Display(Name = "dmeregUserDefinedField3")]
    [Column("cudf3")]
    public virtual string dmeregUserDefinedField3 { get; set; }


    [Display(Name = "dmeregUserDefinedField4")]
    [Column("cudf4")]
    public virtual string dmeregUserDefinedField4 { get; set; }


    [Display(Name = "dmeregUserDefinedField5")]
    [Column("cudf5")]
    public virtual string dmeregUserDefinedField5 { get; set; }


    [Display(Name = "dmeregUserDefinedField6")]
    [Column("cudf6")]
    public virtual string dmeregUserDefinedField6 { get; set; }


    [Display(Name = "dmeregUserDefinedField7")]
    [Column("cudf7")]
    public virtual string dmeregUserDefinedField7 { get; set; }


    [Display(Name = "dmeregUserDefinedField8")]
    [Column("cudf8")]
    public virtual string dmeregUserDefinedField8 { get; set; }


    /// <summary>
    /// A nullable bool has three states. In a LINQ filter, OnLoan == false does not match rows
    /// where onloan is NULL, so a query for items not on loan must also test for null.
    /// </summary>
    [Display(Name = "OnLoan")]
    [Column("onloan")]
    public virtual bool? OnLoan { get; set; }


    [Display(Name = "OnLoanReason")]
    [Column("olreason")]
    public virtual string OnLoanReason { get; set; }


    /// <summary>
    /// Paired with iareason, like onloan with olreason. The class does not require a reason when
    /// the flag is set.
    /// </summary>
    [Display(Name = "dmeregInactive")]
    [Column("inactive")]
    public virtual bool? dmeregInactive { get; set; }


    [Display(Name = "InactiveReason")]
    [Column("iareason")]
    public virtual string InactiveReason { get; set; }


    [Display(Name = "EquipmentLocation")]
    [Column("location")]
    public virtual string EquipmentLocation { get; set; }


    [Display(Name = "EquipmentCode")]
    [Column("equipcode")]
    public virtual string EquipmentCode { get; set; }


    [Display(Name = "RadioFrequencyTagNumber")]
    [Column("rfid")]
    public virtual string RadioFrequencyTagNumber { get; set; }


    /// <summary>
    /// MTBF and MTTR are stored as text, so ordering by them compares characters: "10" sorts before
    /// "9".
    /// </summary>
    [Display(Name = "MtbfRating")]
    [Column("mtbf")]
    public virtual string MtbfRating { get; set; }


    [Display(Name = "MttrRating")]
    [Column("mttr")]
    public virtual string MttrRating { get; set; }


    [Display(Name = "ElectricianRequired")]
    [Column("electrreq")]
    public virtual bool? ElectricianRequired { get; set; }


    [Display(Name = "SoftwareRevisionLevel")]
    [Column("softrev")]
    public virtual string SoftwareRevisionLevel { get; set; }


    [Display(Name = "dmeregSkills")]
    [Column("skills")]
    public virtual string dmeregSkills { get; set; }


    [Display(Name = "DisposalRequirements")]
    [Column("disposal")]
    public virtual string DisposalRequirements { get; set; }


    /// <summary>
    /// Holds a string, not bytes. This class does not read or resolve whatever the string contains.
    /// </summary>
    [Display(Name = "Image")]
    [Column("image")]
    public virtual string Image { get; set; }


    [Display(Name = "SkillGroup")]
    [Column("skillgrp")]
    public virtual string SkillGroup { get; set; }


    /// <summary>
    /// MaintenanceCharge maps to the value column and MaintenanceCost to the cost column. The names
    /// differ, so raw SQL against the table must use value and cost.
    /// </summary>
    [Display(Name = "MaintenanceCharge")]
    [Column("value")]
    public virtual decimal? MaintenanceCharge { get; set; }


    [Display(Name = "MaintenanceCost")]
    [Column("cost")]
    public virtual decimal? MaintenanceCost { get; set; }


    [Display(Name = "dmeregProductType")]
    [Column("prodtype")]
    public virtual string dmeregProductType { get; set; }


    /// <summary>
    /// lsearch1 to lsearch20 are twenty nullable flags, each in its own column. Nothing here
    /// indexes them by number, so adding another flag means adding a new property and a new column.
    /// </summary>
    [Display(Name = "dmeregUserDefinedSearchField1")]
    [Column("lsearch1")]
    public virtual bool? dmeregUserDefinedSearchField1 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField2")]
    [Column("lsearch2")]
    public virtual bool? dmeregUserDefinedSearchField2 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField3")]
    [Column("lsearch3")]
    public virtual bool? dmeregUserDefinedSearchField3 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField4")]
    [Column("lsearch4")]
    public virtual bool? dmeregUserDefinedSearchField4 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField5")]
    [Column("lsearch5")]
    public virtual bool? dmeregUserDefinedSearchField5 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField6")]
    [Column("lsearch6")]
    public virtual bool? dmeregUserDefinedSearchField6 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField7")]
    [Column("lsearch7")]
    public virtual bool? dmeregUserDefinedSearchField7 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField8")]
    [Column("lsearch8")]
    public virtual bool? dmeregUserDefinedSearchField8 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField9")]
    [Column("lsearch9")]
    public virtual bool? dmeregUserDefinedSearchField9 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField10")]
    [Column("lsearch10")]
    public virtual bool? dmeregUserDefinedSearchField10 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField11")]
    [Column("lsearch11")]
    public virtual bool? dmeregUserDefinedSearchField11 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField12")]
    [Column("lsearch12")]
    public virtual bool? dmeregUserDefinedSearchField12 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField13")]
    [Column("lsearch13")]
    public virtual bool? dmeregUserDefinedSearchField13 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField14")]
    [Column("lsearch14")]
    public virtual bool? dmeregUserDefinedSearchField14 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField15")]
    [Column("lsearch15")]
    public virtual bool? dmeregUserDefinedSearchField15 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField16")]
    [Column("lsearch16")]
    public virtual bool? dmeregUserDefinedSearchField16 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField17")]
    [Column("lsearch17")]
    public virtual bool? dmeregUserDefinedSearchField17 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField18")]
    [Column("lsearch18")]
    public virtual bool? dmeregUserDefinedSearchField18 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField19")]
    [Column("lsearch19")]
    public virtual bool? dmeregUserDefinedSearchField19 { get; set; }


    [Display(Name = "dmeregUserDefinedSearchField20")]
    [Column("lsearch20")]
    public virtual bool? dmeregUserDefinedSearchField20 { get; set; }


    /// <summary>
    /// Decimal, so a fractional figure such as 1.5 hours or 0.5 staff can be stored.
    /// </summary>
    [Display(Name = "dmeregManHours")]
    [Column("manhours")]
    public virtual decimal? dmeregManHours { get; set; }


    [Display(Name = "dmeregStaffRequired")]
    [Column("manreq")]
    public virtual decimal? dmeregStaffRequired { get; set; }


    [Display(Name = "ServiceSchedule")]
    [Column("servsched")]
    public virtual string ServiceSchedule { get; set; }


    /// <summary>
    /// The start and end dates can each be null on their own. This class does not check that the
    /// end falls after the start.
    /// </summary>
    [Display(Name = "ThirdPartyMaintenanceStart")]
    [Column("tpmsdate")]
    public virtual DateTime? ThirdPartyMaintenanceStart { get; set; }


    [Display(Name = "ThirdPartyMaintenanceEnd")]
    [Column("tpmedate")]
    public virtual DateTime? ThirdPartyMaintenanceEnd { get; set; }


    [Display(Name = "ThirdPartyMaintenanceReference")]
    [Column("tpmref")]
    public virtual string ThirdPartyMaintenanceReference { get; set; }


    [Display(Name = "ThirdPartySupplierId")]
    [Column("tpmsid")]
    public virtual int? ThirdPartySupplierId { get; set; }


    [Display(Name = "ThirdPartyMaintenanceDesc")]
    [Column("tpmdesc")]
    public virtual string ThirdPartyMaintenanceDesc { get; set; }


    [Display(Name = "ThirdPartyMaintenanceInvNo")]
    [Column("tpminv")]
    public virtual string ThirdPartyMaintenanceInvNo { get; set; }


    [Display(Name = "ThirdPartyMaintenanceValue")]
    [Column("tpmval")]
    public virtual decimal? ThirdPartyMaintenanceValue { get; set; }


    [Display(Name = "OriginatingDocumentReference")]
    [Column("document")]
    public virtual string OriginatingDocumentReference { get; set; }


    /// <summary>
    /// The model flag, ModelId and ModelCode are three independent columns. This class keeps no
    /// rule linking them.
    /// </summary>
    [Display(Name = "ModelRecord")]
    [Column("ismodel")]
    public virtual bool? ModelRecord { get; set; }


    [Display(Name = "ModelId")]
    [Column("modelid")]
    public virtual int? ModelId { get; set; }


    [Display(Name = "ModelCode")]
    [Column("modelcode")]
    public virtual string ModelCode { get; set; }


    /// <summary>
    /// Both service dates are stored values. NextServiceDueDate is not derived here from
    /// LastServiceDate and ServiceIntervalMonths, so changing one does not move the other.
    /// </summary>
    [Display(Name = "LastServiceDate")]
    [Column("lastserv")]
    public virtual DateTime? LastServiceDate { get; set; }


    [Display(Name = "NextServiceDueDate")]
    [Column("nextserv")]
    public virtual DateTime? NextServiceDueDate { get; set; }


    [Display(Name = "EquipmentType")]
    [Column("eqtype")]
    public virtual string EquipmentType { get; set; }


    [Display(Name = "LocationGroup")]
    [Column("locgroup")]
    public virtual string LocationGroup { get; set; }


    /// <summary>
    /// Decimal, so a fractional interval such as 1.5 can be stored. It sits beside
    /// ServiceIntervalUnit, a free string, and the class does not tie the two together.
    /// </summary>
    [Display(Name = "ServiceIntervalMonths")]
    [Column("servint")]
    public virtual decimal? ServiceIntervalMonths { get; set; }


    [Display(Name = "ServiceLevelKitSequence")]
    [Column("servkitseq")]
    public virtual string ServiceLevelKitSequence { get; set; }


    [Display(Name = "LastServiceLevelKit")]
    [Column("lastkit")]
    public virtual string LastServiceLevelKit { get; set; }


    [Display(Name = "PlanOnDueDate")]
    [Column("planondue")]
    public virtual bool? PlanOnDueDate { get; set; }


    [Display(Name = "LastServiceDueDate")]
    [Column("lastdue")]
    public virtual DateTime? LastServiceDueDate { get; set; }


    /// <summary>
    /// Decimal rather than int, so fractional quantities such as 2.5 are accepted.
    /// </summary>
    [Display(Name = "QuantityOfItems")]
    [Column("quantity")]
    public virtual decimal? QuantityOfItems { get; set; }


    /// <summary>
    /// A nullable int with no navigation. A null value means no id is recorded.
    /// </summary>
    [Display(Name = "LastAutoRaisedPmId")]
    [Column("lastpmid")]
    public virtual int? LastAutoRaisedPmId { get; set; }


    /// <summary>
    /// Free text with no allowed values listed here, so code that reads the interval must interpret
    /// this string itself.
    /// </summary>
    [Display(Name = "ServiceIntervalUnit")]
    [Column("servunit")]
    public virtual string ServiceIntervalUnit { get; set; }
}
}
