/*
 * Runs each cache command through the shared collection fixture and checks the DTO list or object
 * in its reply against rows that Arrange writes into company A. The fixture's constructor calls
 * Arrange and then LookupCommandTests.Arrange on the same database, and Rows gives every row the
 * next record id. Each test renders the reply as strings to show which rows the command keeps, how
 * codes are joined into keys and how PageNo and PageSize pick rows. Where the expected order does
 * not matter, the strings are sorted first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using RENLETIX;
using Renletix.Connectors.Opera.DTO;
using Xunit;

namespace Renletix.Tests
{
    /// <summary>
    /// The cache commands on company A's own rows: each reply is the rows the command selects, paged where it pages.
    /// </summary>
    [Collection("Renletix company A")]
    public class CacheCommandTests
    {
        /// <summary>
        /// _company is the single fixture instance shared by every class in the collection, so the
        /// rows and the record-id counter are common to all of them.
        /// </summary>
        private readonly RenletixCompany _company;

        public CacheCommandTests(RenletixCompany company)
        {
            _company = company;
        }

        /// <summary>
        /// The group's rows: nominal accounts and cost centres, VAT codes, currencies, departments, projects, jobs and
        /// their lines, supplier types, suppliers with profile, terms and country, and the nominal year (its periods
        /// start a month apart, five before this month's).
        /// </summary>
        internal static void Arrange(RenletixCompany c)
        {
            // Accounts 4000 and 5000 name cost centre CC1, which has an ncntr row. Account 9000
            // names CC9, which has none, and the account-codes test expects only the first two.
            c.Rows("ncntr", "nc_cntr, nc_desc", new object[] { "CC1", "Head office" });
            c.Rows("nacnt", "na_acnt, na_cntr, na_desc", new object[] { "4000", "CC1", "Sales" }, new object[] { "5000", "CC1", "Purchases" }, new object[] { "9000", "CC9", "No cost centre" });
            // The VAT-codes test expects codes 1, 2 and 5. Code 3 is dropped for its sales
            // transaction type S and code 4 for being dormant. Code 2 is the one with tx_pvaimp
            // set.
            c.Rows("ztax", "tx_code, tx_ctrytyp, tx_trantyp, tx_desc, tx_rate1, tx_dormant, tx_pvaimp",
                new object[] { "1", "H", "P", "Standard", 17.5m, false, false }, new object[] { "2", "H", "P", "Postponed", 20m, false, true },
                new object[] { "3", "H", "S", "Sales", 20m, false, false }, new object[] { "4", "H", "P", "Dormant", 5m, true, false }, new object[] { "5", "R", "P", "EC", 0m, false, false });
            // EUR is the home currency with multiply set, and USD divides at 1.25. JPY has state
            // 2; here and in njob, nproj, plook and pname, state 2 marks the rows the commands
            // leave out.
            c.Rows("zxchg", "xc_curr, xc_desc, xc_mult, xc_prate, xc_dec, xc_home, state",
                new object[] { "EUR", "Euro", true, 1m, 2m, true, 1 }, new object[] { "USD", "Dollar", false, 1.25m, 2m, false, 1 }, new object[] { "JPY", "Yen", false, 150m, 0m, false, 2 });
            c.Rows("njob", "no_job, no_desc, state", new object[] { "D1", "Sales dept", 1 }, new object[] { "D9", "Closed dept", 2 });
            c.Rows("nproj", "nr_project, nr_desc, state", new object[] { "P1", "Project one", 1 }, new object[] { "P9", "Old project", 2 });
            // J300 has a completion date, so it is the job left out. J100 has an empty phase.
            c.Rows("jchead", "jh_cstdoc, jh_phase, jh_desc, jh_cmdate", new object[] { "J100", "", "Kitchen", null }, new object[] { "J200", "PH1", "Roof", null }, new object[] { "J300", "", "Done", new DateTime(2026, 1, 31) });
            c.Rows("jccode", "ja_ccode, ja_csttype", new object[] { "LAB", 1m }, new object[] { "MAT", 2m });
            c.Rows("jcline", "jd_cstdoc, jd_phase, jd_line, jd_ccode, jd_stref, jd_desc",
                new object[] { "J100", "", "1", "LAB", "", "Labour" }, new object[] { "J100", "", "2", "MAT", "", "Materials" }, new object[] { "J100", "", "3", "LAB", "ST1", "Stocked labour" });
            c.Rows("plook", "lk_code, lk_desc, state", new object[] { "T1", "Trade", 1 }, new object[] { "T9", "Old type", 2 });
            // S001's pprfls and pterms rows give it VAT code 1, currency EUR and 30 payment days.
            // In vcntry, GB is the home country while FR is an EC member and VAT registered.
            c.Rows("pname", "pn_account, pn_name, pn_ctry, state", new object[] { "S001", "Alpha Ltd", "GB", 1 }, new object[] { "S002", "Beta SA", "FR", 1 }, new object[] { "S000", "Gone", "GB", 2 });
            c.Rows("pprfls", "pc_account, pc_code, pc_vatcode, pc_currncy", new object[] { "S001", "", "1", "EUR" });
            c.Rows("pterms", "pr_account, pr_code, pr_termday, pr_termtyp", new object[] { "S001", "", 30m, 1m });
            c.Rows("vcntry", "vt_country, vt_home, vt_member, vt_vatregd", new object[] { "GB", true, false, false }, new object[] { "FR", false, true, true });
            // first is the first day of the month five months back. For a today of 15 March,
            // AddDays(1 - 15) gives 1 March, and AddMonths(-5) gives 1 October of the year before.
            var first = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-5);
            // Writes one nparm row for period 1 of a 12-period year starting at first, whose
            // year-end is the day before first's anniversary. np_per1 to np_per12 are the first
            // days of twelve consecutive months, so this month is period 6.
            c.Rows("nparm", "np_perno, np_year, np_periods, np_eoy, " + string.Join(", ", Enumerable.Range(1, 12).Select(p => "np_per" + p)),
                new object[] { 1m, (decimal)first.Year, 12m, first.AddYears(1).AddDays(-1) }.Concat(Enumerable.Range(0, 12).Select(p => (object)first.AddMonths(p))).ToArray());
        }

        private List<TDto> Run<TCommand, TDto>(params string[] nameValues) where TCommand : IServerCommand, new()
        {
            // Reply asserts success before deserialising, so a refused command fails the test with
            // its own message.
            return RenletixCompany.Reply<List<TDto>>(_company.Run<TCommand>(nameValues));
        }

        [Fact]
        public void CacheAccountCodes_AccountsWithTheirCostCentre_Paged()
        {
            // Codes join the account and its cost centre, so "4000" and "CC1" give "4000CC1".
            // Names join the account and cost-centre descriptions.
            Assert.Equal(new[] { "4000CC1 Sales Head office", "5000CC1 Purchases Head office" }, Run<Renletix_CacheAccountCodes, AccountCodeDTO>().Select(a => a.Code + " " + a.Name));
            // PageNo counts from 1: page 2 at one row per page returns the second account,
            // 5000CC1.
            Assert.Equal("5000CC1", Run<Renletix_CacheAccountCodes, AccountCodeDTO>("PageNo", "2", "PageSize", "1").Single().Code);
        }

        [Fact]
        public void CacheVatCodes_PurchaseCodesInUse()
        {
            var codes = Run<Renletix_CacheVatCodes, VatCodeDTO>();

            // Each code joins country type, transaction type and tax code, so H, P and 1 give HP1.
            // The import code HP2 shows a rate of 20.00 but has an actual rate of 0.
            Assert.Equal(new[] { "HP1 Standard 17.50/17.50", "HP2 Postponed 20.00/0", "RP5 EC 0.00/0.00" }, codes.Select(v => $"{v.Code} {v.Name} {v.DisplayRate}/{v.ActualRate}").OrderBy(v => v));
            Assert.True(codes.Single(v => v.Code == "HP2").IsPvaImport);
        }

        [Fact]
        public void CacheCurrencyCodes_CurrenciesNotDeleted()
        {
            // The operator is * for a currency with xc_mult set and / otherwise. Format 0.##
            // prints 1.25 and 1 without trailing zeros.
            Assert.Equal(new[] { "EUR Euro * 1", "USD Dollar / 1.25" }, Run<Renletix_CacheCurrencyCodes, CurrencyCodeDTO>().Select(x => $"{x.Code} {x.Name} {x.Operator} {x.Rate:0.##}").OrderBy(x => x));
        }

        [Fact]
        public void CacheSuppliers_TaxCodesOfTheirCountry_Paged()
        {
            var alpha = Run<Renletix_CacheSuppliers, SupplierDTO>("PageNo", "1", "PageSize", "1").Single();
            var beta = Run<Renletix_CacheSuppliers, SupplierDTO>("PageNo", "2", "PageSize", "1").Single();

            Assert.Equal("S001 Alpha Ltd HP1 EUR 30", $"{alpha.Code} {alpha.Name} {alpha.VatCode} {alpha.CurrencyCode} {alpha.PaymentDueDays}");
            // Alpha's GB country gives the home purchase codes HP1 and HP2, while Beta's FR gives
            // only RP5.
            Assert.Equal(new[] { "HP1", "HP2" }, alpha.AnalysisRestrictions.Select(r => r.Code).OrderBy(r => r));
            Assert.Equal("S002 RP5", beta.Code + " " + string.Join(",", beta.AnalysisRestrictions.Select(r => r.Code)));
        }

        [Fact]
        public void CacheSupplier_TheSupplierOfTheCode()
        {
            var supplier = RenletixCompany.Reply<SupplierDTO>(_company.Run<Renletix_CacheSupplier>("SupplierCode", "S002"));

            // The country code and flags come from the vcntry row for FR, the country of S002.
            Assert.Equal("Beta SA FR", supplier.Name + " " + supplier.Country.CountryCode);
            Assert.True(supplier.Country.IsEcMember && supplier.Country.IsVatRegistered);
        }

        [Fact]
        public void CacheSupplier_UnknownCode_IsRefused()
        {
            var reply = _company.Run<Renletix_CacheSupplier>("SupplierCode", "S999");

            // An unknown code comes back as a failed reply, not a thrown exception. Its message
            // begins with the ArgumentNullException type name.
            Assert.False(reply.Success);
            Assert.StartsWith("System.ArgumentNullException", reply.MessageText);
        }

        [Fact]
        public void CacheSupplierTypes_TypesNotDeleted()
        {
            Assert.Equal("T1 Trade", Run<Renletix_CacheSupplierTypes, SupplierTypeDTO>().Select(t => t.Code + " " + t.Name).Single());
        }

        [Fact]
        public void CacheDepartments_DepartmentsNotDeleted()
        {
            // The departments command replies with VatCodeDTO objects, and only their Code and
            // Name are read.
            Assert.Equal("D1 Sales dept", Run<Renletix_CacheDepartments, VatCodeDTO>().Select(d => d.Code + " " + d.Name).Single());
        }

        [Fact]
        public void CacheProjects_ProjectsNotDeleted()
        {
            Assert.Equal("P1 Project one", Run<Renletix_CacheProjects, ProjectDTO>().Select(p => p.Code + " " + p.Name).Single());
        }

        [Fact]
        public void CacheJobCodes_JobsNotCompleted_WithTheirPhase()
        {
            // J100's empty phase is shown as N/A after a dash, while J200 carries its phase PH1.
            Assert.Equal(new[] { "J100-N/A Kitchen", "J200-PH1 Roof" }, Run<Renletix_CacheJobCodes, JobCodeDTO>().Select(j => j.Code + " " + j.Name).OrderBy(j => j));
        }

        [Fact]
        public void CacheJobCostCodes_UnstockedLinesOfOfferedCostTypes()
        {
            var line = Run<Renletix_CacheJobCostCodes, JobCostCodeDTO>().Single();

            // The code joins job, phase (N/A when empty), line number and cost code. LinkedCodes
            // holds the job-and-phase code, and LinkedFieldName names the CUSTOM1 analysis field.
            Assert.Equal("J100-N/A-1-LAB Labour J100-N/A CUSTOM1", $"{line.Code} {line.Name} {line.LinkedCodes} {line.LinkedFieldName}");
        }

        [Fact]
        public void CacheAnalysisDefinitions_SupplierTypeMandatoryWhenTheCompanyHasTypes()
        {
            var definitions = Run<Renletix_CacheAnalysisDefinitions, AnalysisDefinitionDTO>();

            // The order is compared as returned, and CUSTOM5 is not among the definitions.
            Assert.Equal(new[] { "CUSTOM1", "CUSTOM2", "CUSTOM3", "CUSTOM4", "CUSTOM6", "CUSTOM7", "CUSTOM8" }, definitions.Select(d => d.Code));
            // CUSTOM4 is mandatory here because plook has a supplier type in use, T1.
            Assert.True(definitions.Single(d => d.Code == "CUSTOM4").Mandatory);
        }

        [Fact]
        public void CacheJournalDefinitions_OrderInvoiceCreditNote()
        {
            // The order order, invoice, credit note is checked exactly.
            Assert.Equal(new[] { "O", "I", "C" }, Run<Renletix_CacheJournalDefinitions, JournalDefinitionDTO>().Select(j => j.Code));
        }

        [Fact]
        public void CacheLedgerDefinitions_CurrentPeriodOfTheNominalYear()
        {
            var ledger = RenletixCompany.Reply<LedgerDefinitionDTO>(_company.Run<Renletix_CacheLedgerDefinitions>());

            // With first five months back, this month is period 6, shown as 06 with first's year.
            // Its maximum of 12 periods is shown with three digits, and the base currency is EUR,
            // the home currency.
            Assert.Equal($"06/{DateTime.Today.AddMonths(-5).Year} 012 EUR", $"{ledger.CurrentPeriod} {ledger.MaxPeriods} {ledger.BaseConversionCode}");
        }
    }
}
