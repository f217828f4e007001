/*
 * Runs the lookup commands through the shared collection fixture against rows that Arrange writes
 * into company A. Each reply is read back as a DTO, string or bool. Arrange runs in the fixture's
 * constructor after the cache rows, so its record ids continue from theirs. The journal-number
 * test relies only on two references being inserted one after the other.
 */
using System;
using Pegasus.Opera3SE.Commands;
using RENLETIX;
using Renletix.Connectors.Opera.DTO;
using Renletix.Connectors.Opera.DTO.Caching.Stock;
using Xunit;

namespace Renletix.Tests
{
    /// <summary>
    /// The lookup commands on company A's own rows: periods, posted purchase transactions, stock and supplier terms.
    /// </summary>
    [Collection("Renletix company A")]
    public class LookupCommandTests
    {
        private readonly RenletixCompany _company;

        public LookupCommandTests(RenletixCompany company)
        {
            _company = company;
        }

        internal static void Arrange(RenletixCompany c)
        {
            // Two 2026 periods: November has both ledger statuses 0, and December has a
            // purchase-ledger status of 1.
            c.Rows("nclndd", "ncd_year, ncd_period, ncd_stdate, ncd_endate, ncd_nlstat, ncd_plstat, state",
                new object[] { 2026m, 11m, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), 0m, 0m, 1 },
                new object[] { 2026m, 12m, new DateTime(2026, 12, 1), new DateTime(2026, 12, 31), 0m, 1m, 1 });
            // The third reference, INV-2026-00000000123, is exactly 20 characters long.
            c.Rows("ptran", "pt_account, pt_trref", new object[] { "S100", "INV1" }, new object[] { "S200", "INV2" }, new object[] { "S100", "INV-2026-00000000123" });
            c.Rows("cname", "cn_ref, cn_fact", new object[] { "ST1", "BOX" });
            c.Rows("cfact", "cf_code, cf_dps, cf_factor, cf_labour", new object[] { "BOX", 1m, 12m, true });
            c.Rows("pterms", "pr_account, pr_code, pr_set1day, pr_set1pct, pr_set2day, pr_set2pct", new object[] { "S100", "", 10m, 2.5m, 30m, 1m });
        }

        private T Run<TCommand, T>(params string[] nameValues) where TCommand : IServerCommand, new()
        {
            return RenletixCompany.Reply<T>(_company.Run<TCommand>(nameValues));
        }

        [Fact]
        public void GetNextOpenPeriod_TheOpenPeriodOfTheDate()
        {
            Assert.Equal("2026 11 2026-11-01", Format(Run<Renletix_GetNextOpenPeriod, OpenPeriodDTO>("TransactionDate", "2026-11-15")));
            // A December date gives year 0, period 0 and no start date, since December's
            // purchase-ledger status is 1.
            Assert.Equal("0 0 ", Format(Run<Renletix_GetNextOpenPeriod, OpenPeriodDTO>("TransactionDate", "2026-12-13")));
        }

        /// <summary>
        /// The 0 formats print the decimal year and period with no decimal places.
        /// </summary>
        private static string Format(OpenPeriodDTO period) => $"{period.Year:0} {period.PeriodNumber:0} {period.PeriodStartDate:yyyy-MM-dd}";

        [Fact]
        public void GetJournalNumber_RecordIdOfTheReference()
        {
            var first = Run<Renletix_GetJournalNumber, string>("Reference", "INV1");

            // INV1 and INV2 were inserted consecutively, so their record ids, returned as text,
            // differ by one. An unknown reference gives an empty string.
            Assert.Equal((int.Parse(first) + 1).ToString(), Run<Renletix_GetJournalNumber, string>("Reference", "INV2"));
            Assert.Equal("", Run<Renletix_GetJournalNumber, string>("Reference", "INV9"));
        }

        [Fact]
        public void IsSupplierRefUnique_PerSupplier()
        {
            Assert.False(Run<Renletix_IsSupplierRefUnique, bool>("Reference", "INV1", "SupplierCode", "S100"));
            // INV1 belongs to S100, so it is taken for S100 but unique for S200, which has only
            // INV2.
            Assert.True(Run<Renletix_IsSupplierRefUnique, bool>("Reference", "INV1", "SupplierCode", "S200"));
        }

        [Fact]
        public void IsSupplierRefUnique_ReferenceLongerThanTheField_ComparesItsFirst20Characters()
        {
            // The 22-character reference is cut to its first 20, INV-2026-00000000123, which S100
            // already has.
            Assert.False(Run<Renletix_IsSupplierRefUnique, bool>("Reference", "INV-2026-00000000123/B", "SupplierCode", "S100"));
        }

        [Fact]
        public void GetStockProfile_ProfileOfTheItem()
        {
            var profile = Run<Renletix_GetStockProfile, StockProfileDTO>("StockReference", "ST1");

            // Factor 12, one decimal place and the labour flag come from cfact row BOX, which item
            // ST1 names in cn_fact.
            Assert.Equal("12 1 True", $"{profile.Factor:0} {profile.DecimalPlaces:0} {profile.IsLabourItem}");
        }

        [Fact]
        public void GetSupplierDiscounts_TheSuppliersOwnTerms()
        {
            var discounts = Run<Renletix_GetSupplierDiscounts, SupplierDiscountsDTO>("SupplierCode", "S100");

            // These are S100's settlement days and percentages from pterms. Format 0.# drops
            // trailing zeros, so 2.5 and 1 print as written.
            Assert.Equal("10 2.5 30 1", $"{discounts.Settlement1Days:0.#} {discounts.Settlement1Percentage:0.#} {discounts.Settlement2Days:0.#} {discounts.Settlement2Percentage:0.#}");
        }
    }
}
