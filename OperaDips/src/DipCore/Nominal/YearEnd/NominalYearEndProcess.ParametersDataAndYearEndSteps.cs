/*
 * Holds the nominal year end's parameter reading, set-up, checks and individual steps.
 * SetParameters reads the request's named strings. InitialiseData fills the in-use and link flags,
 * locks the nominal tables and captures the current year's calendar. DoValidations stops the run
 * with a DipValidationException on the first failed check. Most step methods log, catch any
 * exception and return false, leaving the caller to decide whether to go on; RunTransfers lets
 * exceptions escape. Steps share state through the class's fields, such as NominalOptions,
 * _listNominalAccountsModel and _CurrentYearCalendarModelList.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipValidations;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Transactions;
using SystemCompanyControl = Pegasus.Opera3SE.Data.OperaORM.System.Models.SystemCompanyControl;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd
{
    /// <summary>
    /// Written here: the steps of the year end that its other files call and no file held
    /// (parameters, data, validations, the transaction scope, next year's calendar, account roll
    /// over, history, budgets, clean-up and the transfers), after the period end's own steps and
    /// the task names in NominalYearEndTaskNames.
    /// </summary>
    public partial class NominalYearEndProcess
    {
        /// <summary>
        /// A required value that is missing or empty throws a plain Exception at once. OPAInUse and
        /// TargetSystemId are also parsed, so a value such as 'yes' or 'abc' throws a
        /// FormatException instead.
        /// </summary>
        private void SetParameters(NamedStringsMessage details)
        {
            string opaInUse = GetNamedString(details, "OPAInUse");
            if (string.IsNullOrEmpty(opaInUse))
            {
                throw new Exception("OPAInUse was not provided.");
            }
            OpaInUse = bool.Parse(opaInUse);

            string systemDate = GetNamedString(details, "SystemDate");
            // A missing or invalid date is skipped, and SystemDate keeps whatever value it already
            // held.
            if (!string.IsNullOrEmpty(systemDate) && DipUtil.ValidateDate(systemDate))
            {
                SystemDate = DateTime.Parse(systemDate);
            }

            TargetCompanyId = GetNamedString(details, "TargetCompanyId");
            if (string.IsNullOrEmpty(TargetCompanyId))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }

            string targetSystemId = GetNamedString(details, "TargetSystemId");
            if (string.IsNullOrEmpty(targetSystemId))
            {
                throw new Exception("TargetSystemId was not provided.");
            }
            TargetSystemId = int.Parse(targetSystemId);

            InputBy = GetNamedString(details, "InputBy");
            if (string.IsNullOrEmpty(InputBy))
            {
                throw new Exception("InputBy was not provided.");
            }

            // The year end choices are optional switches; one not sent is off.
            CarryForwardBalanceSheetAccountValues = GetNamedSwitch(details, nameof(CarryForwardBalanceSheetAccountValues));
            ZeroiseBalanceSheetAccountValues = GetNamedSwitch(details, nameof(ZeroiseBalanceSheetAccountValues));
            CarryForwardNextYearBudget = GetNamedSwitch(details, nameof(CarryForwardNextYearBudget));
            ZeroiseNextYearBudget = GetNamedSwitch(details, nameof(ZeroiseNextYearBudget));
            MakeNextYearBudgetCurrent = GetNamedSwitch(details, nameof(MakeNextYearBudgetCurrent));
            CloseAllPeriodsForTheYearEnded = GetNamedSwitch(details, nameof(CloseAllPeriodsForTheYearEnded));
            ContinueOnUntransferredNominals = GetNamedSwitch(details, nameof(ContinueOnUntransferredNominals));

            LogInfo($"Initialised {ProcessName} Parameters were TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, OpaInUse = {OpaInUse}, InputBy = {InputBy}.");
        }

        /// <summary>
        /// Names match without regard to case through ToLower, so 'opainuse' finds 'OPAInUse'. The
        /// first match wins, and an absent name gives null.
        /// </summary>
        private static string GetNamedString(NamedStringsMessage details, string name)
        {
            return details.NamedStrings.Where(x => x.ItemName.ToLower() == name.ToLower()).Select(x => x.ItemValue).FirstOrDefault();
        }

        /// <summary>
        /// An absent or empty value means false. 'True' or 'false' parse in any case, and any other
        /// text throws a FormatException.
        /// </summary>
        private static bool GetNamedSwitch(NamedStringsMessage details, string name)
        {
            string value = GetNamedString(details, name);
            return !string.IsNullOrEmpty(value) && bool.Parse(value);
        }

        /// <summary>
        /// The in-use and link checks run after SetupDipCoreBase. The lock list is used only once
        /// TargetCompanyContext is set, since the locks are taken through it.
        /// </summary>
        protected virtual void InitialiseData()
        {
            LogTrace("Starting InitialiseData().");

            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            SetupDipCoreBase();

            CashbookInUse = IsCashbookInUse();
            FixedAssetsInUse = IsFixedAssetsInUse();
            ECVATInUse = IsECVATActivated();
            SalesLinkedToNominal = IsSalesToNominalSwitchedOn();
            PurchaseLinkedToNominal = IsPurchaseToNominalSwitchedOn();
            PayrollLinkedToNominal = IsPayrollToNominalSwitchedOn();
            StockLinkedToNominal = IsStockToNominalSwitchedOn();
            FixedAssetsLinkedToNominal = IsFixedAssetsSwitchedOn();

            SetTargetCompanyContext();

            // Eleven nominal tables are added to the exclusive list and locked straight away.
            // Unlike the transfers' set-up, there is no report-only case here.
            ExclusiveLocksTargetCompanyTablesList.AddRange(new[]
            {
                CompanyTables.NominalOptions, CompanyTables.NominalAccounts, CompanyTables.NominalTransactions,
                CompanyTables.NominalTranDetails, CompanyTables.NominalHistories, CompanyTables.NominalBudgets,
                CompanyTables.NominalTypes, CompanyTables.NominalSubTypes, CompanyTables.NominalCalendarHeaders,
                CompanyTables.NominalCalendarDetails, CompanyTables.NominalJournalMemos
            });
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);

            PrepareNominalPosting(TargetCompanyContext, false, true, false);
            NextPeriodStartDate = GetNominalNextPeriodStartDate();
            // The current year's calendar is captured here, before InitialiseNextYearCalendar
            // moves NominalOptions.Year on. It is handed later to the transaction clean-up in
            // StartNominalFilesCleanup.
            _CurrentYearCalendarModelList = GetYearCalendarModel(TargetCompanyContext, OpaInUse, NominalOptions.Year, 0, false);

            LogTrace("Finished InitialiseData().");
        }

        /// <summary>
        /// The checks run in order, and the first failure throws, so later checks are not reached.
        /// First a zero next journal number; then, with period control only, a current year and
        /// period missing from the calendar; then untransferred ledger postings.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            if (IsNextJournalNumberNonZero(TargetCompanyContext) == false)
            {
                throw new DipValidationException("The Nominal Year End cannot start as the next journal number is zero.");
            }

            if (OpaInUse && !ValidateCurrentPeriodYearExistsInCalendar(TargetCompanyContext, NominalOptions.Year, NominalOptions.PeriodNumber))
            {
                throw new DipValidationException("The Nominal Year End cannot start because there is a problem with the Financial Calendar.");
            }

            // The untransferred check gets every link flag and ContinueOnUntransferredNominals.
            // Whether untransferred postings fail the run is decided by that class from these
            // values.
            var untransferredValidation = new UnTransferredNominalTransactionValidation
            {
                CompanyContext = TargetCompanyContext,
                OpaInUse = OpaInUse,
                NextPeriodStartDate = NextPeriodStartDate,
                CashbookInUse = CashbookInUse,
                SalesLinkedToNominal = SalesLinkedToNominal,
                PurchaseLinkedToNominal = PurchaseLinkedToNominal,
                PayrollLinkedToNominal = PayrollLinkedToNominal,
                StockLinkedToNominal = StockLinkedToNominal,
                FixedAssetsLinkedToNominal = FixedAssetsLinkedToNominal,
                ContinueOnUntransferredNominals = ContinueOnUntransferredNominals
            };
            ValidationResultModel result = untransferredValidation.ValidateUntransferredNominalTransactions();
            if (result.ValidationResult == false)
            {
                throw new DipValidationException(result.ValidationMessage);
            }

            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Like the transfers' scopes: the process-wide maximum timeout is raised first, since a
        /// scope's timeout is capped by it, and the year end gets a transaction of its own.
        /// </summary>
        private TransactionScope CreateYearEndTransactionScope(TimeSpan timeout)
        {
            SetTransactionManagerField("_cachedMaxTimeout", true);
            SetTransactionManagerField("_maximumTimeout", timeout);

            // The scope uses read committed isolation. RequiresNew means it never joins a
            // transaction already ambient in the caller. The caller must call Complete before
            // disposing the scope, or all work done inside it is rolled back.
            TransactionOptions txOptions = new TransactionOptions { Timeout = timeout, IsolationLevel = IsolationLevel.ReadCommitted };
            return new TransactionScope(TransactionScopeOption.RequiresNew, txOptions);
        }

        private bool InitialiseNextYearCalendar()
        {
            string taskId = NominalYearEndTaskNames.InitialiseNextYearCalendars;
            Progressbar(taskId);
            LogDebug($"Starting {taskId}.");
            try
            {
                // With period control, the financial calendar is processed instead and its result
                // returned directly, skipping the option updates below.
                if (OpaInUse)
                {
                    return ProcessOpaFinancialCalendar();
                }

                // Without period control the options' own period dates move on a year (the financial
                // calendar belongs to period control; the user is asked to check the dates).
                NominalOption options = TargetCompanyContext.NominalOptions.First();
                // Each period's start date is written into the matching PeriodNN column by name;
                // for example, period 3 sets Period03 to its start date one year later. A null
                // start date throws from Value, and the step returns false.
                foreach (var period in GetYearCalendarModel(TargetCompanyContext, OpaInUse))
                {
                    TargetCompanyContext.Entry(options).Property($"Period{period.Period:00}").CurrentValue = period.StartDate.Value.AddYears(1);
                }
                // The year moves on by one and the current period resets to 1. A null EndOfYear
                // throws, and the step returns false.
                options.Year += 1;
                options.PeriodNumber = 1;
                options.EndOfYear = options.EndOfYear.Value.AddYears(1);
                DipUtil.SaveChanges(TargetCompanyContext);
                // NominalOptions is a model built from the row, so it is rebuilt after the save to
                // carry the new year and period into later steps.
                NominalOptions = BuildNominalOptionsModel(TargetCompanyContext);
                _listNextYearCalendarDetailsModel = GetYearCalendarModel(TargetCompanyContext, OpaInUse, CurrentYear + 1, 0, false);
                LogDebug($"Finished {taskId}.");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and turned into false. Changes this step has already saved
                // are not undone here.
                LogError($"{taskId} failed.", ex);
                return false;
            }
        }

        private bool TidyingAccounts()
        {
            // The && chain stops at the first step that returns false. If
            // UpdateBudgetPeriodBalances fails, no posting or journal memos are created.
            return UpdateBudgetPeriodBalances() && CreateNominalPosting() && CreateNominalJournalMemos();
        }

        /// <summary>
        /// The account's year moves on: this year's period balances and year to date totals become
        /// last year's, and this year's start again from zero.
        /// </summary>
        private void UpdateAccountPeriodsBalances(NominalAccountsModel nominalAccount)
        {
            // The row is matched on account code and cost centre together. If none is found, the
            // method returns and the model is left untouched too.
            var account = TargetCompanyContext.NominalAccounts.FirstOrDefault(a => a.NominalAccountCode == nominalAccount.AccountCode && a.CostCentreCode == nominalAccount.CostCentreCode);
            if (account == null)
            {
                return;
            }

            // All 24 period slots are rolled. Each balance is read and copied to last year before
            // it is zeroed; in the other order, zeros would be copied.
            for (int period = 1; period <= 24; period++)
            {
                DipUtil.SetNominalAccountBalanceLastYearPeriod(account, period, DipUtil.GetNominalAccountBalancePeriod(account, period));
                DipUtil.SetNominalAccountForeignBalanceLastYearPeriod(account, period, DipUtil.GetNominalAccountForeignBalancePeriod(account, period));
                DipUtil.SetNominalAccountBalancePeriod(account, period, 0);
                DipUtil.SetNominalAccountForeignBalancePeriod(account, period, 0);
            }

            // Year to date totals follow the same order: copied to previous year first, then set
            // to zero.
            account.DebitPreviousYear = account.DebitYearToDate;
            account.CreditPreviousYear = account.CreditYearToDate;
            account.ForeignDebitPreviousYear = account.ForeignDebitYearToDate;
            account.ForeignCreditPreviousYear = account.ForeignCreditYearToDate;
            account.DebitYearToDate = 0;
            account.CreditYearToDate = 0;
            account.ForeignDebitYearToDate = 0;
            account.ForeignCreditYearToDate = 0;
            account.RecordLastModifiedDate = DateTime.Now;
            // Each account is saved on its own, so a failure on a later account leaves the earlier
            // accounts already rolled in the database.
            DipUtil.SaveChanges(TargetCompanyContext);

            // The in-memory model is given the same totals, so later steps that read
            // _listNominalAccountsModel agree with the database row.
            nominalAccount.DebitPreviousYear = nominalAccount.DebitYearToDate;
            nominalAccount.CreditPreviousYear = nominalAccount.CreditYearToDate;
            nominalAccount.ForeignDebitPreviousYear = nominalAccount.ForeignDebitYearToDate;
            nominalAccount.ForeignCreditPreviousYear = nominalAccount.ForeignCreditYearToDate;
            nominalAccount.DebitYearToDate = 0;
            nominalAccount.CreditYearToDate = 0;
            nominalAccount.ForeignDebitYearToDate = 0;
            nominalAccount.ForeignCreditYearToDate = 0;
        }

        private bool RebuildHistory()
        {
            string taskId = NominalYearEndTaskNames.RebuildHistory;
            Progressbar(taskId);
            LogDebug($"Starting {taskId}.");
            try
            {
                // The rebuild runs with the year end's request header, target context and progress
                // message. It rebuilds both budgets and account history in one pass.
                var rebuildHistoryProcess = new NominalRebuildHistoryProcess()
                {
                    RequestHeader = RequestHeader,
                    CalledByProcessName = ProcessName,
                    CoreObjects = CoreObjects,
                    CorrelationId = RequestHeader.CorrelationId,
                    TargetCompanyContext = TargetCompanyContext,
                    ProcessProgressMessage = ProcessProgressMessage,
                    RebuildHistoryType = RebuildHistoryRunType.BudgetAndAccount.ToString(),
                    // The year end's own, as opening another inside its transaction would make that distributed.
                    SystemContext = SystemContext,
                    SystemCompanyRecordSource = SystemCompanyRecordSource,
                    SystemCompanyRecordTarget = SystemCompanyRecordTarget,
                };
                rebuildHistoryProcess.ExecuteProcess();
                LogDebug($"Finished {taskId}.");
                return true;
            }
            catch (Exception ex)
            {
                LogError($"{taskId} failed.", ex);
                return false;
            }
        }

        /// <summary>
        /// Each account with no budget record gets an empty ('Default') one for the new year,
        /// keyed like the others by the account code padded to 8 and the cost centre to 4.
        /// </summary>
        private bool CreateBudgetForYearEnd()
        {
            string taskId = NominalYearEndTaskNames.CreateBudget;
            Progressbar(taskId);
            LogDebug($"Starting {taskId}.");
            try
            {
                // Stored budget codes are read once. HashSet.Add returns false for a key already
                // present, so an account is skipped when it already has a budget and also when the
                // list repeats it.
                var existing = new HashSet<string>(TargetCompanyContext.NominalBudgets.Select(b => b.NominalAccountCode).ToList());
                int created = 0;
                foreach (var nominalAccount in _listNominalAccountsModel)
                {
                    // For example, account 4000 with cost centre AB gives '4000    ' plus '  AB',
                    // that is '4000      AB', 12 characters. PadRight and PadLeft never cut a
                    // string, so a longer code gives a longer key.
                    string key = nominalAccount.AccountCode.PadRight(8) + nominalAccount.CostCentreCode.PadLeft(4);
                    if (existing.Add(key))
                    {
                        // Each new budget is only added to the context. All of them are written by
                        // the single save after the loop.
                        NominalBudget budget = TargetCompanyContext.GetNewNominalBudget(true, true);
                        budget.NominalAccountCode = key;
                        TargetCompanyContext.NominalBudgets.Add(budget);
                        created++;
                    }
                }
                DipUtil.SaveChanges(TargetCompanyContext);
                // The count of inserted budgets is added to the run's result text.
                _resultBuilder.AppendLine($"{taskId} (Inserted {created})");
                LogDebug($"Finished {taskId}.");
                return true;
            }
            catch (Exception ex)
            {
                LogError($"{taskId} failed.", ex);
                return false;
            }
        }

        private bool StartNominalFilesCleanup()
        {
            string taskId = NominalYearEndTaskNames.InitialisingNominalFilesCleanupProcess;
            Progressbar(taskId);
            LogDebug($"Starting {taskId}.");
            try
            {
                // Types and subtypes are reset first. Transactions and details are then tidied
                // against the calendar captured in InitialiseData.
                TidyNominalResetTypeSubTypes(TargetCompanyContext);
                TidyNominalTransactionAndDetails(TargetCompanyContext, false, OpaInUse, _CurrentYearCalendarModelList);
                LogDebug($"Finished {taskId}.");
                return true;
            }
            catch (Exception ex)
            {
                LogError($"{taskId} failed.", ex);
                return false;
            }
        }

        /// <summary>
        /// As at the period end: with real-time update on, the ledgers of the companies linked to
        /// this nominal company are transferred into the new year.
        /// </summary>
        protected virtual void RunTransfers()
        {
            string taskId = NominalYearEndTaskNames.RunNominalTransfers;
            Progressbar(taskId);
            LogDebug($"Starting {taskId}.");

            // With real-time update off, no ledger is transferred. Otherwise every tracked entity
            // is first reloaded from the database with store values winning, so the transfers
            // start from saved data rather than from unsaved changes in memory.
            if (!IsRealTimeUpdateSwitchedOn())
            {
                LogDebug($"Finished {taskId}.");
                return;
            }

            ((IObjectContextAdapter)TargetCompanyContext).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, TargetCompanyContext.ChangeTracker.Entries().Select(c => c.Entity).ToList());

            // Only live companies are considered, in company-name order, which also sets the order
            // of the transfer list.
            List<SystemCompanyControl> companies = SystemContext.SystemCompanyControls.Where(s => s.RecordStatus == Enums.OperaRecordStatusEnum.Alive).OrderBy(a => a.CompanyName).ToList();
            var allCompanyTransfers = new NominalAllCompanyTransfers
            {
                CalledByProcessName = ProcessName,
                CoreObjects = CoreObjects,
                MessageDetails = MessageDetails,
                RequestHeader = RequestHeader,
                InputBy = InputBy,
                OpaInUse = OpaInUse,
                ProcessProgressMessage = ProcessProgressMessage,
                SystemDate = NextPeriodStartDate,
                NominalTransferCompanyModelList = new List<NominalTransferCompanyModel>()
            };

            foreach (SystemCompanyControl company in companies)
            {
                // A company with none of the five links switched on is skipped without opening
                // anything.
                if (!(company.SalesLinkedNominalLedger || company.LinkStockNominal || company.PurchaseLinkedNominalLedger || company.PayrollLinkedNominalLedger || company.EnableCashbook))
                {
                    continue;
                }

                var companyTransfer = new NominalTransferCompanyModel();
                // Each link counts only when it points at this nominal company. One company can
                // set several Run flags on the same model.
                if (company.SalesLinkedNominalLedger && company.SalesNominalLink == TargetCompanyId)
                {
                    companyTransfer.TargetCompanyId = TargetCompanyId;
                    companyTransfer.SourceCompanyId = company.CompanyId;
                    companyTransfer.RunSalesTransfer = true;
                }
                if (company.PurchaseLinkedNominalLedger && company.PurchNominalLink == TargetCompanyId)
                {
                    companyTransfer.TargetCompanyId = TargetCompanyId;
                    companyTransfer.SourceCompanyId = company.CompanyId;
                    companyTransfer.RunPurchaseTransfer = true;
                }
                // The cashbook flag depends only on EnableCashbook, and it sets no
                // SourceCompanyId.
                if (company.EnableCashbook)
                {
                    companyTransfer.TargetCompanyId = TargetCompanyId;
                    companyTransfer.RunCashbookTransfer = true;
                }
                if (company.LinkStockNominal && company.StockNominalLink == TargetCompanyId)
                {
                    companyTransfer.TargetCompanyId = TargetCompanyId;
                    companyTransfer.SourceCompanyId = company.CompanyId;
                    companyTransfer.RunStockTransfer = true;
                }
                if (company.PayrollLinkedNominalLedger)
                {
                    // Payroll's nominal link is stored in the payroll company's own options, so
                    // that company's context is opened to read it. SourcePayrollCompanyContext is
                    // replaced for each payroll company in turn.
                    SourcePayrollCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, company.CompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
                    PayrollOption payrollOption = SourcePayrollCompanyContext.PayrollOptions.FirstOrDefault();
                    if (payrollOption != null && payrollOption.NominalLedgerCompanyCode == TargetCompanyId)
                    {
                        companyTransfer.TargetCompanyId = TargetCompanyId;
                        companyTransfer.SourceCompanyId = company.CompanyId;
                        companyTransfer.RunPayrollTransfer = true;
                    }
                }
                allCompanyTransfers.NominalTransferCompanyModelList.Add(companyTransfer);
            }

            // Transfers run only when at least one company was added. They use the year end's
            // target context and are dated NextPeriodStartDate through their SystemDate.
            if (allCompanyTransfers.NominalTransferCompanyModelList.Count > 0)
            {
                allCompanyTransfers.TargetCompanyContext = TargetCompanyContext;
                allCompanyTransfers.RunNominalAllCompanyTransfers();
            }

            LogDebug($"Finished {taskId}.");
        }
    }
}
