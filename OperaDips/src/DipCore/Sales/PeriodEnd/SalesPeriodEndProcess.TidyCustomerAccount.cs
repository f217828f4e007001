/*
 * Sets each customer account that is not deleted to a current balance equal to the sum of its
 * sales transactions' Balance values, and also clears its turnover when ZeroiseTurnOver is set.
 * The totals are summed once into a dictionary keyed by account code. Each account row is then
 * updated one by one by record id, and the total of updated rows goes into the result list.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    public partial class SalesPeriodEndProcess
    {
        /// <summary>
        /// Written here from its caller (no file held it), after the purchase ledger's
        /// TidySupplierAccounts: each live customer's current balance is set to the sum of its
        /// transactions' outstanding balances, and its turnover is cleared when ZeroiseTurnOver is
        /// set.
        /// </summary>
        protected virtual void TidyCustomerAccount()
        {
            var taskDescription = SalesLedgerPeriodEndTaskNames.TidyCustomerAccount;
            LogDebug("Starting " + taskDescription + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;

            try
            {
                // Summed in one grouped query. An account code with no transactions gets no entry.
                var balances = TargetCompanyContext.SalesTransactions
                    .GroupBy(t => t.SalesAccountCode)
                    .Select(g => new { Account = g.Key, Balance = g.Sum(t => t.Balance) })
                    .ToDictionary(b => b.Account, b => b.Balance);

                var accounts = TargetCompanyContext.SalesAccounts.Where(s => s.RecordStatus != Enums.OperaRecordStatusEnum.Deleted).Select(s => new { s.RecordId, s.SalesAccountCode }).ToList();
                int rowsUpdated = 0;
                foreach (var account in accounts)
                {
                    decimal balance;
                    // On a miss, balance stays 0, so an account without transactions is set to
                    // zero. For example, transactions of 100 and -40 give 60.
                    balances.TryGetValue(account.SalesAccountCode, out balance);
                    rowsUpdated += ZeroiseTurnOver
                        ? TargetCompanyContext.SalesAccounts.Where(s => s.RecordId == account.RecordId).Update(s => new SalesAccount { CurrentBalance = balance, Turnover = 0, RecordLastModifiedDate = DateTime.Now })
                        : TargetCompanyContext.SalesAccounts.Where(s => s.RecordId == account.RecordId).Update(s => new SalesAccount { CurrentBalance = balance, RecordLastModifiedDate = DateTime.Now });
                }
                _resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", taskDescription, rowsUpdated));
            }
            catch (Exception e)
            {
                // The wrapped message carries the whole exception text, but the original is not
                // kept as InnerException.
                throw new Exception(string.Format("Updating SalesAccount failed in a TidyCustomerAccount() : {0}", e));
            }
            // Reached only when no exception was thrown.
            LogDebug("Finished " + taskDescription + ".");
        }
    }
}
