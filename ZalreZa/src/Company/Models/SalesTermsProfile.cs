/*
 * Maps rows of the sterms table to an EF Core entity keyed by integer id, holding per-account
 * terms: discount group, price list, overall discount, two settlement tiers, debtor letter options
 * and due-date settings. Each numeric term is a nullable decimal and each flag a nullable bool, so
 * unset columns read as null rather than zero or false. Two navigations tie a profile to sales
 * accounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The blank line below does not matter; both attributes still apply to the class, and the key
    /// they name agrees with the [Key] on RecordId.
    /// </summary>
    [Table("sterms")]
    [PrimaryKey("RecordId")]

    public class SalesTermsProfile
    {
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

        [Column("sr_code")]
        [Display(Name = "TermsProfileCode")]
        public virtual string TermsProfileCode { get; set; }

        [Column("sr_account")]
        [Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { get; set; }

        [Column("sr_name")]
        [Display(Name = "TermsProfileName")]
        public virtual string TermsProfileName { get; set; }

        [Column("sr_discgrp")]
        [Display(Name = "DiscountGroup")]
        public virtual string DiscountGroup { get; set; }

        [Column("sr_prclist")]
        [Display(Name = "PriceList")]
        public virtual string PriceList { get; set; }

        [Column("sr_ovdisc")]
        [Display(Name = "OverallDiscount")]
        public virtual decimal? OverallDiscount { get; set; }

        /// <summary>
        /// Settlement days and percentages come as two independent pairs of columns; the entity
        /// does no calculation with them, so nothing here checks that the second tier is consistent
        /// with the first.
        /// </summary>
        [Column("sr_set1day")]
        [Display(Name = "Settlement1Days")]
        public virtual decimal? Settlement1Days { get; set; }

        [Column("sr_set1pct")]
        [Display(Name = "Settlement1Percentage")]
        public virtual decimal? Settlement1Percentage { get; set; }

        [Column("sr_set2day")]
        [Display(Name = "Settlement2Days")]
        public virtual decimal? Settlement2Days { get; set; }

        [Column("sr_set2pct")]
        [Display(Name = "Settlement2Percentage")]
        public virtual decimal? Settlement2Percentage { get; set; }

        [Column("sr_debtltr")]
        [Display(Name = "DebtorsLetterPrint")]
        public virtual bool? DebtorsLetterPrint { get; set; }

        [Column("sr_debtmin")]
        [Display(Name = "MinimumValueLetter")]
        public virtual decimal? MinimumValueLetter { get; set; }

        /// <summary>
        /// DueDateType is a decimal? while its display text is a separately mapped string column;
        /// the class does not tie the two together, so they can disagree if written independently.
        /// </summary>
        [Column("sr_termtyp")]
        [Display(Name = "DueDateType")]
        public virtual decimal? DueDateType { get; set; }

        [Column("_Calculation_enumdisplay_sterms_DueDateTypeDisplayText")]
        [Display(Name = "DueDateTypeDisplayText")]
        public virtual string DueDateTypeDisplayText { get; set; }

        [Column("sr_termday")]
        [Display(Name = "DueDateDay")]
        public virtual decimal? DueDateDay { get; set; }

        [Column("sr_sdscdel")]
        [Display(Name = "SDiscountOnDCharges")]
        public virtual bool? SDiscountOnDCharges { get; set; }

        [Column("sr_vatincl")]
        [Display(Name = "InclusiveOfVatIndicator")]
        public virtual bool? InclusiveOfVatIndicator { get; set; }

        [Column("sr_lastupd")]
        [Display(Name = "DateLastChanged")]
        public virtual DateTime? DateLastChanged { get; set; }

        /// <summary>
        /// As in the customer profile, the single reference and the collection are independent
        /// navigations of the same type, each needing its own relationship.
        /// </summary>
        public virtual SalesAccount TermsCustomerAccount { get; set; }
        public virtual ICollection<SalesAccount> TermsCustomerAccounts {get;set;}
    }
}
