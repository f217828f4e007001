/*
 * Creates new entity objects for company tables only while a table lock is in place, and places
 * and releases those locks through DataLockingManager. Each GetNew method checks one fixed table
 * name with DataLockingManager.IsTableLocked. If the check passes, it constructs the entity and
 * hands it this context; otherwise it throws. A caller is therefore expected to call LockTables
 * with the matching CompanyTables values first, then create records, then release with
 * UnlockTables or UnlockAllTables. The locking methods map CompanyTables values to table names
 * with GetTableNameFromTableEnum and pass them, with the context's connection as a SqlConnection,
 * to DataLockingManager. A lock failure comes back as a false return value and a LastException
 * entry, not as a thrown exception.
 */
using System;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    using System = global::System;
    public partial class CompanyDatabase
    {
        #region Data Table Methods

        /// <summary>
        /// Returns a PayrollSspQdsProfHeader for table 'wsqdhr' only while that table is locked.
        /// With the default arguments this runs new PayrollSspQdsProfHeader(this, true, false). The
        /// constructor takes initialiseValues before initialiseRecordId, the reverse of this
        /// method's parameter order, and every factory here keeps that swap.
        /// </summary>
        public virtual PayrollSspQdsProfHeader GetNewPayrollSspQdsProfHeader(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The check is given only the table name, not a connection or context, so
            // DataLockingManager alone decides which lock counts.
            if (DataLockingManager.IsTableLocked("wsqdhr"))
            {
                PayrollSspQdsProfHeader newEntity = new PayrollSspQdsProfHeader(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                // A plain System.Exception is thrown here, not a DatabaseContextException, and
                // LastException is left unchanged, unlike a failed LockTables.
                throw new Exception("Unable to create a new record for 'wsqdhr' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Same guard-then-construct pattern for PayrollSspSmpParameter on 'wssmp'. Passing
        /// initialiseValues false skips whatever value setup the entity constructor does for that
        /// flag.
        /// </summary>
        public virtual PayrollSspSmpParameter GetNewPayrollSspSmpParameter(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wssmp"))
            {
                PayrollSspSmpParameter newEntity = new PayrollSspSmpParameter(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wssmp' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PayrollSspTable for 'wsspt'. The guard runs before construction, so without a
        /// lock no entity object is created at all.
        /// </summary>
        public virtual PayrollSspTable GetNewPayrollSspTable(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wsspt"))
            {
                PayrollSspTable newEntity = new PayrollSspTable(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wsspt' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PayrollTransaction for 'wtran'. For example, GetNewPayrollTransaction(true)
        /// becomes new PayrollTransaction(this, true, true), because initialiseValues keeps its
        /// default of true.
        /// </summary>
        public virtual PayrollTransaction GetNewPayrollTransaction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wtran"))
            {
                PayrollTransaction newEntity = new PayrollTransaction(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wtran' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PayrollView for 'wview' under the same lock requirement. The table name in the
        /// check and in the error text must stay identical when edited.
        /// </summary>
        public virtual PayrollView GetNewPayrollView(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wview"))
            {
                PayrollView newEntity = new PayrollView(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wview' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemCompanyControl for 'zcodat'. Each call returns a fresh instance; nothing
        /// is cached on the context by this method.
        /// </summary>
        public virtual SystemCompanyControl GetNewSystemCompanyControl(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zcodat"))
            {
                SystemCompanyControl newEntity = new SystemCompanyControl(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zcodat' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemContact for 'zcontacts'. Both flags default so that a bare call
        /// initialises values but not the record id.
        /// </summary>
        public virtual SystemContact GetNewSystemContact(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zcontacts"))
            {
                SystemContact newEntity = new SystemContact(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zcontacts' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemPostingLockTable for 'zlock'. Like the others, it needs an existing table
        /// lock on that name before it can create anything.
        /// </summary>
        public virtual SystemPostingLockTable GetNewSystemPostingLockTable(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zlock"))
            {
                SystemPostingLockTable newEntity = new SystemPostingLockTable(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zlock' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemNote for 'znotes'. With the defaults, GetNewSystemNote() runs new
        /// SystemNote(this, true, false).
        /// </summary>
        public virtual SystemNote GetNewSystemNote(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("znotes"))
            {
                SystemNote newEntity = new SystemNote(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'znotes' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemSpoolControl for 'zpool'. If the table is not locked, the caller receives
        /// an exception instead of null.
        /// </summary>
        public virtual SystemSpoolControl GetNewSystemSpoolControl(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zpool"))
            {
                SystemSpoolControl newEntity = new SystemSpoolControl(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zpool' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SalesCorrespHistory for 'zpubhist'. The method is virtual, so a derived context
        /// can replace the guard or the construction.
        /// </summary>
        public virtual SalesCorrespHistory GetNewSalesCorrespHistory(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zpubhist"))
            {
                SalesCorrespHistory newEntity = new SalesCorrespHistory(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zpubhist' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SalesReverseChargeHistory for 'zrcsl'. GetNewSalesReverseChargeHistory(true,
        /// false) becomes new SalesReverseChargeHistory(this, false, true).
        /// </summary>
        public virtual SalesReverseChargeHistory GetNewSalesReverseChargeHistory(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zrcsl"))
            {
                SalesReverseChargeHistory newEntity = new SalesReverseChargeHistory(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zrcsl' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemVatRate for 'ztax' under the same table-lock requirement.
        /// </summary>
        public virtual SystemVatRate GetNewSystemVatRate(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ztax"))
            {
                SystemVatRate newEntity = new SystemVatRate(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'ztax' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemVatSubmission for 'zvonline'. A lock on any other table name does not
        /// satisfy this check.
        /// </summary>
        public virtual SystemVatSubmission GetNewSystemVatSubmission(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zvonline"))
            {
                SystemVatSubmission newEntity = new SystemVatSubmission(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zvonline' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemVatTransaction for 'zvtran'; the new object receives this context as its
        /// first constructor argument.
        /// </summary>
        public virtual SystemVatTransaction GetNewSystemVatTransaction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zvtran"))
            {
                SystemVatTransaction newEntity = new SystemVatTransaction(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zvtran' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemPwxAuditTable for 'zwxaudit' under the same lock-then-create rule.
        /// </summary>
        public virtual SystemPwxAuditTable GetNewSystemPwxAuditTable(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwxaudit"))
            {
                SystemPwxAuditTable newEntity = new SystemPwxAuditTable(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwxaudit' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemPwxBatchHeader for 'zwximb'. Its check is independent of the related
        /// 'zwximc', 'zwximf' and 'zwximt' factories, so each table needs its own lock.
        /// </summary>
        public virtual SystemPwxBatchHeader GetNewSystemPwxBatchHeader(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximb"))
            {
                SystemPwxBatchHeader newEntity = new SystemPwxBatchHeader(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximb' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemPwxChangeRequest for 'zwximc' using the same guard and flag order.
        /// </summary>
        public virtual SystemPwxChangeRequest GetNewSystemPwxChangeRequest(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximc"))
            {
                SystemPwxChangeRequest newEntity = new SystemPwxChangeRequest(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximc' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemPwxChangedField for 'zwximf' once 'zwximf' is locked.
        /// </summary>
        public virtual SystemPwxChangedField GetNewSystemPwxChangedField(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximf"))
            {
                SystemPwxChangedField newEntity = new SystemPwxChangedField(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximf' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PegasusWebXchangePwxOrderDetail for 'zwximsdd'. A lock on the header table
        /// 'zwximsdh' alone does not allow creating details here.
        /// </summary>
        public virtual PegasusWebXchangePwxOrderDetail GetNewPegasusWebXchangePwxOrderDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximsdd"))
            {
                PegasusWebXchangePwxOrderDetail newEntity = new PegasusWebXchangePwxOrderDetail(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximsdd' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PegasusWebXchangePwxOrderHeader for 'zwximsdh' under the same rule.
        /// </summary>
        public virtual PegasusWebXchangePwxOrderHeader GetNewPegasusWebXchangePwxOrderHeader(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximsdh"))
            {
                PegasusWebXchangePwxOrderHeader newEntity = new PegasusWebXchangePwxOrderHeader(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximsdh' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemPwxChangedTable for 'zwximt' after the lock check.
        /// </summary>
        public virtual SystemPwxChangedTable GetNewSystemPwxChangedTable(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximt"))
            {
                SystemPwxChangedTable newEntity = new SystemPwxChangedTable(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximt' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PegasusWebXchangeTimesheetEmployeeDetail for 'zwximtse'. The sibling timesheet
        /// tables 'zwximtsh' and 'zwximtss' are checked separately.
        /// </summary>
        public virtual PegasusWebXchangeTimesheetEmployeeDetail GetNewPegasusWebXchangeTimesheetEmployeeDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximtse"))
            {
                PegasusWebXchangeTimesheetEmployeeDetail newEntity = new PegasusWebXchangeTimesheetEmployeeDetail(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximtse' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PegasusWebXchangeTimesheetPaymentDeduction, guarded by the table name
        /// 'zwximtsh'.
        /// </summary>
        public virtual PegasusWebXchangeTimesheetPaymentDeduction GetNewPegasusWebXchangeTimesheetPaymentDeduction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximtsh"))
            {
                PegasusWebXchangeTimesheetPaymentDeduction newEntity = new PegasusWebXchangeTimesheetPaymentDeduction(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximtsh' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PegasusWebXchangeTimesheetSectionDetail for 'zwximtss' using the same pattern.
        /// </summary>
        public virtual PegasusWebXchangeTimesheetSectionDetail GetNewPegasusWebXchangeTimesheetSectionDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwximtss"))
            {
                PegasusWebXchangeTimesheetSectionDetail newEntity = new PegasusWebXchangeTimesheetSectionDetail(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwximtss' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a PegasusWebXchangeTaskMapping for 'zwxtskmp' under the table-lock requirement.
        /// </summary>
        public virtual PegasusWebXchangeTaskMapping GetNewPegasusWebXchangeTaskMapping(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zwxtskmp"))
            {
                PegasusWebXchangeTaskMapping newEntity = new PegasusWebXchangeTaskMapping(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zwxtskmp' since no table lock has been placed on the table.");
            }
        }

        /// <summary>
        /// Builds a SystemExchangeRate for 'zxchg', the last factory in the region, with the same
        /// guard and swapped flag order.
        /// </summary>
        public virtual SystemExchangeRate GetNewSystemExchangeRate(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("zxchg"))
            {
                SystemExchangeRate newEntity = new SystemExchangeRate(this, initialiseValues, initialiseRecordId);

                return newEntity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'zxchg' since no table lock has been placed on the table.");
            }
        }
        #endregion

        #region Locking Methods

        /// <summary>
        /// Places a shared or exclusive lock on all requested tables through a single
        /// DataLockingManager call. It reports the outcome as a bool instead of throwing, so
        /// callers must check the return value before using the GetNew methods.
        /// </summary>
        public bool LockTables(TableLockingMode lockingMode, params CompanyTables[] tables)
        {
            // Starts as null and is always assigned by one of the two branches below.
            Locking.OperaLockingResultModel result = null;
            // Names of zero length are dropped, so passing only such values sends an empty array
            // to the lock call. The remaining names keep the order given in params.
            string[] tableNames = tables.Select(t => GetTableNameFromTableEnum(t)).Where(n => n.Length > 0).ToArray();
            
            // Only Shared is tested; every other TableLockingMode value falls through to the
            // exclusive lock. The as cast gives null when the connection is not a SqlConnection.
            if(lockingMode == TableLockingMode.Shared)
                result = DataLockingManager.SetTableSharedLock(this.Database.Connection as System.Data.SqlClient.SqlConnection, tableNames);
            else
                result = DataLockingManager.SetTableExclusiveLock(this.Database.Connection as System.Data.SqlClient.SqlConnection, tableNames);

            // The outcome is read once, so the same value is returned whether or not the failure
            // branch runs.
            bool returnResult = result.OperaLockingResult;
            // On failure, LastException records CannotLockTable with the manager's result text. On
            // success it is not cleared, so an earlier failure can still be there.
            if(!result.OperaLockingResult)
            {
                this.LastException = new DatabaseContextException(DatabaseContextExceptionTypes.CannotLockTable, "Cannot lock table", result.OperaLockingResultText);
            }
            return returnResult;
        }

        /// <summary>
        /// Releases locks on the given tables through DataLockingManager.SetTableUnlock. It returns
        /// nothing, so the unlock outcome is not reported to the caller.
        /// </summary>
        public void UnlockTables(params CompanyTables[] tables)
        {
            // Unlike LockTables, names are not filtered by length here, so every requested value's
            // mapped name is passed on.
            string[] tableNames = tables.Select(t => GetTableNameFromTableEnum(t)).ToArray();

            DataLockingManager.SetTableUnlock(this.Database.Connection as System.Data.SqlClient.SqlConnection, tableNames);
        }
        
        /// <summary>
        /// Releases table locks without naming tables, handing only this context's connection to
        /// DataLockingManager.UnlockAllTables.
        /// </summary>
        public void UnlockAllTables()
        {
            DataLockingManager.UnlockAllTables(this.Database.Connection as System.Data.SqlClient.SqlConnection);
        }
        
        /// <summary>
        /// Calls DataLockingManager.UnlockAllTableRecords with this context's connection. This is
        /// separate from UnlockAllTables, and neither method calls the other.
        /// </summary>
        public void UnlockAllRecords()
        {
            DataLockingManager.UnlockAllTableRecords(this.Database.Connection as System.Data.SqlClient.SqlConnection);
        }
        #endregion
    }
}
