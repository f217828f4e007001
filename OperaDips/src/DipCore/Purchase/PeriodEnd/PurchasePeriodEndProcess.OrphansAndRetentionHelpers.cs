/*
 * Clears references to deleted purchase accounts from history, purchase-ledger VAT and cashbook
 * rows, leaving a memo that names the cleared code and the period end date. It also builds new
 * purchase transaction and creditor history entities and adds them to the _bulkPtran and
 * _bulkPurchaseCreditHistory lists; nothing here saves them. Further helpers check whether an
 * account still has purchase order activity and turn a record's date into an age in periods for
 * comparison with a per-account or default retention limit. Every helper reads
 * TargetCompanyContext, so SetTargetCompanyContext must have run first.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Helper Methods

        /// <summary>
        /// Clears references to deleted purchase accounts in the <see cref="PurchaseHistory"/> records
        /// and records the cleared account and the period end date in the memo.
        /// </summary>
        /// <param name="accountsDeleted"></param>
        private void DeletePnameHpanalOrphanRecords(List<string> accountsDeleted)
        {
            LogTrace("Starting DeletePnameHpanalOrphanRecords().");

            //Get all records with account or delivery account with reference to deleted account
            var recordsToBeUpdated = TargetCompanyContext.PurchaseHistories.AsNoTracking()
                .Where(x => accountsDeleted.Contains(x.PurchaseAccountCode) || accountsDeleted.Contains(x.SupplyAccountNumber)).ToList();

            foreach (var accountDeleted in accountsDeleted)
            {
                LogTrace("Deleting orphan records for " + accountDeleted);

                // The three filters cannot overlap, so each row matches at most one update per
                // account. For account A1, a row (A1, A1) has both columns cleared, (A1, B2) has
                // only the account cleared and (B2, A1) has only the delivery account cleared.
                var bothAccountsMatch = recordsToBeUpdated.Any(x => x.PurchaseAccountCode == accountDeleted && x.SupplyAccountNumber == accountDeleted);
                var accountMatches = recordsToBeUpdated.Any(x => x.PurchaseAccountCode == accountDeleted && x.SupplyAccountNumber != accountDeleted);
                var deliveryAccountMatches = recordsToBeUpdated.Any(x => x.PurchaseAccountCode != accountDeleted && x.SupplyAccountNumber == accountDeleted);

                // An update is issued only when the snapshot shows a matching row. If B2 is also
                // in the list, the stale snapshot still shows (A1, B2) as matching B2, so B2's
                // pass finds the row (now "", B2) and replaces the memo; the row keeps the memo of
                // the later account.
                if (bothAccountsMatch)
                {
                    // The date is formatted day/month/year, so the memo reads "Account = A1,
                    // Delivery Account = A1, Period End Date = " followed by that date.
                    var memo = "Account = " + accountDeleted + ", Delivery Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    TargetCompanyContext.PurchaseHistories
                            .Where(x => x.PurchaseAccountCode == accountDeleted && x.SupplyAccountNumber == accountDeleted)
                            .Update(x => new PurchaseHistory { PurchaseAccountCode = string.Empty, SupplyAccountNumber = string.Empty, Memo = memo });
                }
                if (accountMatches)
                {
                    var memo = "Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    TargetCompanyContext.PurchaseHistories
                            .Where(x => x.PurchaseAccountCode == accountDeleted && x.SupplyAccountNumber != accountDeleted)
                            .Update(x => new PurchaseHistory { PurchaseAccountCode = string.Empty, Memo = memo });
                }
                if (deliveryAccountMatches)
                {
                    var memo = "Delivery Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    TargetCompanyContext.PurchaseHistories
                            .Where(x => x.PurchaseAccountCode != accountDeleted && x.SupplyAccountNumber == accountDeleted)
                            .Update(x => new PurchaseHistory { SupplyAccountNumber = string.Empty, Memo = memo });
                }
            }

            LogTrace("Finished DeletePnameHpanalOrphanRecords().");
        }

        /// <summary>
        /// Clears references to deleted purchase accounts in the purchase ledger <see cref="SystemVatTransaction"/> records
        /// and records the cleared account and the period end date in the memo.
        /// </summary>
        /// <param name="accountsDeleted"></param>
        private void DeletePnameZvtranOrphanRecords(List<string> accountsDeleted)
        {
            //Get all records with account or ledger account with reference to deleted account
            var recordsToBeUpdated = TargetCompanyContext.SystemVatTransactions.AsNoTracking()
                .Where(x => x.Source == "P" && (accountsDeleted.Contains(x.AccountCode) || accountsDeleted.Contains(x.LedgerAccountCode))).ToList();

            // Follows the same three-case pattern as the history cleanup, here on AccountCode and
            // LedgerAccountCode.
            foreach (var accountDeleted in accountsDeleted)
            {
                LogTrace("Deleting orphan records for " + accountDeleted);

                var bothAccountsMatch = recordsToBeUpdated.Any(x => x.AccountCode == accountDeleted && x.LedgerAccountCode == accountDeleted);
                var accountMatches = recordsToBeUpdated.Any(x => x.AccountCode == accountDeleted && x.LedgerAccountCode != accountDeleted);
                var ledgerAccountMatches = recordsToBeUpdated.Any(x => x.AccountCode != accountDeleted && x.LedgerAccountCode == accountDeleted);

                if (bothAccountsMatch)
                {
                    var memo = "Account = " + accountDeleted + ", Ledger Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    // Each update repeats the Source == "P" filter, so rows from other sources
                    // that carry the same code are left untouched.
                    TargetCompanyContext.SystemVatTransactions
                            .Where(x => x.Source == "P" && (x.AccountCode == accountDeleted && x.LedgerAccountCode == accountDeleted))
                            .Update(x => new SystemVatTransaction { AccountCode = string.Empty, LedgerAccountCode = string.Empty, Memo = memo });
                }
                if (accountMatches)
                {
                    var memo = "Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    TargetCompanyContext.SystemVatTransactions
                            .Where(x => x.Source == "P" && (x.AccountCode == accountDeleted && x.LedgerAccountCode != accountDeleted))
                            .Update(x => new SystemVatTransaction { AccountCode = string.Empty, Memo = memo });
                }
                if (ledgerAccountMatches)
                {
                    var memo = "Ledger Account = " + accountDeleted + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");
                    TargetCompanyContext.SystemVatTransactions
                            .Where(x => x.Source == "P" && (x.AccountCode != accountDeleted && x.LedgerAccountCode == accountDeleted))
                            .Update(x => new SystemVatTransaction { LedgerAccountCode = string.Empty, Memo = memo });
                }
            }
        }

        /// <summary>
        /// Clears references to deleted purchase accounts in the <see cref="CashbookTransactionsLine"/> records
        /// and records the cleared account and the period end date in the memo.
        /// </summary>
        /// <param name="accountsDeleted"></param>
        private void DeletePnameAtranOrphanRecords(List<string> accountsDeleted)
        {
            // No snapshot or pre-check is used here; one update statement runs for every account,
            // whether or not any lines match.
            foreach (var account in accountsDeleted)
            {
                // Only the source account is cleared, so the memo names only that account.
                string memo = "Account = " + account + ", Period End Date = " + PeriodEndDate.ToString("dd/MM/yyyy");

                //CashBook lines with reference to account and entry type 5 or 6
                TargetCompanyContext.CashbookTransactionsLines
                        .Where(x => x.SourceAccountCode == account && (x.TypeOfEntry == 5 || x.TypeOfEntry == 6))
                        .Update(x => new CashbookTransactionsLine { SourceAccountCode = string.Empty, Memo = memo });
            }
        }

        /// <summary>
        /// Builds a type "B" transaction whose Value and Balance both equal the given balance, with
        /// the record date also used as the nominal posting date. The entity is only added to
        /// _bulkPtran, so the caller must supply a unique nextAvailableID.
        /// </summary>
        private void CreatePurchaseTransactionSummary(int nextAvailableID,
                                                    string account,
                                                    DateTime transactionDate,
                                                    string reference,
                                                    decimal balance,
                                                    DateTime systemDate)
        {
            var ptranRecord = TargetCompanyContext.GetNewPurchaseTransaction(false, true);
            ptranRecord.RecordId = nextAvailableID;
            ptranRecord.PurchaseAccountCode = account;
            ptranRecord.Date = transactionDate;
            ptranRecord.Reference = reference;
            ptranRecord.Type = "B";
            ptranRecord.Advanced = "N";
            ptranRecord.Value = balance;
            ptranRecord.Balance = balance;
            ptranRecord.NominalLedgerPostingDate = transactionDate;
            ptranRecord.CreationDate = SystemDate;
            _bulkPtran.Add(ptranRecord);
        }
        /// <summary>
        /// Returns true only when every check below finds nothing. The checks run in order, and
        /// each later query is skipped once an earlier one finds a row.
        /// </summary>
        private bool NoTransactionExists(string account)
        {
            var found = false;

            var pqRecords = TargetCompanyContext.POPRequisitionLines.Where(p => p.PurchaseAccountCode == account).ToList();
            found = pqRecords.Count > 0;
            pqRecords.Clear();
            if (!found)
            {
                var poRecords = TargetCompanyContext.POPModelOrderLines.Where(p => p.PurchaseAccountCode == account).ToList();
                found = poRecords.Count > 0;
                poRecords.Clear();
            }
            if (!found)
            {
                // Order lines count only while InvoiceCompleted is false, so fully invoiced lines
                // do not keep the account in use.
                var inRecords = TargetCompanyContext.POPOrderLines.Where(p => p.PurchaseAccountCode == account && p.InvoiceCompleted == false).ToList();
                found = inRecords.Count > 0;
                inRecords.Clear();
            }

            // PIR headers are checked only when PIRAuthorisation is "y" in either case.
            if (!found && PIRAuthorisation.ToLower().Equals("y"))
            {
                found = TargetCompanyContext.PurchasePirHeaders.Where(p => p.PurchaseAccountCode == account).ToList().Count > 0;
            }
            return !found;
        }
        /// <summary>
        /// Returns the age in whole periods; a null date gives 0.
        /// </summary>
        private int GetRecordAge(DateTime? recordDate, DateTime cutOffDate)
        {
            var recordAge = 0;

            if (recordDate != null)
            {
                if (IsPeriodMonthly)
                {
                    // Counts calendar months only and ignores the day. A cut-off in month 3 of
                    // year Y and a record in month 11 of year Y-1 give (3 - 11) + 1 * 12 = 4.
                    recordAge = (cutOffDate.Month - recordDate.Value.Month) + (cutOffDate.Year - recordDate.Value.Year) * 12;
                }
                else
                {
                    // This branch measures from PeriodEndDate, not cutOffDate. The day count is
                    // truncated to an int before it is divided, so 45 days with an
                    // AccountingPeriod of 7 gives 6.
                    recordAge = (int)(PeriodEndDate - recordDate.Value).TotalDays / AccountingPeriod;
                }
            }
            return recordAge;
        }
        /// <summary>
        /// Compares an age with the account's retention limit for the given retention type.
        /// </summary>
        private bool IsRecordAgeOlderThanRetentionDate(string accountCode, int recordAge,
            RecordRetentionType retentionType)
        {
            var retentionPeriod = 0.0M;

            if (retentionType == RecordRetentionType.RetainTransactions)
            {
                // TryGetValue leaves 0 when the account has no profile, and a stored 0 is treated
                // the same, so both fall back to the company-wide default.
                _retainTransactionProfiles.TryGetValue(accountCode, out retentionPeriod);
                if (retentionPeriod == 0.0M)
                {
                    retentionPeriod = RetainTransaction;
                }
            }
            else if (retentionType == RecordRetentionType.RetainImages)
            {
                _retainImageProfiles.TryGetValue(accountCode, out retentionPeriod);
                if (retentionPeriod == 0.0M)
                {
                    retentionPeriod = RetainImage;
                }
            }

            // The comparison is strict: with a limit of 6, an age of 6 is retained and an age of 7
            // is not. A retention type other than the two handled above keeps a limit of 0, so any
            // positive age counts as older.
            return recordAge > retentionPeriod;
        }

        /// <summary>
        /// Copies the figures from newRecord into a fresh entity but takes the id from newId,
        /// ignoring newRecord's own RecordId. The copy is only added to _bulkPurchaseCreditHistory.
        /// </summary>
        private void AddPurchaseCreditorsHistoryRecord(PurchaseCreditorsHistory newRecord, int newId)
        {
            var pchistRecord = TargetCompanyContext.GetNewPurchaseCreditorsHistory(false, true);
            pchistRecord.RecordId = newId;
            pchistRecord.PurchaseAccountCode = newRecord.PurchaseAccountCode;
            pchistRecord.AdjustmentAmount = newRecord.AdjustmentAmount;
            pchistRecord.Age = newRecord.Age;
            pchistRecord.AmountAgedIntoPeriod1 = newRecord.AmountAgedIntoPeriod1;
            pchistRecord.AmountAgedIntoPeriod2 = newRecord.AmountAgedIntoPeriod2;
            pchistRecord.AmountAgedIntoPeriod3 = newRecord.AmountAgedIntoPeriod3;
            pchistRecord.AmountAgedIntoPeriod4 = newRecord.AmountAgedIntoPeriod4;
            pchistRecord.AmountAgedIntoPeriod5plus = newRecord.AmountAgedIntoPeriod5plus;
            pchistRecord.AverageCreditorsDays = newRecord.AverageCreditorsDays;
            pchistRecord.CashAmount = newRecord.CashAmount;
            pchistRecord.CurrentOutstandingAmount = newRecord.CurrentOutstandingAmount;
            pchistRecord.DaysInPeriod = newRecord.DaysInPeriod;
            pchistRecord.OrderBalance = newRecord.OrderBalance;
            pchistRecord.PeriodEndDate = newRecord.PeriodEndDate;
            pchistRecord.Turnover = newRecord.Turnover;
            pchistRecord.VatAmount = newRecord.VatAmount;
            pchistRecord.OutstandingBalance = newRecord.OutstandingBalance;

            _bulkPurchaseCreditHistory.Add(pchistRecord);
        }

        /// <summary>
        /// Sets the target company context to be used by the process.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");
            // An existing context is reused unchanged, and the id is validated only when a new
            // context must be created.
            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(TargetCompanyId))
                {
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }

                // The context is tied to the request's session and correlation ids and to this
                // process's name.
                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId,
                    RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }
            LogTrace("Finished SetTargetCompanyContext().");
        }
        #endregion Helper Methods
    }
}
