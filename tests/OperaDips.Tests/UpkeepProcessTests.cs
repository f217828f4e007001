/*
 * Each test seeds company rows with Insert, runs one upkeep process through Run with an option
 * string and name=value settings, then checks the result, the last progress message and the rows
 * left behind. Run returns a result whose Success and MessageText are checked, and FinalProgress
 * holds the last progress report. Rows returns the values of a query's rows, which the tests
 * compare against comma-joined text, and Company returns a single scalar. Every failure message
 * appends Log to the result text, so a failed run shows what the process reported. The class is in
 * the xUnit "Activations" collection, so it does not run in parallel with other tests in that
 * collection.
 */
using System;
using System.Linq;
using Pegasus.Opera3SE.OperaDips.DipCore.Cashbook.Reorganise;
using Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update;
using Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise;
using Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise;
using Pegasus.Opera3SE.OperaDips.DipCore.VAT;
using Xunit;

namespace OperaDips.Tests
{
    /// <summary>
    /// The reorganising and tidying of company A's ledgers.
    /// </summary>
    [Collection("Activations")]
    public class UpkeepProcessTests : ProcessTests
    {
        /// <summary>
        /// The company fixture is passed unchanged to ProcessTests, and this class keeps no state
        /// of its own.
        /// </summary>
        public UpkeepProcessTests(OperaCompany opera) : base(opera)
        {
        }

        [Fact]
        public void VatTidy_RemovesTheVatTransactionsReturnedUpToTheDate_KeepsTheOthers()
        {
            // INV1 has a return date (va_commvat) before the VATEndDate given to the run, so it
            // counts as returned up to that date and is removed.
            Insert("zvtran", new { va_source = "S", va_account = "C001", va_trref = "INV1", va_trtype = "I", va_trvalue = 100m, va_vatval = 20m, va_commvat = new DateTime(2026, 10, 31) });
            // INV2 has no va_commvat at all, so it has not been returned and it stays.
            Insert("zvtran", new { va_source = "S", va_account = "C001", va_trref = "INV2", va_trtype = "I", va_trvalue = 50m, va_vatval = 10m });
            // PIN1 has been returned, but after VATEndDate, so it is kept: the tidy removes
            // returned rows only up to the date given.
            Insert("zvtran", new { va_source = "P", va_account = "S001", va_trref = "PIN1", va_trtype = "I", va_trvalue = 80m, va_vatval = 16m, va_commvat = new DateTime(2026, 12, 31) });
            // One marked deleted: the tidy packs it away.
            Insert("zvtran", new { va_source = "P", va_account = "S001", va_trref = "PIN2", va_trtype = "I", va_trvalue = 8m, va_vatval = 1.6m, state = (short)2 });

            // VATEndDate falls between INV1's and PIN1's return dates, so this one setting decides
            // which of the two goes.
            var result = Run(new VATTidyProcess(), "MN", "VATEndDate=2026-11-30");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Tidy VAT", FinalProgress.MessageText1);
            // Ordering by reference makes the comparison stable: INV1 (returned in time) and PIN2
            // (deleted state) are gone, and INV2 and PIN1 remain.
            Assert.Equal("INV2,PIN1", Rows("SELECT va_trref FROM zvtran ORDER BY va_trref"));
        }

