/*
 * Releases record locks on purchase nominal transfers and on nominal account, type, subtype and
 * history records, writing a trace line for each record before calling its UnlockRecord. The
 * caller supplies one list per record kind, and the lists are handled in a fixed order: transfers
 * first, then accounts, types, subtypes and history.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;


namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
{
    /// <summary>
    /// Nominal Transfer Purchase Processing
    /// </summary>
    public partial class NominalPurchaseTransferProcess : NominalProcessBase, IServerCommand
    {

        /// <summary>
        /// Every list must be non-null, because Count is read on each one, while an empty list is
        /// simply skipped.
        /// </summary>
        private void NominalRecordUnlock(List<PurchaseNominalTransfer> pnomlTransfers, List<NominalAccount> lstRecordLockNominalAccount, List<NominalType> lstRecordLockNominalType, List<NominalSubType> lstRecordLockNominalSubType, List<NominalHistory> lstRecordLockNominalHistory)
        {
            if (pnomlTransfers.Count > 0)
            {
                foreach (PurchaseNominalTransfer item in pnomlTransfers)
                {
                    // The trace names the table and RecordId before unlocking, so if an unlock
                    // fails, the log shows which record was being released.
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.PurchaseNominalTransfer, item.RecordId));
                    // No exception is caught here, so a throw stops the method and leaves the
                    // remaining records in this list and in the later lists locked.
                    item.UnlockRecord();
                }
            }

            if (lstRecordLockNominalAccount.Count > 0)
            {
                foreach (NominalAccount item in lstRecordLockNominalAccount)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalAccount, item.RecordId));
                    item.UnlockRecord();
                }
            }

            if (lstRecordLockNominalType.Count > 0)
            {
                foreach (NominalType item in lstRecordLockNominalType)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalType, item.RecordId));
                    item.UnlockRecord();
                }
            }

            if (lstRecordLockNominalSubType.Count > 0)
            {
                foreach (NominalSubType item in lstRecordLockNominalSubType)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalSubType, item.RecordId));
                    item.UnlockRecord();
                }
            }

            if (lstRecordLockNominalHistory.Count > 0)
            {
                foreach (NominalHistory item in lstRecordLockNominalHistory)
                {
                    // History records are released last, after the account, type and subtype
                    // records.
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalHistory, item.RecordId));
                    item.UnlockRecord();
                }
            }
        }

    }
}
