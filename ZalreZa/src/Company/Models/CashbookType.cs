/*
 * Maps the atype table of cashbook types for Entity Framework Core. It is keyed on the string code
 * ay_cbtype rather than on the id column, and it exposes each type's entries and transaction lines
 * as collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Formatter;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// RecordId is an ordinary column here, not the key. Find takes the type code string, and no
    /// two tracked rows may share a code.
    /// </summary>
    [PrimaryKey("CashbookTypeCode")]
    [Table("atype")]
    public class CashbookType
    {
        [Column("id")]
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

        [Key]
        [Column("ay_cbtype")]
        [Display(Name = "CashbookTypeCode")]
        public virtual String CashbookTypeCode { get; set; }

        [Column("ay_desc")]
        [Display(Name = "Description")]
        public virtual String Description { get; set; }

        [Column("ay_type")]
        [Display(Name = "Type")]
        public virtual String Type { get; set; }

        /// <summary>
        /// Stored in its own column next to Type, and nothing in this class derives it from Type.
        /// </summary>
        [Column("_Calculation_enumdisplay_atype_TypeDisplayText")]
        [Display(Name = "TypeDisplayText")]
        public virtual String TypeDisplayText { get; set; }

        [Column("ay_banklst")]
        [Display(Name = "PayingInSlip")]
        public virtual bool? PayingInSlip { get; set; }

        [Column("ay_crdtcrd")]
        [Display(Name = "CreditCard")]
        public virtual bool? CreditCard { get; set; }

        [Column("ay_batched")]
        [Display(Name = "Batched")]
        public virtual bool? Batched { get; set; }

        /// <summary>
        /// Held as a string, so any arithmetic on it needs parsing.
        /// CashbookTransactionsLine.EntryNumber is a string too.
        /// </summary>
        [Column("ay_entry")]
        [Display(Name = "NextEntryNumber")]
        public virtual String NextEntryNumber { get; set; }

        /// <summary>
        /// These collections have no initializer, so they are null on a new instance until EF Core
        /// fills them, for example through Include or lazy loading.
        /// </summary>
        public virtual ICollection<CashbookEntry> CashbookEntries { get; set; }

        public virtual ICollection<CashbookTransactionsLine> CashbookTransactionsLines { get; set; }

    }
}
