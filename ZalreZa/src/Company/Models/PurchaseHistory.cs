/*
 * Maps rows of the hpanal table to PurchaseHistory entities for Entity Framework Core, one
 * property per column through Column attributes. Three properties read columns whose names begin
 * with _Calculation_enumdisplay_, and each sits beside the coded field it is named after. Two
 * navigation properties at the end let a loaded row reach a PurchaseAccount and a
 * PurchaseSupplyCode. No property in the class carries a foreign-key attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hpanal")]
    [PrimaryKey("RecordId")]
    public partial class PurchaseHistory
    {
        /// <summary>
        /// The PrimaryKey attribute on the class names RecordId by string and Key marks it here. A
        /// rename has to update both, because the compiler does not check the string.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// This type is non-nullable, so a NULL in this column, or in datemodified below, makes EF
        /// Core throw when the row is materialised.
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

        [Column("pa_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

        [Column("pa_daccnt")]
        [Display(Name = "SupplyAccountNumber")]
        public virtual string SupplyAccountNumber { get; set; }

        [Column("pa_trdate")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

        [Column("pa_trref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        /// <summary>
        /// Type holds the raw code as a string. TypeDisplayText after it is read from its own
        /// column, and nothing in this class keeps the two consistent.
        /// </summary>
        [Column("pa_trtype")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }

        [Column("_Calculation_enumdisplay_hpanal_TypeDisplayText")]
        [Display(Name = "TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; }

        [Column("pa_ancode")]
        [Display(Name = "AnalysisCode")]
        public virtual string AnalysisCode { get; set; }

        [Column("pa_suptype")]
        [Display(Name = "SupplierTypeCode")]
        public virtual string SupplierTypeCode { get; set; }

        [Column("pa_supanal")]
        [Display(Name = "SupplierAnalCode")]
        public virtual string SupplierAnalCode { get; set; }

        /// <summary>
        /// Value and Quantity are nullable decimals, so code that sums them has to decide how a
        /// NULL column counts; a plain null is not zero.
        /// </summary>
        [Column("pa_trvalue")]
        [Display(Name = "Value")]
        public virtual decimal? Value { get; set; }

        /// <summary>
        /// Advanced is a string rather than a bool, unlike the VAT-box and PvaImport flags. Like
        /// Type, it is followed by its own display-text column.
        /// </summary>
        [Column("pa_advance")]
        [Display(Name = "Advanced")]
        public virtual string Advanced { get; set; }

        [Column("_Calculation_enumdisplay_hpanal_AdvancedDisplayText")]
        [Display(Name = "AdvancedDisplayText")]
        public virtual string AdvancedDisplayText { get; set; }

        /// <summary>
        /// Job number, phase, cost code and line number are all strings, so even numeric-looking
        /// codes compare as text, and "10" sorts before "9".
        /// </summary>
        [Column("pa_jcstdoc")]
        [Display(Name = "JobNumber")]
        public virtual string JobNumber { get; set; }

        [Column("pa_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; }

        [Column("pa_jccode")]
        [Display(Name = "CostCode")]
        public virtual string CostCode { get; set; }

        [Column("pa_jline")]
        [Display(Name = "JobLineNumber")]
        public virtual string JobLineNumber { get; set; }

        [Column("pa_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }

        [Column("pa_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }

        [Column("pa_qty")]
        [Display(Name = "Quantity")]
        public virtual decimal? Quantity { get; set; }

        /// <summary>
        /// The VAT-box flags are nullable bools, so each can be true, false, or null when its
        /// column is NULL.
        /// </summary>
        [Column("pa_box1")]
        [Display(Name = "UpdateBox1OnVatReturn")]
        public virtual bool? UpdateBox1OnVatReturn { get; set; }

        [Column("pa_box6")]
        [Display(Name = "UpdateBox6OnVatReturn")]
        public virtual bool? UpdateBox6OnVatReturn { get; set; }

        /// <summary>
        /// This adjustment is a decimal, yet unlike Value it is paired with a display-text column,
        /// as the coded Type and Advanced fields are.
        /// </summary>
        [Column("pa_adjsv")]
        [Display(Name = "SettlementDiscountVatAdjustment")]
        public virtual decimal? SettlementDiscountVatAdjustment { get; set; }

        [Column("_Calculation_enumdisplay_hpanal_SettlementDiscountVatAdjustmentDisplayText")]
        [Display(Name = "SettlementDiscountVatAdjustmentDisplayText")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText { get; set; }

        [Column("pa_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [Column("pa_pvaimp")]
        [Display(Name = "PvaImport")]
        public virtual bool? PvaImport { get; set; }

        //Navigation
        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }

        /// <summary>
        /// Because both navigations are virtual, they can be loaded lazily when EF Core
        /// lazy-loading proxies are enabled. Otherwise they stay null unless the query explicitly
        /// includes them.
        /// </summary>
        public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }

    }
}