        [Fact]
        public void CashbookReorganise_RemovesOldReconciledEntries_TransferredAndCompletedOnes_AndLinesOfNoEntry()
        {
            // This row lives in the system database, so it is changed with SystemSql; every other
            // row in this test is inserted into the company.
            SystemSql("UPDATE seqco SET co_cashb = 1 WHERE co_code = 'A'");
            // ap_keeptrn is the setting the old-entry cut-off depends on, and the expected outcome
            // puts that cut-off between E1's and E2's ae_lstdate.
            Insert("aparm", new { ap_keeptrn = 2m });
            // E1 is reconciled and has the older ae_lstdate, so the reorganise removes it along
            // with its atran line.
            Insert("aentry", new { ae_acnt = "F100", ae_cbtype = "R1", ae_entry = "E1", ae_reclnum = 1m, ae_lstdate = new DateTime(2026, 8, 15), ae_value = 70m });
            // E2 is also reconciled, but its later ae_lstdate keeps it and its atran line.
            Insert("aentry", new { ae_acnt = "F100", ae_cbtype = "R1", ae_entry = "E2", ae_reclnum = 2m, ae_lstdate = new DateTime(2026, 11, 20), ae_value = 30m });
            foreach (string entry in new[] { "E1", "E2", "E9" })
            {
                // E9's line has no entry: the reorganise removes it.
                Insert("atran", new { at_acnt = "F100", at_cbtype = "R1", at_entry = entry, at_value = 10m, at_tperiod = true });
            }
            // The anoml row marked done ("Y") is removed, and the one with an empty ax_done and
            // value 30 stays, as the check on ax_value shows.
            Insert("anoml", new { ax_nacnt = "F100", ax_source = "R", ax_value = 70m, ax_done = "Y" });
            Insert("anoml", new { ax_nacnt = "F100", ax_source = "R", ax_value = 30m, ax_done = "" });
            // R1 has posted all it was to post (3 of 3), so it counts as completed and goes; R2
            // has posted only 2 of 12 and stays.
            Insert("arhead", new { ae_entry = "R1", ae_acnt = "F100", ae_desc = "Rent", ae_topost = 3m, ae_posted = 3m });
            Insert("arhead", new { ae_entry = "R2", ae_acnt = "F100", ae_desc = "Rates", ae_topost = 12m, ae_posted = 2m });

            // RemoveCompletedEntries=true is what allows the completed R1 to be removed.
            var result = Run(new CashbookReorganiseProcess(), "MN,MA", "SystemDate=2026-12-13", "RemoveCompletedEntries=true");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Cashbook Reorganise", FinalProgress.MessageText1);
            Assert.Equal("E2", Rows("SELECT ae_entry FROM aentry"));
            Assert.Equal("E2", Rows("SELECT at_entry FROM atran"));
            Assert.Equal(30m, Company("SELECT ax_value FROM anoml"));
            Assert.Equal("R2", Rows("SELECT ae_entry FROM arhead"));
        }

        [Fact]
        public void PopReorganise_RemovesCompletedOrders_AndOnesOfNoSupplier()
        {
            Insert("dparm", new { dp_dhref = "1" });
            Insert("pparm", new { pp_period = "Monthly" });
            Insert("pname", new { pn_account = "S001", pn_name = "First" });
            // The headers get explicit ids so that each doline row can point at its header through
            // the _fk_ column.
            Insert("dohead", new { id = 1, dc_ref = "PO1", dc_account = "S001", dc_totval = 50m });
            Insert("dohead", new { id = 2, dc_ref = "PO2", dc_account = "S001", dc_totval = 20m });
            // PO1's only line is fully invoiced (5 of 5) and flagged complete both ways, so the
            // order and its line are removed.
            Insert("doline", new { do_dcref = "PO1", do_dcline = 1m, _fk_company_doline_dohead_poppurchaseorder_id = 1, do_account = "S001", do_desc = "Paper",
                do_reqqty = 5m, do_invqty = 5m, do_cmpltd = true, do_cmplti = true, sq_crdate = Month(11) });
            // PO2's line has nothing invoiced and no completion flags, so the order stays open.
            Insert("doline", new { do_dcref = "PO2", do_dcline = 1m, _fk_company_doline_dohead_poppurchaseorder_id = 2, do_account = "S001", do_desc = "Ink", do_reqqty = 2m, sq_crdate = Month(11) });
            // An order of a supplier no longer there: the reorganise removes it.
            Insert("dohead", new { id = 3, dc_ref = "PO3", dc_account = "S009", dc_totval = 9m });
            Insert("doline", new { do_dcref = "PO3", do_dcline = 1m, _fk_company_doline_dohead_poppurchaseorder_id = 3, do_account = "S009", do_desc = "Glue", do_reqqty = 1m, sq_crdate = Month(11) });

            var result = Run(new POPReorganiseProcess(), "MN,MD", "SystemDate=2026-12-13", "DeleteTransactionUptoDate=2026-12-13", "ClearStockQuantities=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished POP Reorganise", FinalProgress.MessageText1);
            // Only PO2 is left: PO1 was completed, and PO3's supplier S009 has no pname row.
            Assert.Equal("PO2", Rows("SELECT dc_ref FROM dohead"));
            Assert.Equal("Ink", Rows("SELECT do_desc FROM doline"));
        }

