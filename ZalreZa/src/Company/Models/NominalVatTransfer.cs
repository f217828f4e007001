/*
 * Maps rows of the "nvat" table to an EF Core entity keyed by RecordId. Each row holds an account
 * and cost-centre code, three dates, a reference, a type and VAT type with display text, goods and
 * VAT values, VAT country, code and rate, and a comment. The class has no navigations and no
 * computed members, so every value is read straight from its column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models {
    /// <summary>
    /// The primary key is declared both here and by [Key] on RecordId; both name the same property.
    /// </summary>
    [Table("nvat")]
    [PrimaryKey(nameof(RecordId))]
    public class NominalVatTransfer {
        [Column("id")]
        [Key]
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

        [Column("nv_acnt")]
        [Display(Name = "AccountCode")]
        public virtual string AccountCode { get; set; }

        [Column("nv_cntr")]
        [Display(Name = "CostCentreCode")]
        public virtual string CostCentreCode { get; set; }

        /// <summary>
        /// The posting, creation and tax-point dates are all nullable and independent, so any of
        /// them may be missing while the others are set.
        /// </summary>
        [Column("nv_date")]
        [Display(Name = "PostingDate")]
        public virtual DateTime? PostingDate { get; set; }

        [Column("nv_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        [Column("nv_taxdate")]
        [Display(Name = "TaxPointDate")]
        public virtual DateTime? TaxPointDate { get; set; }

        [Column("nv_ref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [Column("nv_type")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }

        /// <summary>
        /// This display-text column is mapped on its own; nothing here derives it from Type. The
        /// same holds for VatTypeDisplayText.
        /// </summary>
        [Column("_Calculation_enumdisplay_nvat_TypeDisplayText")]
        [Display(Name = "TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; }

        [Column("nv_advance")]
        [Display(Name = "Advanced")]
        public virtual bool? Advanced { get; set; }

        /// <summary>
        /// Goods and VAT values are separate nullable columns; this class does not compute either
        /// from the other or from VatRate.
        /// </summary>
        [Column("nv_value")]
        [Display(Name = "GoodsValue")]
        public virtual decimal? GoodsValue { get; set; }

        [Column("nv_vatval")]
        [Display(Name = "VatValue")]
        public virtual decimal? VatValue { get; set; }

        [Column("nv_vatctry")]
        [Display(Name = "VatCountry")]
        public virtual string VatCountry { get; set; }

        [Column("nv_vattype")]
        [Display(Name = "VatType")]
        public virtual string VatType { get; set; }

        [Column("_Calculation_enumdisplay_nvat_VatTypeDisplayText")]
        [Display(Name = "VatTypeDisplayText")]
        public virtual string VatTypeDisplayText { get; set; }

        [Column("nv_vatcode")]
        [Display(Name = "VatCode")]
        public virtual string VatCode { get; set; }

        /// <summary>
        /// VatRate is stored as given; no range is enforced here.
        /// </summary>
        [Column("nv_vatrate")]
        [Display(Name = "VatRate")]
        public virtual decimal? VatRate { get; set; }

        [Column("nv_comment")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }
    }
}
