/*
 * Runs each ledger's transfer to the nominal ledger of company A, its own nominal company, and
 * checks what lands on the accounts. Each test links the ledger with NominalLedger(linkSwitch,
 * linkCompany) and seeds the ledger's nominal rows dated Day. It then runs the transfer with the
 * options shared through Transfer, or the payroll's own list, and asserts on the account balances
 * and, most often, that no row is left without its done flag set to Y. A row naming an account the
 * ledger does not have is expected on a suspense account instead. The payroll transfer is also run
 * from a second company and through the transfers the period end runs for its linked companies.
 */
using System;
using System.IO;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Cashbook;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Payroll;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Sales;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Stock;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Xunit;

namespace OperaDips.Tests
{
    /// <summary>
    /// The transfers from the ledgers to the nominal ledger of company A (its own nominal company), run in the current
    /// period (December 2026) without period control.
    /// </summary>
    [Collection("Activations")]
    public class TransferProcessTests : ProcessTests
    {
        /// <summary>
        /// The fixture is handed to the base class, and the Activations collection keeps these
        /// tests from running in parallel with the other classes in it.
        /// </summary>
        public TransferProcessTests(OperaCompany opera) : base(opera)
        {
        }

        /// <summary>
        /// Company A's nominal ledger (December 2026 its current period), linked to the named ledger (its seqco switch
        /// and link company).
        /// </summary>
        private void NominalLedger(string linkSwitch, string linkCompany)
        {
            // For (co_sl2nl, co_slnlco) this builds UPDATE seqco SET co_sl2nl = 1, co_slnlco = 'A'
            // WHERE co_code = 'A'. With a null link company, as for the cashbook and payroll, only
            // the switch is set.
            SystemSql($"UPDATE seqco SET {linkSwitch} = 1{(linkCompany == null ? "" : ", " + linkCompany + " = 'A'")} WHERE co_code = 'A'");
            // Then the ledger itself is set up, with December as its current period.
            NominalLedger(12);
        }

        /// <summary>
        /// Options shared by the sales, purchase, stock and cashbook transfers, in which only the
        /// report design changes. ReportOnly=false makes the run post rather than only report.
        /// </summary>
        private static string[] Transfer(string report) => new[] { "SourceCompanyId=A", "OPAInUse=false", "SystemDate=2026-12-13", "IgnoreAdvanced=false", "ReportOnly=false",
            "FileSaveLocation=none", "PublisherDescription=Test", "ReportDesignName=" + report };

        [Fact]
        public void SalesTransfer_PostsTheLedgersRows_ARowOfAnUnknownAccountToSuspense()
        {
            NominalLedger("co_sl2nl", "co_slnlco");
            Insert("snoml", new { sx_nacnt = "E100", sx_type = "I", sx_date = Day, sx_value = 100m, sx_tref = "INV1", sx_srcco = "S" });
            Insert("snoml", new { sx_nacnt = "E999", sx_type = "I", sx_date = Day, sx_value = 50m, sx_tref = "INV2", sx_srcco = "S" });

            var result = Run(new NominalSalesTransferProcess(), "MN", Transfer("NominalSalesTransferReport"));

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Ledger Sales Transfer", FinalProgress.MessageText1);
            Assert.Equal(-100m, Posted("E100"));
            // E999's 50 goes to the suspense account C110 instead.
            Assert.Equal(-50m, Posted("C110"));
            // C100 takes the debit of both rows, 100 + 50 = 150, so the transfer still balances.
            Assert.Equal(150m, Posted("C100"));
            // Every row is marked done, the suspense one too.
            Assert.Equal(0, Company("SELECT COUNT(*) FROM snoml WHERE sx_done <> 'Y'"));
        }

        [Fact]
        public void PurchaseTransfer_PostsTheLedgersRows_ARowOfAnUnknownAccountToSuspense()
        {
            NominalLedger("co_pl2nl", "co_plnlco");
            Insert("pnoml", new { px_nacnt = "K100", px_type = "I", px_date = Day, px_value = 80m, px_tref = "PIN1", px_srcco = "P" });
            Insert("pnoml", new { px_nacnt = "K999", px_type = "I", px_date = Day, px_value = 20m, px_tref = "PIN2", px_srcco = "P" });

            var result = Run(new NominalPurchaseTransferProcess(), "MN", Transfer("NominalPurchaseTransferReport"));

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Ledger Purchase Transfer", FinalProgress.MessageText1);
            Assert.Equal(80m, Posted("K100"));
            // K999's 20 goes to D110 instead.
            Assert.Equal(20m, Posted("D110"));
            // D100 takes the credit of both rows: -(80 + 20) = -100.
            Assert.Equal(-100m, Posted("D100"));
            Assert.Equal(0, Company("SELECT COUNT(*) FROM pnoml WHERE px_done <> 'Y'"));
        }

