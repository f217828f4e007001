/*
 * Two purchase ledger period end steps each run one set-based delete inside a transaction scope,
 * then append the deleted row count to the shared result text. Both first select the codes of live
 * supplier accounts with a blank profile or terms code, and keep rows tied to those accounts.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Data.OperaORM.Company;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        protected virtual void TidySupplierProfiles()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidySupplierProfiles;
            this.Progressbar(taskName);
            LogDebug("Starting " + taskName + ".");

            using (var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                // The query stays unexecuted, so the Contains below becomes a server-side subquery
                // rather than a loaded list.
                var suppAccount = TargetCompanyContext.PurchaseAccounts.Where(pn => string.IsNullOrEmpty(pn.PurchaseProfileCode) && pn.RecordStatus != (short)RecordStatusEnum.Del).Select(pn => pn.PurchaseAccountCode);
                // A profile goes if it has a blank code and its account is not in that set, or if
                // it is flagged deleted whatever its account. Delete runs as one batch statement
                // and returns the affected row count.
                int rows = TargetCompanyContext.PurchaseSupplierProfiles.Where(p => (!suppAccount.Contains(p.PurchaseAccountCode) && string.IsNullOrEmpty(p.Code)) || p.RecordStatus == (short)RecordStatusEnum.Del).Delete();

                // If the delete throws, this is never reached and disposing the scope rolls the
                // work back, so no count is reported.
                scope.Complete();
                _resultBuilder.AppendLine($"{taskName} (Deleted {rows})");
            }
            LogDebug("Finished " + taskName + ".");

        }

        protected virtual void TidySupplierTerms()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidySupplierTerms;
            this.Progressbar(taskName);
            LogDebug("Starting " + taskName);
            using (var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                var suppAccount = TargetCompanyContext.PurchaseAccounts.Where(pn => string.IsNullOrEmpty(pn.TermsProfileCode) && pn.RecordStatus != (short)RecordStatusEnum.Del).Select(pn => pn.PurchaseAccountCode);
                // Unlike the profile step, rows flagged deleted are not removed here unless they
                // also meet the account and blank-code test.
                int rows = TargetCompanyContext.PurchaseTermsProfiles.Where(p => !suppAccount.Contains(p.PurchaseAccountCode) && string.IsNullOrEmpty(p.TermsProfileCode)).Delete();

                scope.Complete();
                _resultBuilder.AppendLine($"{taskName} (Deleted {rows})");
            }
            LogDebug("Finished " + taskName);
        }
    }
}