        [Fact]
        public void SopReorganise_PurgesInvoicedDocuments_PutsRightTheStatusOfAnOpenOne()
        {
            Insert("iparm", new { ip_docno = "DOC3" });
            Insert("sparm", new { sp_period = "Monthly" });
            // The seqsys row goes into the system database (inSystem: true) with no column values
            // of its own.
            Insert("seqsys", new { }, inSystem: true);
            Insert("sname", new { sn_account = "C001", sn_name = "First" });
            // DOC1 is fully invoiced (2 of 2, with the invoice number on the line) and has status
            // "I", so both header and line are purged.
            Insert("ihead", new { ih_doc = "DOC1", ih_account = "C001", ih_date = new DateTime(2026, 10, 1), ih_invoice = "INV1", ih_docstat = "I" });
            Insert("itran", new { it_doc = "DOC1", it_recno = 1m, it_stock = "W1", it_anal = "S100", it_quan = 2m, it_qtyinv = 2m, it_numinv = "INV1" });
            // An order marked invoiced though nothing is: the reorganise keeps it, as open.
            Insert("ihead", new { ih_doc = "DOC2", ih_account = "C001", ih_date = new DateTime(2026, 11, 1), ih_sorder = "ORD2", ih_docstat = "I" });
            // DOC2's line has no invoiced quantity, so despite its "I" status the document
            // survives and its status is corrected.
            Insert("itran", new { it_doc = "DOC2", it_recno = 1m, it_stock = "W1", it_anal = "S100", it_quan = 3m });

            // SequenceFrom and SequenceTo span both documents, and the optional steps are switched
            // off, so the outcome rests on the purge and the status check.
            var result = Run(new InvSOPReorganiseProcess(), "MN,MO,MI", "SystemDate=2026-12-13", "DeleteTransactionUptoDate=2026-12-13", "SequenceType=Document",
                "SequenceFrom=0", "SequenceTo=ZZZZZZZZZZ", "CancelUnPostedPORequest=false", "ClearStockQuantities=false", "CompleteDescOnlyDocuments=false",
                "RecalculateOrderBalances=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Reorganise", FinalProgress.MessageText1);
            // Joining reference and status into one string checks both at once, giving "DOC2 O"
            // for the single row left.
            Assert.Equal("DOC2 O", Rows("SELECT ih_doc + ' ' + ih_docstat FROM ihead"));
            Assert.Equal("DOC2", Rows("SELECT it_doc FROM itran"));
        }

