/*
 * Maps one row of the arhead table to a CashbookRecurringEntry for Entity Framework Core. The
 * entity describes a recurring cashbook entry: the nominal account and cost centre it uses, its
 * frequency and interval, how many times it should post and has posted, and its next and last
 * posting dates. Rows are keyed by the string EntryNumber, not by the id column. TypeOfEntry and
 * Frequency each come with a companion display-text column read from the same table. A
 * NominalAccount reference and a collection of CashbookRecurringTransaction rows link the entry to
 * related data.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ZalreZa.OData.Company;
using ZalreZa.OData.Company.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("arhead")]
    [PrimaryKey(nameof(EntryNumber))]
    public class CashbookRecurringEntry
    {

        /// <summary>
        /// The id column is an ordinary int here, and identity and tracking use EntryNumber only.
        /// </summary>
        [Column("id"), Display(Name="RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Entry No
        /// </summary>
        /// <value>string</value>
        [Column("ae_entry"), Display(Name="EntryNumber")]
        [Key]
        public virtual string EntryNumber { get; set; }

        /// <summary>
        /// The nominal account code is stored as a string, alongside the NominalAccountsNl
        /// navigation property at the end of the class.
        /// </summary>
        [Column("ae_acnt"), Display(Name="NominalAccountCode")]
        public virtual string NominalAccountCode { get; set; }

        /// <summary>
        /// Cost Centre
        /// </summary>
        /// <value>string</value>
        [Column("ae_cntr"), Display(Name="CostCentreCode")]
        public virtual string CostCentreCode { get; set; }

        [Column("ae_inputby"), Display(Name="InputBy")]
        public virtual string InputBy { get; set; }

        /// <summary>
        /// TypeOfEntry is a nullable decimal code. Its readable label comes from a separate column
        /// whose name starts with _Calculation_enumdisplay_, so this class does not derive the
        /// label from the code.
        /// </summary>
        [Column("ae_type"), Display(Name="TypeOfEntry")]
        public virtual decimal? TypeOfEntry { get; set; }

        [Column("_Calculation_enumdisplay_arhead_TypeOfEntryDisplayText"), Display(Name="TypeOfEntryDisplayText")]
        public virtual string TypeOfEntryDisplayText { get; set; }

        [Column("ae_desc"), Display(Name="Description")]
        public virtual string Description { get; set; }

        /// <summary>
        /// Frequency is stored as a string code with its own display-text column, unlike
        /// TypeOfEntry, which is numeric.
        /// </summary>
        [Column("ae_freq"), Display(Name="Frequency")]
        public virtual string Frequency { get; set; }

        [Column("_Calculation_enumdisplay_arhead_FrequencyDisplayText"), Display(Name="FrequencyDisplayText")]
        public virtual string FrequencyDisplayText { get; set; }

        /// <summary>
        /// Every, TimesToPost and TimesPosted are nullable decimals, so arithmetic such as
        /// remaining postings (TimesToPost 12 minus TimesPosted 5 gives 7) must handle null first.
        /// In C#, a null operand makes the lifted result null.
        /// </summary>
        [Column("ae_every"), Display(Name="Every")]
        public virtual decimal? Every { get; set; }

        /// <summary>
        /// Number Of Times to Post
        /// </summary>
        /// <value>decimal?</value>
        [Column("ae_topost"), Display(Name="TimesToPost")]
        public virtual decimal? TimesToPost { get; set; }

        [Column("ae_posted"), Display(Name="TimesPosted")]
        public virtual decimal? TimesPosted { get; set; }

        /// <summary>
        /// Both posting dates are nullable DateTime values and may be absent in a row.
        /// </summary>
        [Column("ae_nxtpost"), Display(Name="NextPosting")]
        public virtual DateTime? NextPosting { get; set; }

        [Column("ae_lstpost"), Display(Name="LastPosting")]
        public virtual DateTime? LastPosting { get; set; }

        [Column("ae_vatanal"), Display(Name="VatAnalysis")]
        public virtual bool? VatAnalysis { get; set; }

        [Column("sq_memo"), Display(Name="Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// The audit data stores date and time separately. The dates are DateTime? while the times
        /// are strings, so a full timestamp has to be combined by the caller.
        /// </summary>
        [Column("sq_crdate"), Display(Name="DateCreated")]
        public virtual DateTime? DateCreated { get; set; }

        [Column("sq_crtime"), Display(Name="TimeCreated")]
        public virtual string TimeCreated { get; set; }

        [Column("sq_cruser"), Display(Name="UserCreated")]
        public virtual string UserCreated { get; set; }

        [Column("sq_amdate"), Display(Name="DateLastAmendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [Column("sq_amtime"), Display(Name="TimeLastAmendment")]
        public virtual string TimeLastAmendment { get; set; }

        [Column("sq_amuser"), Display(Name="UserLastAmended")]
        public virtual string UserLastAmended { get; set; }

        [Column("ae_srcco"), Display(Name="SourceCompany")]
        public virtual string SourceCompany { get; set; }

        /// <summary>
        /// This is a single NominalAccount reference. Its type is non-nullable, but it stays null
        /// until EF Core loads it.
        /// </summary>
        public virtual NominalAccount NominalAccountsNl { get; set; }

        /// <summary>
        /// CashbookPayeeName exposes a collection with the same name and element type, so
        /// CashbookRecurringTransaction rows are reachable from both classes.
        /// </summary>
        public virtual ICollection<CashbookRecurringTransaction>? CashbookRecurringTrans { get; set; }

    }
}
