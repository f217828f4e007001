/*
 * Carries nominal budgets and balances into the new year as one part of the year-end process, and
 * each step logs any exception and returns false instead of throwing. UpdateBudgetPeriodBalances
 * walks the shared account list and shifts each of the 24 period budget columns of the account's
 * budget row, addressed by column name through the change tracker. It saves those changes and then
 * runs whole-row batch updates for the totals. CreateNominalPosting refreshes each account's
 * period balances and, when carrying forward, posts the previous-year net of qualifying accounts
 * as an opening entry, splitting it across cost centres for distribution accounts, then posts the
 * type balance to the profit and loss account. Those postings share one journal id and one posting
 * id, and CreateNominalJournalMemos attaches its memo to that same journal id, so it must run
 * after CreateNominalPosting.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd
{
    using EntityFramework.Extensions;
    using Pegasus.Opera3SE.CurrencyHandlers;
    using Pegasus.Opera3SE.Data;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd.Models;
    using Pegasus.Opera3SE.OperaDips.DipExtensions;
    using Pegasus.Opera3SE.OperaDips.DipUtils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using static Pegasus.Opera3SE.OperaDips.DipExtensions.Extensions;

    public partial class NominalYearEndProcess : NominalProcessBase, Commands.IServerCommand
    {
        /// <summary>
        /// Rolls each account's budget row forward one year, column by column, under the option
        /// flags. Each account's tracked changes are saved before the next account starts, so an
        /// exception partway through returns false with earlier accounts already written.
        /// </summary>
        private bool UpdateBudgetPeriodBalances()
        {
            string taskId = NominalYearEndTaskNames.UpdateBudgetPeriodBalances;

            Progressbar(taskId);

            LogDebug($"Starting {taskId}.");

            string accountPeriodCurrentBudgetName = string.Empty;
            string accountPeriodPrevYearBudgetName = string.Empty;
            string accountPeriodRevisedBudgetName = string.Empty;
            string accountPeriodNextYearBudgetName = string.Empty;
            string accountPeriodNextYearRevisedBudgetName = string.Empty;
            string accountCostCentre = string.Empty;
            decimal currentYearBudget = 0.00m;

            try
            {
                foreach (var nominalAccount in _listNominalAccountsModel)
                {
                    // Builds the 12-character budget key, for example account "ABC" with cost
                    // centre "1" gives "ABC     " plus "   1". PadRight and PadLeft never
                    // truncate, so longer codes give a longer key.
                    accountCostCentre = nominalAccount.AccountCode.PadRight(8) + nominalAccount.CostCentreCode.PadLeft(4);

                    // The check matches the same combined key, the code padded to 8 plus the cost
                    // centre padded to 4, that the fetch at the next step uses. Accounts with no
                    // budget row are skipped.
                    if (TargetCompanyContext.NominalBudgets.Any(b => b.NominalAccountCode == accountCostCentre))
                    {
                        var budgetModel = TargetCompanyContext.NominalBudgets.Where(b => b.NominalAccountCode == accountCostCentre).FirstOrDefault();

                        // Budget rows hold 24 period columns, and periods are zero-padded so that
                        // the names run Per01 to Per24.
                        for (int currentPeriod = 1; currentPeriod <= 24; currentPeriod++)
                        {
                            string period = currentPeriod < 10 ? "0" + currentPeriod.ToString() : currentPeriod.ToString();
                            accountPeriodCurrentBudgetName = string.Format("Per{0}PreviousBudget", period);
                            accountPeriodRevisedBudgetName = string.Format("Per{0}CurrentBudget", period);

                            // CurrentBudget is read here before any write to it later in the loop,
                            // so PreviousBudget receives the old current value and not the
                            // next-year value.
                            currentYearBudget = (decimal)TargetCompanyContext.Entry(budgetModel).Property(accountPeriodRevisedBudgetName).CurrentValue;
                            TargetCompanyContext.Entry(budgetModel).Property(accountPeriodCurrentBudgetName).CurrentValue = currentYearBudget;
                            TargetCompanyContext.Entry(budgetModel).Property(accountPeriodCurrentBudgetName).IsModified = true;

                            accountPeriodPrevYearBudgetName = string.Format("Per{0}PrrvBudget", period);
                            accountPeriodNextYearRevisedBudgetName = string.Format("Per{0}RevBudget", period);

                            // Copies the RevBudget column into the PrrvBudget column for the same
                            // period. Both names are used exactly as written here.
                            decimal accountPeriodNextYearRevisedBudget = (decimal)TargetCompanyContext.Entry(budgetModel).Property(accountPeriodNextYearRevisedBudgetName).CurrentValue;
                            TargetCompanyContext.Entry(budgetModel).Property(accountPeriodPrevYearBudgetName).CurrentValue = accountPeriodNextYearRevisedBudget;
                            TargetCompanyContext.Entry(budgetModel).Property(accountPeriodPrevYearBudgetName).IsModified = true;

                            if (MakeNextYearBudgetCurrent)
                            {
                                accountPeriodCurrentBudgetName = string.Format("Per{0}CurrentBudget", period);
                                accountPeriodNextYearBudgetName = string.Format("Per{0}NYearBudget", period);

                                // NYearBudget is read before the else branch further down can zero
                                // it, so with both flags off the current budget still gets the old
                                // next-year value.
                                decimal accountPeriodNextYearBudget = (decimal)TargetCompanyContext.Entry(budgetModel).Property(accountPeriodNextYearBudgetName).CurrentValue;
                                TargetCompanyContext.Entry(budgetModel).Property(accountPeriodCurrentBudgetName).CurrentValue = accountPeriodNextYearBudget;
                                TargetCompanyContext.Entry(budgetModel).Property(accountPeriodCurrentBudgetName).IsModified = true;
                            }
                            else
                            {
                                // Without MakeNextYearBudgetCurrent the new year starts with a
                                // zero current budget for every period.
                                accountPeriodCurrentBudgetName = string.Format("Per{0}CurrentBudget", period);
                                TargetCompanyContext.Entry(budgetModel).Property(accountPeriodCurrentBudgetName).CurrentValue = 0.00m;
                                TargetCompanyContext.Entry(budgetModel).Property(accountPeriodCurrentBudgetName).IsModified = true;
                            }

                            // Only one of the two next-year columns is cleared: the revised one
                            // when carrying forward, otherwise the plain next-year budget.
                            if (CarryForwardNextYearBudget)
                            {
                                accountPeriodNextYearRevisedBudgetName = string.Format("Per{0}NYearRevisedBudget", period);
                                TargetCompanyContext.Entry(budgetModel).Property(accountPeriodNextYearRevisedBudgetName).CurrentValue = 0.00m;
                                TargetCompanyContext.Entry(budgetModel).Property(accountPeriodNextYearRevisedBudgetName).IsModified = true;
                            }
                            else
                            {
                                accountPeriodNextYearBudgetName = string.Format("Per{0}NYearBudget", period);
                                TargetCompanyContext.Entry(budgetModel).Property(accountPeriodNextYearBudgetName).CurrentValue = 0.00m;
                                TargetCompanyContext.Entry(budgetModel).Property(accountPeriodNextYearBudgetName).IsModified = true;
                            }
                        }

                        // The period changes go through the change tracker and are saved here. The
                        // batch Update calls below are issued straight to the database by
                        // EntityFramework.Extensions, so this save has to happen first; afterwards
                        // the tracked budgetModel does not reflect the batch changes.
                        DipUtil.SaveChanges(TargetCompanyContext);

                        if (MakeNextYearBudgetCurrent)
                        {
                            // Promotes the next-year totals, method, factor and percentage into
                            // the current-year fields on the database row.
                            TargetCompanyContext.NominalBudgets.Where(b => b.NominalAccountCode == accountCostCentre).Update(b => new NominalBudget()
                            {
                                TotalBudget = b.TotalNYearBudget,
                                Method = b.MethodNYearBudget,
                                StockProfileCode = b.FactorNYearBudget,
                                Percentage = b.NYearPercentage
                            });
                        }
                        else
                        {
                            TargetCompanyContext.NominalBudgets.Where(b => b.NominalAccountCode == accountCostCentre).Update(b => new NominalBudget()
                            {
                                TotalBudget = 0,
                            });
                        }

                        // Runs after the promotion above, so the next-year values are copied
                        // before they are cleared.
                        if (ZeroiseNextYearBudget)
                        {
                            TargetCompanyContext.NominalBudgets.Where(b => b.NominalAccountCode == accountCostCentre).Update(b => new NominalBudget()
                            {
                                MethodNYearBudget = string.Empty,
                                FactorNYearBudget = string.Empty,
                                TotalNYearBudget = 0.00m,
                                NYearPercentage = 0.00m
                            });
                        }
                    }
                }

                LogDebug($"Finished {taskId}.");
            }
            catch (Exception ex)
            {
                LogError($"Error occured while Update Budget Period Balances : {ex.Message}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Posts each qualifying account's previous-year net balance into period 1 of the new year,
        /// then posts the type balance to the profit and loss account. It also refreshes period
        /// balances for each account it processes, whatever the flags.
        /// </summary>
        private bool CreateNominalPosting()
        {
            string taskId = NominalYearEndTaskNames.CreateNominalPosting;

            Progressbar(taskId);

            LogDebug($"Starting {taskId}.");

            decimal xRate = 0.00m;
            decimal prevYearValue = 0.00m;
            decimal prevYearForeignValue = 0.00m;
            decimal transactionValue = 0.00m;
            int currentAccount = 0;
            decimal retainedTotalBalance = 0.00m;
            decimal transactionForeignValue = 0.00m;
            decimal retainedForTrnTotalBalance = 0.00m;
            string nominalAccountOld = string.Empty;

            #region ***** -- Set variables -- *****
            // _journalId is a field that CreateNominalJournalMemos reads later, so the memo lands
            // on this journal. When the flag is off, no journal id is fetched and nothing is
            // posted.
            if (CarryForwardBalanceSheetAccountValues)
            {
                _journalId = (int)GetNextJournalId(TargetCompanyContext, true);

                LogTrace($"Next Journal Id {_journalId}.");
            }

            // A single posting id, an underscore followed by nine generated characters, groups
            // every transaction this run creates.
            string postingId = $"_{DipUtil.GetUniqueString(9)}";
            #endregion

            #region ***** -- Group by context operations -- *****
            var distributions = new List<NominalDistribution>();

            // Loaded outside the try block, so a failure here reaches the caller instead of being
            // logged and turned into false. Rows with RecordStatus 2 are left out.
            distributions = TargetCompanyContext.NominalDistributions.Where(d => d.RecordStatus != 2).ToList();

            var nominalAccountsModel = BuildRedistributionModel(NominalAccountModelList, distributions);
            #endregion

            try
            {
                foreach (var nominalAccount in _listNominalAccountsModel)
                {
                    // nominalAccountOld holds an account code that has already been spread over
                    // its distribution cost centres. Later entries with that same code are skipped
                    // until a different code appears, which relies on entries for one account code
                    // being adjacent in the list.
                    if (nominalAccountOld != string.Empty)
                    {
                        if (nominalAccountOld != nominalAccount.AccountCode)
                        {
                            nominalAccountOld = string.Empty;
                        }
                    }

                    if (nominalAccountOld == string.Empty)
                    {
                        UpdateAccountPeriodsBalances(nominalAccount);

                        // Only accounts whose type has class A, F, L or C get an opening posting.
                        if (CarryForwardBalanceSheetAccountValues && _listNominalTypeModel.Any(t => t.Type == nominalAccount.TypeCode && t.Class.In(new[] { "A", "F", "L", "C" })))
                        {
                            // The net of debit minus credit is carried, for example a debit of
                            // 500.00 and a credit of 200.00 give 300.00. The foreign amounts are
                            // netted the same way.
                            prevYearValue = nominalAccount.DebitPreviousYear - nominalAccount.CreditPreviousYear;
                            prevYearForeignValue = nominalAccount.ForeignDebitPreviousYear - nominalAccount.ForeignCreditPreviousYear;

                            // The account's exchange rate is used only when a matching nbank
                            // entry, on both account and cost centre, has a non-empty foreign
                            // currency; otherwise the rate is 0.
                            if (_listNominalNbankModel.Any(b => b.Account == nominalAccount.AccountCode && b.CostCentre == nominalAccount.CostCentreCode && b.ForeignCurrency != string.Empty))
                            {
                                xRate = nominalAccount.ExchangeRate;
                            }
                            else
                            {
                                xRate = 0.00m;
                            }

                            var postModel = new NominalPostingModel()
                            {
                                OpaInUse = OpaInUse,
                                AccountCode = nominalAccount.AccountCode,
                                CostCentreCode = nominalAccount.CostCentreCode,
                                AccountTypeCode = nominalAccount.TypeCode,
                                AccountSubTypeCode = nominalAccount.SubTypeCode,
                                IsRedistribute = nominalAccount.DistributionAccountCode,
                                IsConsolidated = true,
                                IsPostingToCurrentYear = true,
                                IsPostingToCurrentPeriod = true,
                                PeriodPostFlag = OpaInUse ? 3 : 0,
                                EntryDate = NominalOptions.Period01,
                                TransferValue = prevYearValue,
                                ExchangeRate = xRate,
                                CurrencyCode = nominalAccount.CurrencyCode,
                                ForeignCurrencyDecimals = nominalAccount.ForeignCurrencyDecimalPlaces,
                                ForeignCurrencyMultiply = nominalAccount.ForeignCurrencyMultiply,
                                ForeignValue = prevYearForeignValue,
                                Comment = $"Balance for {NominalOptions.Year - 1}",
                                JournalId = _journalId,
                                TransferType = "B",
                                TransactionPeriod = 1,
                                TransactionYear = NominalOptions.Year,
                                PostingId = postingId,
                                SourceCompany = TargetCompanyId,
                                InputBy = InputBy,
                                IsForeignCurrency = nominalAccount.ForeignDebitPreviousYear - nominalAccount.ForeignCreditPreviousYear != 0,
                                PostToPeriod = (decimal)(OpaInUse ? 0 : 1)
                            };

                            // Splits non-zero balances of distribution accounts. A zero balance,
                            // or a non-distribution account, falls to the else branch and is
                            // posted once to its own cost centre.
                            if (prevYearValue != 0 && nominalAccount.DistributionAccountCode)
                            {
                                // If no redistribution rows match, the loop does nothing, no
                                // transaction is posted and nominalAccountOld stays empty.
                                var nominalAccounts = nominalAccountsModel.Where(r => r.AccountCode == nominalAccount.AccountCode).ToList();
                                int count = nominalAccounts.Count;

                                currentAccount = 0;
                                retainedTotalBalance = 0.00m;
                                retainedForTrnTotalBalance = 0.00m;

                                foreach (var account in nominalAccounts)
                                {
                                    nominalAccountOld = account.AccountCode;
                                    currentAccount++;

                                    // Every row but the last is rounded to 2 places, and the last
                                    // row takes the remainder so the parts add up exactly. For
                                    // example, 100.00 split at 33.33% each gives 33.33, 33.33 and
                                    // then 33.34.
                                    if (currentAccount != count)
                                    {
                                        transactionValue = Math.Round(prevYearValue * account.Percentage / 100, 2, MidpointRounding.AwayFromZero);
                                        retainedTotalBalance += transactionValue;

                                        transactionForeignValue = Math.Round(prevYearForeignValue * account.Percentage / 100, 2, MidpointRounding.AwayFromZero);
                                        retainedForTrnTotalBalance += transactionForeignValue;
                                    }
                                    else
                                    {
                                        transactionValue = prevYearValue - retainedTotalBalance;
                                        transactionForeignValue = prevYearForeignValue - retainedForTrnTotalBalance;
                                    }

                                    if (postModel.CurrencyCode != string.Empty)
                                    {
                                        // The rate is worked out again from the split amounts. The
                                        // home value is scaled by 100 and the foreign value by 10
                                        // to the power of (2 minus its decimal places), for
                                        // example times 100 for 0 decimals and times 1 for 2, and
                                        // both go to the currency handler's EX action.
                                        decimal foreignValueConversion = transactionValue * 100;
                                        decimal foreignDecimalConversion = transactionForeignValue * (decimal)Math.Pow(10, (2 - (int)postModel.ForeignCurrencyDecimals));
                                        xRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, foreignValueConversion, foreignDecimalConversion, string.Empty);
                                    }

                                    // The same postModel is reused on every iteration, so each
                                    // field set here carries over into the next row's posting.
                                    postModel.Comment = $"{postModel.Comment.TakeLeft(33)} {"*Dist*"}";
                                    postModel.TransferValue = transactionValue;
                                    postModel.CostCentreCode = account.CostCentreCode;
                                    postModel.ExchangeRate = xRate;
                                    postModel.ForeignValue = transactionForeignValue;

                                    CreateNominalTransaction(TargetCompanyContext, postModel);
                                }
                            }
                            else
                            {
                                CreateNominalTransaction(TargetCompanyContext, postModel);
                            }
                        }
                    }
                }

                // Posts the type balance to the profit and loss account on a blank four-space cost
                // centre, with no currency and no foreign value. This happens only when carrying
                // forward and the balance is non-zero.
                if (CarryForwardBalanceSheetAccountValues && _totalTypeBalance != 0)
                {
                    bool distributionAccount = _listNominalAccountsModel.Any(a => a.AccountCode == NominalOptions.ProfitAndLossAccountCode && a.DistributionAccountCode);
                    // Type and subtype are taken from the first list entry for the profit and loss
                    // account code.
                    var nominalAccount = _listNominalAccountsModel.Where(a => a.AccountCode == NominalOptions.ProfitAndLossAccountCode).Select(a => new { TypeCode = a.TypeCode, SubTypeCode = a.SubTypeCode }).FirstOrDefault();

                    var postModel = new NominalPostingModel()
                    {
                        OpaInUse = OpaInUse,
                        AccountCode = NominalOptions.ProfitAndLossAccountCode,
                        CostCentreCode = DipUtil.GetSpaces(4),
                        AccountTypeCode = nominalAccount.TypeCode,
                        AccountSubTypeCode = nominalAccount.SubTypeCode,
                        IsRedistribute = distributionAccount,
                        IsConsolidated = true,
                        IsPostingToCurrentYear = true,
                        IsPostingToCurrentPeriod = true,
                        PeriodPostFlag = OpaInUse ? 3 : 0,
                        EntryDate = NominalOptions.Period01,
                        TransferValue = _totalTypeBalance,
                        ExchangeRate = xRate,
                        CurrencyCode = string.Empty,
                        ForeignValue = 0,
                        Comment = $"Retained from {NominalOptions.Year - 1}",
                        JournalId = _journalId,
                        Rectification = 0,
                        RectificationJournalNumber = 0,
                        TransferType = "B",
                        TransactionPeriod = 1,
                        TransactionYear = NominalOptions.Year,
                        PostingId = postingId,
                        SourceCompany = TargetCompanyId,
                        InputBy = InputBy,
                        PostToPeriod = (decimal)(OpaInUse ? 0 : 1)
                    };

                    CreateNominalTransaction(TargetCompanyContext, postModel);
                }

                LogDebug($"Finished {taskId}.");
            }
            catch (Exception ex)
            {
                LogError($"Error occured while Create Nominal Posting : {ex.Message}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds one "Year End" memo to the journal created by CreateNominalPosting, using the
        /// JournalMemo text. When the carry-forward flag is off, it does nothing and reports
        /// success.
        /// </summary>
        private bool CreateNominalJournalMemos()
        {
            if (CarryForwardBalanceSheetAccountValues)
            {
                string taskId = NominalYearEndTaskNames.CreateNominalJournalMemos;

                Progressbar(taskId);

                LogDebug($"Starting {taskId}.");

                try
                {
                    // JournalNumber is set from _journalId, so CreateNominalPosting must already
                    // have run and assigned it.
                    NominalJournalMemo memos = TargetCompanyContext.GetNewNominalJournalMemo(false, true);
                    memos.JournalNumber = _journalId;
                    memos.TextImage = "Year End";
                    memos.BinaryImage = false;
                    memos.JournalMemo = JournalMemo;

                    TargetCompanyContext.NominalJournalMemos.Add(memos);
                    DipUtil.SaveChanges(TargetCompanyContext);

                    LogDebug($"Finished {taskId}.");
                }
                catch (Exception ex)
                {
                    LogError($"Error occured while CreateNominalJournalMemos : {ex.Message}", ex);
                    return false;
                }
            }

            return true;
        }
    }
}