        [Fact]
        public void SopReorganise_RecalculatingTheOrderBalances_PutsTwoLinesOfAnItemInANewWarehouseRecordInOne()
        {
            Insert("iparm", new { ip_docno = "DOC3" });
            Insert("sparm", new { sp_period = "Monthly" });
            Insert("seqsys", new { }, inSystem: true);
            Insert("sname", new { sn_account = "C001", sn_name = "First" });
            // id 1 is the key that cname's foreign key column points at.
            Insert("cfact", new { id = 1, cf_code = "STD", cf_name = "Standard", cf_stock = true });
            Insert("cname", new { cn_ref = "W1", cn_desc = "Widget", cn_fact = "STD", _fk_company_cname_cfact_stockprofile_id = 1 });
            // An open order of two lines of the item from a warehouse it has no record in yet.
            Insert("ihead", new { ih_doc = "DOC2", ih_account = "C001", ih_date = new DateTime(2026, 11, 1), ih_sorder = "ORD2", ih_docstat = "O" });
            // Both lines draw from warehouse MAIN, where W1 has no cstwh record before the run.
            Insert("itran", new { it_doc = "DOC2", it_recno = 1m, it_stock = "W1", it_cwcode = "MAIN", it_anal = "S100", it_quan = 2m });
            Insert("itran", new { it_doc = "DOC2", it_recno = 2m, it_stock = "W1", it_cwcode = "MAIN", it_anal = "S100", it_quan = 3m });

            // Apart from the seeded rows, RecalculateOrderBalances=true is the only setting that
            // differs from the purge test.
            var result = Run(new InvSOPReorganiseProcess(), "MN,MO,MI", "SystemDate=2026-12-13", "DeleteTransactionUptoDate=2026-12-13", "SequenceType=Document",
                "SequenceFrom=0", "SequenceTo=ZZZZZZZZZZ", "CancelUnPostedPORequest=false", "ClearStockQuantities=false", "CompleteDescOnlyDocuments=false",
                "RecalculateOrderBalances=true");

            Assert.True(result.Success, result.MessageText + Log);
            // Quantities 2 and 3 add up to 5 in a single MAIN row; a second cstwh row would make
            // Rows return two values and fail. The double cast drops the decimals, so the text
            // reads "MAIN 5".
            Assert.Equal("MAIN 5", Rows("SELECT cs_whar + ' ' + CAST(CAST(cs_saleord AS int) AS varchar(9)) FROM cstwh WHERE cs_ref = 'W1'"));
            // The item's own sales order total comes to the same 5 (2 + 3).
            Assert.Equal(5m, Company("SELECT cn_saleord FROM cname WHERE cn_ref = 'W1'"));
        }

        [Fact]
        public void SopReorganise_RecalculatingTheOrderBalances_ValuesALineOfAnItemPricedInWholeUnits()
        {
            Insert("iparm", new { ip_docno = "DOC3" });
            Insert("sparm", new { sp_period = "Monthly" });
            Insert("seqsys", new { }, inSystem: true);
            Insert("sname", new { sn_account = "C001", sn_name = "First" });
            // A profile of no price decimal places: the line's price is in whole units.
            Insert("cfact", new { id = 1, cf_code = "STD", cf_name = "Standard", cf_stock = true, cf_factdp = "D", cf_selldps = 0m });
            Insert("cname", new { cn_ref = "W1", cn_desc = "Widget", cn_fact = "STD", _fk_company_cname_cfact_stockprofile_id = 1 });
            Insert("ihead", new { ih_doc = "DOC2", ih_account = "C001", ih_date = new DateTime(2026, 11, 1), ih_sorder = "ORD2", ih_docstat = "O" });
            // Two units at a price of 12 give a line value of 24.
            Insert("itran", new { it_doc = "DOC2", it_recno = 1m, it_stock = "W1", it_cwcode = "MAIN", it_anal = "S100", it_quan = 2m, it_price = 12m, it_vat = "1" });

            var result = Run(new InvSOPReorganiseProcess(), "MN,MO,MI", "SystemDate=2026-12-13", "DeleteTransactionUptoDate=2026-12-13", "SequenceType=Document",
                "SequenceFrom=0", "SequenceTo=ZZZZZZZZZZ", "CancelUnPostedPORequest=false", "ClearStockQuantities=false", "CompleteDescOnlyDocuments=false",
                "RecalculateOrderBalances=true");

            Assert.True(result.Success, result.MessageText + Log);
            // The customer's order balance is 24, the 2 × 12 of the one open line.
            Assert.Equal(24m, Company("SELECT sn_ordrbal FROM sname WHERE sn_account = 'C001'"));
        }

