/*
 * Maps the pprfls table to an Entity Framework Core entity, with each property bound to its
 * database column through [Column] and given a display name through [Display]. RecordId alone
 * identifies a row. The remaining scalars are profile settings, and several are nullable, so a
 * NULL column loads as null instead of failing. Every member is virtual, so EF Core proxies can
 * override them for lazy loading or change tracking when proxies are enabled. The closing
 * navigation properties link the profile to a SystemExchangeRate and to PurchaseAccount rows.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models
{
    [Table("pprfls")]
    [PrimaryKey("RecordId")]
    public class PurchaseSupplierProfile
    {
        /// <summary>
        /// EF Core treats a lone int key as store-generated by convention, so the database assigns
        /// it on insert. An instance with RecordId 0 counts as new, and Update or Attach then marks
        /// it Added rather than Modified.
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

        [Column("pc_code")]
        [Display(Name = "Code")]
        public virtual string Code { get; set; }

        [Column("pc_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

        [Column("pc_name")]
        [Display(Name = "Name")]
        public virtual string Name { get; set; }

        /// <summary>
        /// A nullable bool keeps three states: null for a NULL column, plus true and false.
        /// </summary>
        [Column("pc_open")]
        [Display(Name = "OpenItemIndicator")]
        public virtual bool? OpenItemIndicator { get; set; }

        [Column("pc_currncy")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        [Column("pc_banknom")]
        [Display(Name = "NominalLedgerBankAccountCode")]
        public virtual string NominalLedgerBankAccountCode { get; set; }

        [Column("pc_crdctrl")]
        [Display(Name = "CreditorsCtrlAcc")]
        public virtual string CreditorsCtrlAcc { get; set; }

        [Column("pc_remit")]
        [Display(Name = "RemitAdvice")]
        public virtual bool? RemitAdvice { get; set; }

        [Column("pc_vatcode")]
        [Display(Name = "DefaultVatCode")]
        public virtual string DefaultVatCode { get; set; }

        [Column("pc_lastupd")]
        [Display(Name = "DateLastChanged")]
        public virtual DateTime? DateLastChanged { get; set; }

        [Column("pc_ovrbank")]
        [Display(Name = "OverrideBankAccount")]
        public virtual bool? OverrideBankAccount { get; set; }

        [Column("pc_defpay")]
        [Display(Name = "Ref2PaymtDefault")]
        public virtual decimal? Ref2PaymtDefault { get; set; }

        [Column("pc_defrfd")]
        [Display(Name = "Ref2RefndDefault")]
        public virtual decimal? Ref2RefndDefault { get; set; }

        [Column("pc_payname")]
        [Display(Name = "SupplierNameFlag")]
        public virtual bool? SupplierNameFlag { get; set; }

        [Column("pc_retain")]
        [Display(Name = "Retain")]
        public virtual decimal? Retain { get; set; }

        [Column("pc_retzoom")]
        [Display(Name = "RetainForZoom")]
        public virtual decimal? RetainForZoom { get; set; }
        
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }
        /// <summary>
        /// A single reference and a collection of the same PurchaseAccount type form two separate
        /// relationships. No [ForeignKey] attribute names their columns here, so EF Core
        /// conventions or Fluent API configuration decide how each one joins.
        /// </summary>
        public virtual PurchaseAccount ProfileSupplierAccount { get; set; }
        public virtual ICollection<PurchaseAccount> ProfileSupplierAccounts { get; set; }
    }
}
