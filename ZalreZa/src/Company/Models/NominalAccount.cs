/*
 * Maps one row of the "nacnt" table to a nominal account, identified by the pair of account code
 * and cost centre code. Each row carries record metadata, flags, report and lookup codes, and
 * balances for periods 1 to 24 of the current and previous year. It also holds period-to-date,
 * year-to-date and previous-year debit and credit totals, with foreign-currency counterparts for
 * the balances and totals. For foreign periods 1 to 13 and the six foreign totals, the stored
 * column sits in an *_INNER property. A read-only companion passes that value, CurrencyCode and
 * ForeignCurrencyDecimalPlaces to OperaServiceHelper.PgfnFormatVal. Navigation properties link the
 * account to related entities, and ToNominalAccountMinimal reduces an instance to its key codes
 * and private flag.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// PrimaryKey lists NominalAccountCode first and CostCentreCode second, and EF Core takes key
    /// values in that order, so a lookup is Find(accountCode, costCentreCode). The same account
    /// code under two cost centres gives two distinct rows. A repeated pair cannot be tracked twice
    /// in one context.
    /// </summary>
    [Table("nacnt")]
    [PrimaryKey(nameof(NominalAccountCode), nameof(CostCentreCode))]
    public class NominalAccount
    {
        #region Instance Properties

        /// <summary>
        /// RecordId maps the "id" column but is not part of the key, so EF Core neither identifies
        /// nor tracks rows by it. Because it is a non-nullable int, a NULL in that column makes
        /// materialisation throw instead of yielding 0.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// The creation and modification dates are non-nullable DateTime, so a NULL in either
        /// column fails when the row is read. This class sets neither value on insert or update.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordStatus holds the raw short from "state"; no values are interpreted or checked in
        /// this class.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// First part of the composite key. EF Core rejects adding or attaching an entity whose key
        /// value is null, so this must be set before the entity is tracked.
        /// </summary>
        [Key]
        [Column("na_acnt")]
        [Display(Name = "NominalAccountCode")]
        public virtual string NominalAccountCode { get; set; }

        /// <summary>
        /// Second part of the composite key. Its [Key] attribute and the one above agree with the
        /// PrimaryKey attribute on the class, which fixes their order.
        /// </summary>
        [Key]
        [Column("na_cntr")]
        [Display(Name = "CostCentreCode")]
        public virtual string CostCentreCode { get; set; }

        /// <summary>
        /// TypeCode and SubtypeCode are stored as plain strings. No attribute here ties SubtypeCode
        /// to the NominalSubType navigation further down.
        /// </summary>
        [Column("na_type")]
        [Display(Name = "TypeCode")]
        public virtual string TypeCode { get; set; }

        [Column("na_subt")]
        [Display(Name = "SubtypeCode")]
        public virtual string SubtypeCode { get; set; }

        [Column("na_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        /// <summary>
        /// These flags are bool?, so a NULL column reads as null, not false. Code that branches on
        /// them must handle three states, as ToNominalAccountMinimal does for PrivateAccount with
        /// GetValueOrDefault.
        /// </summary>
        [Column("na_redist")]
        [Display(Name = "DistributionAccount")]
        public virtual bool? DistributionAccount { get; set; }

        [Column("na_open")]
        [Display(Name = "OpenItem")]
        public virtual bool? OpenItem { get; set; }

        [Column("na_post")]
        [Display(Name = "SummaryTransfer")]
        public virtual bool? SummaryTransfer { get; set; }

        [Column("na_comm")]
        [Display(Name = "MandatoryComment")]
        public virtual bool? MandatoryComment { get; set; }

        /// <summary>
        /// Last-year balances use "na_balpNN" columns with a two-digit suffix, while property names
        /// drop the leading zero: na_balp01 maps to BalanceLastYearPeriod1. Periods 14 to 24 are
        /// declared further down, in two later blocks.
        /// </summary>
        [Column("na_balp01")]
        [Display(Name = "BalanceLastYearPeriod1")]
        public virtual decimal? BalanceLastYearPeriod1 { get; set; }

        [Column("na_balp02")]
        [Display(Name = "BalanceLastYearPeriod2")]
        public virtual decimal? BalanceLastYearPeriod2 { get; set; }

        [Column("na_balp03")]
        [Display(Name = "BalanceLastYearPeriod3")]
        public virtual decimal? BalanceLastYearPeriod3 { get; set; }

        [Column("na_balp04")]
        [Display(Name = "BalanceLastYearPeriod4")]
        public virtual decimal? BalanceLastYearPeriod4 { get; set; }

        [Column("na_balp05")]
        [Display(Name = "BalanceLastYearPeriod5")]
        public virtual decimal? BalanceLastYearPeriod5 { get; set; }

        [Column("na_balp06")]
        [Display(Name = "BalanceLastYearPeriod6")]
        public virtual decimal? BalanceLastYearPeriod6 { get; set; }

        [Column("na_balp07")]
        [Display(Name = "BalanceLastYearPeriod7")]
        public virtual decimal? BalanceLastYearPeriod7 { get; set; }

        [Column("na_balp08")]
        [Display(Name = "BalanceLastYearPeriod8")]
        public virtual decimal? BalanceLastYearPeriod8 { get; set; }

        [Column("na_balp09")]
        [Display(Name = "BalanceLastYearPeriod9")]
        public virtual decimal? BalanceLastYearPeriod9 { get; set; }

        [Column("na_balp10")]
        [Display(Name = "BalanceLastYearPeriod10")]
        public virtual decimal? BalanceLastYearPeriod10 { get; set; }

        [Column("na_balp11")]
        [Display(Name = "BalanceLastYearPeriod11")]
        public virtual decimal? BalanceLastYearPeriod11 { get; set; }

        [Column("na_balp12")]
        [Display(Name = "BalanceLastYearPeriod12")]
        public virtual decimal? BalanceLastYearPeriod12 { get; set; }

        [Column("na_balp13")]
        [Display(Name = "BalanceLastYearPeriod13")]
        public virtual decimal? BalanceLastYearPeriod13 { get; set; }

        /// <summary>
        /// Current-year balances use the "na_balcNN" columns, so the letter before the number is
        /// what separates current ("c") from last year ("p"). A typo there would silently swap the
        /// two years.
        /// </summary>
        [Column("na_balc01")]
        [Display(Name = "BalancePeriod1")]
        public virtual decimal? BalancePeriod1 { get; set; }

        [Column("na_balc02")]
        [Display(Name = "BalancePeriod2")]
        public virtual decimal? BalancePeriod2 { get; set; }

        [Column("na_balc03")]
        [Display(Name = "BalancePeriod3")]
        public virtual decimal? BalancePeriod3 { get; set; }

        [Column("na_balc04")]
        [Display(Name = "BalancePeriod4")]
        public virtual decimal? BalancePeriod4 { get; set; }

        [Column("na_balc05")]
        [Display(Name = "BalancePeriod5")]
        public virtual decimal? BalancePeriod5 { get; set; }

        [Column("na_balc06")]
        [Display(Name = "BalancePeriod6")]
        public virtual decimal? BalancePeriod6 { get; set; }

        [Column("na_balc07")]
        [Display(Name = "BalancePeriod7")]
        public virtual decimal? BalancePeriod7 { get; set; }

        [Column("na_balc08")]
        [Display(Name = "BalancePeriod8")]
        public virtual decimal? BalancePeriod8 { get; set; }

        [Column("na_balc09")]
        [Display(Name = "BalancePeriod9")]
        public virtual decimal? BalancePeriod9 { get; set; }

        [Column("na_balc10")]
        [Display(Name = "BalancePeriod10")]
        public virtual decimal? BalancePeriod10 { get; set; }

        [Column("na_balc11")]
        [Display(Name = "BalancePeriod11")]
        public virtual decimal? BalancePeriod11 { get; set; }

        [Column("na_balc12")]
        [Display(Name = "BalancePeriod12")]
        public virtual decimal? BalancePeriod12 { get; set; }

        [Column("na_balc13")]
        [Display(Name = "BalancePeriod13")]
        public virtual decimal? BalancePeriod13 { get; set; }

        /// <summary>
        /// The period-to-date, year-to-date and previous-year totals are kept as separate debit and
        /// credit columns rather than one net figure. Unlike their foreign counterparts below, they
        /// are nullable and have no formatting companion.
        /// </summary>
        [Column("na_ptddr")]
        [Display(Name = "DebitPeriodToDate")]
        public virtual decimal? DebitPeriodToDate { get; set; }

        [Column("na_ptdcr")]
        [Display(Name = "CreditPeriodToDate")]
        public virtual decimal? CreditPeriodToDate { get; set; }

        [Column("na_ytddr")]
        [Display(Name = "DebitYearToDate")]
        public virtual decimal? DebitYearToDate { get; set; }

        [Column("na_ytdcr")]
        [Display(Name = "CreditYearToDate")]
        public virtual decimal? CreditYearToDate { get; set; }

        [Column("na_prydr")]
        [Display(Name = "DebitPreviousYear")]
        public virtual decimal? DebitPreviousYear { get; set; }

        [Column("na_prycr")]
        [Display(Name = "CreditPreviousYear")]
        public virtual decimal? CreditPreviousYear { get; set; }

        /// <summary>
        /// Memo is free text with no length or content rule in this class.
        /// </summary>
        [Column("na_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Despite their names, Key1Field to Key4Field carry no [Key] attribute. They are ordinary
        /// columns and take no part in identifying the row.
        /// </summary>
        [Column("na_key1")]
        [Display(Name = "Key1Field")]
        public virtual string Key1Field { get; set; }

        [Column("na_key2")]
        [Display(Name = "Key2Field")]
        public virtual string Key2Field { get; set; }

        [Column("na_key3")]
        [Display(Name = "Key3Field")]
        public virtual string Key3Field { get; set; }

        [Column("na_key4")]
        [Display(Name = "Key4Field")]
        public virtual string Key4Field { get; set; }

        /// <summary>
        /// PrivateAccount maps a column with an "sq_" prefix rather than "na_". It is the one flag
        /// copied into NominalAccountMinimal, where null becomes false.
        /// </summary>
        [Column("sq_private")]
        [Display(Name = "PrivateAccount")]
        public virtual bool? PrivateAccount { get; set; }

        /// <summary>
        /// ReportKey1 to ReportKey5 are plain string columns with no constraints declared here.
        /// </summary>
        [Column("na_repkey1")]
        [Display(Name = "ReportKey1")]
        public virtual string ReportKey1 { get; set; }

        [Column("na_repkey2")]
        [Display(Name = "ReportKey2")]
        public virtual string ReportKey2 { get; set; }

        [Column("na_repkey3")]
        [Display(Name = "ReportKey3")]
        public virtual string ReportKey3 { get; set; }

        [Column("na_repkey4")]
        [Display(Name = "ReportKey4")]
        public virtual string ReportKey4 { get; set; }

        [Column("na_repkey5")]
        [Display(Name = "ReportKey5")]
        public virtual string ReportKey5 { get; set; }

        /// <summary>
        /// CurrencyCode is passed to every PgfnFormatVal call below, so it is an input to all
        /// nineteen computed foreign values. Changing it can change what they return for the same
        /// stored numbers.
        /// </summary>
        [Column("na_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// The decimal-places count is stored as decimal? and passed via GetValueOrDefault(). A
        /// NULL column therefore reaches PgfnFormatVal as 0m, and a stored 2 reaches it as 2m.
        /// </summary>
        [Column("na_fcdec")]
        [Display(Name = "ForeignCurrencyDecimalPlaces")]
        public virtual decimal? ForeignCurrencyDecimalPlaces { get; set; }

        /// <summary>
        /// Neither ForeignCurrencyMultiply nor ExchangeRate is passed to PgfnFormatVal. The
        /// computed foreign values do not depend on them, and any conversion that needs them
        /// happens outside this class.
        /// </summary>
        [Column("na_fcmult")]
        [Display(Name = "ForeignCurrencyMultiply")]
        public virtual bool? ForeignCurrencyMultiply { get; set; }

        [Column("na_fcrate")]
        [Display(Name = "ExchangeRate")]
        public virtual decimal? ExchangeRate { get; set; }

        /// <summary>
        /// Precision(12, 0) configures this column with twelve digits and no fractional digits, so
        /// it holds whole numbers only, up to twelve nines. The property is non-nullable, so a NULL
        /// column fails on read. The _INNER suffix marks the raw stored number, which the companion
        /// below takes as input.
        /// </summary>
        [Column("na_fbalp01")]
        [Display(Name = "ForeignBalanceLastYearPeriod1")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod1_INNER { get; set; }
        /// <summary>
        /// A getter-only property is not mapped to a column by EF Core convention. The Projectable
        /// attribute from EntityFrameworkCore.Projectables lets the library substitute this
        /// expression body where the property appears in a LINQ query. Rewrite applies to
        /// null-conditional operators in the body, and there are none here. Read in memory, the
        /// getter calls PgfnFormatVal on every access without caching. The trailing literal 2 is
        /// the same in all nineteen companions.
        /// </summary>
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod1 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod1_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        /// <summary>
        /// Same raw-plus-companion pattern as period 1. Any change to the attributes or the
        /// PgfnFormatVal arguments has to be repeated on each of the nineteen pairs to keep them
        /// consistent.
        /// </summary>
        [Column("na_fbalp02")]
        [Display(Name = "ForeignBalanceLastYearPeriod2")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod2_INNER { get; set; }
        /// <summary>
        /// Companion for period 2, built exactly like the period 1 companion.
        /// </summary>
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod2 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod2_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp03")]
        [Display(Name = "ForeignBalanceLastYearPeriod3")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod3_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod3 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod3_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp04")]
        [Display(Name = "ForeignBalanceLastYearPeriod4")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod4_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod4 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod4_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp05")]
        [Display(Name = "ForeignBalanceLastYearPeriod5")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod5_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod5 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod5_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp06")]
        [Display(Name = "ForeignBalanceLastYearPeriod6")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod6_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod6 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod6_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp07")]
        [Display(Name = "ForeignBalanceLastYearPeriod7")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod7_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod7 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod7_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp08")]
        [Display(Name = "ForeignBalanceLastYearPeriod8")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod8_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod8 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod8_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp09")]
        [Display(Name = "ForeignBalanceLastYearPeriod9")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod9_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod9 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod9_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp10")]
        [Display(Name = "ForeignBalanceLastYearPeriod10")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod10_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod10 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod10_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp11")]
        [Display(Name = "ForeignBalanceLastYearPeriod11")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod11_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod11 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod11_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp12")]
        [Display(Name = "ForeignBalanceLastYearPeriod12")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod12_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod12 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod12_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalp13")]
        [Display(Name = "ForeignBalanceLastYearPeriod13")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalanceLastYearPeriod13_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalanceLastYearPeriod13 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalanceLastYearPeriod13_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        /// <summary>
        /// Current-year foreign balances map the "na_fbalcNN" columns, with the same whole-number
        /// precision and the same non-nullable raw type as the last-year block above.
        /// </summary>
        [Column("na_fbalc01")]
        [Display(Name = "ForeignBalancePeriod1")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod1_INNER { get; set; }
        /// <summary>
        /// Companion for current foreign period 1. It receives ForeignBalancePeriod1_INNER together
        /// with this row's currency code and decimal places, so each row's value depends on its own
        /// settings.
        /// </summary>
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod1 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod1_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc02")]
        [Display(Name = "ForeignBalancePeriod2")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod2_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod2 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod2_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc03")]
        [Display(Name = "ForeignBalancePeriod3")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod3_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod3 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod3_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc04")]
        [Display(Name = "ForeignBalancePeriod4")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod4_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod4 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod4_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc05")]
        [Display(Name = "ForeignBalancePeriod5")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod5_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod5 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod5_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc06")]
        [Display(Name = "ForeignBalancePeriod6")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod6_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod6 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod6_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc07")]
        [Display(Name = "ForeignBalancePeriod7")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod7_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod7 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod7_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc08")]
        [Display(Name = "ForeignBalancePeriod8")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod8_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod8 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod8_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc09")]
        [Display(Name = "ForeignBalancePeriod9")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod9_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod9 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod9_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc10")]
        [Display(Name = "ForeignBalancePeriod10")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod10_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod10 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod10_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc11")]
        [Display(Name = "ForeignBalancePeriod11")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod11_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod11 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod11_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc12")]
        [Display(Name = "ForeignBalancePeriod12")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod12_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod12 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod12_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fbalc13")]
        [Display(Name = "ForeignBalancePeriod13")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalancePeriod13_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalancePeriod13 => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignBalancePeriod13_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        /// <summary>
        /// Foreign debit period-to-date uses the raw-plus-companion pairing of the foreign
        /// balances. Unlike DebitPeriodToDate, it is non-nullable, so the two sets behave
        /// differently when a column is NULL.
        /// </summary>
        [Column("na_fptddr")]
        [Display(Name = "ForeignDebitPeriodToDate")]
        [Precision(12, 0)]
        public virtual decimal ForeignDebitPeriodToDate_INNER { get; set; }
        /// <summary>
        /// Companion for the foreign period-to-date debit, using the same PgfnFormatVal arguments
        /// as the balance companions.
        /// </summary>
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignDebitPeriodToDate => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignDebitPeriodToDate_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        /// <summary>
        /// The foreign credit period-to-date pair mirrors the debit pair directly above it.
        /// </summary>
        [Column("na_fptdcr")]
        [Display(Name = "ForeignCreditPeriodToDate")]
        [Precision(12, 0)]
        public virtual decimal ForeignCreditPeriodToDate_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignCreditPeriodToDate => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignCreditPeriodToDate_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        /// <summary>
        /// Foreign year-to-date debit and credit follow the same pattern as the period-to-date
        /// pairs.
        /// </summary>
        [Column("na_fytddr")]
        [Display(Name = "ForeignDebitYearToDate")]
        [Precision(12, 0)]
        public virtual decimal ForeignDebitYearToDate_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignDebitYearToDate => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignDebitYearToDate_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fytdcr")]
        [Display(Name = "ForeignCreditYearToDate")]
        [Precision(12, 0)]
        public virtual decimal ForeignCreditYearToDate_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignCreditYearToDate => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignCreditYearToDate_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        /// <summary>
        /// Foreign previous-year debit and credit are the last two of the six foreign totals that
        /// get a formatting companion.
        /// </summary>
        [Column("na_fprydr")]
        [Display(Name = "ForeignDebitPreviousYear")]
        [Precision(12, 0)]
        public virtual decimal ForeignDebitPreviousYear_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignDebitPreviousYear => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignDebitPreviousYear_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        [Column("na_fprycr")]
        [Display(Name = "ForeignCreditPreviousYear")]
        [Precision(12, 0)]
        public virtual decimal ForeignCreditPreviousYear_INNER { get; set; }
        [EntityFrameworkCore.Projectables.Projectable(NullConditionalRewriteSupport = EntityFrameworkCore.Projectables.NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignCreditPreviousYear => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(ForeignCreditPreviousYear_INNER, CurrencyCode, ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2);

        /// <summary>
        /// ExternalNominalAccountCode is a plain string. It is separate from NominalAccountCode and
        /// is not part of the key.
        /// </summary>
        [Column("na_extcode")]
        [Display(Name = "ExternalNominalAccountCode")]
        public virtual string ExternalNominalAccountCode { get; set; }

        /// <summary>
        /// Last-year periods 14 to 20 extend the 1 to 13 block with the same nullable type and
        /// column naming. Periods 21 to 24 follow after the project and department columns.
        /// </summary>
        [Column("na_balp14")]
        [Display(Name = "BalanceLastYearPeriod14")]
        public virtual decimal? BalanceLastYearPeriod14 { get; set; }

        [Column("na_balp15")]
        [Display(Name = "BalanceLastYearPeriod15")]
        public virtual decimal? BalanceLastYearPeriod15 { get; set; }

        [Column("na_balp16")]
        [Display(Name = "BalanceLastYearPeriod16")]
        public virtual decimal? BalanceLastYearPeriod16 { get; set; }

        [Column("na_balp17")]
        [Display(Name = "BalanceLastYearPeriod17")]
        public virtual decimal? BalanceLastYearPeriod17 { get; set; }

        [Column("na_balp18")]
        [Display(Name = "BalanceLastYearPeriod18")]
        public virtual decimal? BalanceLastYearPeriod18 { get; set; }

        [Column("na_balp19")]
        [Display(Name = "BalanceLastYearPeriod19")]
        public virtual decimal? BalanceLastYearPeriod19 { get; set; }

        [Column("na_balp20")]
        [Display(Name = "BalanceLastYearPeriod20")]
        public virtual decimal? BalanceLastYearPeriod20 { get; set; }

        /// <summary>
        /// Current-year periods 14 to 20, with the same shape as periods 1 to 13 of the current
        /// year.
        /// </summary>
        [Column("na_balc14")]
        [Display(Name = "BalancePeriod14")]
        public virtual decimal? BalancePeriod14 { get; set; }

        [Column("na_balc15")]
        [Display(Name = "BalancePeriod15")]
        public virtual decimal? BalancePeriod15 { get; set; }

        [Column("na_balc16")]
        [Display(Name = "BalancePeriod16")]
        public virtual decimal? BalancePeriod16 { get; set; }

        [Column("na_balc17")]
        [Display(Name = "BalancePeriod17")]
        public virtual decimal? BalancePeriod17 { get; set; }

        [Column("na_balc18")]
        [Display(Name = "BalancePeriod18")]
        public virtual decimal? BalancePeriod18 { get; set; }

        [Column("na_balc19")]
        [Display(Name = "BalancePeriod19")]
        public virtual decimal? BalancePeriod19 { get; set; }

        [Column("na_balc20")]
        [Display(Name = "BalancePeriod20")]
        public virtual decimal? BalancePeriod20 { get; set; }

        /// <summary>
        /// Foreign periods 14 to 24 differ from foreign periods 1 to 13. They are nullable, have no
        /// Precision attribute, and have no formatting companion, so callers get the stored number
        /// directly. Code that loops over all foreign periods sees computed values for 1 to 13 and
        /// raw nullable values from 14 onward.
        /// </summary>
        [Column("na_fbalp14")]
        [Display(Name = "ForeignBalanceLastYearPeriod14")]
        public virtual decimal? ForeignBalanceLastYearPeriod14 { get; set; }

        [Column("na_fbalp15")]
        [Display(Name = "ForeignBalanceLastYearPeriod15")]
        public virtual decimal? ForeignBalanceLastYearPeriod15 { get; set; }

        [Column("na_fbalp16")]
        [Display(Name = "ForeignBalanceLastYearPeriod16")]
        public virtual decimal? ForeignBalanceLastYearPeriod16 { get; set; }

        [Column("na_fbalp17")]
        [Display(Name = "ForeignBalanceLastYearPeriod17")]
        public virtual decimal? ForeignBalanceLastYearPeriod17 { get; set; }

        [Column("na_fbalp18")]
        [Display(Name = "ForeignBalanceLastYearPeriod18")]
        public virtual decimal? ForeignBalanceLastYearPeriod18 { get; set; }

        [Column("na_fbalp19")]
        [Display(Name = "ForeignBalanceLastYearPeriod19")]
        public virtual decimal? ForeignBalanceLastYearPeriod19 { get; set; }

        [Column("na_fbalp20")]
        [Display(Name = "ForeignBalanceLastYearPeriod20")]
        public virtual decimal? ForeignBalanceLastYearPeriod20 { get; set; }

        /// <summary>
        /// Current-year foreign periods 14 to 20 have no companion, like the last-year foreign
        /// periods 14 to 20.
        /// </summary>
        [Column("na_fbalc14")]
        [Display(Name = "ForeignBalancePeriod14")]
        public virtual decimal? ForeignBalancePeriod14 { get; set; }

        [Column("na_fbalc15")]
        [Display(Name = "ForeignBalancePeriod15")]
        public virtual decimal? ForeignBalancePeriod15 { get; set; }

        [Column("na_fbalc16")]
        [Display(Name = "ForeignBalancePeriod16")]
        public virtual decimal? ForeignBalancePeriod16 { get; set; }

        [Column("na_fbalc17")]
        [Display(Name = "ForeignBalancePeriod17")]
        public virtual decimal? ForeignBalancePeriod17 { get; set; }

        [Column("na_fbalc18")]
        [Display(Name = "ForeignBalancePeriod18")]
        public virtual decimal? ForeignBalancePeriod18 { get; set; }

        [Column("na_fbalc19")]
        [Display(Name = "ForeignBalancePeriod19")]
        public virtual decimal? ForeignBalancePeriod19 { get; set; }

        [Column("na_fbalc20")]
        [Display(Name = "ForeignBalancePeriod20")]
        public virtual decimal? ForeignBalancePeriod20 { get; set; }

        /// <summary>
        /// AllowProject and AllowDepartment are stored as decimal? rather than bool?. No values are
        /// interpreted here, so callers must compare the numbers themselves.
        /// </summary>
        [Column("na_allwprj")]
        [Display(Name = "AllowProject")]
        public virtual decimal? AllowProject { get; set; }

        [Column("na_allwjob")]
        [Display(Name = "AllowDepartment")]
        public virtual decimal? AllowDepartment { get; set; }

        /// <summary>
        /// NominalProjectCode and NominalDepartmentCode are plain strings. No foreign-key attribute
        /// in this class connects them to the NominalProject and NominalDepartment navigations.
        /// </summary>
        [Column("na_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }

        [Column("na_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }

        /// <summary>
        /// Last-year periods 21 to 24 complete the range started at period 1.
        /// </summary>
        [Column("na_balp21")]
        [Display(Name = "BalanceLastYearPeriod21")]
        public virtual decimal? BalanceLastYearPeriod21 { get; set; }

        [Column("na_balp22")]
        [Display(Name = "BalanceLastYearPeriod22")]
        public virtual decimal? BalanceLastYearPeriod22 { get; set; }

        [Column("na_balp23")]
        [Display(Name = "BalanceLastYearPeriod23")]
        public virtual decimal? BalanceLastYearPeriod23 { get; set; }

        [Column("na_balp24")]
        [Display(Name = "BalanceLastYearPeriod24")]
        public virtual decimal? BalanceLastYearPeriod24 { get; set; }

        /// <summary>
        /// Current-year periods 21 to 24 complete the current-year range.
        /// </summary>
        [Column("na_balc21")]
        [Display(Name = "BalancePeriod21")]
        public virtual decimal? BalancePeriod21 { get; set; }

        [Column("na_balc22")]
        [Display(Name = "BalancePeriod22")]
        public virtual decimal? BalancePeriod22 { get; set; }

        [Column("na_balc23")]
        [Display(Name = "BalancePeriod23")]
        public virtual decimal? BalancePeriod23 { get; set; }

        [Column("na_balc24")]
        [Display(Name = "BalancePeriod24")]
        public virtual decimal? BalancePeriod24 { get; set; }

        /// <summary>
        /// Foreign last-year periods 21 to 24 are raw nullable values without a companion, like
        /// foreign periods 14 to 20.
        /// </summary>
        [Column("na_fbalp21")]
        [Display(Name = "ForeignBalanceLastYearPeriod21")]
        public virtual decimal? ForeignBalanceLastYearPeriod21 { get; set; }

        [Column("na_fbalp22")]
        [Display(Name = "ForeignBalanceLastYearPeriod22")]
        public virtual decimal? ForeignBalanceLastYearPeriod22 { get; set; }

        [Column("na_fbalp23")]
        [Display(Name = "ForeignBalanceLastYearPeriod23")]
        public virtual decimal? ForeignBalanceLastYearPeriod23 { get; set; }

        [Column("na_fbalp24")]
        [Display(Name = "ForeignBalanceLastYearPeriod24")]
        public virtual decimal? ForeignBalanceLastYearPeriod24 { get; set; }

        /// <summary>
        /// Foreign current-year periods 21 to 24 are raw nullable values without a companion.
        /// </summary>
        [Column("na_fbalc21")]
        [Display(Name = "ForeignBalancePeriod21")]
        public virtual decimal? ForeignBalancePeriod21 { get; set; }

        [Column("na_fbalc22")]
        [Display(Name = "ForeignBalancePeriod22")]
        public virtual decimal? ForeignBalancePeriod22 { get; set; }

        [Column("na_fbalc23")]
        [Display(Name = "ForeignBalancePeriod23")]
        public virtual decimal? ForeignBalancePeriod23 { get; set; }

        [Column("na_fbalc24")]
        [Display(Name = "ForeignBalancePeriod24")]
        public virtual decimal? ForeignBalancePeriod24 { get; set; }

        /// <summary>
        /// The collection navigations have no initialiser, so they stay null until EF Core loads
        /// them or code assigns them. Code that adds items to a freshly constructed instance must
        /// create the collection first. Marking them virtual allows lazy-loading proxies to
        /// override them when such proxies are enabled.
        /// </summary>
        public virtual ICollection<CashbookNominalTransfer> CashbookNominalTransfers { get; set; }
        
        public virtual ICollection<NominalTransaction> NominalTransactions { get; set; }
        
        /// <summary>
        /// CostCentre is a single reference navigation. It stays null unless it is included in the
        /// query or loaded separately.
        /// </summary>
        public virtual NominalCostCentre CostCentre { get; set; }
        
        public virtual ICollection<CashbookRecurringEntry> CashbookRecurringEntries { get; set; }
        
        /// <summary>
        /// NominalBank is a single related entity; no attribute here names its join column.
        /// </summary>
        public virtual NominalBank NominalBank { get; set; }
        
        /// <summary>
        /// NominalHistories and NominalTransactions are loaded only on request; they are not filled
        /// when the account row is read.
        /// </summary>
        public virtual ICollection<NominalHistory> NominalHistories { get; set; }
        
        public virtual NominalDepartment NominalDepartment { get; set; }
        
        public virtual NominalProject NominalProject { get; set; }
        
        /// <summary>
        /// NominalSubType is a reference navigation with no attribute linking it to SubtypeCode, so
        /// nothing in this class keeps the two in step.
        /// </summary>
        public virtual NominalSubType NominalSubType { get; set; }
        
        public virtual ICollection<NominalPreJournal> NominalPreJournals { get; set; }
        
        /// <summary>
        /// NominalBudget is a single reference, not a collection, so at most one budget entity
        /// attaches to each account instance.
        /// </summary>
        public virtual NominalBudget NominalBudget { get; set; }
        
        /// <summary>
        /// NominalAccountNotes holds SystemNote entities. The join value it relates to is the
        /// unmapped property directly below.
        /// </summary>
        public virtual ICollection<SystemNote> NominalAccountNotes { get; set; }
        
        /// <summary>
        /// NotMapped removes this property from the EF Core model, so the Column attribute creates
        /// no mapping. EF Core never reads or writes it. Its value stays null unless code sets it
        /// after loading.
        /// </summary>
        [Column("_Calculation_joinfield_nacnt_NominalAccountNotes_bf0ba3f61edc4c33b5cb7a166cdf9efb")]
        [Display(Name = "_Calculation_joinfield_nacnt_NominalAccountNotes_bf0ba3f61edc4c33b5cb7a166cdf9efb")]
        [NotMapped] public virtual string _Calculation_joinfield_nacnt_NominalAccountNotes_bf0ba3f61edc4c33b5cb7a166cdf9efb { get; set; }
        #endregion

        #region Intermediary methods

        /// <summary>
        /// Builds a reduced copy holding only the two key codes and the private flag. Navigations,
        /// balances and other columns are left out. Each call returns a new NominalAccountMinimal
        /// that shares the same string references.
        /// </summary>
        public NominalAccountMinimal ToNominalAccountMinimal()
        {
            // PrivateAccount null becomes false and true stays true, so a row whose sq_private
            // column is NULL appears as non-private in the minimal form.
            return new NominalAccountMinimal()
            {
                NominalAccountCode = NominalAccountCode,
                CostCentreCode = CostCentreCode,
                PrivateAccount = PrivateAccount.GetValueOrDefault()
            };
        }
        #endregion
    }
}
