/*
 * Maps one row of the abbal table to an entity holding bank-account balances, credit and debit
 * counts, and update stamps. Each money column is stored in a *_INNER property mapped with
 * Precision(12, 0). A getter-only twin with the same name minus the suffix passes that raw value
 * to OperaServiceHelper.PgfnFormatVal, together with the CurrencyCode and DecPlaces of the
 * SystemExchangeRateMinimal navigation and the constant 2. The twins are marked Projectable, so
 * when they are used in a LINQ query the library puts the getter's body into the query expression.
 * The navigation must therefore be reachable from the query for its currency to be used.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ZalreZa.Helpers;

using Microsoft.EntityFrameworkCore;

using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// EF Core takes the table and column names from these attributes rather than from its naming
    /// conventions, so they must match the database exactly; RecordId is the only declared key.
    /// </summary>
    [Table("abbal")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbBankBalance
    {
        [Column("id"), Key, Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("ab_acnt"), Display(Name = "BankAccountCode")]
        public virtual string BankAccountCode { get; set; }

        [Column("ab_cntr"), Display(Name = "CostCentreCode")]
        public virtual string CostCentreCode { get; set; }

        /// <summary>
        /// The update moment is split across columns: a nullable date here, and two text columns
        /// for the time that this class neither parses nor combines with the date.
        /// </summary>
        [Column("ab_dldate"), Display(Name = "DateOfBalanceUpdate")]
        public virtual DateTime? DateOfBalanceUpdate { get; set; }

        [Column("ab_dltime"), Display(Name = "TimeOfBalanceUpdate")]
        public virtual string TimeOfBalanceUpdate { get; set; }

        [Column("ab_timetxt"), Display(Name = "TextTimeOfUpdate")]
        public virtual string TextTimeOfUpdate { get; set; }




        /// <summary>
        /// This is the raw stored amount, and scale 0 in Precision(12, 0) maps it as a whole-number
        /// decimal of up to 12 digits. Writes go here, because StatementBalance has no setter.
        /// </summary>
        [Column("ab_statbal"), Display(Name = "StatementBalance"), Precision(12, 0)]
        public virtual decimal StatementBalance_INNER { get; set; }
        /// <summary>
        /// NullConditionalRewriteSupport.Rewrite lets the ?. operators be used in a query by
        /// rewriting them into explicit null checks. Worked case: with no related
        /// SystemExchangeRateMinimal the call becomes PgfnFormatVal(StatementBalance_INNER, "", 1,
        /// 2). When one is present, its CurrencyCode and DecPlaces replace those fallbacks.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal StatementBalance { get => OperaServiceHelper.PgfnFormatVal(StatementBalance_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        [Column("ab_clrbal"), Display(Name = "ClearedBalance"), Precision(12, 0)]
        public virtual decimal ClearedBalance_INNER { get; set; }
        /// <summary>
        /// This follows the StatementBalance pattern, as do the other formatted twins, each
        /// differing only in the _INNER value it passes. A change to the formatting arguments has
        /// to be repeated in all ten getters.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ClearedBalance { get => OperaServiceHelper.PgfnFormatVal(ClearedBalance_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        [Column("ab_1dcbal"), Display(Name = "OneDayClearedBalance"), Precision(12, 0)]
        public virtual decimal OneDayClearedBalance_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal OneDayClearedBalance { get => OperaServiceHelper.PgfnFormatVal(OneDayClearedBalance_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        [Column("ab_2dcbal"), Display(Name = "TwoDayClearedBalance"), Precision(12, 0)]
        public virtual decimal TwoDayClearedBalance_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal TwoDayClearedBalance { get => OperaServiceHelper.PgfnFormatVal(TwoDayClearedBalance_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        /// <summary>
        /// The counts are nullable and mapped with no Precision or formatting, so they come back
        /// exactly as stored, unlike the value columns around them.
        /// </summary>
        [Column("ab_credits"), Display(Name = "NumberOfCredits")]
        public virtual decimal? NumberOfCredits { get; set; }

        [Column("ab_debits"), Display(Name = "NumberOfDebits")]
        public virtual decimal? NumberOfDebits { get; set; }

        [Column("ab_creval"), Display(Name = "CreditValue"), Precision(12, 0)]
        public virtual decimal CreditValue_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal CreditValue { get => OperaServiceHelper.PgfnFormatVal(CreditValue_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        [Column("ab_debval"), Display(Name = "DebitValue"), Precision(12, 0)]
        public virtual decimal DebitValue_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal DebitValue { get => OperaServiceHelper.PgfnFormatVal(DebitValue_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        [Column("ab_ccval"), Display(Name = "ClearedCreditValue"), Precision(12, 0)]
        public virtual decimal ClearedCreditValue_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ClearedCreditValue { get => OperaServiceHelper.PgfnFormatVal(ClearedCreditValue_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        [Column("ab_ucval"), Display(Name = "UnclearedCreditValue"), Precision(12, 0)]
        public virtual decimal UnclearedCreditValue_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal UnclearedCreditValue { get => OperaServiceHelper.PgfnFormatVal(UnclearedCreditValue_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        [Column("ab_curbal"), Display(Name = "CurrentCashbookBalance"), Precision(12, 0)]
        public virtual decimal CurrentCashbookBalance_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal CurrentCashbookBalance { get => OperaServiceHelper.PgfnFormatVal(CurrentCashbookBalance_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }
        [Column("ab_recbal"), Display(Name = "ReconcCashbookBalance"), Precision(12, 0)]
        public virtual decimal ReconcCashbookBalance_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ReconcCashbookBalance { get => OperaServiceHelper.PgfnFormatVal(ReconcCashbookBalance_INNER, this.SystemExchangeRateMinimal?.CurrencyCode ?? "", this.SystemExchangeRateMinimal?.DecPlaces ?? 1, 2); }

        /// <summary>
        /// The row's own currency column is never read by the formatted getters, which take their
        /// currency only from SystemExchangeRateMinimal.
        /// </summary>
        [Column("ab_fcurr"), Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        [Column("ab_user"), Display(Name = "UserId")]
        public virtual string UserId { get; set; }

        
        /// <summary>
        /// This class declares no foreign key for the navigation. When it is null in memory, every
        /// formatted getter falls back to an empty currency code and 1 decimal place.
        /// </summary>
        public virtual SystemExchangeRateMinimal SystemExchangeRateMinimal { get; set; }
    }
}
