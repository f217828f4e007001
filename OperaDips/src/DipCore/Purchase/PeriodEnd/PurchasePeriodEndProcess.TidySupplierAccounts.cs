/*
 * Closes the purchase period for each live supplier account: it rebuilds the balance, summarises
 * older items and updates the account row. It reads every supplier that is neither a model nor
 * marked deleted, then reads that supplier's purchase transactions one account at a time. It
 * totals each balance, and for balance-forward accounts it folds non-advanced items into one
 * summary item per calendar month. Planned changes are collected in local lists and applied in a
 * single transaction scope: deletes, balance and key updates, turnover resets, account and orphan
 * removal, and the bulk insert of `_bulkPtran`. Progress messages are sent only while
 * `IsUserStillConnected` reports true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

using EntityFramework.Extensions;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd;
using RecordStatusTypes = Pegasus.Opera3SE.OperaDips.RecordStatusEnum;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Process the tidy Supplier Accounts
        /// </summary>
        protected virtual void TidySupplierAccounts()
        {
            #region Step 1

            var stp1Name = PurchaseLedgerPeriodEndTaskNames.TidySupplierAccounts;
            Progressbar(stp1Name);

            LogDebug($"Starting {stp1Name}");

            // `unpaid` is reset for each supplier and becomes its new current balance.
            // `totalOutstandingBal` keeps the running sum over all suppliers.
            decimal unpaid = Decimal.Zero;
            decimal totalUnpaid = Decimal.Zero;
            decimal totalOutstandingBal = Decimal.Zero;

            var paymode = PurchaseAccount.GetDatabaseTableName();
            var ptrnmode = PurchaseTransaction.GetDatabaseTableName();

            bool GLIntegration = false;
            bool lockTables = false;

            // The projection runs before the filter, so the `Where` tests the model's copies of
            // `ModelIndicator` and `RecordStatus`. Model accounts and deleted accounts are left
            // out of the whole loop.
            var supplierList = TargetCompanyContext.PurchaseAccounts.Select(pn => new PurchasePeriodEndSuppliersListModel()
            {
                AccountCode = pn.PurchaseAccountCode,
                RecordId = pn.RecordId,
                CurrentBalance = pn.CurrentBalance,
                ModelIndicator = pn.ModelIndicator,
                RecordStatus = pn.RecordStatus,
                OrderBalance = pn.OrderBalance,
                AccountName = pn.Name,
                Turnover = pn.Turnover
            }).Where(pn => pn.ModelIndicator != true && pn.RecordStatus != (short)RecordStatusTypes.Deleted).ToList();

            if (supplierList != null && supplierList.Count > 0)
            {
                // The result gates every progress message below. Balances are still rebuilt when
                // the user has gone.
                lockTables = IsUserStillConnected();

                if (lockTables)
                {
                    ProcessProgressMessage.MessageText2 = stp1Name;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = supplierList.Count;
                }

                decimal[] months = new decimal[12];
                DateTime[] dates = new DateTime[12];
                // These collections are keyed by the supplier's `RecordId`, and `Dictionary.Add`
                // throws if the same id is added twice. They are applied only after the loop,
                // inside the transaction scope.
                Dictionary<int, decimal> updatePnameList = new Dictionary<int, decimal>();
                Dictionary<int, string> updatePnameKeysList = new Dictionary<int, string>();
                List<int> deletePtran = new List<int>();
                List<int> deletePname = new List<int>();
                List<string> orphanedRecordCodes = new List<string>();
                List<int> zeroiseTurnOverList = new List<int>();
                int progressCount = 0;
                decimal progressUpdateThreshold = 0;

                // With 250 suppliers the threshold is `Math.Round(25.0)` = 25, so updates go out
                // at 25, 50 and so on up to 250. At or below `UpdateProgressMinCount` the
                // threshold stays 0 and no per-supplier update is sent.
                if (supplierList.Count > UpdateProgressMinCount)
                {
                    progressUpdateThreshold = Math.Round(0.1M * supplierList.Count);
                    ProcessProgressMessage.Bar2Current = 1;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                }


                foreach (var pnameRecord in supplierList)
                {
                    progressCount += 1;
                    ProcessProgressMessage.Bar2Current = progressCount;

                    // Month totals and the carried amount must start empty for each supplier;
                    // otherwise one account's items would leak into the next account's summaries.
                    unpaid = Decimal.Zero;
                    totalUnpaid = Decimal.Zero;
                    months = null;
                    dates = null;
                    months = new decimal[12];
                    dates = new DateTime[12];

                    var currentMonth = SystemDate.Month;
                    var lastMonth = false;

                    // `openItem` stays null when the account code is missing from
                    // `_openItemIndicator`, and such accounts skip all month summarising. Only an
                    // explicit false selects the balance-forward path.
                    bool? openItem = null;
                    if (_openItemIndicator.Count() > 0
                       && _openItemIndicator.ContainsKey(pnameRecord.AccountCode))
                        openItem = _openItemIndicator[pnameRecord.AccountCode];

                    // Store the currency code for the foreign currency account
                    string accountForeignCurrencyCode = String.Empty;
                    if (_foreignCurrency.ContainsKey(pnameRecord.AccountCode))
                        accountForeignCurrencyCode = _foreignCurrency[pnameRecord.AccountCode];

                    // The query runs once per supplier and is filtered by account code in the
                    // database.
                    var pTranRecords = TargetCompanyContext.PurchaseTransactions.Select(pt => new SupplierTransactionsModel()
                    {
                        AccountCode = pt.PurchaseAccountCode,
                        Advanced = pt.Advanced,
                        Balance = pt.Balance,
                        Date = pt.Date,
                        ForeignCurrencyCode = pt.CurrencyCode,
                        NLPDate = pt.NominalLedgerPostingDate,
                        RecordId = pt.RecordId,
                        Reference = pt.Reference,
                        TransactionType = pt.Type,
                        Value = pt.Value,
                        AdvanceAllocated = pt.AdvAllocatedValue,
                        ForeignBalance = pt.ForeignBalance,
                        ForeignAdvAllocated = pt.AdvAllocatedValF
                    }).Where(pt => pt.AccountCode == pnameRecord.AccountCode).ToList();

                    if (pTranRecords == null)
                    {
                        updatePnameList.Add(pnameRecord.RecordId, 0);
                        continue;
                    }

                    foreach (var ptran in pTranRecords)
                    {
                        // Any advanced transaction sets this flag, which later stops the account
                        // being removed as a zero-balance account.
                        if (!lastMonth && ptran.Advanced.Equals("Y"))
                            lastMonth = true;

                        // Every transaction counts towards the balance, advanced or not and
                        // whatever the account type: its balance less any advance already
                        // allocated to it.
                        unpaid += ptran.Balance - ptran.AdvanceAllocated;

                        if (openItem.HasValue && !openItem.Value)
                        {
                            if (!ptran.Advanced.Equals("Y"))
                            {

                                // Type names are compared without regard to case. Items whose type
                                // is neither `P` nor `D` are bucketed by the month of their date,
                                // whatever their year, so two Januaries share one bucket.
                                if (!ptran.TransactionType.ToLower().Equals(TransactionType.P.ToString().ToLower()) &&
                                   !ptran.TransactionType.ToLower().Equals(TransactionType.D.ToString().ToLower()))
                                {
                                    // An item that reaches this line must have a date, because
                                    // `.Value` throws on a null date.
                                    DateTime tempDt = ptran.Date.Value;
                                    months[tempDt.Month - 1] += (ptran.Balance - ptran.AdvanceAllocated);
                                    dates[tempDt.Month - 1] = new DateTime(tempDt.Year, tempDt.Month, 1);
                                }
                                else
                                {
                                    // Items of type `P` or `D` are not tied to a month. Their
                                    // balances are pooled, without subtracting the allocated
                                    // advance, and spread over the months afterwards.
                                    totalUnpaid += ptran.Balance;
                                }

                                // Every non-advanced item on a balance-forward account is queued
                                // for deletion, whichever branch it took. Its value lives on only
                                // in the monthly summaries.
                                deletePtran.Add(ptran.RecordId);
                            }
                        }
                    }

                    if (openItem.HasValue && !openItem.Value)
                    {
                        // The walk starts at the month after the system month and visits the other
                        // eleven months, oldest first, stopping before the system month. With a
                        // system month of December it starts at January.
                        currentMonth++;

                        if (currentMonth > 12)
                            currentMonth = (int)Month.Jan;

                        while (currentMonth != (int)SystemDate.Month)
                        {
                            // The pooled amount goes into the oldest month first. Once absorbed it
                            // is cleared, so a positive pool lands entirely in one month. Example:
                            // with a system month of March and a pool of -150, April's 100 becomes
                            // -50, which is zeroed and carried; May's 80 then becomes 30 and the
                            // carry ends.
                            months[currentMonth - 1] += totalUnpaid;
                            totalUnpaid = Decimal.Zero;
                            if (months[currentMonth - 1] < Decimal.Zero)
                            {
                                totalUnpaid = months[currentMonth - 1];
                                months[currentMonth - 1] = Decimal.Zero;
                            }
                            // A month left holding a value it had no item of is dated the first of that
                            // month, in the year before the system month's when it comes after it.
                            if (months[currentMonth - 1] != Decimal.Zero && dates[currentMonth - 1] == default(DateTime))
                                dates[currentMonth - 1] = new DateTime(currentMonth > SystemDate.Month ? SystemDate.Year - 1 : SystemDate.Year, currentMonth, 1);

                            currentMonth++;

                            if (currentMonth > 12)
                                currentMonth = (int)Month.Jan;
                        }

                        // Whatever is still carried after the oldest eleven months, such as a
                        // credit larger than all of them, is put on the system month itself.
                        if (totalUnpaid != Decimal.Zero)
                        {
                            months[SystemDate.Month - 1] += totalUnpaid;
                            if (dates[SystemDate.Month - 1] == default(DateTime))
                                dates[SystemDate.Month - 1] = new DateTime(SystemDate.Year, SystemDate.Month, 1);
                        }

                        // start jira ELWO-787
                        var newRecordCount = months.Count(b => b != decimal.Zero);
                        // One batch of record ids is reserved for exactly the number of non-zero
                        // months. `newRecordId++` then hands them out in month order, January
                        // first.
                        var newRecordId = TargetCompanyContext.GetNewRecordIdBatch(ptrnmode, newRecordCount);
                        for (var newMonthPosition = 0; newMonthPosition < months.Length; newMonthPosition++)
                        {
                            if (months[newMonthPosition] != decimal.Zero)
                            {
                                // The description is the month's full name from the date, padded
                                // to ten characters.
                                var itemDesc = dates[newMonthPosition].ToString("MMMM").PadRight(10);
                                CreatePurchaseTransactionSummary(newRecordId++, pnameRecord.AccountCode, dates[newMonthPosition], itemDesc, months[newMonthPosition], SystemDate);
                            }
                        }
                        // end jira ELWO-787
                    }

                    pTranRecords.Clear();

                    // The supplier's balance is recorded even for open-item accounts, whose
                    // transactions are kept as they are.
                    totalOutstandingBal += unpaid;
                    updatePnameList.Add(pnameRecord.RecordId, unpaid);

                    // Only accounts that actually have turnover are listed, so the bulk reset and
                    // reload below skip zero rows.
                    if (ZeroiseTurnOver)
                    {
                        if (pnameRecord.Turnover != decimal.Zero)
                            zeroiseTurnOverList.Add(pnameRecord.RecordId);
                    }

                    // JIRA ELWO-949 start
                    if (RemoveZeroBalanceAccount.ToLower().Equals("y") && unpaid == decimal.Zero
                        && !lastMonth && NoTransactionExists(pnameRecord.AccountCode))
                    {
                        // An account is removed only when the option is "y", its rebuilt balance
                        // is zero, it has no advanced item and `NoTransactionExists` agrees. Its
                        // code also goes to the orphan list so related records are removed.
                        deletePname.Add(pnameRecord.RecordId);
                        orphanedRecordCodes.Add(pnameRecord.AccountCode);
                    }
                    // JIRA ELWO-949 end

                    updatePnameKeysList.Add(pnameRecord.RecordId, DipUtil.GenerateKeys(pnameRecord.AccountName, GLIntegration));

                    pTranRecords.Clear();

                    if (lockTables)
                    {
                        if (progressUpdateThreshold > 0)
                        {
                            // `progressCount % progressUpdateThreshold` mixes an int with a
                            // decimal threshold. The final supplier always triggers a message so
                            // the bar ends at its maximum.
                            if (progressCount % progressUpdateThreshold == 0 || progressCount == supplierList.Count)
                                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                        }
                    }
                }

                #region ELWO-949

                // Codes of accounts already marked deleted are added to the orphan list, skipping
                // duplicates, so their related records are cleared with the rest.
                var deleteAccounts = TargetCompanyContext.PurchaseAccounts.AsNoTracking().Where(sn => sn.RecordStatus == (short)RecordStatusTypes.Deleted).Select(sn => sn.PurchaseAccountCode).ToList();
                if (deleteAccounts.Count > 0)
                {
                    foreach (var item in deleteAccounts)
                    {
                        // add to this collection if not already there
                        if (!orphanedRecordCodes.Contains(item)) orphanedRecordCodes.Add(item);
                    }
                }
                #endregion ELWO-949

                // All the queued changes below commit together when `Complete` is reached. An
                // exception before that disposes the scope without committing.
                using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    if (deletePtran.Count > 0)
                    {
                        // The old item rows are deleted in one set-based statement before the
                        // summary rows are bulk inserted further down.
                        TargetCompanyContext.PurchaseTransactions.Where(pt => deletePtran.Contains(pt.RecordId)).Delete();
                        deletePtran.Clear();
                    }

                    if (updatePnameList.Count > 0)
                        foreach (KeyValuePair<int, decimal> kvp in updatePnameList)
                        {
                            // Each balance is written with its own set-based update. These bypass
                            // the context's change tracker.
                            TargetCompanyContext.PurchaseAccounts
                              .Where(pn => pn.RecordId == kvp.Key)
                              .Update(pn => new Pegasus.Opera3SE.Data.OperaORM.Company.Models.PurchaseAccount
                              {
                                  CurrentBalance = kvp.Value,
                                  RecordLastModifiedDate = DateTime.Now
                              });
                        }

                    if (updatePnameKeysList.Count > 0)
                        foreach (KeyValuePair<int, string> kvp in updatePnameKeysList)
                        {
                            if (!string.IsNullOrEmpty(kvp.Value))
                            {
                                // The keys string is split on '#' and parts 1 to 4 are used, so it
                                // needs at least five parts. Part 0 is ignored, and a string with
                                // fewer parts throws here.
                                var keyFields = kvp.Value.Split('#');
                                TargetCompanyContext.PurchaseAccounts
                                  .Where(pn => pn.RecordId == kvp.Key)
                                  .Update(pn => new Pegasus.Opera3SE.Data.OperaORM.Company.Models.PurchaseAccount
                                  {
                                      Key1Field = keyFields[1],
                                      Key2Field = keyFields[2],
                                      Key3Field = keyFields[3],
                                      Key4Field = keyFields[4],
                                  });
                            }
                        }

                    // JIRA ELWO-787 start
                    if (zeroiseTurnOverList.Count > 0)
                    {
                        // `Turnover` is reset in the database by one statement for all listed
                        // accounts.
                        TargetCompanyContext.PurchaseAccounts
                            .Where(pn => zeroiseTurnOverList.Contains(pn.RecordId))
                            .Update(pn => new Pegasus.Opera3SE.Data.OperaORM.Company.Models.PurchaseAccount
                            {
                                Turnover = 0,
                                RecordLastModifiedDate = DateTime.Now
                            });

                        // The set-based update does not touch entities already tracked by the
                        // context, so each row is reloaded to keep the context's copy in step with
                        // the database.
                        foreach (var recordId in zeroiseTurnOverList)
                        {
                            PurchaseAccount dbEntity =
                                TargetCompanyContext
                                    .PurchaseAccounts
                                    .Where(p => p.RecordId == recordId)
                                    .FirstOrDefault<PurchaseAccount>();

                            TargetCompanyContext.Entry(dbEntity).Reload();
                        }
                    }
                    // JIRA ELWO-787 end

                    // JIRA ELWO-949 start
                    if (deletePname.Count > 0)
                    {
                        // Accounts chosen for removal are deleted before the orphan clean-up,
                        // which works from their codes rather than their ids.
                        TargetCompanyContext.PurchaseAccounts.Where(p => deletePname.Contains(p.RecordId)).Delete();
                    }

                    if (orphanedRecordCodes.Count > 0)
                    {
                        // The list holds both the removed zero-balance accounts and the accounts
                        // already marked deleted.
                        DeletePnameOrphanRecords(orphanedRecordCodes);
                        orphanedRecordCodes.Clear();
                    }

                    // Clear any deleted suppliers
                    TargetCompanyContext.PurchaseAccounts.Where(sn => sn.RecordStatus == (short)RecordStatusTypes.Deleted).Delete();

                    // The summary items are inserted inside the same transaction as the deletes
                    // they replace.
                    if (_bulkPtran.Count > 0)
                    {
                        var conn = TargetCompanyContext.Database.Connection as SqlConnection;

                        // The bulk insert uses the context's own database connection.
                        BulkUpdateUtil.BulkInsert(_bulkPtran, conn, ptrnmode, false, 180, 10000);
                        _resultBuilder.AppendLine($"{stp1Name} (Inserted {_bulkPtran.Count})");
                    }

                    // The lists are cleared only after commit, so they still hold the queued work
                    // if anything before this line throws.
                    transaction.Complete();

                    zeroiseTurnOverList.Clear();

                    // JIRA ELWO-949 end
                    deletePname.Clear();
                    supplierList.Clear();
                }
            }
            else
            {
                LogTrace("No records found in pname.");
                // With no live suppliers there is nothing to rebuild. Only records tied to
                // accounts marked deleted are cleared, inside their own scope, and then the
                // deleted accounts themselves are removed after that scope has completed.
                var deleteAccounts = TargetCompanyContext.PurchaseAccounts.AsNoTracking().Where(sn => sn.RecordStatus == (short)RecordStatusTypes.Deleted).Select(sn => sn.PurchaseAccountCode).ToList();
                if (deleteAccounts.Count > 0)
                {
                    // `CreateTransactionScope` is given a long timeout for the orphan clean-up.
                    using (var transaction = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
                    {
                        DeletePnameOrphanRecords(deleteAccounts);
                        transaction.Complete();
                    }
                }
                // Clear any deleted suppliers
                TargetCompanyContext.PurchaseAccounts.Where(sn => sn.RecordStatus == (short)RecordStatusTypes.Deleted).Delete();
            }
            LogDebug($"Finished {stp1Name}");
            #endregion Step 1
        }
    }
}
