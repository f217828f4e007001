/*
 * Works out average creditor days for each purchase account from its stored creditor history rows
 * and writes the results back to those rows. Every history row is loaded once and grouped by
 * account, lowest Age first, into running totals of days and turnover including VAT, capped at
 * PeriodsOfCreditorsDay rows per account. Inside one transaction each account's Age 1 row then
 * gets the account's order balance from _listPurchaseAccountsPl and the calculated creditor days.
 * The blank-account Age 1 row gets the total of those order balances. A second progress bar is
 * advanced while the user stays connected.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Linq;
using System.Transactions;
using EntityFramework.Extensions;
using System.Collections.Generic;
using Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Runs as one step of the purchase ledger period end and reads the shared
        /// TargetCompanyContext, _listPurchaseAccountsPl and ProcessProgressMessage.
        /// </summary>
        public virtual void TidyPurchaseTransactions_CalculateCreditorDays()
        {
            string processDescription = String.Empty;


            processDescription = PurchaseLedgerPeriodEndTaskNames.TidyPurchaseTransactions_CalculateCreditorDays;
            LogDebug("Starting " + processDescription);

            //inform user of the task thats running
            Progressbar(processDescription);

            bool isUserStillConnected = false;

            // Holds one running total per account code; the totals are filled by the first loop
            // and read by the second.
            List<AccountSumOfDebt> listAccSumofDebt = new List<AccountSumOfDebt>();

            List<TidyPurchaseDebtHistoryModel> purchaseHistories = new List<TidyPurchaseDebtHistoryModel>();
            purchaseHistories = TargetCompanyContext.PurchaseCreditorsHistories.Select(t => new TidyPurchaseDebtHistoryModel
            {
                Account = t.PurchaseAccountCode,
                DaysInPeriod = t.DaysInPeriod,
                RecordId = t.RecordId,
                Turnover = t.Turnover,
                VATAmount = t.VatAmount,
                Age = t.Age,
                AverageCreditorsDays = t.AverageCreditorsDays,
                OutstandingBalance = t.OutstandingBalance
            }).ToList();

            if (purchaseHistories != null && purchaseHistories.Count > 0)
            {
                // Ordering by Age means the first row seen for an account starts its total, so the
                // cap below keeps the lowest ages and drops the rest.
                foreach (var purchaseHistory in purchaseHistories.OrderBy(s => s.Age))
                {
                    // Finds the account's running total, if one exists, by matching the account
                    // code.
                    AccountSumOfDebt accountSumofDebt = listAccSumofDebt.Where(da => da.Account == purchaseHistory.Account).FirstOrDefault();
                    if (accountSumofDebt == null)
                    {
                        accountSumofDebt = new AccountSumOfDebt()
                        {
                            Account = purchaseHistory.Account,
                            PeriodDays = purchaseHistory.DaysInPeriod,
                            TurnOver = purchaseHistory.Turnover + purchaseHistory.VATAmount,
                            HistoryCounter = 1
                        };

                        listAccSumofDebt.Add(accountSumofDebt);
                    }
                    else
                    {
                        // Rows past the cap are ignored. With a cap of 3, ages 1, 2 and 3 are
                        // summed and age 4 onwards is skipped, so HistoryCounter never exceeds the
                        // cap.
                        if (accountSumofDebt.HistoryCounter < PeriodsOfCreditorsDay)
                        {
                            accountSumofDebt.PeriodDays += purchaseHistory.DaysInPeriod;
                            accountSumofDebt.TurnOver += purchaseHistory.Turnover + purchaseHistory.VATAmount;

                            accountSumofDebt.HistoryCounter++;
                        }
                    }
                }
            }

            // All the bulk updates below share this scope, so they take effect together only when
            // Complete is reached.
            using (var ts = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                if (listAccSumofDebt != null && listAccSumofDebt.Count > 0)
                {
                    // Connection is checked once, so later progress sends follow this single
                    // result.
                    isUserStillConnected = IsUserStillConnected();
                    //Send progress updateBar1 is already in usage for showing task progress / completion
                    if (isUserStillConnected)
                    {
                        ProcessProgressMessage.MessageText2 = processDescription;
                        ProcessProgressMessage.Bar2Current = 0;
                        ProcessProgressMessage.Bar2Max = listAccSumofDebt.Count;
                    }
                    Dictionary<int, decimal> dictionaryCompanyOutstandingBalance = new Dictionary<int, decimal>();

                    Dictionary<int, decimal> dictionaryCompanyOrderBalance =
                        new Dictionary<int, decimal>();
                    // Totals the order balances of the accounts below; it is later written to the
                    // Age 1 history row whose account code is blank.
                    decimal companyOutstandingBalance = 0;

                    int sumHisArrayCounter = 0;
                    decimal updatePGInterval = 0;
                    // Lists no larger than UpdateProgressMinCount keep an interval of 0 and send
                    // no progress from the loop. For 250 accounts the interval is 25, so updates
                    // go out at 25, 50, and so on up to 250.
                    if (listAccSumofDebt.Count > UpdateProgressMinCount)
                    {
                        updatePGInterval = Math.Round(0.1M * listAccSumofDebt.Count);
                    }

                    foreach (var accountSumofDebt in listAccSumofDebt)
                    {

                        sumHisArrayCounter++;
                        ProcessProgressMessage.Bar2Current = sumHisArrayCounter;
                        // Takes the first purchase account with this code and a non-zero order
                        // balance; with no such account the order balance stays 0.
                        var getOrderBalance = _listPurchaseAccountsPl.Select(p =>
                            new
                            {
                                OrderBalance = p.OrderBalance, 
                                PurchaseAccountCode = p.PurchaseAccountCode
                            }).Where(p => (p.PurchaseAccountCode == accountSumofDebt.Account) && (p.OrderBalance != 0M)).FirstOrDefault();

                        decimal accountOrderBalance = 0;
                        // A blank account code adds nothing to the company total, even when an
                        // order balance is found for it.
                        if ((getOrderBalance != null) && (!String.IsNullOrEmpty(accountSumofDebt.Account.Trim())))
                        {
                            accountOrderBalance = getOrderBalance.OrderBalance;
                            companyOutstandingBalance += getOrderBalance.OrderBalance;
                        }

                        // Only the account's Age 1 history row receives results; accounts without
                        // one are skipped apart from the company total.
                        var selecteddtHistory = purchaseHistories
                            .Where(vSH => (vSH.Account == accountSumofDebt.Account)
                                            && (vSH.Age == 1)
                            ).FirstOrDefault<TidyPurchaseDebtHistoryModel>();


                        if (selecteddtHistory != null)
                        {
                            // Keyed by RecordId; Dictionary.Add throws if the same RecordId is
                            // added twice.
                            dictionaryCompanyOrderBalance.Add(selecteddtHistory.RecordId, accountOrderBalance);

                            // The positive check keeps the division from running with zero days.
                            if (accountSumofDebt.PeriodDays > 0)
                            {
                                // PeriodDays now holds daily turnover. For example, 9000 turnover
                                // over 90 days gives 100 a day.
                                accountSumofDebt.PeriodDays = accountSumofDebt.TurnOver / accountSumofDebt.PeriodDays;

                                // The result is forced to 0 when there are too few history periods
                                // (below MinPeriodsforDebtorsDays), no daily turnover, or nothing
                                // owed on the Age 1 row.
                                if ((accountSumofDebt.PeriodDays == 0) || (accountSumofDebt.HistoryCounter < MinPeriodsforDebtorsDays) || (selecteddtHistory.OutstandingBalance <= 0))
                                {
                                    accountSumofDebt.PeriodDays = 0;
                                }
                                else
                                {
                                    // Outstanding balance divided by daily turnover gives creditor
                                    // days. For example, 2500 outstanding at 100 a day gives 25
                                    // days.
                                    accountSumofDebt.PeriodDays = selecteddtHistory.OutstandingBalance / accountSumofDebt.PeriodDays;
                                }
                            }

                            dictionaryCompanyOutstandingBalance.Add(selecteddtHistory.RecordId, accountSumofDebt.PeriodDays);
                        }

                        if (isUserStillConnected)
                        {
                            if (updatePGInterval > 0)
                            {
                                //Send progress updateBar1 and bar2currentValue
                                if (((sumHisArrayCounter % updatePGInterval) == 0) || (sumHisArrayCounter == listAccSumofDebt.Count))
                                {
                                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                                }
                            }
                        }
                    }

                    if (dictionaryCompanyOrderBalance.Count > 0)
                    {
                        foreach (KeyValuePair<int, decimal> kvp in dictionaryCompanyOrderBalance)
                        {

                            // This bulk update is issued straight against the matching row by
                            // RecordId and stamps the modified date along with the order balance.
                            TargetCompanyContext.PurchaseCreditorsHistories.Where(t => t.RecordId == kvp.Key).Update(t => new PurchaseCreditorsHistory
                            {
                                OrderBalance = kvp.Value,
                                RecordLastModifiedDate = DateTime.Now
                            });                        
                        }
                        dictionaryCompanyOrderBalance.Clear();
                    }

                    if (dictionaryCompanyOutstandingBalance.Count > 0)
                    {
                        foreach (KeyValuePair<int, decimal> kvp in dictionaryCompanyOutstandingBalance)
                        {
                            // This write sets only AverageCreditorsDays; RecordLastModifiedDate is
                            // left unchanged.
                            TargetCompanyContext.PurchaseCreditorsHistories.Where(t => t.RecordId == kvp.Key).Update(t => new PurchaseCreditorsHistory
                            {
                                AverageCreditorsDays = kvp.Value
                            });
                        }
                        dictionaryCompanyOutstandingBalance.Clear();
                    }

                        //updating company order balance
                        TargetCompanyContext.PurchaseCreditorsHistories.Where(t => (t.PurchaseAccountCode.Trim() == String.Empty) && (t.Age==1)).Update(t => new PurchaseCreditorsHistory
                        {
                            OrderBalance = companyOutstandingBalance,
                            RecordLastModifiedDate = DateTime.Now
                        });                    

                    }

                    // Commits every update above; if an exception skips this line, disposing the
                    // scope rolls them all back.
                    ts.Complete();
            }
            LogDebug("Finished " + processDescription);

        }
    }
}
