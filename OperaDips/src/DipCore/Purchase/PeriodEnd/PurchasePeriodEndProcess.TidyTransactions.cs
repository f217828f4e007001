/*
 * Rolls the purchase ledger forward at period end: it ages and trims creditor history, rebuilds
 * history from current transactions, settles advance allocations, resets transaction flags,
 * refreshes supplier turnover and last invoice and payment dates, and removes old or orphaned
 * transactions. The work runs in three transaction scopes in a fixed order: age every history row,
 * then load and walk all transactions while issuing set-based updates and deletes, then delete the
 * transactions queued during the walk. Between the second and third scopes,
 * `_bulkPurchaseCreditHistory` is bulk inserted outside any scope. The method reads shared fields
 * that other members maintain, such as `_tempPurchaseHistory`, `_tempPurchaseCompanyHistory` and
 * the two per-account retain profile dictionaries.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public partial class PurchasePeriodEndProcess
    {
        // TidyTransactions
        protected virtual void TidyTransactions()
        {
            var taskName = PurchaseLedgerPeriodEndTaskNames.TidyTransactions;

            Progressbar(taskName);

            LogDebug($"Starting {taskName}");

            var suppTableName = PurchaseAccount.GetDatabaseTableName();

            var stranTableName = PurchaseTransaction.GetDatabaseTableName();

            // Reset at the top of every loop pass, so one transaction's advance state never
            // carries over to the next.
            var advance = false;

            // Holds the row count from the orphan and deleted-status purge in the second scope, so
            // the closing summary can add it to the queued deletions.
            var rowsT2Deleted = 0;

            // The three supplier dictionaries are keyed by the account's `RecordId`, not its
            // account code, because the closing updates match on `RecordId`.
            var suppTurnover = new Dictionary<int, decimal>();

            var suppLastInvoiced = new Dictionary<int, DateTime>();

            var suppLastPayment = new Dictionary<int, DateTime>();

            var suppHistoryTable = PurchaseCreditorsHistory.GetDatabaseTableName();

            // Collects ids of settled transactions older than their retain-transaction threshold;
            // they are deleted only in the last scope, after history has been built from them.
            var deletePtran = new List<int>();

            using (var transaction = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                // Issues one set-based UPDATE that ages every history row by one without loading
                // entities. It is committed before the purge at 90, so a row whose age equals
                // `KeepCreditorHistory` is removed this run: with a limit of 12, age 12 becomes 13
                // and is deleted.
                var UpdatePurchaseHistory = TargetCompanyContext.PurchaseCreditorsHistories.Update(ph => new PurchaseCreditorsHistory
                {
                    Age = ph.Age + 1,
                    RecordLastModifiedDate = DateTime.Now
                }
                );

                transaction.Complete();
            }

            //Get list of supplier names from database----------------------------------------------------------------------
            _listPurchaseAccountsPl = TargetCompanyContext.PurchaseAccounts.ToList();

            // Deferred query that is not run here; it becomes a subquery of the delete at 343. Any
            // transaction whose account is a model account, archived, or absent is deleted there.
            var suppAccount = TargetCompanyContext.PurchaseAccounts.Where(pn => pn.ModelIndicator == false && pn.RecordStatus != (int)ECreditorRecStatus.Archived).Select(pn => pn.PurchaseAccountCode);

            //Get transactions info ----------------------------------------------------------------------
            using (var transaction = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                var suppHist = new List<int>();

                // Loads every purchase transaction, of any account or status, into lightweight
                // models ordered by `RecordId`. Later per-supplier date choices depend on this
                // order.
                List<SupplierTransactionsModel> transactionOrderedList = TargetCompanyContext.PurchaseTransactions
                    .Select(pt => new SupplierTransactionsModel()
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
                        ForeignAdvAllocated = pt.AdvAllocatedValF,
                        RecordStatus = pt.RecordStatus,
                        CreationDate = pt.CreationDate,
                        VatValue = pt.VatValue,
                        AdvAllocatedValue = pt.AdvAllocatedValue,
                        AdvAllocatedValF = pt.AdvAllocatedValF
                    })
                    .OrderBy(pt => pt.RecordId)
                    .ToList();

                // `Delete` runs as a single SQL DELETE against the ages already incremented in the
                // first scope.
                var deleteRecs = TargetCompanyContext.PurchaseCreditorsHistories.Where(ph => ph.Age > KeepCreditorHistory);

                deleteRecs.Delete();

                // The company-level summary row has an empty account code and age 1. It is written
                // last, with the final id of the reserved range.
                _tempPurchaseCompanyHistory.PurchaseAccountCode = string.Empty;
                _tempPurchaseCompanyHistory.Age = 1;
                _tempPurchaseCompanyHistory.PeriodEndDate = PeriodEndDate;
                // Caps the stored day count, so a 1200-day period is saved as 999.
                _tempPurchaseCompanyHistory.DaysInPeriod = Math.Min(999, PeriodNoOfDays);
                _tempPurchaseCompanyHistory.RecordCreationDate = SystemDate;
                _tempPurchaseCompanyHistory.RecordLastModifiedDate = SystemDate;

                //Loop through all transactions and store in pochist table ---------------------------------------------------

                foreach (var tran in transactionOrderedList)
                {
                    var TranDate = tran.Date;
                    var daysApart = 0;
                    var retainProfile = 0M;
                    var transProfile = 0M;

                    // The same age in days is tested against both the image and transaction retain
                    // thresholds below.
                    daysApart = GetRecordAge(TranDate, PeriodEndDate);

                    // History is created for every transaction before any deletion decision, so
                    // rows deleted later are still reflected in history.
                    CreateTransactionHistory(tran, daysApart);

                    advance = false;

                    // Counts a transaction as settled when its whole balance is covered by an
                    // advance allocation. For example, Balance 50 with AdvanceAllocated 50 is
                    // settled, but AdvanceAllocated 20 is not. The update at 265 later subtracts
                    // that allocation from the balance.
                    if (tran.AdvanceAllocated != 0)
                    {
                        advance = (tran.Balance - tran.AdvanceAllocated) == 0;
                    }

                    //Clean up history by age of transactions ---------------------------------
                    if (tran.Balance == 0 || advance)
                    {
                        // `TryGetValue` leaves 0 when the account has no entry. Zero is treated as
                        // "no profile" and falls back to the company setting, so a per-account
                        // value of 0 cannot mean "retain nothing".
                        _retainImageProfiles.TryGetValue(tran.AccountCode, out retainProfile);

                        if (retainProfile == 0)
                        {
                            retainProfile = RetainImage;
                        }

                        // The test is strict, so with a threshold of 90 a transaction 90 days old
                        // is kept and one 91 days old is listed.
                        if (daysApart > retainProfile)
                        {
                            suppHist.Add(tran.RecordId);
                        }

                        _retainTransactionProfiles.TryGetValue(tran.AccountCode, out transProfile);

                        if (transProfile == 0)
                        {
                            transProfile = RetainTransaction;
                        }

                        // The same strict comparison as above, but against the transaction
                        // threshold; only ids listed here are deleted in the last scope.
                        if (daysApart > transProfile)
                        {
                            deletePtran.Add(tran.RecordId);
                        }
                    }

                    //Find suppliers to apply historic totals ----------------------------------
                    if (!tran.Advanced.Equals("N"))
                    {
                        var supplierCode = tran.AccountCode;
                        // Linear search over all loaded accounts, including model and archived
                        // ones; transactions with no matching account add nothing to the supplier
                        // totals.
                        var supaccount = _listPurchaseAccountsPl.Where(p => p.PurchaseAccountCode == supplierCode).FirstOrDefault();
                        if (supaccount != null)
                        {
                            var trantype = tran.TransactionType;
                            var turnover = 0M;

                            // Only invoices and credit notes change turnover, both adding Value
                            // minus VatValue. Payments only move the last payment date. Type "D"
                            // and any other type leave the supplier untouched.
                            switch (trantype)
                            {
                                case "I":
                                    // On the first hit for a supplier, the stored Turnover is the
                                    // base and the in-memory account is also changed. Later hits
                                    // add to the dictionary value. For example, stored 1000, then
                                    // an invoice of 120 with VAT 20 gives 1100, and a second of 60
                                    // with VAT 10 gives 1150.
                                    if (suppTurnover.TryGetValue(supaccount.RecordId, out turnover)) //update
                                    {
                                        suppTurnover[supaccount.RecordId] = turnover + tran.Value - tran.VatValue;
                                    }
                                    else //add
                                    {
                                        supaccount.Turnover = supaccount.Turnover + tran.Value - tran.VatValue;
                                        suppTurnover.Add(supaccount.RecordId, (decimal)supaccount.Turnover);
                                    }

                                    // Compares with the account's stored date, which the loop
                                    // never changes. The saved date therefore comes from the last
                                    // qualifying invoice in `RecordId` order, not necessarily the
                                    // latest date. A null date makes the comparison false, so the
                                    // cast below always gets a value.
                                    if (tran.Date > supaccount.LastInvoiced)
                                    {
                                        if (suppLastInvoiced.ContainsKey(supaccount.RecordId))
                                        {
                                            suppLastInvoiced[supaccount.RecordId] = (DateTime)tran.Date;
                                        }
                                        else
                                        {
                                            suppLastInvoiced.Add(supaccount.RecordId, (DateTime)tran.Date);
                                        }
                                    }
                                    break;
                                case "C":
                                    // Same accumulation as for invoices; credit notes do not touch
                                    // last invoiced.
                                    if (suppTurnover.TryGetValue(supaccount.RecordId, out turnover)) //update
                                    {
                                        suppTurnover[supaccount.RecordId] = turnover + tran.Value - tran.VatValue;
                                    }
                                    else //add
                                    {
                                        supaccount.Turnover = supaccount.Turnover + tran.Value - tran.VatValue;
                                        suppTurnover.Add(supaccount.RecordId, (decimal)supaccount.Turnover);
                                    }
                                    break;
                                case "P":
                                    // Same rule as for invoices: the last qualifying payment in
                                    // `RecordId` order wins.
                                    if (tran.Date > supaccount.LastPayment)
                                    {
                                        if (suppLastPayment.ContainsKey(supaccount.RecordId))
                                        {
                                            suppLastPayment[supaccount.RecordId] = (DateTime)tran.Date;
                                        }
                                        else
                                        {
                                            suppLastPayment.Add(supaccount.RecordId, (DateTime)tran.Date);
                                        }
                                    }
                                    break;
                                case "D":
                                    break;
                            }
                        }
                    }
                }

                // Update Suppliers Historical Info (outside the loop) 
                var requestProcessed = false;
                // Progress messages are only configured and sent while the requesting user is
                // still connected; the database work below runs either way.
                requestProcessed = IsUserStillConnected();

                if (requestProcessed)
                {
                    ProcessProgressMessage.MessageText2 = taskName;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 10;
                }

                // for sending progess
                var current = 0M;
                var progressStep = 0;
                var progressTotal = 11;
                // With 11 steps, `current` is Round(1.1) = 1. Since any step modulo 1 is 0, an
                // update is sent after every step.
                current = Math.Round(0.1M * progressTotal);
                // Bar2Current receives the step value before the increment, so the bar shows 0, 1,
                // 2 and so on while the counter runs one ahead.
                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // Reserves Count + 1 ids: one per transaction history row and one for the summary
                // row. The loop treats the returned value as the first of a consecutive range. For
                // example, 5 rows starting at 100 use 100–104, and the summary takes 105. No
                // summary row is added when there are no history rows.
                if (_tempPurchaseHistory.Count > 0)
                {
                    var recordId = TargetCompanyContext.GetNewRecordIdBatch(suppHistoryTable, _tempPurchaseHistory.Count + 1);

                    foreach (var pwh in _tempPurchaseHistory)
                    {
                        AddPurchaseCreditorsHistoryRecord(pwh, recordId++);
                    }

                    //update period stats record
                    AddPurchaseCreditorsHistoryRecord(_tempPurchaseCompanyHistory, recordId);
                }

                // for sending progess
                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // Moves advance allocations off the balances in both base and foreign currency and
                // zeroes them. This matches the settled test at 116.
                TargetCompanyContext.PurchaseTransactions.Where(pt => pt.AdvAllocatedValue != 0).Update(pt => new PurchaseTransaction()
                {
                    Balance = pt.Balance - pt.AdvAllocatedValue,
                    AdvAllocatedValue = 0,
                    ForeignBalance = pt.ForeignBalance - pt.AdvAllocatedValF,
                    AdvAllocatedValF = 0,
                    RecordLastModifiedDate = DateTime.Now
                });

                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // Runs before 320 turns every remaining row to "N". Only transactions that were
                // already "N" have their creation and pay dates cleared here; rows converted at
                // 320 keep their dates this period.
                TargetCompanyContext.PurchaseTransactions.Where(pt => pt.Advanced.Equals("N")).Update(pt => new PurchaseTransaction { CreationDate = null, PayDate = null, RecordLastModifiedDate = DateTime.Now });

                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // Stamps the period end only on "N" rows that have none yet, so an earlier stamp
                // is never overwritten. Like 284, this depends on running before 320.
                TargetCompanyContext.PurchaseTransactions.Where(pt => pt.Advanced.Equals("N") && !pt.PeriodEndDate.HasValue).Update(pt => new PurchaseTransaction { PeriodEndDate = PeriodEndDate, RecordLastModifiedDate = DateTime.Now });

                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // For rows still advanced, clears pay dates on invoices, credits, payments and
                // type "D" whose Paid flag is "A" or "P", before they are flipped to "N".
                TargetCompanyContext.PurchaseTransactions.Where(pt => !pt.Advanced.Equals("N") && (pt.Type == "I" || pt.Type == "C" || pt.Type == "P" || pt.Type == "D") && (pt.Paid == "A" || pt.Paid == "P")).Update(pt => new PurchaseTransaction { PayDate = null, RecordLastModifiedDate = DateTime.Now });

                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // After this statement every purchase transaction has Advanced set to "N".
                TargetCompanyContext.PurchaseTransactions.Where(pt => !pt.Advanced.Equals("N")).Update(pt => new PurchaseTransaction { Advanced = "N", RecordLastModifiedDate = DateTime.Now });

                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // for sending progess
                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // Deletes transactions of model, archived or unknown accounts and those flagged
                // deleted, as one statement using the subquery from 58.
                rowsT2Deleted = TargetCompanyContext.PurchaseTransactions.Where(p => !suppAccount.Contains(p.PurchaseAccountCode) || p.RecordStatus == (int)EPurchaseTransactionRecord_Status.Deleted).Delete();

                // for sending progess
                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                // Update Suppliers History info outside loop ----------------------------------------------------------------------------
                if (suppTurnover.Count > 0)
                {
                    // Sends one UPDATE per supplier, matched on RecordId, with the accumulated
                    // turnover.
                    foreach (KeyValuePair<int, decimal> kvp in suppTurnover)
                    {
                        TargetCompanyContext.PurchaseAccounts.Where(t => t.RecordId == kvp.Key).Update(t => new PurchaseAccount
                        {
                            Turnover = kvp.Value,
                            RecordLastModifiedDate = DateTime.Now
                        });
                    }

                    suppTurnover.Clear();
                }

                // for sending progess
                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                if (suppLastPayment.Count > 0)
                {
                    // Writes the payment dates picked in the loop, one UPDATE per supplier.
                    foreach (KeyValuePair<int, DateTime> kvp in suppLastPayment)
                    {
                        TargetCompanyContext.PurchaseAccounts.Where(t => t.RecordId == kvp.Key).Update(t => new PurchaseAccount
                        {
                            LastPayment = kvp.Value,
                            RecordLastModifiedDate = DateTime.Now
                        });
                    }

                    suppLastPayment.Clear();
                }

                // for sending progess
                ProcessProgressMessage.Bar2Current = progressStep++;

                if (requestProcessed && current > 0)
                {
                    if (((progressStep % current) == 0) || (progressStep == progressTotal))
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                }

                if (suppLastInvoiced.Count > 0)
                {
                    // Writes the invoice dates picked in the loop, one UPDATE per supplier.
                    foreach (KeyValuePair<int, DateTime> kvp in suppLastInvoiced)
                    {
                        TargetCompanyContext.PurchaseAccounts.Where(t => t.RecordId == kvp.Key).Update(t => new PurchaseAccount
                        {
                            LastInvoiced = kvp.Value,
                            RecordLastModifiedDate = DateTime.Now
                        });
                    }

                    suppLastInvoiced.Clear();
                }

                // Commits everything from the history purge onwards together; an exception before
                // this point rolls back the whole second scope.
                transaction.Complete();
            }

            // Runs outside any transaction scope, after the second scope has committed, so a
            // failure here does not undo the updates above.
            if (_bulkPurchaseCreditHistory.Count() > 0)
            {
                BulkUpdateUtil.BulkInsert<PurchaseCreditorsHistory>(_bulkPurchaseCreditHistory, TargetCompanyContext.Database.Connection as SqlConnection, suppHistoryTable, false, 180, 10000);
            }

            using (var transaction = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                // Remove Unused Purchase Transactions
                if (deletePtran.Count > 0)
                {
                    var ndx = 0;

                    // Up to `BulkBatchSize` ids are removed with a single DELETE. Larger lists are
                    // cut into slices so each IN list stays bounded.
                    if (deletePtran.Count <= BulkBatchSize)
                    {
                        TargetCompanyContext.PurchaseTransactions.Where(pt => deletePtran.Contains(pt.RecordId)).Delete();
                    }
                    else
                    {
                        var c = 0;
                        var skip = 0;
                        var reqSize = BulkBatchSize;

                        do
                        {
                            // `GetRange` returns a shallow copy, so clearing that slice after its
                            // delete leaves `deletePtran` intact.
                            var ptranIDsProcess = deletePtran.GetRange(skip, reqSize);

                            try
                            {
                                ndx += TargetCompanyContext.PurchaseTransactions.Where(pt => ptranIDsProcess.Contains(pt.RecordId)).Delete();

                                ptranIDsProcess.Clear();

                                // For example, with 2500 ids and batch size 1000, the slices are
                                // 0–999, 1000–1999 and 2000–2499. After the third slice, 2000 +
                                // 1000 ≥ 2500 ends the loop.
                                if (c + reqSize >= deletePtran.Count)
                                {
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                                // Disposing the scope after a failure rolls back the slices already
                                // deleted, and the original error is passed on to the caller.
                                transaction.Dispose();
                                throw;
                            }

                            skip += BulkBatchSize;

                            // Shrinks the last slice to the ids left, so `GetRange` never reads
                            // past the end. With 2500 ids, the third slice size becomes 500.
                            if ((deletePtran.Count - skip) < BulkBatchSize)
                            {
                                reqSize = deletePtran.Count - skip;
                            }

                            c += BulkBatchSize;
                        } while (c < deletePtran.Count());
                    }
                }

                transaction.Complete();

                // The reported count uses the number of ids queued, not the `ndx` row count, plus
                // the rows removed by the orphan purge.
                _resultBuilder.AppendLine($"{taskName} (Deleted {deletePtran.Count + rowsT2Deleted}) ");

                LogDebug($"Finished {taskName}");
            }
        }
    }
}