        [Fact]
        public void StockTransfer_PostsTheMovements_AMovementOfAnUnknownAccountToStockSuspense()
        {
            NominalLedger("co_st2nl", "co_stnlco");
            Insert("cnoml", new { cx_nacnt = "F100", cx_type = "I", cx_mtype = "STOCK_VAL", cx_date = Day, cx_value = -40m, cx_tref = "ISS1", cx_srcco = "C" });
            Insert("cnoml", new { cx_nacnt = "K999", cx_type = "I", cx_mtype = "GOODS_OUT", cx_date = Day, cx_value = 30m, cx_tref = "ISS1", cx_srcco = "C" });

            var result = Run(new NominalStockTransferProcess(), "MN,MC", Transfer("StockTransferReport"));

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Ledger Stock Transfer", FinalProgress.MessageText1);
            Assert.Equal(-40m, Posted("F100"));
            // K999's 30 goes to K110, the stock suspense account.
            Assert.Equal(30m, Posted("K110"));
            // The two movements net to -40 + 30 = -10, so K120 takes 10 to balance.
            Assert.Equal(10m, Posted("K120"));
            Assert.Equal(0, Company("SELECT COUNT(*) FROM cnoml WHERE cx_done <> 'Y'"));
        }

        [Fact]
        public void CashbookTransfer_PostsTheEntries_AnEntryOfAnUnknownAccountToSuspense()
        {
            NominalLedger("co_cashb", null);
            Insert("anoml", new { ax_nacnt = "F100", ax_source = "R", ax_date = Day, ax_value = 70m, ax_tref = "REC1", ax_srcco = "A" });
            Insert("anoml", new { ax_nacnt = "K999", ax_source = "R", ax_date = Day, ax_value = -70m, ax_tref = "REC1", ax_srcco = "A" });

            var result = Run(new NominalCashbookTransferProcess(), "MN,MA", Transfer("NominalCashbookTransferReport"));

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Ledger Cashbook Transfer", FinalProgress.MessageText1);
            Assert.Equal(70m, Posted("F100"));
            // K999's -70 goes to C110; the two entries already net to zero at +70 and -70.
            Assert.Equal(-70m, Posted("C110"));
            Assert.Equal(0, Company("SELECT COUNT(*) FROM anoml WHERE ax_done <> 'Y'"));
        }

        [Fact]
        public void PayrollTransfer_RunOnItsOwn_PostsThePayroll()
        {
            NominalLedger("co_wg2nl", null);
            Insert("wnoml", new { wx_nacnt = "K100", wx_type = "P", wx_date = Day, wx_value = 500m, wx_tref = "WEEK 50", wx_srcco = "W" });
            // The two lines balance on their own, and neither goes to suspense.
            Insert("wnoml", new { wx_nacnt = "C110", wx_type = "P", wx_date = Day, wx_value = -500m, wx_tref = "WEEK 50", wx_srcco = "W" });

            // The payroll transfer takes its own option list instead of Transfer's.
            var result = Run(new NominalPayrollTransferProcess(), "MN", "SourceCompanyId=A", "OpaInUse=false", "SystemDate=2026-12-13", "MultiCurrencyFeatureEnabled=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Ledger Payroll Transfer", FinalProgress.MessageText1);
            Assert.Equal(500m, Posted("K100"));
            Assert.Equal(0, Company("SELECT COUNT(*) FROM wnoml WHERE wx_done <> 'Y'"));
        }

        [Fact]
        public void PayrollTransfer_ALineThatCannotBeMarkedTransferred_FailsTheRun()
        {
            NominalLedger("co_wg2nl", null);
            Insert("wnoml", new { wx_nacnt = "C110", wx_type = "P", wx_date = Day, wx_value = -500m, wx_tref = "WEEK 50", wx_srcco = "W", wx_jrnl = 1m });
            Insert("wnoml", new { wx_nacnt = "K100", wx_type = "P", wx_date = Day, wx_value = 500m, wx_tref = "WEEK 50", wx_srcco = "W", wx_jrnl = 2m });
            // The database refuses the last line's journal number, which the first line already holds.
            Company("CREATE UNIQUE INDEX wnoml_jrnl ON wnoml (wx_jrnl)");

            var result = Run(new NominalPayrollTransferProcess(), "MN", "SourceCompanyId=A", "OpaInUse=false", "SystemDate=2026-12-13", "MultiCurrencyFeatureEnabled=false");

            // Only the failure is checked, not anything posted before it.
            Assert.False(result.Success, Log);
        }

