/*
 * Builds new ledger rows for later bulk insertion and clears references to deleted sales accounts
 * during a sales period end. The three record builders each take a fresh entity from
 * TargetCompanyContext, stamp it with a caller-supplied record id, copy values across and append
 * it to one of three private lists; nothing is written to the database at that point.
 * DeleteSnameOrphanRecords runs four set-based passes over SOP documents, sales history, VAT
 * transactions and cashbook lines, using the EntityFramework.Extensions Update and Delete calls
 * that run straight against the database. SetTargetCompanyContext must have run before any method
 * that uses TargetCompanyContext. SetLockOnSeqCoTargetCompanyRecord keeps the control record in
 * _sysCompanyControlRecord so that UnlockAllTables can release it later.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region methods
        #region Bulk insert into by copying sanal records for certain transaction types

        /// <summary>
        /// Maps one sales analysis row to a new sales history row, mostly field for field, though
        /// some names differ: CostValue goes to CostPrice, CustomerAnalysis to CustomerAnalCode and
        /// TransactionDate to Date. RecordStatus and both record timestamps are carried over from
        /// the source rather than set afresh.
        /// </summary>
        private void CopySanalToSalesHistory(SalesAnalysis sanal, int newId)
        {
            var newSalesHistory = TargetCompanyContext.GetNewSalesHistory(false, true);
            newSalesHistory.RecordId = newId;
            newSalesHistory.SalesAccountCode = sanal.SalesAccountCode;
            newSalesHistory.Advanced = sanal.Advanced;
            newSalesHistory.AnalysisCode = sanal.AnalysisCode;
            newSalesHistory.CostCode = sanal.CostCode;
            newSalesHistory.CostPrice = sanal.CostValue;
            newSalesHistory.CustomerAnalCode = sanal.CustomerAnalysis;
            newSalesHistory.CustomerTypeCode = sanal.CustomerTypeCode;
            newSalesHistory.Date = sanal.TransactionDate;
            newSalesHistory.DeliveryAccountCode = sanal.DeliveryAccountCode;
            newSalesHistory.Description = sanal.Description;
            newSalesHistory.DiscardedCosts = sanal.DiscardedCosts;
            newSalesHistory.ExtendedDescription = sanal.ExtendedDescription;
            newSalesHistory.JobNumber = sanal.JobNumber;
            newSalesHistory.JobLineNumber = sanal.JobLineNumber;
            newSalesHistory.NominalDepartmentCode = sanal.NominalDepartmentCode;
            newSalesHistory.NominalProjectCode = sanal.NominalProjectCode;
            newSalesHistory.Phase = sanal.Phase;
            newSalesHistory.ProductCode = sanal.ProductCode;
            newSalesHistory.Quantity = sanal.Quantity;
            newSalesHistory.Reference = sanal.Reference;
            newSalesHistory.RegionCode = sanal.RegionCode;
            newSalesHistory.ReverseChargeSevicesVatCode = sanal.ReverseChargeServicesVatCode;
            newSalesHistory.SettlementDiscountVatAdjustment = sanal.SettlementDiscountVatAdjustment;
            newSalesHistory.TerritoryCode = sanal.TerritoryCode;
            newSalesHistory.Type = sanal.Type;
            newSalesHistory.Value = sanal.Value;
            newSalesHistory.RecordStatus = sanal.RecordStatus;
            newSalesHistory.RecordCreationDate = sanal.RecordCreationDate;
            newSalesHistory.RecordLastModifiedDate = sanal.RecordLastModifiedDate;

            // The row only joins the pending list here, and newId is used as given without being
            // checked against existing ids, so the caller is responsible for keeping ids unique.
            _bulkSalesHistoryList.Add(newSalesHistory);
        }
        #endregion

        /// <summary>
        /// Builds a summary sales transaction that sets only the nine supplied values; every other
        /// field keeps whatever GetNewSalesTransaction gave it.
        /// </summary>
        private void CreateSummaryStranRecord(int newId, string account, DateTime transactionDate, string reference, string transactionType, string advanced,
            decimal transactionValue, decimal transactionBalance, DateTime nominalPostingDate)
        {
            LogTrace($"Starting CreateSummaryStranRecord(). newId = {newId}, account = {account}.");

            var newSalesTran = TargetCompanyContext.GetNewSalesTransaction(false, true);
            newSalesTran.RecordId = newId;
            newSalesTran.SalesAccountCode = account;
            newSalesTran.Date = transactionDate;
            newSalesTran.Reference = reference;
            newSalesTran.Type = transactionType;
            newSalesTran.Advanced = advanced;
            newSalesTran.Value = transactionValue;
            newSalesTran.Balance = transactionBalance;
            newSalesTran.NominalLedgerPostingDate = nominalPostingDate;

            // Like the other builders, this only queues the row in _bulkStranList; nothing is
            // saved here.
            _bulkStranList.Add(newSalesTran);
            LogTrace("Finished CreateSummaryStranRecord().");
        }

        /// <summary>
        /// Queues a copy rather than newRecord itself: a fresh entity takes every listed value from
        /// newRecord, but its RecordId comes from newId.
        /// </summary>
        private void AddSalesDebtorsHistoryRecord(SalesDebtorsHistory newRecord, int newId)
        {
            var newSalesDebtHist = TargetCompanyContext.GetNewSalesDebtorsHistory(false, true);
            newSalesDebtHist.RecordId = newId;
            newSalesDebtHist.SalesAccountCode = newRecord.SalesAccountCode;
            newSalesDebtHist.AdjustmentAmount = newRecord.AdjustmentAmount;
            newSalesDebtHist.Age = newRecord.Age;
            newSalesDebtHist.AmountAgedIntoPeriod1 = newRecord.AmountAgedIntoPeriod1;
            newSalesDebtHist.AmountAgedIntoPeriod2 = newRecord.AmountAgedIntoPeriod2;
            newSalesDebtHist.AmountAgedIntoPeriod3 = newRecord.AmountAgedIntoPeriod3;
            newSalesDebtHist.AmountAgedIntoPeriod4 = newRecord.AmountAgedIntoPeriod4;
            newSalesDebtHist.AmountAgedIntoPeriod5plus = newRecord.AmountAgedIntoPeriod5plus;
            newSalesDebtHist.AverageDebtorsDays = newRecord.AverageDebtorsDays;
            newSalesDebtHist.CashAmount = newRecord.CashAmount;
            newSalesDebtHist.CurrentOutstandingAmount = newRecord.CurrentOutstandingAmount;
            newSalesDebtHist.DaysInPeriod = newRecord.DaysInPeriod;
            newSalesDebtHist.OrderBalance = newRecord.OrderBalance;
            newSalesDebtHist.PeriodEndDate = newRecord.PeriodEndDate;
            newSalesDebtHist.Turnover = newRecord.Turnover;
            newSalesDebtHist.VatAmount = newRecord.VatAmount;
            newSalesDebtHist.OutstandingBalance = newRecord.OutstandingBalance;

            _bulkSalesDebtHistoryList.Add(newSalesDebtHist);
        }

        /// <summary>
        /// Find orphaned records for ledger accounts that have been deleted and remove the link to the deleted ledger account.
        /// </summary>
        /// <param name="accountsDeleted"></param>
        private void DeleteSnameOrphanRecords(List<string> accountsDeleted)
        {
            LogTrace("Starting DeleteSnameOrphanRecords().");

            // The four passes touch separate tables and none reads another's results. Each one
            // issues its own statements immediately, so an empty account list means no updates or
            // deletes are run.
            DeleteSnameSOPOrphanRecords(accountsDeleted);
            DeleteSnameHsanalOrphanRecords(accountsDeleted);
            DeleteSnameZvtranOrphanRecords(accountsDeleted);
            DeleteSnameAtranOrphanRecords(accountsDeleted);

            LogTrace("Finished DeleteSnameOrphanRecords().");
        }

        /// <summary>
        /// Find orphaned SOP records, update the record status of their transactions and delete the SOP headers.
        /// </summary>
        /// <param name="accountsDeleted"></param>
        private void DeleteSnameSOPOrphanRecords(List<string> accountsDeleted)
        {
            // Every deleted account gets its own queries, so the number of statements grows with
            // the number of accounts.
            foreach (string accountDeleted in accountsDeleted)
            {
                // The match uses equality, so only headers whose SalesAccountCode is exactly the
                // deleted code are picked up and deleted.
                // Prospect documents are left alone.
                var queryableSopHeaders =
                    TargetCompanyContext.SOPHeaders.Include(x => x.SOPTransactions).Where(x => x.ProspectDocument == false && x.SalesAccountCode == accountDeleted);

                //Need to store the record Ids of any SopTransactions that are part of a SOPHeader to be deleted, so that they can be updated with the lastest record status
                //after we perform our update on the database
                List<int> tranRecordIdsToDelete = new List<int>();
                // Enumerating the query runs it and loads each matching header together with its
                // SOP transactions, which the Include asks for.
                foreach(var sopHeader in queryableSopHeaders)
                {
                    foreach(var sopTransaction in sopHeader.SOPTransactions)
                    {
                        // The Contains check keeps each transaction id in the list only once; it
                        // is a linear scan of the list.
                        if (!tranRecordIdsToDelete.Contains(sopTransaction.RecordId))
                        {
                            tranRecordIdsToDelete.Add(sopTransaction.RecordId);
                        }
                    }
                }

                // Skipping an empty id list avoids an update statement that could match nothing.
                if (tranRecordIdsToDelete.Count > 0)
                {
                    //First update the transactions that are part of SOPHeaders to be deleted, so that they have the latest record status
                    var queryableTransactions = TargetCompanyContext.SOPTransactions.Where(x => tranRecordIdsToDelete.Contains(x.RecordId));
                    // This single set-based statement writes RecordStatus 2 to every listed
                    // transaction in the database. The transactions already loaded through Include
                    // keep their old status in memory.
                    queryableTransactions.Update(x => new SOPTransaction { RecordStatus = 2 });
                }

                // Count() sends a separate count query; the Delete that follows removes the
                // headers in bulk. Their transactions are not deleted here, only given the status
                // update above.
                if(queryableSopHeaders.Count() > 0)
                {
                    //Follow this up with deleting the orphaned SOPHeader records
                    queryableSopHeaders.Delete();            
                }
            }
        }

        /// <summary>
        /// Find orphaned hsanal records for ledger accounts that have been deleted and remove the link to the deleted ledger account.
        /// </summary>
        /// <param name="accountsDeleted"></param>
        private void DeleteSnameHsanalOrphanRecords(List<string> accountsDeleted)
        {
            // A single untracked snapshot of every history row that names any deleted code in
            // either column. It is taken before any update runs, so the Any checks below see the
            // original values and only decide whether an update statement is worth issuing.
            var queryableHsanalRecs =
                TargetCompanyContext.SalesHistories.AsNoTracking().Where(x => accountsDeleted.Contains(x.SalesAccountCode) || accountsDeleted.Contains(x.DeliveryAccountCode)).ToList();

            foreach (string accountDeleted in accountsDeleted)
            {
                //If this account code is in SalesAccountCode and DeliveryAccountCode then reset both and add a little audit trail to the memo field.
                bool hsanalRecsFoundSalesAndDelivery = queryableHsanalRecs.Any(x => x.SalesAccountCode == accountDeleted && x.DeliveryAccountCode == accountDeleted);
                // With one deleted code A1, a row with sales A1 and delivery A1 sets the first
                // flag, sales A1 with delivery B2 sets this one, and sales B2 with delivery A1
                // sets the next.
                bool hsanalRecsFoundSales = queryableHsanalRecs.Any(x => x.SalesAccountCode == accountDeleted && x.DeliveryAccountCode != accountDeleted);
                bool hsanalRecsFoundDelivery = queryableHsanalRecs.Any(x => x.SalesAccountCode != accountDeleted && x.DeliveryAccountCode == accountDeleted);

                // The branches are independent. If one account has rows in more than one category,
                // every matching category is cleared on this run.
                if (hsanalRecsFoundSalesAndDelivery)
                {
                    // In a custom format string the "/" is replaced by the current culture's date
                    // separator, so the memo text can differ between cultures.
                    string memo = "Account = " + accountDeleted + ", Delivery Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    // The where clause repeats the condition from the flag, so only rows in this
                    // exact category are changed, and the update runs in the database.
                    TargetCompanyContext.SalesHistories.Where(x => x.SalesAccountCode == accountDeleted && x.DeliveryAccountCode == accountDeleted).Update(
                        x => new SalesHistory
                        {
                            SalesAccountCode = string.Empty,
                            DeliveryAccountCode = string.Empty,
                            Memo = memo
                        });
                }
                if (hsanalRecsFoundSales)
                {
                    // Suppose X and Y are both deleted and a row has sales X and delivery Y. The
                    // pass for X clears the sales code with this memo. The pass for Y then matches
                    // the same row in the delivery branch, because an empty sales code is not Y,
                    // and clears the delivery code. Its memo replaces this one, so only the last
                    // text remains.
                    string memo = "Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    TargetCompanyContext.SalesHistories.Where(x => x.SalesAccountCode == accountDeleted && x.DeliveryAccountCode != accountDeleted).Update(
                        x => new SalesHistory
                        {
                            SalesAccountCode = string.Empty,
                            Memo = memo
                        });
                }
                if (hsanalRecsFoundDelivery)
                {
                    string memo = "Delivery Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    // Only the delivery code is cleared here; the sales code on these rows is a
                    // different account and is left as it is.
                    TargetCompanyContext.SalesHistories.Where(x => x.SalesAccountCode != accountDeleted && x.DeliveryAccountCode == accountDeleted).Update(
                        x => new SalesHistory
                        {
                            DeliveryAccountCode = string.Empty,
                            Memo = memo
                        });
                }
            }
        }

        /// <summary>
        /// Find orphaned zvtran records for ledger accounts that have been deleted and remove the link to the deleted ledger account.
        /// </summary>
        /// <param name="accountsDeleted"></param>
        private void DeleteSnameZvtranOrphanRecords(List<string> accountsDeleted)
        {
            // Only rows whose Source is "S" are considered. Each update below repeats that filter,
            // so rows from other sources that carry the same codes are never changed. As with
            // sales history, the untracked snapshot only feeds the Any checks.
            var queryableSysVatTrans =
                TargetCompanyContext.SystemVatTransactions.AsNoTracking().Where(x => x.Source == "S" && (accountsDeleted.Contains(x.AccountCode) || accountsDeleted.Contains(x.LedgerAccountCode))).ToList();

            foreach (string accountDeleted in accountsDeleted)
            {
                //If this account code is in AccountCode and LedgerAccountCode then reset both and add a little audit trail to the memo field.
                bool sysVatTransRecsFoundBothAccounts = queryableSysVatTrans.Any(x => x.AccountCode == accountDeleted && x.LedgerAccountCode == accountDeleted);
                bool sysVatTransRecsFoundAccount = queryableSysVatTrans.Any(x => x.AccountCode == accountDeleted && x.LedgerAccountCode != accountDeleted);
                bool sysVatTransRecsFoundLedgerAccount = queryableSysVatTrans.Any(x => x.AccountCode != accountDeleted && x.LedgerAccountCode == accountDeleted);

                // As with the sales history rows, every matching category is cleared for
                // each account per call.
                if (sysVatTransRecsFoundBothAccounts)
                {
                    string memo = "Account = " + accountDeleted + ", Ledger Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    // Both codes are cleared together in one statement, and the memo records the
                    // account in both roles.
                    TargetCompanyContext.SystemVatTransactions.Where(x => x.Source == "S" && (x.AccountCode == accountDeleted && x.LedgerAccountCode == accountDeleted)).Update(
                        x => new SystemVatTransaction
                        {
                            AccountCode = string.Empty,
                            LedgerAccountCode = string.Empty,
                            Memo = memo
                        });
                }
                if (sysVatTransRecsFoundAccount)
                {
                    string memo = "Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    // This clears the account code when the ledger account code is something else;
                    // the ledger account code is left unchanged.
                    TargetCompanyContext.SystemVatTransactions.Where(x => x.Source == "S" && (x.AccountCode == accountDeleted && x.LedgerAccountCode != accountDeleted))
                        .Update(
                        x => new SystemVatTransaction
                        {
                            AccountCode = string.Empty,
                            Memo = memo 
                        });
                }
                if (sysVatTransRecsFoundLedgerAccount)
                {
                    string memo = "Ledger Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    // This clears only the ledger account code, for rows whose account code is a
                    // different value.
                    TargetCompanyContext.SystemVatTransactions.Where(x => x.Source == "S" && (x.AccountCode != accountDeleted && x.LedgerAccountCode == accountDeleted))
                        .Update(
                        x => new SystemVatTransaction
                        {
                            LedgerAccountCode = string.Empty,
                            Memo = memo 
                        });
                }
            }
        }

        /// <summary>
        /// Find orphaned atran records for ledger accounts that have been deleted and remove the link to the deleted ledger account.
        /// </summary>
        /// <param name="accountsDeleted"></param>
        private void DeleteSnameAtranOrphanRecords(List<string> accountsDeleted)
        {
            foreach (string accountDeleted in accountsDeleted)
            {
                //Reset account codes and add a little audit trail to the memo field.
                string memo = "Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                // Only lines with TypeOfEntry 3 or 4 are changed. There is no existence check
                // first, so an update statement runs for every deleted account even when it
                // affects no rows.
                TargetCompanyContext.CashbookTransactionsLines.Where(x => x.SourceAccountCode == accountDeleted && (x.TypeOfEntry == 3 || x.TypeOfEntry == 4))
                    .Update(
                    x => new CashbookTransactionsLine
                    {
                        SourceAccountCode = string.Empty,                       
                        Memo = memo
                    });
            }
        }
        /// <summary>
        /// Find the SeqCo record for the target company and lock it.
        /// Throws if the record cannot be found.
        /// </summary>
        private void SetLockOnSeqCoTargetCompanyRecord()
        {
            LogTrace("Starting SetLockOnSeqCoTargetCompanyRecord().");

            // FirstOrDefault takes a single control record for TargetCompanyId. The field is kept
            // so that UnlockAllTables can release the same record later.
            _sysCompanyControlRecord = SystemContext.SystemCompanyControls.Where(r => r.CompanyId == TargetCompanyId).FirstOrDefault();
            if (_sysCompanyControlRecord == null)
            {
                // A plain Exception is thrown here, not the DipValidationException used in
                // SetTargetCompanyContext.
                throw new Exception("Could not find seqco record for target company " + TargetCompanyId + ".");
            }                
            // The lock is taken only after the null check, so a missing record leaves nothing
            // locked.
            _sysCompanyControlRecord.LockRecord();

            LogTrace("Finished SetLockOnSeqCoTargetCompanyRecord().");
        }

        #endregion

        /// <summary>
        /// Each resource is null-checked, so this can run after a setup that stopped partway, for
        /// example before the company context or control record existed. It releases the company
        /// tables first, then the control record, then the system tables.
        /// </summary>
        private void UnlockAllTables()
        {
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.UnlockAllTables();
            }

            if (_sysCompanyControlRecord != null)
            {
                _sysCompanyControlRecord.UnlockRecord();
            }

            if (SystemContext != null)
            {
                SystemContext.UnlockAllTables();
            }
        }

        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            // The context is created only once; later calls keep the existing one and skip the id
            // check.
            if (TargetCompanyContext == null)
            {
                if (String.IsNullOrEmpty(TargetCompanyId))
                {
                    // The id check is reached only while no context exists yet.
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }
                else
                {
                    // The context is built from the target system and company together with the
                    // request's session and correlation ids and the process name.
                    TargetCompanyContext = DipUtil.GetCompanyContext(
                        CoreObjects: CoreObjects,
                        targetSystemId: TargetSystemId,
                        targetCompanyCode: TargetCompanyId,
                        userSessionId: RequestHeader.UserSessionId,
                        correlationId: RequestHeader.CorrelationId,
                        sourceProcessName: ProcessName);
                }
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

    }
}
