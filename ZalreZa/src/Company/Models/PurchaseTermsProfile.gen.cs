/*
 * Maps the pterms table to an EF Core entity keyed on RecordId. It holds a terms profile code and
 * name, a purchase account code, discount and settlement figures, due-date settings, and VAT and
 * delivery-charge flags. The numeric settings are nullable decimals, so a NULL column loads as
 * null, and arithmetic on such a value yields null unless a default is applied first. Two
 * navigations link the profile to PurchaseAccount rows.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models
{
    [Table("pterms")]
    [PrimaryKey("RecordId")]
    public class PurchaseTermsProfile
    {
        /// <summary>
        /// As a lone int key, RecordId is store-generated by EF Core convention, so an instance
        /// left at 0 is inserted as a new row.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key()]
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

        [Column("pr_code")]
        [Display(Name = "TermsProfileCode")]
        public virtual string TermsProfileCode { get; set; }

        [Column("pr_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

        [Column("pr_name")]
        [Display(Name = "TermsProfileName")]
        public virtual string TermsProfileName { get; set; }

        [Column("pr_odisc")]
        [Display(Name = "OverallDiscount")]
        public virtual decimal? OverallDiscount { get; set; }

        /// <summary>
        /// Each settlement tier is a day-count column paired with a percentage column. The entity
        /// stores the values as given and declares no range attributes.
        /// </summary>
        [Column("pr_set1day")]
        [Display(Name = "Settlement1Days")]
        public virtual decimal? Settlement1Days { get; set; }

        [Column("pr_set1pct")]
        [Display(Name = "Settlement1Percentage")]
        public virtual decimal? Settlement1Percentage { get; set; }

        [Column("pr_set2day")]
        [Display(Name = "Settlement2Days")]
        public virtual decimal? Settlement2Days { get; set; }

        [Column("pr_set2pct")]
        [Display(Name = "Settlement2Percentage")]
        public virtual decimal? Settlement2Percentage { get; set; }

        [Column("pr_termtyp")]
        [Display(Name = "DueDateType")]
        public virtual decimal? DueDateType { get; set; }

        /// <summary>
        /// This property is mapped like any stored column, with no DatabaseGenerated attribute, so
        /// EF Core reads it and also writes it along with the rest of the row.
        /// </summary>
        [Column("_Calculation_enumdisplay_pterms_DueDateTypeDisplayText")]
        [Display(Name = "DueDateTypeDisplayText")]
        public virtual string DueDateTypeDisplayText { get; set; }

        [Column("pr_termday")]
        [Display(Name = "DueDateDay")]
        public virtual decimal? DueDateDay { get; set; }

        [Column("pr_sdscdel")]
        [Display(Name = "SDiscountOnDCharges")]
        public virtual bool? SDiscountOnDCharges { get; set; }

        [Column("pr_vatincl")]
        [Display(Name = "InclusiveOfVatIndicator")]
        public virtual bool? InclusiveOfVatIndicator { get; set; }

        [Column("pr_lastupd")]
        [Display(Name = "DateLastChanged")]
        public virtual DateTime? DateLastChanged { get; set; }
        
        /// <summary>
        /// The reference and the collection of PurchaseAccount are separate relationships, and
        /// conventions or Fluent API configuration choose their joining columns.
        /// </summary>
        public virtual PurchaseAccount TermsSupplierAccount { get; set; }
        public virtual ICollection<PurchaseAccount> TermSupplierAccounts { get; set; }
    }
}
