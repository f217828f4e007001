/*
 * Runs the period end, year end and nominal rebuild processes against company A's database and
 * checks the tables they leave behind. Each test seeds the parameter, profile, account and
 * transaction rows a process reads through the base class helpers. It then runs the process with
 * its options as name=value strings and asserts on the result and the rows left. The nominal tests
 * first set up the ledger with NominalLedger and post balanced two-line journals through Journal,
 * which also moves the accounts' year to date totals and the types' balances along with the lines.
 * Each first assert carries the result's message text and the log, so a failed run shows why.
 */
using System;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.PeriodEnd;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildPeriods;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd;
using Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd;
using Xunit;

namespace OperaDips.Tests
{
    /// <summary>
    /// The period and year ends of company A's ledgers, without period control.
    /// </summary>
    [Collection("Activations")]
    public class PeriodEndProcessTests : ProcessTests
    {
        /// <summary>
        /// The fixture is handed to the base class, and the Activations collection keeps these
        /// tests from running in parallel with the other classes in it.
        /// </summary>
        public PeriodEndProcessTests(OperaCompany opera) : base(opera)
        {
        }

        /// <summary>
        /// A journal of two lines posted to the nominal ledger, its accounts' year to date totals and its types' balances with it.
        /// </summary>
        private void Journal(int journal, decimal period, bool reversing, string debit, string credit, decimal value)
        {
            // Two lines of opposite sign, so the journal nets to zero: the debit account as type
            // B, subtype 10 with +value, and the credit account as type P, subtype 20 with -value.
            // For value 200 that is +200 and -200.
            foreach (var line in new[] { (debit, "B", "10", value), (credit, "P", "20", -value) })
            {
                // Both lines share the journal's number and carry a reference and post id built
                // from it (journal 3 gives J3 and _J3), year 2026, the given period and the
                // reversing flag.
                Insert("ntran", new { nt_acnt = line.Item1, nt_type = line.Item2, nt_subt = line.Item3, nt_jrnl = (decimal)journal, nt_ref = "J" + journal, nt_inp = "MANAGER",
                    nt_trtype = "J", nt_entr = Month((int)period), nt_value = line.Item4, nt_year = 2026m, nt_period = period, nt_rvrse = reversing, nt_pstid = "_J" + journal });
            }
            // Both year to date totals grow by the positive value, the debit total on the debit
            // account and the credit total on the credit account.
            Company("UPDATE nacnt SET na_ytddr = na_ytddr + @p0 WHERE na_acnt = @p1", value, debit);
            Company("UPDATE nacnt SET na_ytdcr = na_ytdcr + @p0 WHERE na_acnt = @p1", value, credit);
            // With no WHERE every type row moves: B rows by +value and all others by -value, so
            // with value 30 a B row gains 30 and a P row loses 30.
            Company("UPDATE ntype SET nt_bal = nt_bal + CASE nt_type WHEN 'B' THEN @p0 ELSE -@p0 END", value);
        }