        [Fact]
        public void PayrollTransfer_OfACompanyPostingToAnother_WritesASummaryAccountsDetailInTheNominalCompany()
        {
            NominalLedger("co_wg2nl", null);
            Company("UPDATE nacnt SET na_post = 1 WHERE na_acnt = 'K100'");
            // Company B, a copy of A, whose payroll posts to the nominal ledger of A.
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bak");
            // B starts as a full copy of A's database through a backup to a temporary file, which
            // is deleted once it is restored.
            Company("BACKUP DATABASE O3COMPC00A TO DISK = @file", copy);
            Company("RESTORE DATABASE O3COMPC00B FROM DISK = @file", copy);
            File.Delete(copy);
            // B's seqco row is A's row copied with code B and its id raised by 1000, so that it
            // stands apart from A's row.
            SystemSql("SELECT * INTO #b FROM seqco WHERE co_code = 'A'; UPDATE #b SET co_code = 'B', id = id + 1000; INSERT INTO seqco SELECT * FROM #b");
            // B's connection string is A's with the database name changed.
            string b = CompanyConnection.Replace("C00A", "C00B");
            // In B, the payroll parameters name A as the nominal company, and one payroll line of
            // 500 to K100 waits for transfer.
            OperaCompany.Execute(b, "INSERT INTO wparm (id, wp_nlcoid, datecreated, datemodified, state) VALUES (1, 'A', @p0, @p0, 1)", Day);
            OperaCompany.Execute(b, "INSERT INTO wnoml (id, wx_nacnt, wx_type, wx_date, wx_value, wx_tref, wx_srcco, datecreated, datemodified, state) VALUES (1, 'K100', 'P', @p0, 500, 'WEEK 50', 'W', @p0, @p0, 1)", Day);

            // SourceCompanyId=B runs the transfer from B, while the asserts read A's ledger.
            var result = Run(new NominalPayrollTransferProcess(), "MN", "SourceCompanyId=B", "OpaInUse=false", "SystemDate=2026-12-13", "MultiCurrencyFeatureEnabled=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal(500m, Posted("K100"));
            // A's ndetail holds a single K100 row of 500.00, the detail of the line posted from B.
            Assert.Equal("500.00", Rows("SELECT nt_value FROM ndetail WHERE nt_acnt = 'K100'"));
        }

        [Fact]
        public void PayrollTransfer_RunByTheAllCompanyTransfers_PostsThePayroll_ALineOfAnUnknownAccountToSuspense()
        {
            NominalLedger("co_wg2nl", null);
            Insert("wnoml", new { wx_nacnt = "K100", wx_type = "P", wx_date = Day, wx_value = 500m, wx_tref = "WEEK 50", wx_srcco = "W" });
            // K999 is unknown, so its -500 is expected on C110.
            Insert("wnoml", new { wx_nacnt = "K999", wx_type = "P", wx_date = Day, wx_value = -500m, wx_tref = "WEEK 50", wx_srcco = "W" });
            // Activates MN and builds a request header named for the period end process.
            Activate("MN");
            var header = Header("NominalPeriodEndProcess");

            // As the period end runs the transfers of the companies linked to its nominal ledger.
            using (var nominal = DipUtil.GetCompanyContext(Core, 0, "A", header.UserSessionId, header.CorrelationId, "Nominal Ledger Period End"))
            {
                // One transfer model, from A to A, asking for the payroll transfer only; the
                // context of A is disposed of once the run is done.
                new NominalAllCompanyTransfers
                {
                    CalledByProcessName = "Nominal Ledger Period End", CoreObjects = Core, RequestHeader = header, MessageDetails = new NamedStringsMessage(), InputBy = "MANAGER",
                    ProcessProgressMessage = new ProgressMessage(), SystemDate = Day, TargetCompanyContext = nominal,
                    NominalTransferCompanyModelList = { new NominalTransferCompanyModel { SourceCompanyId = "A", TargetCompanyId = "A", RunPayrollTransfer = true } }
                }.RunNominalAllCompanyTransfers();
            }

            // The same outcome as the standalone run, with K999's line on C110 and every line
            // marked done.
            Assert.Equal(500m, Posted("K100"));
            Assert.Equal(-500m, Posted("C110"));
            Assert.Equal(0, Company("SELECT COUNT(*) FROM wnoml WHERE wx_done <> 'Y'"));
        }
    }
}
