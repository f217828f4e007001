/*
 * Runs one step of the sales ledger period end inside a single transaction scope. It resets the
 * temporary company history template and calls the PDF cleanup, sales history build and
 * transaction tidy steps. It then walks a snapshot of every sales transaction, ordered by account
 * code. For each advanced transaction it adds invoice and credit note values, net of VAT, to the
 * account's turnover and moves its last invoiced and last received dates forward. These changes
 * are held per account and flushed to SalesAccounts as bulk updates, and the ids queued in
 * _deleteStranList are then deleted before the scope is completed.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data.Entity;
using System.ComponentModel.Composition;
using Messages = Pegasus.Opera3SE.IMS.Messages;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.IMS;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Any failed bulk update or delete is rethrown as a plain Exception whose message holds
        /// the original exception's text, so the call to Complete at the end of the scope is
        /// skipped.
        /// </summary>
        protected virtual void TidySalesTransactionsBuildTempSalesHistory()
        {
            string strTaskName = SalesLedgerPeriodEndTaskNames.TidySalesTransactionsStep1;
            LogDebug("Starting " + strTaskName + ".");

            // This flag gates only the per-row progress messages inside the loop; the progress
            // messages before and after the loop are sent whatever its value.
            bool bSendProgress = false;
            
            string salesHistoryTable = SalesDebtorsHistory.GetDatabaseTableName();
            string salesNamesTable = SalesAccount.GetDatabaseTableName();
            // The template history record starts with an account code of eight spaces and an age
            // of 1, and takes the current period's day count and end date.
            _tempCompanyHistoryList.SalesAccountCode = "".PadRight(8);
            _tempCompanyHistoryList.Age = 1;
            _tempCompanyHistoryList.DaysInPeriod = PeriodNoOfDays;
            _tempCompanyHistoryList.PeriodEndDate = PeriodEndDate;
            
            // The 1000 minute timeout covers the whole step, and every bulk update and delete
            // below runs inside this scope.
            using (var trans = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
            {
                // Both helpers run before the transactions are read below.
                DeletePDFFileWhereBalanceZero();
                CreateSalesHistory();
                var sqlCmdQuery = TargetCompanyContext.SalesTransactions;
                // Only the listed columns are read, and the whole table is loaded into memory in
                // one query. Ordering by account code keeps each account's rows together.
                var dsStranQuery = (from t in sqlCmdQuery
                                    select new
                                    {
                                        t.RecordId,
                                        t.RecordStatus,
                                        t.Memo,
                                        t.CreationDate,
                                        t.Advanced,
                                        t.Type,
                                        t.Value,
                                        t.VatValue,
                                        t.Balance,
                                        t.Date,
                                        t.AllocatedInAdvance,
                                        t.PeriodEndDate,
                                        t.PaidIndicator,
                                        t.SalesAccountCode
                                    }).OrderBy(t => t.SalesAccountCode)
                                    .ToList();

                // The snapshot above was taken before this call, so the loop below works on
                // transaction rows as they stood before the tidy.
                TidySalesTransaction();

                ProcessProgressMessage.MessageText2 = strTaskName;
                ProcessProgressMessage.Bar2Current = 0;
                // The second bar counts rows of the snapshot, while the first bar moves on by one
                // step for this task.
                ProcessProgressMessage.Bar2Max = dsStranQuery.Count;
                ProcessProgressMessage.Bar1Current++;
                DipUtil.SendProgressUpdate(base.CoreObjects, RequestHeader, ProcessProgressMessage);

                if (dsStranQuery != null && dsStranQuery.Count > 0)
                {
                    string salesTransactionsTable = SalesTransaction.GetDatabaseTableName();

                    int iRecords = 0;

                    // Only send progress of a feature update if there are more than UpdateProgressMinCount records.
                    decimal iUpdateProgressMinCount = 0;
                    // With 1000 rows, above the minimum, the interval is Math.Round(0.2 × 1000) =
                    // 200, so progress would be sent at rows 200, 400, 600, 800 and 1000; at or
                    // below the minimum it stays 0 and no per-row progress is sent.
                    if (dsStranQuery.Count > UpdateProgressMinCount)
                    {
                        iUpdateProgressMinCount = Math.Round(0.2m * dsStranQuery.Count);
                    }

                    // Holds the transaction ids to delete; it is filled from _deleteStranList
                    // after the loop.
                    List<int> deleteStran = new List<int>();
                    List<int> updateStran1 = new List<int>();
                    List<int> updateStran2 = new List<int>();
                    List<int> updateStran3 = new List<int>();
                    List<int> updateStran4 = new List<int>();

                    // Pending per-account changes keyed by the SalesAccount RecordId. They hold
                    // only values not yet written and are written and emptied at each flush point.
                    Dictionary<int, decimal> batchUpdateTurnover = new Dictionary<int, decimal>();
                    Dictionary<int, DateTime> batchUpdateReceived = new Dictionary<int, DateTime>();
                    Dictionary<int, DateTime> batchUpdateInvoiced = new Dictionary<int, DateTime>();

                    foreach (var s in dsStranQuery)
                    {
                        iRecords++;

                        ProcessProgressMessage.Bar2Current = iRecords;

                        string stranAccountCode = s.SalesAccountCode;

                        // Only rows marked advanced "Y" change account fields. Other rows still
                        // advance the counter and can still trigger a flush.
                        if (s.Advanced.Equals("Y"))
                        {
                            // The account comes from the in-memory _salesNamesList rather than a
                            // fresh database read, so values written to sname here are seen by
                            // later rows of the same account.
                            SalesAccount sname = _salesNamesList.Where(account => account.SalesAccountCode == stranAccountCode).FirstOrDefault();

                            //Sales
                            if (s.Type == TransactionType.I.ToString())
                            {
                                // The accumulators are cleared after every flush, so an account
                                // that shows up again in a later batch is re-seeded from
                                // sname.Turnover. That value is kept in step with the running
                                // total, so the re-seed starts from what was already written.
                                if (batchUpdateTurnover.Any(x => x.Key == sname.RecordId))
                                {
                                    // Example: stored turnover 500 and an invoice with Value 120
                                    // and VatValue 20 give 500 + 120 − 20 = 600; a second invoice
                                    // in the same batch with Value 60 and VatValue 10 makes it
                                    // 650.
                                    batchUpdateTurnover[sname.RecordId] += s.Value - s.VatValue;
                                }
                                else
                                {
                                    batchUpdateTurnover.Add(sname.RecordId, sname.Turnover + s.Value - s.VatValue);
                                }
                                // Writing the running total back to sname is what lets a later
                                // batch re-seed from the value already flushed.
                                sname.Turnover = batchUpdateTurnover[sname.RecordId];

                                // Only dates later than the stored LastInvoiced are kept. Results
                                // are ordered by account code only, not by date, so the kept
                                // date is also stored on sname and later rows must beat it.
                                if (s.Date > sname.LastInvoiced)
                                {
                                    if (batchUpdateInvoiced.Any(x => x.Key == sname.RecordId))
                                    {
                                        batchUpdateInvoiced[sname.RecordId] = s.Date.Value;
                                    }
                                    else
                                    {
                                        batchUpdateInvoiced.Add(sname.RecordId, s.Date.Value);
                                    }
                                    sname.LastInvoiced = s.Date.Value;
                                }
                            }

                            //Credit Note
                            if (s.Type == TransactionType.C.ToString())
                            {
                                // Credit notes go through the same net-of-VAT sum as invoices, so
                                // the sign of Value decides whether turnover falls. Their dates
                                // leave LastInvoiced unchanged.
                                if (batchUpdateTurnover.Any(x => x.Key == sname.RecordId))
                                {
                                    batchUpdateTurnover[sname.RecordId] += s.Value - s.VatValue;
                                }
                                else
                                {
                                    batchUpdateTurnover.Add(sname.RecordId, sname.Turnover + s.Value - s.VatValue);
                                }
                                sname.Turnover = batchUpdateTurnover[sname.RecordId];
                            }

                            //Receipt
                            if (s.Type == TransactionType.R.ToString())
                            {
                                // Receipts only move LastReceived forward, by the same later-date
                                // rule as LastInvoiced, and never change turnover.
                                if (s.Date > sname.LastReceived)
                                {
                                    if (batchUpdateReceived.Any(x => x.Key == sname.RecordId))
                                    {
                                        batchUpdateReceived[sname.RecordId] = s.Date.Value;
                                    }
                                    else
                                    {
                                        batchUpdateReceived.Add(sname.RecordId, s.Date.Value);
                                    }
                                    sname.LastReceived = s.Date.Value;
                                }
                            }
                        }

                        // Flushes happen every BulkBatchSize rows and at the last row. For
                        // example, with 1200 rows and a batch size of 500, they happen at rows
                        // 500, 1000 and 1200, so no pending change is left unwritten.
                        if (iRecords % BulkBatchSize == 0 || iRecords == dsStranQuery.Count)
                        {
                            if (batchUpdateTurnover.Count > 0)
                            {
                                foreach (KeyValuePair<int, decimal> kvp in batchUpdateTurnover)
                                {
                                    try
                                    {
                                        // Each account gets its own set-based UPDATE, sent
                                        // straight to the database through the
                                        // EntityFramework.Extensions Update call. The update also
                                        // stamps RecordLastModifiedDate with the current local
                                        // time.
                                        TargetCompanyContext.SalesAccounts.Where(t => t.RecordId == kvp.Key)
                                                                      .Update(t => new SalesAccount
                                                                      {
                                                                          Turnover = kvp.Value,
                                                                          RecordLastModifiedDate = DateTime.Now
                                                                      });
                                    }
                                    catch (Exception e)
                                    {
                                        // The caught exception is folded into the message through
                                        // its ToString text rather than kept as an inner
                                        // exception.
                                        String errMsg = string.Format("Updating SalesAccount Turnover failed " + 
                                            "in a TidySalesTransactionsBuildTempSalesHistory() : {0}", e);
                                        throw new Exception(errMsg);
                                    }
                                }
                                // After clearing, the next flush writes only accounts touched
                                // since this one.
                                batchUpdateTurnover.Clear();
                            }

                            if (batchUpdateReceived.Count > 0)
                            {
                                foreach (KeyValuePair<int, DateTime> kvp in batchUpdateReceived)
                                {
                                    try
                                    {
                                        // Only LastReceived and the modified stamp are set, so the
                                        // turnover written by the loop above is left as it is.
                                        TargetCompanyContext.SalesAccounts.Where(t => t.RecordId == kvp.Key)
                                                                      .Update(t => new SalesAccount
                                                                      {
                                                                          LastReceived = kvp.Value,
                                                                          RecordLastModifiedDate = DateTime.Now
                                                                      });
                                    }
                                    catch (Exception e)
                                    {
                                        String errMsg = string.Format("Updating SalesAccount LastReceived failed " + 
                                            "in a TidySalesTransactionsBuildTempSalesHistory() : {0}", e);
                                        throw new Exception(errMsg);
                                    }
                                }
                                batchUpdateReceived.Clear();
                            }

                            if (batchUpdateInvoiced.Count > 0)
                            {
                                foreach (KeyValuePair<int, DateTime> kvp in batchUpdateInvoiced)
                                {
                                    try
                                    {
                                        // The stored date is the latest one seen so far across the
                                        // snapshot for that account, because sname.LastInvoiced is
                                        // raised with each kept date.
                                        TargetCompanyContext.SalesAccounts.Where(t => t.RecordId == kvp.Key)
                                                                      .Update(t => new SalesAccount
                                                                      {
                                                                          LastInvoiced = kvp.Value,
                                                                          RecordLastModifiedDate = DateTime.Now
                                                                      });
                                    }
                                    catch (Exception e)
                                    {
                                        String errMsg = string.Format("Updating SalesAccount LastInvoiced failed " + 
                                            "in a TidySalesTransactionsBuildTempSalesHistory() : {0}", e);
                                        throw new Exception(errMsg);
                                    }
                                }
                                batchUpdateInvoiced.Clear();
                            }
                        }

                        // Per-row progress needs both the flag and a non-zero interval. With an
                        // interval of 200 it is sent at multiples of 200 and at the final row.
                        if (bSendProgress && iUpdateProgressMinCount > 0)
                        {
                            if (((iRecords % iUpdateProgressMinCount == 0) || iRecords == dsStranQuery.Count))
                            {
                                DipUtil.SendProgressUpdate(base.CoreObjects, RequestHeader, ProcessProgressMessage);
                            }
                        }
                    }

                    #region Delete stran transactions in bulk batches.
                    bool bDeleteStranTransactionsInBatches = false;
                    if (TargetCompanyContext.SalesTransactions
                                            .Where(t => t.Advanced == "N")
                                            .Select(x => x.RecordId)
                                            .ToList().Count > MaxDeleteCount)
                    {
                        bDeleteStranTransactionsInBatches = true;
                    }

                    bDeleteStranTransactionsInBatches = false;

                    // Ids queued in _deleteStranList are copied in without duplicates, because
                    // Contains is checked before each Add.
                    if (_deleteStranList.Count > 0)
                    {
                        foreach (int a in _deleteStranList)
                            if (!deleteStran.Contains(a))
                                deleteStran.Add(a);
                    }

                    if (deleteStran.Count > 0)
                    {
                        // Only the number of ids to delete decides here whether one statement or
                        // several batches are used.
                        if (deleteStran.Count > MaxDeleteCount)
                        {
                            bDeleteStranTransactionsInBatches = true;
                        }

                        if (bDeleteStranTransactionsInBatches == false)
                        {
                            try
                            {
                                // One set-based DELETE removes every queued id at once.
                                TargetCompanyContext.SalesTransactions
                                                        .Where(t => deleteStran.Contains(t.RecordId))
                                                        .Delete();
                            }
                            catch (Exception e)
                            {
                                String errMsg = string.Format("Deleting SalesTransactions failed " +
                                    "in a TidySalesTransactionsBuildTempSalesHistory() : {0}", e);
                                throw new Exception(errMsg);
                            }
                        }
                        else
                        {
                            List<int> updateIds = new List<int>();
                            int iRecords2 = 0;
                            // Ids are deleted in chunks of BulkBatchSize. For example, 1200 ids
                            // with a batch size of 500 give deletes of 500, 500 and 200.
                            foreach (int s in deleteStran)
                            {
                                iRecords2++;
                                updateIds.Add(s);

                                if (iRecords2 % BulkBatchSize == 0 || iRecords2 == deleteStran.Count)
                                {
                                    if (updateIds.Count > 0)
                                    {
                                        try
                                        {
                                            TargetCompanyContext.SalesTransactions
                                                                    .Where(t => updateIds.Contains(t.RecordId))
                                                                    .Delete();
                                        }
                                        catch (Exception e)
                                        {
                                            String errMsg = string.Format("Deleting SalesTransactions in batches failed " + 
                                                "in a TidySalesTransactionsBuildTempSalesHistory() : {0}", e);
                                            throw new Exception(errMsg);
                                        }
                                        // Emptying the chunk after each delete keeps every DELETE
                                        // limited to at most BulkBatchSize ids.
                                        updateIds.Clear();
                                    }
                                }
                            }
                        }

                        // Clearing the local list has no effect on _deleteStranList itself.
                        deleteStran.Clear();
                    }
                    #endregion Delete stran transactions in bulk batches.

                }
                else
                {
                    // With no transaction rows, no account updates or deletes run, but the scope
                    // is still completed below.
                    LogTrace("No records found in stran.");
                }

                // Complete is reached only when every update and delete above has succeeded. An
                // exception thrown earlier leaves the scope uncompleted.
                trans.Complete();
                dsStranQuery.Clear();
            }

            // Resetting the second bar to 0 of 0 marks this task as done in the progress display.
            ProcessProgressMessage.MessageText2 = strTaskName;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            DipUtil.SendProgressUpdate(base.CoreObjects, RequestHeader, ProcessProgressMessage);

            // Paired with the starting message above, this brackets the task in the debug log.
            LogDebug("Finished " + strTaskName + ".");
        }
    }
}
