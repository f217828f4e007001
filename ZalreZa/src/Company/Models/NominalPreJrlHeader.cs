/*
 * Maps each row of the nhead table to an EF Core entity keyed by the string ReferenceCode. A row
 * carries a journal's date, input user, narrative, recurring, retained and reversing settings,
 * totals and foreign-currency details, plus a collection of its NominalPreJournals. The two
 * foreign totals are stored raw in the *_INNER columns. They are exposed through read-only
 * projectable properties that pass the raw value, the currency decimals, "y" and 2.00 to the
 * helper's PgfnFormatVal. Because those properties are marked [Projectable],
 * EntityFrameworkCore.Projectables inlines their expression bodies into the LINQ expression trees
 * that EF Core translates.
 */
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("nhead")]
    [PrimaryKey(nameof(ReferenceCode))]
    public class NominalPreJrlHeader
    {
        /// <summary>
        /// RecordId maps the id column but is not the key; the primary key is ReferenceCode.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")] public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")] public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")] public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")] public virtual short RecordStatus { get; set; }
        [Column("nh_ref")]
        [Display(Name = "ReferenceCode")] 
        [Key]
        public virtual string ReferenceCode { get; set; }
        [Column("nh_date")]
        [Display(Name = "Date")] public virtual DateTime Date { get; set; }
        [Column("nh_inp")]
        [Display(Name = "InputBy")] public virtual string InputBy { get; set; }
        [Column("nh_narr")]
        [Display(Name = "Narrative")] public virtual string Narrative { get; set; }
        [Column("nh_recur")]
        [Display(Name = "RecurringJournal")] public virtual bool? RecurringJournal { get; set; }
        [Column("nh_retain")]
        [Display(Name = "RetainedJournal")] public virtual bool? RetainedJournal { get; set; }
        [Column("nh_freq")]
        [Display(Name = "Frequency")] public virtual string Frequency { get; set; }
        /// <summary>
        /// FrequencyDisplayText reads its own column rather than being derived from Frequency here,
        /// so the two are only as consistent as the stored data.
        /// </summary>
        [Column("_Calculation_enumdisplay_nhead_FrequencyDisplayText")]
        [Display(Name = "FrequencyDisplayText")] public virtual string FrequencyDisplayText { get; set; }
        [Column("nh_days")]
        [Display(Name = "Days")] public virtual decimal? Days { get; set; }
        [Column("nh_periods")]
        [Display(Name = "Periods")] public virtual decimal? Periods { get; set; }
        [Column("nh_plast")]
        [Display(Name = "LastPostingPeriod")] public virtual decimal? LastPostingPeriod { get; set; }
        [Column("nh_ldate")]
        [Display(Name = "LastPosted")] public virtual DateTime? LastPosted { get; set; }
        [Column("nh_ndate")]
        [Display(Name = "NextPosting")] public virtual DateTime? NextPosting { get; set; }
        [Column("nh_rev")]
        [Display(Name = "ReversingJournal")] public virtual bool? ReversingJournal { get; set; }
        [Column("nh_drtot")]
        [Display(Name = "DebitTotal")] public virtual decimal? DebitTotal { get; set; }
        [Column("nh_crtot")]
        [Display(Name = "CreditTotal")] public virtual decimal? CreditTotal { get; set; }
        [Column("nh_times")]
        [Display(Name = "Times")] public virtual decimal? Times { get; set; }
        [Column("nh_journal")]
        [Display(Name = "JournalNumber")] public virtual decimal? JournalNumber { get; set; }
        [Column("nh_ylast")]
        [Display(Name = "LastPostingYear")] public virtual decimal? LastPostingYear { get; set; }
        [Column("nh_memo")]
        [Display(Name = "JournalMemo")] public virtual string JournalMemo { get; set; }
        [Column("nh_vatanal")]
        [Display(Name = "VatAnalysis")] public virtual bool? VatAnalysis { get; set; }
        [Column("nh_fcurr")]
        [Display(Name = "CurrencyCode")] public virtual string CurrencyCode { get; set; }
        [Column("nh_fcrate")]
        [Display(Name = "ExchangeRate")] public virtual decimal? ExchangeRate { get; set; }
        [Column("nh_fcmult")]
        [Display(Name = "ForeignCurrencyMultiply")] public virtual bool? ForeignCurrencyMultiply { get; set; }
        [Column("nh_fcdec")]
        [Display(Name = "ForeignCurrencyDecimals")] public virtual decimal? ForeignCurrencyDecimals { get; set; }
        /// <summary>
        /// Precision(12, 0) declares twelve digits with scale zero for this raw column. The
        /// formatted figure is exposed as ForeignDebitTotal.
        /// </summary>
        [Column("nh_fdrtot")]
        [Display(Name = "ForeignDebitTotal")]
        [Precision(12, 0)]
        public virtual decimal ForeignDebitTotal_INNER { get; set; }
        /// <summary>
        /// With only a getter, this property is not mapped to a column by EF Core. In queries the
        /// Projectables rewrite replaces it with its body, and
        /// NullConditionalRewriteSupport.Rewrite lets null-conditional operators in that body be
        /// rewritten rather than rejected.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignDebitTotal
        {
            // A null ForeignCurrencyDecimals is passed as 0. With ForeignCurrencyDecimals set to
            // 2, the helper receives ForeignDebitTotal_INNER, "y", 2 and 2.00.
            get => OperaServiceHelper.PgfnFormatVal(ForeignDebitTotal_INNER, "y", ForeignCurrencyDecimals ?? 0, (decimal)2.00);
        }
        [Column("nh_fcrtot")]
        [Display(Name = "ForeignCreditTotal")]
        [Precision(12, 0)]
        public virtual decimal ForeignCreditTotal_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignCreditTotal
        {
            // This mirrors ForeignDebitTotal for the credit column: both totals pass the same
            // helper arguments apart from the raw value.
            get => OperaServiceHelper.PgfnFormatVal(ForeignCreditTotal_INNER, "y", ForeignCurrencyDecimals ?? 0, (decimal)2.00);
        }
        [Column("nh_nlpdate")]
        [Display(Name = "NlpDateImporterUseOnly")] public virtual DateTime? NlpDateImporterUseOnly { get; set; }

        public virtual ICollection<ZalreZa.OData.Company.Models.NominalPreJournal> NominalPreJournals { get; set; }
    }
}
