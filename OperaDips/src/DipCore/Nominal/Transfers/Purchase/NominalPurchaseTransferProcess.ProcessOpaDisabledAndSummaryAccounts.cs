/*
 * Posts purchase ledger transfers straight to the nominal tables while the OPA interface is off,
 * and builds the summary-account data and detail lines that this posting uses. ProcessOpaDisabled
 * filters and sorts the transfers for the period and locks the records. Inside one transaction
 * scope it takes a journal number, groups summary-account transfers through
 * BuildSummaryAccountModel, passes each transfer to ProcessPurchaseTransfer with shared lists, and
 * then posts one balancing creditor control entry. Once the scope ends it unlocks the records and
 * may generate and publish a report. HandleSummaryAccounts writes summary detail lines, either as
 * they are or split by redistribution percentage.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Transactions;

    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.CurrencyHandlers;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.IMS.Messages;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
    using Pegasus.Opera3SE.OperaDips.DipExtensions;
    using Pegasus.Opera3SE.OperaDips.DipUtils;



    /// <summary>
    /// Represents a server command to handle nominal purchase transfer process.
    /// </summary>
    public partial class NominalPurchaseTransferProcess : NominalProcessBase, IServerCommand
    {
        /// <summary>
        /// This process contains updates to the nominal accounts without using the Nominal Ledger OPA interface,
        /// The interface is disabled in the Nominal Ledger Transfer Settings.
        /// Updates are posted directly to the account Nominal History and Nominal Detail tables.
        /// This is to be performed as a Data Intensive Process with updates in-transaction to the Nominal Journal Header table.
        /// </summary>
        /// <param name="pnomlTransfers">Purchase Nominal Transfer data - See Purchase Nominal Transfer Process Help.</param>
        /// <param name="lstNominalAccountModel">Redistribute and Summary account.</param>
        /// <param name="lstRedistributePercentage">Redistribute percentage.</param>
        protected virtual void ProcessOpaDisabled(List<PurchaseNominalTransfer> pnomlTransfers,
            List<NominalAccountModel> lstNominalAccountModel,
            List<NominalAccountModel> lstRedistributePercentage)
        {
            LogTrace("Starting ProcessOpaDisabled().");

            // Get the report options and generate the report.
            PublishingManager publisherManager = this.GetPublisherManager();
            // The publisher is set up before any of its options are read below, so the report
            // flag, zpool flag, client flag and report names are all taken after setup.
            publisherManager.SetupPublisher();

            // _doGenerateReport is an instance field, so the report choice made here stays on the
            // object after this method returns.
            this._doGenerateReport = publisherManager.DoGenerateReport;
            bool createZpool = publisherManager.DoCreateZpool;
            bool sendToclient = publisherManager.DoSendToClient;
            string reportNameWithPath = publisherManager.ReportFileNameWithPath;
            string reportName = publisherManager.ReportFileName;

            // Read the report file, deciding later if to overwrite the file, or write to a new file.
            var reportFileExists = false;
            // reportFileExistsHandled is false on every path that reaches the Overwrite check
            // below, so Overwrite is set whenever the report file existed at the start.
            var reportFileExistsHandled = false;
            if (this._doGenerateReport)
            {
                // The file check runs only when a report will be generated. Otherwise
                // reportFileExists stays false, and later code that reads it receives false.
                reportFileExists = publisherManager.ReportFileExists(reportNameWithPath);
            }

            // For Nominal Year End, only transfers dated up to the day before the current period
            // start are kept. Otherwise everything up to the current period end is kept. Both
            // paths sort by account code and then cost centre. BuildSummaryAccountModel depends on
            // that order, because it starts a new summary entry each time the account and cost
            // centre key changes.
            if (this.CalledByProcessName == "Nominal Year End")
            {
                pnomlTransfers = pnomlTransfers
                    .Where(px => px.Date <= NominalCurrentPeriodModel.PeriodStartDate.Value.AddDays(-1))
                    .OrderBy(a => a.NominalAccountCode).ThenBy(c => c.CostCentreCode).ToList();
            }
            else
            {
                // If PeriodEndDate is null, the lifted comparison is false for every transfer and
                // the list becomes empty, which leads to the "No Transfer details found" branch.
                pnomlTransfers = pnomlTransfers
                    .Where(px => px.Date <= NominalCurrentPeriodModel.PeriodEndDate)
                    .OrderBy(a => a.NominalAccountCode).ThenBy(c => c.CostCentreCode).ToList();
            }

            // An empty filtered list skips locking, posting and the report, and only sets the
            // result message.
            if (pnomlTransfers.Count > 0)
            {
                // The system date is captured once, so every transfer posting and the control
                // posting share the same entry date.
                DateTime systemDate = this.SystemDate;

                // This default is replaced inside the transaction when posting runs. In
                // report-only mode it is the journal number the report shows.
                var defaultJournalNumber = DefaultJournalNumber;

                // In report-only mode nothing is locked or posted, but the report below is still
                // produced from the filtered list.
                if (!this.ReportOnly)
                {
                    // R/Lock the data records required for processing
                    if (!this.ExclusiveOnly)
                    {
                        // The lock lists are written to instance fields, so the unlock after the
                        // transaction receives exactly the same records. Both the lock and the
                        // unlock are skipped when ExclusiveOnly is set.
                        this.NominalRecordLock(
                            pnomlTransfers,
                            lstNominalAccountModel,
                            out this.lstRecordLockNominalAccount,
                            out this.lstRecordLockNominalType,
                            out this.lstRecordLockNominalSubType,
                            out this.lstRecordLockNominalHistory);
                    }

                    // The journal number, the memo update, every transfer posting and the creditor
                    // control posting all run inside this one scope, so they commit together at
                    // Complete.
                    using (TransactionScope nominalTS = this.CreatePLTransactionScope(TimeSpan.FromMinutes(0)))
                    {

                        // Obtain the Nominal Journal
                        defaultJournalNumber = (int)GetNextJournalId(this.TargetCompanyContext.PurchaseToNominalCompany, true);
                        // The journal number is recorded for the report. It is taken inside the
                        // scope, so taking it belongs to the same unit of work as the postings.
                        this._reportJournalsList.Add(defaultJournalNumber);

                        //Update Journal Memo with source Process
                        this.UpdateNominalJournalMemo(defaultJournalNumber);

                        // The summary list is built once from the filtered, sorted transfers, then
                        // shared with every ProcessPurchaseTransfer call and used in the
                        // last-record lookup below.
                        var nominalDetailSummaryList = this.BuildSummaryAccountModel(lstNominalAccountModel, pnomlTransfers);
                        List<AccountCostCentrePostingModel> lstAccountingPosting =
                            new List<AccountCostCentrePostingModel>();

                        // totalValue adds up every transfer value for the control posting.
                        // ledgerTranType and sourceCompany keep the values of the last transfer
                        // processed.
                        var totalValue = decimal.Zero;
                        var ledgerTranType = string.Empty;
                        var sourceCompany = string.Empty;
                        // These period flags are never reassigned in this method, so every
                        // transfer and the control posting use current year, current period and
                        // not previous period.
                        var isCurrentYear = true;
                        var isCurrentPeriod = true;
                        var isPreviousPeriod = false;
                        // count and ct both increase once per transfer. count is compared with the
                        // list size to detect the last record.
                        var count = 0;

                        // Build transfer data per nominal account code and post to Nominal Ledger, skipping the OPa Interface
                        this.ProcessProgressMessage.MessageText2 = "Processing Purchase Transfer";
                        this.ProcessProgressMessage.Bar2Current = 0;
                        // Bar2 tracks individual transfers, from 0 up to the number of filtered
                        // transfers.
                        this.ProcessProgressMessage.Bar2Max = pnomlTransfers.Count;

                        // numPassesDip is the transfer count divided by UpdateProgressMinCount. It
                        // is only used as Bar1Max when no calling process name is set.
                        decimal numPassesDip = pnomlTransfers.Count / UpdateProgressMinCount;

                        if (string.IsNullOrWhiteSpace(this.CalledByProcessName))
                        {
                            // Bar1Max is set only for a standalone run. When another process such
                            // as year end calls this method, that caller's Bar1 range is left as
                            // it is.
                            this.ProcessProgressMessage.Bar1Max = (int)Math.Round(numPassesDip); // used for universal dips
                        }

                        // One update is sent before the loop, so the client sees the new Bar2
                        // range and message before any transfer is processed.
                        DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage);

                        int ct = 0, ct2 = 0;
                        // baseChunks stays zero for small lists. A zero value turns off the
                        // in-loop progress sends below.
                        decimal baseChunks = default(decimal);

                        // If we have more than 100 records, update the progress bar every 500 records
                        // Otherwise the progress bar is not updated per record
                        if (pnomlTransfers.Count > UpdateProgressMinCount)
                        {
                            // Progress is sent every UpdateProgressMinCount × 5 transfers. For
                            // example, if that constant were 100, a list of 1,200 transfers would
                            // send updates at 500, 1,000 and 1,200, the last one coming from the
                            // end-of-list check.
                            baseChunks = UpdateProgressMinCount * 5;
                        }

                        // The transfers are processed in the sorted order set above. The same
                        // lists (summary, redistribution and accounting postings) are passed to
                        // every iteration.
                        foreach (PurchaseNominalTransfer pnoml in pnomlTransfers)
                        {
                            ct++;
                            this.ProcessProgressMessage.Bar2Current = ct;
                            // The running total is built before posting, so it covers every
                            // transfer whatever ProcessPurchaseTransfer does with it.
                            totalValue = totalValue + pnoml.Value;
                            ledgerTranType = pnoml.Type;
                            sourceCompany = pnoml.SourceCompany;

                            // The journal number, period and year are the same for every transfer.
                            // lstAccountingPosting is one shared list instance, so posting ids
                            // added by one call are visible to later calls and to
                            // HandleSummaryAccounts.
                            this.ProcessPurchaseTransfer(
                                pnoml,
                                defaultJournalNumber,
                                lstNominalAccountModel,
                                systemDate,
                                nominalDetailSummaryList,
                                lstRedistributePercentage,
                                lstAccountingPosting,
                                isCurrentYear,
                                isCurrentPeriod,
                                isPreviousPeriod,
                                this.NominalOptions.PeriodNumber,
                                this.NominalOptions.Year,
                                0);

                            count++;

                            if (baseChunks > 0)
                            {
                                // Bar1Current counts chunks sent, not transfers. The ct == Count
                                // test makes sure a final update goes out even when the list size
                                // is not a multiple of baseChunks.
                                if (ct % baseChunks == 0 || ct == pnomlTransfers.Count)
                                {
                                    ct2++;
                                    this.ProcessProgressMessage.Bar1Current = ct2;
                                    DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage);
                                }
                            }

                            // Check summary account transfer
                            if (count == pnomlTransfers.Count &&

                                this.IsSummaryAccount(
                                    pnoml.NominalAccountCode,
                                    pnoml.CostCentreCode,
                                    lstNominalAccountModel))
                            {
                                // This applies only on the last transfer, and only when it is a
                                // summary account. The control posting's ledger type is then taken
                                // from the first detail line of that account's summary entry. The
                                // entry exists because BuildSummaryAccountModel was built from the
                                // same transfers with the same IsSummaryAccount test.
                                ledgerTranType = nominalDetailSummaryList.Where(
                                s => s.AccountCode == pnoml.NominalAccountCode && s.CostCentreCode == pnoml.CostCentreCode)
                                .FirstOrDefault().NominalDetailModels.First().PostType;
                            }
                        }

                        ct = 0;

                        // Do the CREDITOR's Control Account Model
                        if (totalValue != decimal.Zero)
                        {
                            // The control account receives the opposite of the summed transfers,
                            // which balances the journal. For example, transfers of 100 and 50
                            // total 150, the control posting is −150, and isCreditAccount becomes
                            // true.
                            totalValue = -totalValue;
                            // Sub type and type come from the first model matching the creditor
                            // control account code. If that code is missing from the list, both
                            // are null.
                            string creditorCtrlAccountSubType = lstNominalAccountModel.Where(a =>
                                    a.AccountCode == this.NominalOptions.CreditorControlAccountCode).Select(s => s.SubTypeCode)
                                .FirstOrDefault();
                            string creditorCtrlAccountType = lstNominalAccountModel.Where(a =>
                                    a.AccountCode == this.NominalOptions.CreditorControlAccountCode).Select(s => s.TypeCode)
                                    .FirstOrDefault();


                            // The control posting gets its own posting id, an underscore followed
                            // by a nine-character unique string. This matches the format used for
                            // the redistribution posting ids.
                            string creditorCtrlPostID = $"_{DipUtil.GetUniqueString(9)}";
                            // Math.Sign returns −1 only for a negative total. A zero total never
                            // gets this far because of the zero check above.
                            bool isCreditAccount = Math.Sign(totalValue) == -1;

                            // The currency code is empty, so the control entry is posted in home
                            // currency only. Its period and year come from NominalOptions, like
                            // the transfer postings.
                            NominalPostingModel npm = new NominalPostingModel()
                            {
                                AccountCode = this.NominalOptions.CreditorControlAccountCode,
                                AccountSubTypeCode = creditorCtrlAccountSubType,
                                AccountTypeCode = creditorCtrlAccountType,
                                DistributeAccountTypeCode = creditorCtrlAccountType,
                                DistributeAccountSubTypeCode = creditorCtrlAccountSubType,
                                EntryDate = systemDate,
                                InputBy = this.InputBy,
                                IsCreditAccount = isCreditAccount,
                                IsPostingToCurrentPeriod = isCurrentPeriod,
                                IsPostingToCurrentYear = isCurrentYear,
                                IsPostingToPreviousPeriod = isPreviousPeriod,
                                JournalId = defaultJournalNumber,
                                LedgerTransactionType = ledgerTranType,
                                OpaInUse = this.OpaInUse,
                                PostingId = creditorCtrlPostID,
                                SourceCompany = sourceCompany,
                                TransactionPeriod = this.NominalOptions.PeriodNumber,
                                TransactionReference = this.TransferText,
                                TransactionYear = this.NominalOptions.Year,
                                TransferType = "P",
                                TransferValue = totalValue,
                                CurrencyCode = string.Empty,
                            };

                            // The control transaction is posted under the same journal and the
                            // same scope as the transfers.
                            this.CreateNominalTransaction(this.TargetCompanyContext.PurchaseToNominalCompany, npm);
                        }

                        // Complete is the last step inside the scope. If anything above throws,
                        // the scope is disposed without Complete and none of the journal's
                        // postings commit.
                        nominalTS.Complete();

                    }

                    // Release the records lock for updates to the Nominal Ledger
                    if (!this.ExclusiveOnly)
                    {
                        // Records are unlocked only after the scope has been disposed, so other
                        // users cannot change them before the postings are committed.
                        this.NominalRecordUnlock(
                            pnomlTransfers,
                            this.lstRecordLockNominalAccount,
                            this.lstRecordLockNominalType,
                            this.lstRecordLockNominalSubType,
                            this.lstRecordLockNominalHistory);
                    }
                }

                // The report runs after posting, or in place of it in report-only mode. It uses
                // the filtered and sorted list and the journal number chosen above.
                if (this._doGenerateReport)
                {
                    GeneratePurchaseReportModel generatePurchaseReportModel = new GeneratePurchaseReportModel();
                    generatePurchaseReportModel.PurchaseReportRecords = pnomlTransfers;
                    generatePurchaseReportModel.FileName = reportNameWithPath;
                    // Start and end dates always come from the current period, even for Year End,
                    // where the filter kept only transfers dated before that period's start.
                    generatePurchaseReportModel.EndDate = this.NominalCurrentPeriodModel.PeriodEndDate.Value;
                    generatePurchaseReportModel.InputBy = this.InputBy;
                    generatePurchaseReportModel.IsPeriodBlocked = false;
                    generatePurchaseReportModel.JournalNumber = defaultJournalNumber;
                    generatePurchaseReportModel.OpaInUse = this.OpaInUse;
                    generatePurchaseReportModel.PeriodDescription = string.Empty;
                    generatePurchaseReportModel.PeriodNumber = this.NominalOptions.PeriodNumber;
                    generatePurchaseReportModel.PeriodYear = this.NominalOptions.Year;
                    generatePurchaseReportModel.ReportDesignName = this.ReportDesignName;
                    generatePurchaseReportModel.ReportOnly = this.ReportOnly;
                    generatePurchaseReportModel.StartDate = this.NominalCurrentPeriodModel.PeriodStartDate.Value;
                    generatePurchaseReportModel.SystemContext = this.SystemContext;
                    generatePurchaseReportModel.SystemDate = this.SystemDate;
                    generatePurchaseReportModel.TargetCompanyContext = this.TargetCompanyContext;
                    generatePurchaseReportModel.TransferImageSummary = this.NominalOptions.TransferImageSummary;

                    // Overwrite is requested when a report file already existed, so the new report
                    // replaces it.
                    if (reportFileExists && !reportFileExistsHandled)
                    {
                        generatePurchaseReportModel.Overwrite = true;
                        reportFileExistsHandled = true;
                    }

                    // The return value controls whether the zpool record is created and whether
                    // the report is sent on to the client. A failed generation skips both.
                    bool generateReport = publisherManager.GeneratePurchaseReport(generatePurchaseReportModel);
                    // The file name is read again after generation, so the notification uses the
                    // name the publisher settled on.
                    this._reportNameForNotification = publisherManager.ReportFileName;

                    generatePurchaseReportModel = null;

                    if (generateReport && createZpool)
                    {
                        // reportFileExists is passed through, so the zpool record can reflect
                        // whether an earlier file was replaced.
                        publisherManager.CreateZpoolRecord(this.TargetCompanyContext.PurchaseToNominalCompany, reportFileExists);
                    }

                    if (generateReport && sendToclient)
                    {
                        publisherManager.SendReportToClient();
                    }

                }
            }
            else
            {
                string noDataText = "No Transfer details found";
                // Only the result message is set for an empty list. No journal, lock or report is
                // created.
                this.ProcessResult.MessageText = noDataText;
            }

            LogTrace("Finished ProcessOpaDisabled().");
        }

        /// <summary>
        /// Build the list of Nominal Detail Summary Account
        /// </summary>
        /// <param name="lstNominalAccountModel">lstNominalAccountModel.</param>
        /// <param name="pnomlRecordsList">Purchase nominal list record.</param>
        /// <returns>Return the list of Nominal Detail Summary Account.</returns>
        protected virtual List<NominalSummaryAccountModel> BuildSummaryAccountModel(
            List<NominalAccountModel> lstNominalAccountModel,
            List<PurchaseNominalTransfer> pnomlRecordsList)
        {
            // Returns one entry per run of consecutive transfers to the same summary account and
            // cost centre. Each entry holds a running total and one detail model per transfer.
            var nominalDetSumAccList = new List<NominalSummaryAccountModel>();

            // The key holds the last summary account and cost centre seen. Non-summary transfers
            // do not change it, so a summary run broken only by non-summary transfers keeps adding
            // to the same entry.
            var nominalAccCostCenterKey = string.Empty;

            // The input is expected in account and cost centre order. With any other order, a key
            // that came back later would start a second entry for the same account.
            foreach (PurchaseNominalTransfer pnoml in pnomlRecordsList)
            {
                // Check account code has been marked as a SUMMARY account
                if (this.IsSummaryAccount(pnoml.NominalAccountCode, pnoml.CostCentreCode, lstNominalAccountModel))
                {
                    // Start models data when encounter first account code instance
                    if (nominalAccCostCenterKey != $"{pnoml.NominalAccountCode}{pnoml.CostCentreCode}")
                    {
                        // The key is the account code followed directly by the cost centre, with
                        // no separator.
                        nominalAccCostCenterKey = $"{pnoml.NominalAccountCode}{pnoml.CostCentreCode}";
                        var nominalDetSumAccModel = new NominalSummaryAccountModel();

                        nominalDetSumAccModel.NominalDetailModels = new List<NominalDetailModel>();

                        // Insert data For detail summary account model
                        var nominalDetailModel = new NominalDetailModel();
                        nominalDetailModel.AccountCode = pnoml.NominalAccountCode;
                        nominalDetailModel.CostCentreCode = pnoml.CostCentreCode;
                        nominalDetailModel.TransferValue = pnoml.Value;
                        nominalDetailModel.TransferForeignValue = pnoml.ForeignValue;

                        // Currency fields are filled only when the trimmed currency code is
                        // non-blank. Home-currency transfers get zero rate, zero decimal places,
                        // no multiply flag and an empty code.
                        if (pnoml.CurrencyCode.Trim() != string.Empty)
                        {
                            nominalDetailModel.ExchangeRate = pnoml.ExchangeRate;
                            nominalDetailModel.FcDecimalPlaces = pnoml.ForeignCurrencyDecimalPlaces;
                            nominalDetailModel.FcMultiply = pnoml.ForeignCurrencyMultiply;
                            nominalDetailModel.ForeignValue = pnoml.ForeignValue;
                            nominalDetailModel.CurrencyCode = pnoml.CurrencyCode;

                            // TotalForeignValue is seeded only for a foreign-currency first
                            // transfer. For a home-currency first transfer it stays at its
                            // default.
                            nominalDetSumAccModel.TotalForeignValue = pnoml.ForeignValue;
                        }
                        else
                        {
                            nominalDetailModel.ExchangeRate = 0.0m;
                            nominalDetailModel.FcDecimalPlaces = 0.0m;
                            nominalDetailModel.FcMultiply = false;
                            // This overrides the foreign transfer value copied above, so
                            // home-currency details always carry zero.
                            nominalDetailModel.TransferForeignValue = 0.0m;
                            nominalDetailModel.CurrencyCode = string.Empty;
                        }

                        // The transfer's Reference is stored as Comment and its Comment as
                        // TransactionReference. HandleSummaryAccounts passes TransactionReference
                        // as the reference text and Comment as the comment.
                        nominalDetailModel.Comment = pnoml.Reference;
                        nominalDetailModel.TransactionReference = pnoml.Comment;
                        nominalDetailModel.PostType = pnoml.Type;

                        nominalDetSumAccModel.NominalDetailModels.Add(nominalDetailModel);

                        // Insert data for summary account model
                        nominalDetSumAccModel.AccountCode = pnoml.NominalAccountCode;
                        nominalDetSumAccModel.CostCentreCode = pnoml.CostCentreCode;
                        nominalDetSumAccModel.IsPostedToNominal = false;
                        // For example, transfers of 10 and 15 to the same summary account and cost
                        // centre give one entry with TotalValue 10 here, rising to 25 with two
                        // detail models.
                        nominalDetSumAccModel.TotalValue = pnoml.Value;

                        nominalDetSumAccList.Add(nominalDetSumAccModel);
                    }
                    else
                    {
                        // Add account amount based on account code in Newly created list
                        var summAccModel = nominalDetSumAccList.Where(n =>
                                n.AccountCode == pnoml.NominalAccountCode && n.CostCentreCode == pnoml.CostCentreCode)
                            .FirstOrDefault();

                        // The lookup finds the entry created when this key was first seen. The
                        // totals keep growing as later transfers arrive.
                        summAccModel.TotalValue = summAccModel.TotalValue + pnoml.Value;
                        // The foreign total adds each later transfer's ForeignValue whatever its
                        // currency code, unlike the first transfer, whose foreign value is added
                        // only when a code is present.
                        summAccModel.TotalForeignValue = summAccModel.TotalForeignValue + pnoml.ForeignValue;

                        var detAccModel = new NominalDetailModel();
                        detAccModel.AccountCode = pnoml.NominalAccountCode;
                        detAccModel.CostCentreCode = pnoml.CostCentreCode;
                        detAccModel.TransferValue = pnoml.Value;
                        detAccModel.TransferForeignValue = pnoml.ForeignValue;
                        detAccModel.Comment = pnoml.Reference;
                        detAccModel.TransactionReference = pnoml.Comment;
                        detAccModel.PostType = pnoml.Type;

                        if (pnoml.CurrencyCode.Trim() != string.Empty)
                        {
                            detAccModel.ExchangeRate = pnoml.ExchangeRate;
                            detAccModel.FcDecimalPlaces = pnoml.ForeignCurrencyDecimalPlaces;
                            detAccModel.FcMultiply = pnoml.ForeignCurrencyMultiply;
                            detAccModel.ForeignValue = pnoml.ForeignValue;
                            detAccModel.CurrencyCode = pnoml.CurrencyCode;
                        }
                        else
                        {
                            detAccModel.ExchangeRate = 0.0m;
                            detAccModel.FcDecimalPlaces = 0.0m;
                            detAccModel.FcMultiply = false;
                            detAccModel.TransferForeignValue = 0.0m;
                            detAccModel.CurrencyCode = string.Empty;
                        }

                        // The new detail is appended to the entry's list, so detail lines keep the
                        // transfers' sorted order.
                        summAccModel.NominalDetailModels.Add(detAccModel);
                    }
                }
            }

            // Transfers that are not summary accounts never appear in the returned list.
            return nominalDetSumAccList;
        }

        /// <summary>
        /// Build the real time update model for the current nominal period.
        /// </summary>
        /// <returns> Return the List of OpaEnabledNclnddModel. </returns>
        protected virtual List<OpaEnabledNclnddModel> BuildRealTimeUpdateOpaEnabledModel()
        {
            this.LogTrace("Starting BuildRealTimeUpdateOpaEnabledModel().");

            // The list always holds exactly one model, copied from the current period's period,
            // year and end date.
            List<OpaEnabledNclnddModel> lstOpaEnabledModel = new List<OpaEnabledNclnddModel>();
            OpaEnabledNclnddModel opaEnabledModel = new OpaEnabledNclnddModel();
            opaEnabledModel.CurrentPeriod = this.NominalCurrentPeriodModel.CurrentPeriod;
            opaEnabledModel.CurrentYear = this.NominalCurrentPeriodModel.CurrentYear;
            opaEnabledModel.PeriodEndDate = this.NominalCurrentPeriodModel.PeriodEndDate;
            lstOpaEnabledModel.Add(opaEnabledModel);

            this.LogTrace("Finished BuildRealTimeUpdateOpaEnabledModel().");

            return lstOpaEnabledModel;
        }

        /// <summary>
        /// Build the Nominal Transaction Detail for Summary Account and Redistribute Account.
        /// </summary>
        /// <param name="summaryAccount">The Summary Account Model.</param>
        /// <param name="isRedistributeAccount">Whether the account is redistributed.</param>
        /// <param name="redisAccount">The List NominalAccountModel.</param>
        /// <param name="lstAccountingPosting">The List AccountCostCentrePostingModel.</param>
        /// <param name="account">The Account Code.</param>
        /// <param name="nominalDept">The Nominal Department.</param>
        /// <param name="nominalProject">The Nominal Project.</param>
        /// <param name="transferDate">The Transfer Date.</param>
        /// <param name="accountSubType">The Account Sub Type.</param>
        /// <param name="accountType">The Account Type.</param>
        /// <param name="sourceCompany">The Source Company.</param>
        /// <param name="period">The Period.</param>
        /// <param name="year">The Year.</param>
        /// <param name="journalId">The Journal ID.</param>
        /// <param name="periodPost">The Period Post.</param>
        /// <param name="postingId">The Posting ID.</param>
        protected virtual void HandleSummaryAccounts(
             NominalSummaryAccountModel summaryAccount,
             bool isRedistributeAccount,
             List<NominalAccountModel> redisAccount,
             List<AccountCostCentrePostingModel> lstAccountingPosting,
             string account,
             string nominalDept,
             string nominalProject,
             DateTime transferDate,
             string accountSubType,
             string accountType,
             string sourceCompany,
             decimal period,
             decimal year,
             int journalId,
             int periodPost,
             string postingId)
        {
            // Run code if the account codes to be redistributed to include the summary nominal account percentage.
            if (isRedistributeAccount)
            {
                // Line numbers increase once per summary detail, not once per matching
                // redistribution account. Several redistribution rows for the same detail
                // therefore share one line number.
                var nominalRedistLineNumber = 1;

                // Each detail is matched against every redistribution account. Only rows whose
                // AccountCode equals the detail's account produce a posting.
                foreach (NominalDetailModel summaryAccDetails in summaryAccount.NominalDetailModels)
                {
                    foreach (NominalAccountModel nominalDistributeAccount in redisAccount)
                    {
                        if (summaryAccDetails.AccountCode == nominalDistributeAccount.AccountCode)
                        {

                            // Posting ids are kept per account, cost centre, period and year in
                            // the shared list. A later line for the same combination, in this call
                            // or another, reuses the id instead of creating a new one.
                            var modelAccPosting = lstAccountingPosting.Where(x =>
                                x.AccountCode == nominalDistributeAccount.AccountCode &&
                                x.CostCentre == nominalDistributeAccount.CostCentreCode && x.Period == period && x.Year == year)
                                .FirstOrDefault();
                            if (modelAccPosting != null)
                            {
                                // The postingId parameter is overwritten here, so in this branch
                                // the caller's value is never used.
                                postingId = modelAccPosting.PostingId;
                            }
                            else
                            {
                                // A new combination gets a fresh underscore-prefixed unique id. It
                                // is stored so that later matches reuse it.
                                postingId = $"_{DipUtil.GetUniqueString(9)}";
                                modelAccPosting = new AccountCostCentrePostingModel();
                                modelAccPosting.AccountCode = nominalDistributeAccount.AccountCode;
                                modelAccPosting.CostCentre = nominalDistributeAccount.CostCentreCode;
                                modelAccPosting.Period = period;
                                modelAccPosting.Year = year;
                                modelAccPosting.PostingId = postingId;
                                lstAccountingPosting.Add(modelAccPosting);
                            }

                            // Compute redistribute account amount
                            var transferValue = Math.Round(
                                (summaryAccDetails.TransferValue * nominalDistributeAccount.Percentage) / 100,
                                2,
                                MidpointRounding.AwayFromZero);

                            // The home amount above and this foreign amount are each the
                            // percentage share, rounded to 2 places with midpoints away from zero.
                            // For example, 123.45 at 33.33 percent is 4114.5885 / 100 = 41.145885,
                            // which rounds to 41.15.
                            var foreignValue = Math.Round(
                                (summaryAccDetails.TransferForeignValue * nominalDistributeAccount.Percentage) / 100,
                                2,
                                MidpointRounding.AwayFromZero);

                            // The transaction reference goes through TakeLeft(33), followed by a
                            // space and the *Dist* marker that identifies the line as
                            // redistributed.
                            var reference = $"{summaryAccDetails.TransactionReference.TakeLeft(33)} {"*Dist*"}";
                            // These defaults remain for home-currency details: zero foreign
                            // amount, zero value, zero decimal places and no multiply flag.
                            var foreignCurAmt = 0.0m;
                            var currencyCode = 0.0m;
                            var fcDecimalPlaces = 0.0m;
                            var fcMulti = false;

                            if (summaryAccDetails.CurrencyCode.Trim() != string.Empty)
                            {

                                fcDecimalPlaces = summaryAccDetails.FcDecimalPlaces;
                                fcMulti = summaryAccDetails.FcMultiply;

                                // The home amount is scaled by 100 before the currency call. For
                                // example, 41.15 becomes 4115.
                                var currencyConvValue = transferValue * 100;
                                // The foreign amount is scaled by 10^(2 − decimal places). With 2
                                // places the factor is 1, with 0 places it is 100, and with 3
                                // places it is 0.1.
                                var currencyConvFgnValue = foreignValue * (decimal)Math.Pow(10, 2 - (int)summaryAccDetails.FcDecimalPlaces);

                                // The result of the currency handler call is passed in the
                                // argument slot that the non-redistribute branch fills with
                                // ExchangeRate.
                                foreignCurAmt = CurrencyHandler.sqg_emufunc_n(
                                    null,
                                    CurrencyHandlerAction.EX,
                                    currencyConvValue,
                                    currencyConvFgnValue,
                                    string.Empty);

                                // The decimal named currencyCode holds the rounded foreign share.
                                // It fills the slot that the non-redistribute branch fills with
                                // ForeignValue.
                                currencyCode = foreignValue;
                            }

                            // The account code comes from the caller's account parameter, while
                            // the cost centre comes from the redistribution row. Each share is
                            // therefore posted to the same account under the redistribution cost
                            // centre.
                            this.CreateNominalTransactionDetail(
                                this.TargetCompanyContext.PurchaseToNominalCompany,
                                period,
                                year,
                                periodPost,
                                journalId,
                                nominalRedistLineNumber,
                                account,
                                nominalDistributeAccount.CostCentreCode,
                                summaryAccDetails.PostType,
                                transferValue,
                                reference,
                                summaryAccDetails.Comment,
                                summaryAccDetails.CurrencyCode,
                                currencyCode,
                                foreignCurAmt,
                                fcMulti,
                                fcDecimalPlaces,
                                sourceCompany,
                                nominalProject,
                                nominalDept,
                                postingId,
                                transferDate,
                                accountSubType,
                                accountType,
                                string.Empty,
                                "P",
                                this.InputBy,
                                false,
                                false,
                                false,
                                decimal.Zero,
                                decimal.Zero,
                                false,
                                string.Empty,
                                false,
                                false);
                        }
                    }

                    // The line number advances after all redistribution rows for the current
                    // detail have been handled.
                    nominalRedistLineNumber++;
                }
            }
            else
            {
                // Without redistribution, each summary detail becomes one line, numbered from 1 in
                // list order.
                var lineNumberCount = 1;

                // Run code if the account codes is NOT to redistribute to include the summary nominal account percentage.
                foreach (NominalDetailModel summaryAccDetails in summaryAccount.NominalDetailModels)
                {
                    // Each detail is posted unchanged, with its own cost centre, value, currency
                    // fields and references. Every line shares the caller's postingId.
                    this.CreateNominalTransactionDetail(
                        this.TargetCompanyContext.PurchaseToNominalCompany,
                        period,
                        year,
                        periodPost,
                        journalId,
                        lineNumberCount,
                        account,
                        summaryAccDetails.CostCentreCode,
                        summaryAccDetails.PostType,
                        summaryAccDetails.TransferValue,
                        summaryAccDetails.TransactionReference,
                        summaryAccDetails.Comment,
                        summaryAccDetails.CurrencyCode,
                        summaryAccDetails.ForeignValue,
                        summaryAccDetails.ExchangeRate,
                        summaryAccDetails.FcMultiply,
                        summaryAccDetails.FcDecimalPlaces,
                        sourceCompany,
                        nominalProject,
                        nominalDept,
                        postingId,
                        transferDate,
                        accountSubType,
                        accountType,
                        string.Empty,
                        "P",
                        this.InputBy,
                        false,
                        false,
                        false,
                        decimal.Zero,
                        decimal.Zero,
                        false,
                        string.Empty,
                        false,
                        false);

                    // Line numbers start at 1 again on each call, so they are numbered per summary
                    // account, not per journal.
                    lineNumberCount++;
                }
            }
        }
    }
}