        [Fact]
        public void NominalPeriodEnd_MovesToTheNextPeriod_ReversesItsReversingJournal_TransfersALateSalesRow()
        {
            // The current period is 11, so journal 3 falls in the period being ended and the
            // reversing journal 4 falls in the next one.
            NominalLedger(11);
            // Switches the sales-to-nominal link on with company A as its link company, so the
            // period end finds the sales row below still untransferred.
            SystemSql("UPDATE seqco SET co_sl2nl = 1, co_slnlco = 'A', co_rtupdnl = 1 WHERE co_code = 'A'");
            Journal(3, 11, false, "C100", "E100", 200m);
            Journal(4, 12, true, "F100", "K100", 30m);
            // Not yet transferred though dated in the period being ended: the period end goes on as asked, and transfers it.
            Insert("snoml", new { sx_nacnt = "E100", sx_type = "I", sx_date = new DateTime(2026, 11, 15), sx_value = 40m, sx_tref = "INV9", sx_srcco = "S" });

            // ContinueOnUntransferredNominals=true lets the run go on past that untransferred row;
            // compression and the history rebuild are off and no ledger's postings are blocked.
            var result = Run(new NominalPeriodEndProcess(), "MN", "OPAInUse=false", "SystemDate=2026-11-20", "CompressTransactions=false", "BlockSalesPostings=false",
                "BlockStockPostings=false", "BlockPurchasePostings=false", "BlockPayrollPostings=false", "BlockNominalPostings=false", "BlockFixedAssetsPostings=false",
                "RebuildNominalHistory=false", "ContinueOnUntransferredNominals=true");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Ledger Period End", FinalProgress.MessageText1);
            // Period 11 is ended, so the current period is now 12.
            Assert.Equal(12m, Company("SELECT np_perno FROM nparm"));
            // Journal 4's reversal is a line of the opposite sign, -30 against F100's +30, posted
            // in period 12 with the reference REVERSAL.
            Assert.Equal(-30m, Company("SELECT nt_value FROM ntran WHERE nt_acnt = 'F100' AND nt_ref = 'REVERSAL' AND nt_period = 12"));
            // E100 holds journal 3's credit of -200 and the transferred sales row's -40: -200 +
            // -40 = -240.
            Assert.Equal(-240m, Posted("E100"));
            // The run leaves exactly one PDF in the company's spool folder.
            Assert.Equal(1, Directory.GetFiles(Path.Combine(Core.CompanyPath, "PDF", "Spool"), "*.PDF").Length);
        }

