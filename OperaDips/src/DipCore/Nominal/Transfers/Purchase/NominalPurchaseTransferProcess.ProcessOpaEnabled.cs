/*
 * Transfers purchase ledger postings into the nominal ledger, one period at a time, and publishes
 * a report of what was transferred. A publisher supplies the report, zpool and send-to-client
 * flags. A list of period models is then built in one of three ways, and the transfers are counted
 * across those periods. Blocked periods are only reported. Each unblocked period with records is
 * posted under a new journal number inside one transaction scope, with a balancing creditors
 * control line. The nominal records are locked before that scope and unlocked after it, through
 * the lstRecordLock fields. The run also updates the shared _doGenerateReport,
 * _reportJournalsList, _reportNameForNotification and ProcessProgressMessage state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum;
using System.Data.Entity;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
{
    /// <summary>
    /// Nominal Purchase Ledger Transfers
    /// </summary>
    public partial class NominalPurchaseTransferProcess : NominalProcessBase, IServerCommand
    {
        /// <summary>
        /// pnomlTransfers is the full candidate set, and each period filters it again by posting
        /// date. lstNominalAccountModel is used for record locking, summary-account checks and the
        /// creditors control type and sub type codes. lstRedistributePercentage is only passed
        /// through to ProcessPurchaseTransfer.
        /// </summary>
        protected virtual void ProcessOpaEnabled(List<PurchaseNominalTransfer> pnomlTransfers, List<NominalAccountModel> lstNominalAccountModel, List<NominalAccountModel> lstRedistributePercentage)
        {
            this.LogTrace("Starting ProcessOpaEnabled().");
            PublishingManager lPublisher = GetPublisherManager();
            // The flags below are read only after SetupPublisher has run. They are copied into
            // locals so later steps can turn off zpool creation and sending for this run without
            // changing the publisher.
            lPublisher.SetupPublisher();
            _doGenerateReport = lPublisher.DoGenerateReport;
            bool lDoCreateZpool = lPublisher.DoCreateZpool;
            bool lDoSendToClient = lPublisher.DoSendToClient;
            string lReportFileNameWithPath = lPublisher.ReportFileNameWithPath;
            string lReportFileName = lPublisher.ReportFileName;
            // lReportFileExist records whether the report file was already there before this run.
            // lReportFileExistChecked makes sure only the first report generated in the run is
            // sent with Overwrite set.
            bool lReportFileExist = false;
            bool lReportFileExistChecked = false;
            if (_doGenerateReport)
            {
                // The file is checked only when reports are on. Otherwise lReportFileExist stays
                // false, so Overwrite is never set and CreateZpoolRecord receives false.
                lReportFileExist = lPublisher.ReportFileExists(lReportFileNameWithPath);
            }
            // One list is shared by every ProcessPurchaseTransfer call in every period, so it
            // gathers entries across the whole run, not per period.
            List<AccountCostCentrePostingModel> lAccountCostCentrePostingModelList = new List<AccountCostCentrePostingModel>();

            List<OpaEnabledNclnddModel> lOpaEnabledNclnddModelList = new List<OpaEnabledNclnddModel>();
            // Picks how periods are found. A calling process with real-time update uses prebuilt
            // models. Nominal Year End uses a single model for the current options period. Every
            // other case builds one model per distinct period from the posting dates.
            if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                lOpaEnabledNclnddModelList = BuildRealTimeUpdateOpaEnabledModel();
            }
            else if (CalledByProcessName == "Nominal Year End")
            {
                //Get unique year and period for all the transactions being put forward to transfered
                var lUniqueTransactionYears = (from s in pnomlTransfers
                                                select s.NominalLedgerPostingDate.Value).Distinct().ToList();
                // This is the calendar row for the year and period set in NominalOptions. A
                // non-zero purchase ledger status on it stops the year end transfer with an
                // exception before anything is posted.
                var lUniqueransactionPeriods = TargetCompanyContext.PurchaseToNominalCompany.NominalCalendarDetails.Where(x => x.PeriodNumber == NominalOptions.PeriodNumber && x.Year == NominalOptions.Year)
                    .FirstOrDefault();
                if (lUniqueransactionPeriods.PurchaseLedgerPeriodStatus != 0)
                {
                    throw new Exception("Purchase is blocked for posting in calendar details.");
                }

                // The model is stamped with the options period and year. The posting step
                // therefore treats it as the current period and uses SystemDate as the transaction
                // date.
                OpaEnabledNclnddModel model = new OpaEnabledNclnddModel();
                model.CurrentPeriod = NominalOptions.PeriodNumber;
                model.CurrentYear = NominalOptions.Year;
                model.IsPeriodBlocked = false;
                // The window runs from the earliest posting date to the day before the options
                // period starts. For example, with an earliest posting of 15 January and a period
                // starting 1 April, the window is 15 January to 31 March.
                model.PeriodStartDate = lUniqueTransactionYears.Min();
                model.PeriodEndDate = lUniqueransactionPeriods.PeriodStartDate.Value.AddDays(-1);
                model.PeriodDescription = lUniqueransactionPeriods.PeriodDescription;

                lOpaEnabledNclnddModelList = new List<OpaEnabledNclnddModel>();
                lOpaEnabledNclnddModelList.Add(model);
            }
            else
            {
                //Get unique year and period for all the transactions being put forward to transfered
                var lUniqueTransactionYears = (from s in pnomlTransfers
                                                select s.NominalLedgerPostingDate.Value).Distinct().ToList();
                // _doGenerateReport is passed in so the builder knows whether reports are wanted
                // while it builds the period models.
                lOpaEnabledNclnddModelList = BuildDistinctOpaEnabledNclnddModel(TargetCompanyContext.PurchaseToNominalCompany, lUniqueTransactionYears, NominalTransferTypes.Purchase, _doGenerateReport);
            }
            
            //Test to ensure that we have OpaEnabledNclnddModel to work with
            if (lOpaEnabledNclnddModelList.Count > 0)
            {
                // This first pass only counts records. The total sizes the progress bars and
                // decides whether reporting, zpool creation and sending happen at all.
                int lTotalTransactions = 0;
                foreach (OpaEnabledNclnddModel model in lOpaEnabledNclnddModelList)
                {
                    List<PurchaseNominalTransfer> aPurchaseTransferRecords = new List<PurchaseNominalTransfer>();
                    if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        // In real-time mode a period takes every record dated on or before its end
                        // date, with no lower bound.
                        aPurchaseTransferRecords = pnomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate)
                                .OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    else
                    {
                        // In other modes a record belongs to a period when its posting date lies
                        // between the start and end dates, both ends included.
                        aPurchaseTransferRecords = pnomlTransfers.Where(n => (n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate))
                                .OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    
                    //Get total number of transaction
                    lTotalTransactions += aPurchaseTransferRecords.Count;
                }

                //Disble to All transfer if no transaction records was found for all the target periods
                if (lTotalTransactions < 1)
                {
                    // When no period has any records, reporting, zpool creation and sending are
                    // all switched off, so no empty report is produced.
                    _doGenerateReport = false;
                    lDoCreateZpool = false;
                    lDoSendToClient = false;
                }

                //Generate report before transfer
                if (_doGenerateReport)
                {
                    // Blocked periods are reported here, before any posting. They get no journal
                    // of their own, so their report carries DefaultJournalNumber.
                    foreach (OpaEnabledNclnddModel model in lOpaEnabledNclnddModelList)
                    {
                        //Get all the blocked period transactions and generate report for them all before transferred

                        if (model.IsPeriodBlocked)
                        {
                            List<PurchaseNominalTransfer> aPurchaseTransferRecords = new List<PurchaseNominalTransfer>();
                            if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                            {
                                aPurchaseTransferRecords = pnomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate)
                                .OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                            }
                            else
                            {
                                aPurchaseTransferRecords = pnomlTransfers.Where(n => (n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate))
                                    .OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                            }

                                GeneratePurchaseReportModel aGeneratePurchaseReportModel = new GeneratePurchaseReportModel();
                                aGeneratePurchaseReportModel.PurchaseReportRecords = aPurchaseTransferRecords;
                                aGeneratePurchaseReportModel.FileName = lReportFileNameWithPath;
                                aGeneratePurchaseReportModel.EndDate = model.PeriodEndDate.Value;
                                aGeneratePurchaseReportModel.InputBy = InputBy;
                                aGeneratePurchaseReportModel.IsPeriodBlocked = true;
                                aGeneratePurchaseReportModel.JournalNumber = DefaultJournalNumber;
                                aGeneratePurchaseReportModel.OpaInUse = OpaInUse;
                                aGeneratePurchaseReportModel.PeriodDescription = model.PeriodDescription;
                                aGeneratePurchaseReportModel.PeriodNumber = model.CurrentPeriod;
                                aGeneratePurchaseReportModel.PeriodYear = model.CurrentYear;
                                aGeneratePurchaseReportModel.ReportDesignName = ReportDesignName;
                                aGeneratePurchaseReportModel.ReportOnly = ReportOnly;
                                aGeneratePurchaseReportModel.StartDate = model.PeriodStartDate.Value;
                                aGeneratePurchaseReportModel.SystemContext = SystemContext;
                                aGeneratePurchaseReportModel.SystemDate = SystemDate;
                                aGeneratePurchaseReportModel.TargetCompanyContext = TargetCompanyContext;
                                aGeneratePurchaseReportModel.TransferImageSummary = NominalOptions.TransferImageSummary;

                                // Only the first report of the run overwrites an existing file.
                                // Every later call in the run, in this loop or the posting loop,
                                // goes out without Overwrite.
                                if (lReportFileExist && !lReportFileExistChecked)
                                {
                                    aGeneratePurchaseReportModel.Overwrite = true;
                                    lReportFileExistChecked = true;
                                }

                                lPublisher.GeneratePurchaseReport(aGeneratePurchaseReportModel);

                                aGeneratePurchaseReportModel = null;
                                aPurchaseTransferRecords = null;
                        }
                    }
                }
                ProcessProgressMessage.MessageText2 = "Processing Purchase Transfer";
                ProcessProgressMessage.Bar2Current = 0;  //Inner
                ProcessProgressMessage.Bar2Max = lTotalTransactions;  //Inner

                // The outer bar counts progress updates, not records. It is sized only when no
                // calling process is named, which leaves the caller's outer bar alone.
                decimal lOuterBar = (lTotalTransactions / UpdateProgressMinCount);
                if (String.IsNullOrWhiteSpace(CalledByProcessName))
                {
                    ProcessProgressMessage.Bar1Max = (int)Math.Round(lOuterBar); //Outer
                }
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                // Blocked periods are skipped here. The only output they produce is the report
                // generated above.
                foreach (OpaEnabledNclnddModel model in lOpaEnabledNclnddModelList.Where(x => x.IsPeriodBlocked == false)) //Just double check for blocked periods
                {
                    ProcessProgressMessage.MessageText2 = String.Format("Processing Purchase Transfer ({0} / {1})", model.CurrentPeriod, model.CurrentYear);
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                    List<PurchaseNominalTransfer> aPurchaseTransferRecords = new List<PurchaseNominalTransfer>();
                    if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        aPurchaseTransferRecords = pnomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate)
                                .OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    else
                    {
                        aPurchaseTransferRecords = pnomlTransfers.Where(n => (n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate))
                            .OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    
                    // A period with no records consumes no journal number, takes no locks and
                    // produces no report.
                    if (aPurchaseTransferRecords.Count > 0)
                    {
                        //Determine what date to use in journal transaction
                        //If its the current year and current period use the system date
                        //If its not the currnt year and current period use the calendar period end date
                        DateTime lTransactionDate = SystemDate;
                        // Example: options period 5 of the same year, model period 3. The periods
                        // differ, so the transaction date becomes period 3's end date instead of
                        // SystemDate.
                        if ((model.CurrentYear != NominalOptions.Year) || (model.CurrentPeriod != NominalOptions.PeriodNumber))
                        {
                            lTransactionDate = model.PeriodEndDate.Value;
                        }

                        // When ReportOnly is set, no journal is allocated and the report shows
                        // DefaultJournalNumber.
                        int lJournalNumber = DefaultJournalNumber;

                        //Only commit if report only is fase
                        if (!ReportOnly)
                        {
                            //Obtain record lock on all nominal accounts - we need to support single record process which dont excute the RecordLock method
                            if (!ExclusiveOnly)
                            {
                                // The locks are written into the lstRecordLock fields, and
                                // NominalRecordUnlock reads those same fields after the scope
                                // closes. When ExclusiveOnly is set, both steps are skipped.
                                NominalRecordLock(aPurchaseTransferRecords, lstNominalAccountModel, out lstRecordLockNominalAccount, out lstRecordLockNominalType, out lstRecordLockNominalSubType, out lstRecordLockNominalHistory);
                            }
                            // The journal number, memo update, every transfer line and the
                            // balancing line all run inside this one scope. They commit together
                            // only if Complete is reached. An exception before that disposes the
                            // scope and rolls everything back.
                            using (TransactionScope scope = CreatePLTransactionScope(TimeSpan.FromMinutes(0)))
                            {
                                //Get next journal number and update up the memo posting
                                lJournalNumber = (int)GetNextJournalId(TargetCompanyContext.PurchaseToNominalCompany, true);
                                // Each allocated journal number is recorded for reporting, one per
                                // posted period.
                                _reportJournalsList.Add(lJournalNumber);
                                UpdateNominalJournalMemo(lJournalNumber);

                                //Get summary account from passed list if we dont already have it
                                List<NominalSummaryAccountModel> aNominalSummaryAccountList = BuildSummaryAccountModel(lstNominalAccountModel, aPurchaseTransferRecords);
                                
                                //Set post period
                                int lPostPeriodFlag = TransferUtil.GetOpaPostingPeriodFlag(model.CurrentYear, model.CurrentPeriod, NominalOptions.Year, NominalOptions.PeriodNumber);

                                bool lPostToCurrentYear = (NominalOptions.Year == model.CurrentYear);
                                bool lPostToCurrentPeriod = (NominalOptions.PeriodNumber == model.CurrentPeriod);
                                // This compares period numbers only. The year is judged separately
                                // by lPostToCurrentYear.
                                bool lPostToPreviousPeriod = (NominalOptions.PeriodNumber > model.CurrentPeriod);

                                decimal lTotalTransferValue = 0;
                                string lTransactionTypeCode = string.Empty;
                                string lTransactionSourceCompanyCode = string.Empty;
                                int lJournalTransCount = 0;

                                int lProcessBarInnerCount = 0;
                                int lProcessBarOuterCount = 0;
                                // loop is the number of records between outer bar updates. It
                                // stays 0 when the period has no more than UpdateProgressMinCount
                                // records, so small periods never advance the outer bar.
                                decimal loop = 0;
                                if (aPurchaseTransferRecords.Count > UpdateProgressMinCount)
                                {
                                    loop = UpdateProgressAfter;
                                }
                                foreach (PurchaseNominalTransfer pnoml in aPurchaseTransferRecords)
                                {
                                    //Inner bar
                                    lProcessBarInnerCount += 1;
                                    ProcessProgressMessage.Bar2Current = lProcessBarInnerCount;

                                    // The total sums the signed record values. Type and source
                                    // company are overwritten on each pass, so the balancing line
                                    // takes the last record's values.
                                    lTotalTransferValue += pnoml.Value;
                                    lTransactionTypeCode = pnoml.Type;
                                    lTransactionSourceCompanyCode = pnoml.SourceCompany;

                                    //Create transactions
                                    ProcessPurchaseTransfer(pnoml, lJournalNumber, lstNominalAccountModel, lTransactionDate,
                                                aNominalSummaryAccountList, lstRedistributePercentage, lAccountCostCentrePostingModelList,
                                                lPostToCurrentYear, lPostToCurrentPeriod, lPostToPreviousPeriod,
                                                model.CurrentPeriod, model.CurrentYear, lPostPeriodFlag);

                                    lJournalTransCount += 1;

                                    //Check for summary record
                                    if (lJournalTransCount == aPurchaseTransferRecords.Count && IsSummaryAccount(pnoml.NominalAccountCode, pnoml.CostCentreCode, lstNominalAccountModel))
                                    {
                                        lTransactionTypeCode = aNominalSummaryAccountList.Where(s => s.AccountCode == pnoml.NominalAccountCode && s.CostCentreCode == pnoml.CostCentreCode).FirstOrDefault().NominalDetailModels.First().PostType;
                                    }

                                    //Outer Bar
                                    if (loop > 0)
                                    {
                                        // Example: with loop 100 and 250 records, the outer bar
                                        // moves at records 100, 200 and 250, the last one because
                                        // it ends the period.
                                        if ((lProcessBarInnerCount % loop) == 0 || lProcessBarInnerCount == aPurchaseTransferRecords.Count)
                                        {
                                            lProcessBarOuterCount += 1;
                                            ProcessProgressMessage.Bar1Current = lProcessBarOuterCount;
                                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                                        }
                                    }
                                }
                                
                                //Check to ensure total value is not 0.00 before posting credit journal
                                if (lTotalTransferValue != 0)
                                {
                                    //Get the total valu to be add in nominal sub type control account - to achieve balance
                                    lTotalTransferValue = lTotalTransferValue * -1;

                                    //Get nominal type and sub type account details from purchase nominal control account number
                                    string lNominalSubTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.CreditorControlAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
                                    string lNominalTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.CreditorControlAccountCode).Select(s => s.TypeCode).FirstOrDefault();

                                    // The posting id is an underscore followed by a 9-character
                                    // unique string, which gives the balancing line its own
                                    // identifier.
                                    string aReportTrans = string.Format("_{0}", DipUtil.GetUniqueString(9));
                                    int lPostPeriod = TransferUtil.GetPostingPeriod(lPostPeriodFlag);
                                    // The posting counts as a credit exactly when the negated
                                    // total is below zero.
                                    bool lIsCreditAccount = Math.Sign(lTotalTransferValue) == -1;

                                    //Creditors control account balancing
                                    NominalPostingModel nominalPostingCredCtrl = new NominalPostingModel();
                                    nominalPostingCredCtrl.AccountCode = NominalOptions.CreditorControlAccountCode;
                                    nominalPostingCredCtrl.AccountSubTypeCode = lNominalSubTypeCode;
                                    nominalPostingCredCtrl.AccountTypeCode = lNominalTypeCode;
                                    nominalPostingCredCtrl.DistributeAccountTypeCode = lNominalTypeCode;
                                    nominalPostingCredCtrl.DistributeAccountSubTypeCode = lNominalSubTypeCode;
                                    nominalPostingCredCtrl.EntryDate = lTransactionDate;
                                    nominalPostingCredCtrl.InputBy = InputBy;
                                    nominalPostingCredCtrl.IsCreditAccount = lIsCreditAccount;
                                    nominalPostingCredCtrl.IsPostingToCurrentPeriod = lPostToCurrentPeriod;
                                    nominalPostingCredCtrl.IsPostingToCurrentYear = lPostToCurrentYear;
                                    nominalPostingCredCtrl.IsPostingToPreviousPeriod = lPostToPreviousPeriod;
                                    nominalPostingCredCtrl.JournalId = lJournalNumber;
                                    nominalPostingCredCtrl.LedgerTransactionType = lTransactionTypeCode;
                                    nominalPostingCredCtrl.OpaInUse = OpaInUse;
                                    nominalPostingCredCtrl.PeriodPostFlag = lPostPeriodFlag;
                                    nominalPostingCredCtrl.PostingId = aReportTrans;
                                    nominalPostingCredCtrl.PostToPeriod = lPostPeriod;
                                    nominalPostingCredCtrl.SourceCompany = lTransactionSourceCompanyCode;
                                    nominalPostingCredCtrl.TransactionPeriod = model.CurrentPeriod;
                                    nominalPostingCredCtrl.TransactionReference = this.TransferText;
                                    nominalPostingCredCtrl.TransactionYear = model.CurrentYear;
                                    // Transfer type P marks this line as coming from the purchase
                                    // transfer.
                                    nominalPostingCredCtrl.TransferType = "P";
                                    nominalPostingCredCtrl.TransferValue = lTotalTransferValue;
                                    nominalPostingCredCtrl.CurrencyCode = string.Empty;
                                    CreateNominalTransaction(TargetCompanyContext.PurchaseToNominalCompany, nominalPostingCredCtrl);
                                }
                                // Complete only marks the scope. The actual commit happens when
                                // the using block disposes it, which comes before the unlock
                                // below.
                                scope.Complete();

                            }
                            //Commit completed and unlock
                            if (!ExclusiveOnly)
                            {
                                // Unlocking runs only after the scope has been disposed, so the
                                // locks are held until the commit is done.
                                NominalRecordUnlock(aPurchaseTransferRecords, lstRecordLockNominalAccount, lstRecordLockNominalType, lstRecordLockNominalSubType, lstRecordLockNominalHistory);
                            }

                        } //ReportOnly Bracket


                        //If allowed, generate the report
                        if (_doGenerateReport)
                        {
                            // This report is built after posting, so it carries the journal number
                            // allocated for this period.
                            GeneratePurchaseReportModel aGeneratePurchaseReportModel = new GeneratePurchaseReportModel();
                            aGeneratePurchaseReportModel.PurchaseReportRecords = aPurchaseTransferRecords;
                            aGeneratePurchaseReportModel.FileName = lReportFileNameWithPath;
                            aGeneratePurchaseReportModel.EndDate = model.PeriodEndDate.Value;
                            aGeneratePurchaseReportModel.InputBy = InputBy;
                            aGeneratePurchaseReportModel.IsPeriodBlocked = false;
                            aGeneratePurchaseReportModel.JournalNumber = lJournalNumber;
                            aGeneratePurchaseReportModel.OpaInUse = OpaInUse;
                            aGeneratePurchaseReportModel.PeriodDescription = model.PeriodDescription;
                            aGeneratePurchaseReportModel.PeriodNumber = model.CurrentPeriod;
                            aGeneratePurchaseReportModel.PeriodYear = model.CurrentYear;
                            aGeneratePurchaseReportModel.ReportDesignName = ReportDesignName;
                            aGeneratePurchaseReportModel.ReportOnly = ReportOnly;
                            // When the model has no start date, the report falls back to the start
                            // of NominalCurrentPeriodModel.
                            aGeneratePurchaseReportModel.StartDate = model.PeriodStartDate ?? NominalCurrentPeriodModel.PeriodStartDate.Value;
                            aGeneratePurchaseReportModel.SystemContext = SystemContext;
                            aGeneratePurchaseReportModel.SystemDate = SystemDate;
                            aGeneratePurchaseReportModel.TargetCompanyContext = TargetCompanyContext;
                            aGeneratePurchaseReportModel.TransferImageSummary = NominalOptions.TransferImageSummary;

                            if (lReportFileExist && !lReportFileExistChecked)
                            {
                                aGeneratePurchaseReportModel.Overwrite = true;
                                lReportFileExistChecked = true;
                            }

                            // One failed report turns off zpool creation and sending for the whole
                            // run, even if reports for other periods succeeded.
                            if (!lPublisher.GeneratePurchaseReport(aGeneratePurchaseReportModel))
                            {
                                lDoCreateZpool = false;
                                lDoSendToClient = false;
                            }
                            // The name stored for notification is the one from the last period
                            // reported.
                            _reportNameForNotification = lPublisher.ReportFileName;
                            aGeneratePurchaseReportModel = null;
                            aPurchaseTransferRecords = null;
                        }
                    }//Count Bracket
                }
                //Create Zpool record
                if (lDoCreateZpool)
                {
                    // The zpool record is told whether the report file existed before the run
                    // began.
                    lPublisher.CreateZpoolRecord(TargetCompanyContext.PurchaseToNominalCompany, lReportFileExist);
                }

                //Send to client
                if (lDoSendToClient)
                {
                    // Sending happens once, after all periods, and only if no report failed and at
                    // least one record was found.
                    lPublisher.SendReportToClient();
                }
            }
            else
            {
                // This message is set only when no period models were built. A run whose periods
                // hold no records does not set it.
                string aErrorMessage = "No Transfer details found";
                this.ProcessResult.MessageText = aErrorMessage;
            }
            this.LogTrace("Finished ProcessOpaEnabled().");
        }
    } //Class ends
}