        [Fact]
        public void PayrollUpdate_ClosesThePayPeriod_KeepsItsPayInTheHistory()
        {
            // wp_tperiod 36 matches PayPeriod=36, and the update moves it on to 37.
            Insert("wparm", new { wp_group = "A", wp_payperd = "W", wp_tperiod = 36m, wp_lperiod = 35m, wp_year = 2627m, wp_newyear = "2627", wp_newweek = 1m });
            Insert("wgrup", new { wg_group = "A", wg_name = "Weekly" });
            // The calculation not marked run: the update goes on, as it was not asked to stop for that.
            Insert("wctrl", new { wu_group = "A", wu_calc = false });
            Insert("wconf", new { wco_userti = true });
            // The calendar row for period 36 is the one whose wd_updated flag is checked after the
            // run.
            Insert("wclndr", new { wd_group = "A", wd_payfrq = "W", wd_taxyear = "2627", wd_period = 36m, wd_startdt = new DateTime(2026, 12, 7), wd_enddt = new DateTime(2026, 12, 13), wd_paydt = new DateTime(2026, 12, 11) });

            // E001 has 400 permanent and 50 temporary pay, giving a wr_payval of 450.
            Insert("wtran", new { wr_ref = "E001", wr_group = "A", wr_trncde = "P01", wr_permval = 400m, wr_tempval = 50m, wr_payval = 450m, wr_baltd = 900m, wr_baltdtp = 450m });
            // E002 has only permanent pay, 300.
            Insert("wtran", new { wr_ref = "E002", wr_group = "A", wr_trncde = "P01", wr_permval = 300m, wr_payval = 300m, wr_baltd = 600m, wr_baltdtp = 300m });

            // CancelIfPayPeriodNotProcessed=false is what lets the run go on despite wu_calc being
            // false.
            var result = Run(new PayrollUpdateProcess(), "MN,MH", "SystemDate=2026-12-13", "SelectedPayrollGroup=A", "PayPeriod=36", "CurrentTaxYear=2627",
                "PensionSchemeCodeList=", "CancelIfPayPeriodNotProcessed=false", "SunSystemsPayroll=false");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished Payroll Update", FinalProgress.MessageText1);
            Assert.Equal(37m, Company("SELECT wp_tperiod FROM wparm"));
            Assert.Equal(true, Company("SELECT wd_updated FROM wclndr"));
            // The period's pay goes to the transaction history; the permanent values stay for the next period.
            Assert.Equal(2, Company("SELECT COUNT(*) FROM whtran"));
            // After the update, wr_payval sums to 0, while wr_permval still sums to 700 (400 +
            // 300).
            Assert.Equal(new object[] { 0m, 700m }, new[] { "wr_payval", "wr_permval" }.Select(c => Company($"SELECT SUM({c}) FROM wtran")));
        }

        [Fact]
        public void PayrollUpdate_InTheYearsLastWeek_WritesTheWeeksOfHolidayPaidInAdvanceAsTheNextYearsFirst()
        {
            // Period 52 is both wp_tperiod and the PayPeriod given, which makes this the year's
            // last week.
            Insert("wparm", new { wp_group = "A", wp_payperd = "W", wp_tperiod = 52m, wp_lperiod = 51m, wp_year = 2627m, wp_newyear = "2627", wp_newweek = 1m, wp_summpp = 104m, wp_holpayw = 12m, wp_fullssp = true });
            Insert("wgrup", new { wg_group = "A", wg_name = "Weekly" });
            Insert("wctrl", new { wu_group = "A", wu_calc = false });
            Insert("wconf", new { wco_userti = true });
            Insert("wclndr", new { wd_group = "A", wd_payfrq = "W", wd_taxyear = "2627", wd_period = 52m, wd_startdt = new DateTime(2027, 3, 29), wd_enddt = new DateTime(2027, 4, 4), wd_paydt = new DateTime(2027, 4, 2) });
            // A01 is marked holidayable (wy_holable "Y").
            Insert("wpayd", new { wy_cde = "A01", wy_holable = "Y" });
            // Two weeks of holiday paid in advance with this, the year's last week.
            Insert("wname", new { wn_ref = "E001", wn_group = "A", wn_payfrq = "W", wn_holidtp = "2" });

            var result = Run(new PayrollUpdateProcess(), "MN,MH", "SystemDate=2027-04-02", "SelectedPayrollGroup=A", "PayPeriod=52", "CurrentTaxYear=2627",
                "PensionSchemeCodeList=", "CancelIfPayPeriodNotProcessed=false", "SunSystemsPayroll=false");

            Assert.True(result.Success, result.MessageText + Log);
            // The two weeks appear as periods 01 and 02 under a year beginning "2728", the one
            // after "2627".
            Assert.Equal("01,02", Rows("SELECT wh_period FROM whist WHERE wh_ref = 'E001' AND wh_year LIKE '2728%' ORDER BY wh_period"));
        }
    }
}