        [Fact]
        public void SalesPeriodEnd_RemovesPaidTransactions_AndOnesOfNoCustomer_StampsTheOutstanding()
        {
            // A retention of 0, so the paid rows of the month before are old enough to go.
            Insert("sparm", new { sp_period = "Monthly", sp_retain = 0m });
            Insert("sprfls", new { sc_code = "P1", sc_name = "Standard", sc_open = true });
            Insert("sname", new { sn_account = "C001", sn_name = "First", sn_cprfl = "P1", sn_currbal = 0m });
            Insert("sname", new { sn_account = "C002", sn_name = "Second", sn_cprfl = "P1", sn_currbal = 50m });
            // INV1 and REC1 cancel out at +100 and -100 and are both fully paid with no balance
            // left, so the period end removes the pair.
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 10, 5), st_trref = "INV1", st_trtype = "I", st_trvalue = 100m, st_trbal = 0m, st_paid = "P", st_advance = "N" });
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 10, 20), st_trref = "REC1", st_trtype = "R", st_trvalue = -100m, st_trbal = 0m, st_paid = "P", st_advance = "N" });
            // INV2 still owes its whole 50, which matches C002's current balance, so it stays.
            Insert("stran", new { st_account = "C002", st_trdate = new DateTime(2026, 11, 10), st_trref = "INV2", st_trtype = "I", st_trvalue = 50m, st_trbal = 50m, st_advance = "N" });
            // A transaction left of a customer no longer there: the period end drops it.
            Insert("stran", new { st_account = "C009", st_trdate = new DateTime(2026, 11, 12), st_trref = "INV3", st_trtype = "I", st_trvalue = 20m, st_trbal = 20m, st_advance = "N" });

            // RemoveCompleted=true is what lets the paid transactions go.
            var result = Run(new SalesPeriodEndProcess(), "MN", "OPAInUse=false", "SystemDate=2026-11-30", "PeriodEndDate=2026-11-30", "PeriodNoOfDays=30", "ZeroiseTurnOver=false",
                "BlockSalesPostings=false", "RemoveCompleted=true", "RemoveLapsed=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Sales Ledger Period End", FinalProgress.MessageText1);
            // Of the four rows only INV2 is left.
            Assert.Equal("INV2", Rows("SELECT st_trref FROM stran"));
            // INV2, the only row left, is stamped with the date given as PeriodEndDate.
            Assert.Equal(new DateTime(2026, 11, 30), Company("SELECT st_pedate FROM stran"));
            // C002's history row takes its outstanding balance of 50.
            Assert.Equal(50m, Company("SELECT si_outbal FROM shist WHERE si_account = 'C002'"));
        }

        [Fact]
        public void SalesPeriodEnd_KeepsTheLatestAdvancedInvoiceDate_WritesTheOrderBalanceToTheHistory()
        {
            Insert("sparm", new { sp_period = "Monthly", sp_retain = 0m, sp_perdday = 3m });
            Insert("sprfls", new { sc_code = "P1", sc_name = "Standard", sc_open = true });
            // The account starts with a last invoice date of 10 November and an order balance of
            // 75, which the history row is to pick up.
            Insert("sname", new { sn_account = "C002", sn_name = "Second", sn_cprfl = "P1", sn_currbal = 50m, sn_ordrbal = 75m, sn_lastinv = new DateTime(2026, 11, 10) });
            Insert("stran", new { st_account = "C002", st_trdate = new DateTime(2026, 11, 10), st_trref = "INV2", st_trtype = "I", st_trvalue = 50m, st_trbal = 50m, st_advance = "N" });
            // Posted in advance, the later one first: the account's last invoice date is the later one.
            Insert("stran", new { st_account = "C002", st_trdate = new DateTime(2026, 12, 10), st_trref = "INV4", st_trtype = "I", st_trvalue = 30m, st_vatval = 5m, st_trbal = 30m, st_advance = "Y" });
            // INV5 is dated five days before INV4 yet inserted after it, so the expected date has
            // to come from the latest date and not from the row order.
            Insert("stran", new { st_account = "C002", st_trdate = new DateTime(2026, 12, 5), st_trref = "INV5", st_trtype = "I", st_trvalue = 12m, st_vatval = 2m, st_trbal = 12m, st_advance = "Y" });

            var result = Run(new SalesPeriodEndProcess(), "MN", "OPAInUse=false", "SystemDate=2026-11-30", "PeriodEndDate=2026-11-30", "PeriodNoOfDays=30", "ZeroiseTurnOver=false",
                "BlockSalesPostings=false", "RemoveCompleted=true", "RemoveLapsed=false");

            Assert.True(result.Success, result.MessageText + Log);
            // The later of the two advance dates, INV4's, and not INV5's.
            Assert.Equal(new DateTime(2026, 12, 10), Company("SELECT sn_lastinv FROM sname WHERE sn_account = 'C002'"));
            // The order balance of 75 lands on the history row of age 1.
            Assert.Equal(75m, Company("SELECT si_ordbal FROM shist WHERE si_account = 'C002' AND si_age = 1"));
        }

        [Fact]
        public void SalesPeriodEnd_RemovesTheInvoiceImageOfAPaidTransactionOlderThanTheLedgersRetention()
        {
            // The ledger's sp_retain is 12 and its sp_retzoom 3. INV1 loses its image while INV2
            // keeps its own, which fits the 3 and not the 12.
            Insert("sparm", new { sp_period = "Monthly", sp_retain = 12m, sp_retzoom = 3m });
            // The profile keeps images as long as the ledger does; codes in their fixed widths, as the ledger keeps them.
            Insert("sprfls", new { sc_code = "P1      ", sc_account = "        ", sc_name = "Standard", sc_open = true, sc_retzoom = 0m });
            Insert("sname", new { sn_account = "C001", sn_name = "First", sn_cprfl = "P1      " });
            // Each paid invoice names its image file in st_memo, and the files written below carry
            // those names in the company's PDF folder.
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 5, 10), st_trref = "INV1", st_trtype = "I", st_trvalue = 100m, st_trbal = 0m, st_paid = "P", st_advance = "N", st_memo = "INV1.PDF" });
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 10, 10), st_trref = "INV2", st_trtype = "I", st_trvalue = 50m, st_trbal = 0m, st_paid = "P", st_advance = "N", st_memo = "INV2.PDF" });
            string pdf = Path.Combine(Core.CompanyPath, "PDF");
            // The content is only a marker, because the test checks no more than whether each file
            // exists.
            File.WriteAllText(Path.Combine(pdf, "INV1.PDF"), "%PDF");
            File.WriteAllText(Path.Combine(pdf, "INV2.PDF"), "%PDF");

            var result = Run(new SalesPeriodEndProcess(), "MN", "OPAInUse=false", "SystemDate=2026-11-30", "PeriodEndDate=2026-11-30", "PeriodNoOfDays=30", "ZeroiseTurnOver=false",
                "BlockSalesPostings=false", "RemoveCompleted=true", "RemoveLapsed=false");

            Assert.True(result.Success, result.MessageText + Log);
            // INV1, over six months before the period end, is past the 3 periods, so its file is
            // gone.
            Assert.False(File.Exists(Path.Combine(pdf, "INV1.PDF")));
            // INV2, under two months before the period end, is within the 3 periods, so its file
            // stays.
            Assert.True(File.Exists(Path.Combine(pdf, "INV2.PDF")));
        }

        [Fact]
        public void SalesPeriodEnd_OfALedgerInPeriodsOfDays_RemovesAPaidTransactionOlderThanItsRetention()
        {
            // Periods of 28 days with 2 kept, so the cut-off is 56 days before the period end.
            Insert("sparm", new { sp_period = "28 Days", sp_retain = 2m });
            Insert("sprfls", new { sc_code = "P1", sc_name = "Standard", sc_open = true });
            Insert("sname", new { sn_account = "C001", sn_name = "First", sn_cprfl = "P1" });
            // Paid four and one periods of 28 days before the period end: the ledger keeps two.
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 8, 1), st_trref = "INV1", st_trtype = "I", st_trvalue = 100m, st_trbal = 0m, st_paid = "P", st_advance = "N" });
            // INV1 is 121 days before the period end, over four periods and past the 56 days. INV2
            // is 29 days before, about one period, so it stays.
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 11, 1), st_trref = "INV2", st_trtype = "I", st_trvalue = 50m, st_trbal = 0m, st_paid = "P", st_advance = "N" });

            // PeriodNoOfDays=28 matches the ledger's 28 Days setting.
            var result = Run(new SalesPeriodEndProcess(), "MN", "OPAInUse=false", "SystemDate=2026-11-30", "PeriodEndDate=2026-11-30", "PeriodNoOfDays=28", "ZeroiseTurnOver=false",
                "BlockSalesPostings=false", "RemoveCompleted=true", "RemoveLapsed=false");

            Assert.True(result.Success, result.MessageText + Log);
            // Only INV2 is left.
            Assert.Equal("INV2", Rows("SELECT st_trref FROM stran"));
        }

        [Fact]
        public void PurchasePeriodEnd_RemovesPaidTransactions_AndOnesOfNoSupplier_KeepsTheOutstanding()
        {
            // As in the sales test: a retention of 0 and paid rows of the month before.
            Insert("pparm", new { pp_period = "Monthly", pp_retain = 0m });
            Insert("pprfls", new { pc_code = "P1", pc_name = "Standard", pc_open = true });
            Insert("pname", new { pn_account = "S001", pn_name = "First", pn_sprfl = "P1" });
            Insert("pname", new { pn_account = "S002", pn_name = "Second", pn_sprfl = "P1", pn_currbal = -60m });
            // Supplier invoices are negative and payments positive, the reverse of sales. PIN1 at
            // -90 and PAY1 at +90 cancel, and both are fully paid.
            Insert("ptran", new { pt_account = "S001", pt_trdate = new DateTime(2026, 10, 5), pt_trref = "PIN1", pt_trtype = "I", pt_trvalue = -90m, pt_trbal = 0m, pt_paid = "P", pt_advance = "N" });
            Insert("ptran", new { pt_account = "S001", pt_trdate = new DateTime(2026, 10, 20), pt_trref = "PAY1", pt_trtype = "P", pt_trvalue = 90m, pt_trbal = 0m, pt_paid = "P", pt_advance = "N" });
            // PIN2 still owes its whole -60, which matches S002's current balance, so it stays.
            Insert("ptran", new { pt_account = "S002", pt_trdate = new DateTime(2026, 11, 10), pt_trref = "PIN2", pt_trtype = "I", pt_trvalue = -60m, pt_trbal = -60m, pt_advance = "N" });
            // A transaction left of a supplier no longer there: the period end drops it.
            Insert("ptran", new { pt_account = "S009", pt_trdate = new DateTime(2026, 11, 12), pt_trref = "PIN3", pt_trtype = "I", pt_trvalue = -20m, pt_trbal = -20m, pt_advance = "N" });

            var result = Run(new PurchasePeriodEndProcess(), "MN", "OPAInUse=false", "SystemDate=2026-11-30", "PeriodEndDate=2026-11-30", "PeriodNoOfDays=30",
                "ZeroiseTurnOver=false", "BlockPurchasePostings=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Purchase Ledger Period End", FinalProgress.MessageText1);
            Assert.Equal("PIN2", Rows("SELECT pt_trref FROM ptran"));
            // Only PIN2 is left, and S002's history row takes its outstanding -60.
            Assert.Equal(-60m, Company("SELECT pi_outbal FROM phist WHERE pi_account = 'S002'"));
        }

        [Fact]
        public void PurchasePeriodEnd_BringsABalanceForwardSuppliersOlderInvoiceForwardToTheSystemMonth()
        {
            Insert("pparm", new { pp_period = "Monthly", pp_retain = 0m });
            // pc_open is false here. The P1 profile of the test before has it true, and there PIN2
            // stays as it is.
            Insert("pprfls", new { pc_code = "P2", pc_name = "Balance forward", pc_open = false });
            Insert("pname", new { pn_account = "S002", pn_name = "Second", pn_sprfl = "P2", pn_currbal = -60m });
            // PIN2 is dated a month before the system month and is still outstanding.
            Insert("ptran", new { pt_account = "S002", pt_trdate = new DateTime(2026, 10, 10), pt_trref = "PIN2", pt_trtype = "I", pt_trvalue = -60m, pt_trbal = -60m, pt_advance = "N" });

            var result = Run(new PurchasePeriodEndProcess(), "MN", "OPAInUse=false", "SystemDate=2026-11-30", "PeriodEndDate=2026-11-30", "PeriodNoOfDays=30",
                "ZeroiseTurnOver=false", "BlockPurchasePostings=false");

            Assert.True(result.Success, result.MessageText + Log);
            // The invoice gives way to a balance brought forward, dated the first of the system month it is carried to.
            Assert.Equal(-60m, Company("SELECT pt_trbal FROM ptran WHERE pt_account = 'S002' AND pt_trtype = 'B' AND pt_trdate = @p0", new DateTime(2026, 11, 1)));
        }

        [Fact]
        public void StockPeriodEnd_RemovesCompletedMovements_LeavesOnesOfNoItem()
        {
            Insert("cparm", new { cp_defware = "MAIN" });
            Insert("cfact", new { cf_code = "STD", cf_name = "Standard", cf_fifo = true });
            Insert("cname", new { cn_ref = "W1", cn_desc = "Widget", cn_fact = "STD", cn_instock = 5m });
            Insert("cstwh", new { cs_ref = "W1", cs_whar = "MAIN", cs_instock = 5m });
            // GRN1 received 10 and ISS1 issued 10, and each is fully moved (ct_moved equals
            // ct_quan), so both are completed and go.
            Insert("ctran", new { ct_ref = "W1", ct_loc = "MAIN", ct_type = "R", ct_date = new DateTime(2026, 10, 1), ct_quan = 10m, ct_moved = 10m, ct_referen = "GRN1" });
            Insert("ctran", new { ct_ref = "W1", ct_loc = "MAIN", ct_type = "I", ct_date = new DateTime(2026, 10, 5), ct_quan = -10m, ct_moved = -10m, ct_referen = "ISS1" });
            // GRN2 has moved none of its 5, so it is not completed and stays.
            Insert("ctran", new { ct_ref = "W1", ct_loc = "MAIN", ct_type = "R", ct_date = new DateTime(2026, 11, 2), ct_quan = 5m, ct_moved = 0m, ct_referen = "GRN2" });
            // A movement of an item no longer there: the period end leaves it alone.
            Insert("ctran", new { ct_ref = "W9", ct_loc = "MAIN", ct_type = "I", ct_date = new DateTime(2026, 10, 7), ct_quan = -1m, ct_moved = -1m, ct_referen = "ISS2" });

            // The date range covers every movement inserted, so only completeness and the item
            // decide which ones go.
            var result = Run(new StockPeriodEndProcess(), "MN,MC", "SystemDate=2026-11-30", "RemoveCompletedMovement=true", "StockTransactionFrom=2026-01-01",
                "StockTransactionTo=2026-11-30", "RemoveMatchedGrns=false", "RemoveTraceableGrns=false", "RemoveReturnedGrns=false", "RemoveRtvsPickedFromGrns=false",
                "UpdateIssuesHistory=false", "ZeroiseIssuesHistory=false", "RemoveInactiveStockFromWarehouse=false", "RemoveCompletedWorksOrder=false",
                "RemovePartCompletedWorksOrder=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Stock Period End", FinalProgress.MessageText1);
            // The expected text is the references left, in order, joined by commas.
            Assert.Equal("GRN2,ISS2", Rows("SELECT ct_referen FROM ctran ORDER BY ct_referen"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StockPeriodEnd_RemovingPartMadeWorksOrders_SettlesTheAssemblyInTheOrdersOwnWarehouseOnly(bool removeCompleted)
        {
            Insert("cparm", new { cp_defware = "MAIN" });
            Insert("cfact", new { cf_code = "STD", cf_name = "Standard" });
            // The item's totals are the sums of its two warehouse rows: 9 free is 7 + 2, and 3 on
            // works order is 0 + 3.
            Insert("cname", new { cn_ref = "A1", cn_desc = "Assembly", cn_fact = "STD", cn_freest = 9m, cn_workord = 3m });
            // The assembly is held in two warehouses; the order is made into MAIN.
            Insert("cstwh", new { cs_ref = "A1", cs_whar = "EAST", cs_freest = 7m });
            Insert("cstwh", new { cs_ref = "A1", cs_whar = "MAIN", cs_freest = 2m, cs_workord = 3m });
            // WO1 made 7 of 10, leaving 3 to make, which is the 3 on works order in MAIN.
            Insert("chead", new { cx_ref = "WO1", cx_assembl = "A1", cx_cwcode = "MAIN", cx_ordqty = 10m, cx_madeqty = 7m, cx_orddate = new DateTime(2026, 10, 1) });

            // Part-made orders are removed in both cases. The asserts are the same whichever way
            // RemoveCompletedWorksOrder is set, so that option makes no difference to this
            // part-made order.
            var result = Run(new StockPeriodEndProcess(), "MN,MC,MB", "SystemDate=2026-11-30", "RemoveCompletedMovement=false", "RemoveMatchedGrns=false",
                "RemoveTraceableGrns=false", "RemoveReturnedGrns=false", "RemoveRtvsPickedFromGrns=false", "UpdateIssuesHistory=false", "ZeroiseIssuesHistory=false",
                "RemoveInactiveStockFromWarehouse=false", "RemoveCompletedWorksOrder=" + removeCompleted, "RemovePartCompletedWorksOrder=true",
                "WorksOrderTransactionFrom=2026-01-01", "WorksOrderTransactionTo=2026-11-30");

            Assert.True(result.Success, result.MessageText + Log);
            // The works order is gone.
            Assert.Equal(0, Company("SELECT COUNT(*) FROM chead"));
            // MAIN's 3 on works order drops to 0 and its free stock stays at 2, while EAST, not
            // the order's warehouse, keeps 7 and 0. The quantities are cast to int so that the
            // text has no decimal places.
            Assert.Equal("EAST 7 0,MAIN 2 0", Rows("SELECT cs_whar + ' ' + CAST(CAST(cs_freest AS int) AS varchar(9)) + ' ' + CAST(CAST(cs_workord AS int) AS varchar(9)) FROM cstwh ORDER BY cs_whar"));
        }

        [Fact]
        public void NominalYearEnd_StartsTheNextYear_BringsTheBalancesForward_TransfersALateSalesRow()
        {
            // The current period is 12, the last of the year being ended.
            NominalLedger(12);
            // Journal 3 falls in period 6 and journal 5 in period 12, so both are in the year.
            Journal(3, 6, false, "C100", "E100", 200m);
            Journal(5, 12, false, "F100", "K100", 30m);
            SystemSql("UPDATE seqco SET co_sl2nl = 1, co_slnlco = 'A', co_rtupdnl = 1 WHERE co_code = 'A'");
            // Not yet transferred though dated in the year being ended: the year end goes on as asked, and transfers it.
            Insert("snoml", new { sx_nacnt = "E100", sx_type = "I", sx_date = new DateTime(2026, 12, 15), sx_value = 40m, sx_tref = "INV9", sx_srcco = "S" });

            // CarryForwardBalanceSheetAccountValues=true carries the balance sheet accounts into
            // the new year.
            var result = Run(new NominalYearEndProcess(), "MN", "OPAInUse=false", "SystemDate=2026-12-31", "CarryForwardBalanceSheetAccountValues=true",
                "ContinueOnUntransferredNominals=true");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Year End", FinalProgress.MessageText1);
            // The year moves on by one, and np_per1 is set to the start of the new year.
            Assert.Equal(2027m, Company("SELECT np_year FROM nparm"));
            Assert.Equal(new DateTime(2027, 1, 1), Company("SELECT np_per1 FROM nparm"));
            // The balance sheet brought forward, the year's profit to the profit and loss account, the late row transferred.
            Assert.Equal(240m, Posted("C100"));
            // C100's 240 is journal 3's 200 brought forward plus the sales row's 40. P100 takes
            // the year's result, E100's -200 and K100's -30, which makes -230 without the sales
            // row's -40.
            Assert.Equal(-230m, Posted("P100"));
            // E100 holds only the sales row's -40, so that row lands after E100's year balance has
            // gone to P100.
            Assert.Equal(-40m, Posted("E100"));
        }

        [Fact]
        public void NominalRebuildHistory_RebuildsTheHistoryFromTheLedger_AndTheBudgets()
        {
            // The current period is 12, and both journals hit C100 and E100, one in period 11 and
            // one in period 12.
            NominalLedger(12);
            Journal(3, 11, false, "C100", "E100", 200m);
            Journal(4, 12, false, "C100", "E100", 50m);
            // The budget is keyed by account and cost centre in their fixed widths, as the ledger keeps its codes.
            Company("UPDATE nacnt SET na_acnt = 'E100    ', na_cntr = '    ' WHERE na_acnt = 'E100'");
            // An income account's budget goes to the history as a credit.
            Insert("nbudg", new { nb_account = "E100        ", nb_cbp01 = 100m, nb_cbp02 = 120m });
            // History gone wrong: the rebuild replaces it.
            Insert("nhist", new { nh_rectype = 1m, nh_ntype = "B", nh_nsubt = "10", nh_nacnt = "C100", nh_year = 2026m, nh_period = 11m, nh_bal = 999m });

            // E100 now stands padded to 8 characters with a cost centre of 4 spaces, which
            // together match nb_account's 12 characters.
            var result = Run(new NominalRebuildHistoryProcess(), "MN", "OPAInUse=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Rebuild History", FinalProgress.MessageText1);
            // The wrong 999 is replaced by journal 3's 200.
            Assert.Equal(200m, Company("SELECT nh_bal FROM nhist WHERE nh_rectype = 1 AND nh_nacnt = 'C100' AND nh_period = 11"));
            // E100's type 1 rows sum to its two credits: -200 + -50 = -250.
            Assert.Equal(-250m, Company("SELECT SUM(nh_bal) FROM nhist WHERE nh_rectype = 1 AND nh_nacnt = 'E100'"));
            // The type 2 row of period 2 holds nb_cbp02's 120, negated for an income account.
            Assert.Equal(-120m, Company("SELECT nh_budg FROM nhist WHERE nh_rectype = 2 AND nh_nacnt = 'E100' AND nh_year = 2026 AND nh_period = 2"));
        }

        [Fact]
        public void NominalRebuildHistory_WithNoBudgets_StillRebuildsTheAccountHistory()
        {
            NominalLedger(12);
            Journal(3, 11, false, "C100", "E100", 200m);
            // The same wrong history row as the test before, with no nbudg rows at all.
            Insert("nhist", new { nh_rectype = 1m, nh_ntype = "B", nh_nsubt = "10", nh_nacnt = "C100", nh_year = 2026m, nh_period = 11m, nh_bal = 999m });

            var result = Run(new NominalRebuildHistoryProcess(), "MN", "OPAInUse=false");

            Assert.True(result.Success, result.MessageText + Log);
            // Having no budgets to rebuild does not stop the account history from being rebuilt.
            Assert.Equal(200m, Company("SELECT nh_bal FROM nhist WHERE nh_rectype = 1 AND nh_nacnt = 'C100' AND nh_period = 11"));
        }

        [Fact]
        public void NominalRebuildPeriods_RecalculatesTheAccountsPeriodBalances_PassesOverALineOfNoAccount()
        {
            NominalLedger(12);
            Journal(3, 11, false, "C100", "E100", 200m);
            Journal(4, 12, false, "C100", "E100", 50m);
            // A balance gone wrong, and a line of an account no longer there (left out).
            Company("UPDATE nacnt SET na_balc05 = 999 WHERE na_acnt = 'C100'");
            // X999 has no nacnt row. Period 11 is expected to hold only the journals' 200 and
            // -200, so this line's 7 shows up on neither account.
            Insert("ntran", new { nt_acnt = "X999", nt_type = "B", nt_subt = "10", nt_jrnl = 5m, nt_trtype = "J", nt_entr = Month(11), nt_value = 7m, nt_year = 2026m, nt_period = 11m });

            var result = Run(new NominalRebuildPeriodsProcess(), "MN", "OPAInUse=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Nominal Rebuild Periods", FinalProgress.MessageText1);
            // C100's period balances are rebuilt from its lines: 0 in period 5, where the 999 was,
            // 200 in period 11 and 50 in period 12.
            Assert.Equal(new object[] { 0m, 200m, 50m }, new[] { "na_balc05", "na_balc11", "na_balc12" }.Select(c => Company($"SELECT {c} FROM nacnt WHERE na_acnt = 'C100'")));
            // E100 takes the other side of journal 3, -200.
            Assert.Equal(-200m, Company("SELECT na_balc11 FROM nacnt WHERE na_acnt = 'E100'"));
        }
    }
}
