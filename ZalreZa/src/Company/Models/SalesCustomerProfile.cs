/*
 * Maps rows of the sprfls table to an EF Core entity keyed by the integer id column, holding a
 * profile code, name, ledger, bank, debtors and VAT codes, flags and retention values. Nullable
 * bool and decimal properties mirror columns that may be empty, while id, the two audit dates and
 * state are non-nullable and always read. Three navigation properties link each profile to an
 * exchange-rate row and to sales accounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("sprfls")]
    [PrimaryKey("RecordId")]
    public class SalesCustomerProfile
    {
        /// <summary>
        /// The key is this integer id, not Code, so the mapping itself does not stop two rows
        /// sharing the same Code value.
        /// </summary>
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

        [Column("sc_code")]
        [Display(Name = "Code")]
        public virtual string Code { get; set; }

        [Column("sc_account")]
        [Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { get; set; }

        [Column("sc_name")]
        [Display(Name = "Name")]
        public virtual string Name { get; set; }

        /// <summary>
        /// The flags are bool?, so a database null reads as null rather than false and needs its
        /// own branch wherever they are tested.
        /// </summary>
        [Column("sc_open")]
        [Display(Name = "OpenItemIndicator")]
        public virtual bool? OpenItemIndicator { get; set; }

        [Column("sc_statmnt")]
        [Display(Name = "StatementIndicator")]
        public virtual bool? StatementIndicator { get; set; }

        [Column("sc_currncy")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        [Column("sc_banknom")]
        [Display(Name = "NominalLedgerBankAccountCode")]
        public virtual string NominalLedgerBankAccountCode { get; set; }

        [Column("sc_dbtctrl")]
        [Display(Name = "DebtorsCtrlAcc")]
        public virtual string DebtorsCtrlAcc { get; set; }

        [Column("sc_vatcode")]
        [Display(Name = "DefaultVatCode")]
        public virtual string DefaultVatCode { get; set; }

        [Column("sc_lastupd")]
        [Display(Name = "DateLastChanged")]
        public virtual DateTime? DateLastChanged { get; set; }

        [Column("sc_doc")]
        [Display(Name = "Document")]
        public virtual string Document { get; set; }

        [Column("sc_ovrbank")]
        [Display(Name = "OverrideBankAccount")]
        public virtual bool? OverrideBankAccount { get; set; }

        [Column("sc_defrec")]
        [Display(Name = "Ref2RecptDefault")]
        public virtual decimal? Ref2RecptDefault { get; set; }

        [Column("sc_defrfd")]
        [Display(Name = "Ref2RefndDefault")]
        public virtual decimal? Ref2RefndDefault { get; set; }

        [Column("sc_payname")]
        [Display(Name = "CustomerNameFlag")]
        public virtual bool? CustomerNameFlag { get; set; }

        /// <summary>
        /// Retention settings are nullable decimals; the entity applies no range or rounding, so
        /// stored values come back exactly as written.
        /// </summary>
        [Column("sc_retain")]
        [Display(Name = "RetainTransactions")]
        public virtual decimal? RetainTransactions { get; set; }

        [Column("sc_retzoom")]
        [Display(Name = "RetainZoom")]
        public virtual decimal? RetainZoom { get; set; }

        [Column("sc_retcred")]
        [Display(Name = "RetainCredit")]
        public virtual decimal? RetainCredit { get; set; }


        public virtual SystemExchangeRate SystemExchangeRate { get; set; }

        /// <summary>
        /// A single SalesAccount reference and a collection of SalesAccount sit side by side as
        /// separate navigations, so each must match its own relationship and filling one does not
        /// fill the other.
        /// </summary>
        public virtual SalesAccount ProfileCustomerAccount {get;set;}
        public virtual ICollection<SalesAccount> ProfileCustomerAccounts {get;set;}

    }
}
