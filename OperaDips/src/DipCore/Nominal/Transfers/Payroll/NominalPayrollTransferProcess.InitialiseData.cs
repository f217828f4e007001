/*
 * Prepares the payroll-to-nominal transfer. It reports or logs progress, builds the lock lists and
 * contexts, and readies the nominal posting. Shared locks and the posting go through
 * TargetCompanyContext.PayrollToNominalCompany, the nominal company reached from the payroll
 * context. Exclusive source locks are taken through TargetCompanyContext itself. No lock is taken
 * when ReportOnly is set.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Payroll
{
    public partial class NominalPayrollTransferProcess
    {
        /// <summary>
        /// Written here from its callers (no file held it), after the stock transfer's: sets up the
        /// contexts and switches, takes the shared table locks in the nominal company unless only a
        /// report is wanted, and prepares the nominal posting.
        /// </summary>
        protected virtual void InitialiseData()
        {
            LogDebug("Starting InitialiseData().");

            // Progress is sent only for a standalone run. When another process called the
            // transfer, its name is logged instead.
            if (string.IsNullOrEmpty(CalledByProcessName))
            {
                ProcessProgressMessage.MessageText2 = "Initialise Data";
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            }
            else
            {
                LogTrace("Called By " + CalledByProcessName);
            }

            // TargetCompanyContext must be set before the locking below, since both the exclusive
            // locks and PayrollToNominalCompany are reached through it.
            SetExclusiveCompanyTablesList();
            SetupDipCoreBase();
            SetTargetCompanyContext();
            SetSystemMandatory();

            if (!ReportOnly)
            {
                if (ExclusiveLocksSourceCompanyTablesList.Count > 0)
                {
                    SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksSourceCompanyTablesList);
                }

                // This takes shared locks on the target list in the linked nominal company. If
                // they are refused, only the locks held by PayrollToNominalCompany are released
                // here; the exclusive locks above were taken through TargetCompanyContext.
                if (!TargetCompanyContext.PayrollToNominalCompany.LockTables(TableLockingMode.Shared, ExclusiveLocksTargetCompanyTablesList.ToArray()))
                {
                    LogTrace("Lock Tables failed.");
                    TargetCompanyContext.PayrollToNominalCompany.UnlockAllTables();

                    // The linked context's last exception gives the message and details for the
                    // validation error. If there is none, a general exception is thrown.
                    if (TargetCompanyContext.PayrollToNominalCompany.LastException != null)
                    {
                        throw new DipValidationException(string.Format("{0}, {1}.", TargetCompanyContext.PayrollToNominalCompany.LastException.Message, TargetCompanyContext.PayrollToNominalCompany.LastException.Details));
                    }
                    throw new Exception("Could not lock all tables. Failed to get Context Last Exception.");
                }
            }

            PrepareNominalPosting(TargetCompanyContext.PayrollToNominalCompany, true, true, true);

            LogTrace(string.Format("Finished InitialiseData(). Dip is running in mode = {0}", DipCurrentRunMode));
        }
    }
}
