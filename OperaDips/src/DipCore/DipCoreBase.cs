/*
 * Shared base for DIP classes: it prepares activation flags, the system database context, the
 * source and target company records and the run mode, then offers table locking, logging,
 * transaction scopes and module checks to derived classes. SetupDipCoreBase must run after
 * CoreObjects, CorrelationId, TargetCompanyId and TargetSystemId are assigned, because each step
 * reads them. Activation flags are kept in a cache reached through DipActivationsCache, so only an
 * instance that finds it empty calls CoreObjects.Activation. Each module check reads either the
 * cached flag keys or the target company record, and throws if setup has not filled the one it
 * needs.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore
{
    //# This is the base class from which all DIP classes derive
    public class DipCoreBase
    {
        /// <summary>
        /// Filled only by SetActivationFlags; every activation check throws while this is still
        /// null, so those checks are usable only after SetupDipCoreBase.
        /// </summary>
        private DipActivationsCachable _activationsCache;
        public const string ClientExceptionText = "Exception occurred. Please check error logs.";
        public CompanyDatabase TargetCompanyContext { get; set; }
        public SystemDatabase SystemContext { get; set; }
        
        /// <summary>
        /// These lock lists start empty rather than null, so passing one straight to the lock
        /// methods reaches their Count check safely even when nothing was added.
        /// </summary>
        public List<CompanyTables> ExclusiveLocksSourceCompanyTablesList { get; set; } = new List<CompanyTables>();

        protected List<CompanyTables> ExclusiveLocksTargetCompanyTablesList { get; set; } = new List<CompanyTables>();
        protected List<SystemTables> ExclusiveLocksSystemTablesList { get; set; } = new List<SystemTables>();

        public string SourceCompanyId { get; set; }
        public string TargetCompanyId { get; set; }
        /// <summary>
        /// The same system id is used to build both the source and the target company records.
        /// </summary>
        public int TargetSystemId { get; set; }
        public ICoreObjects CoreObjects { get; set; }

        public bool OpaInUse { get; set; }
        public string CurrentProcessName { get; set; }

        public CompanySystemRecord SystemCompanyRecordSource { get; set; }

        public CompanySystemRecord SystemCompanyRecordTarget { get; set; }

        /// <summary>
        /// Set by SetDipRunMode from the prefix of CorrelationId.
        /// </summary>
        public DipRunMode DipCurrentRunMode { get; set; }

        public string CorrelationId { get; set; }

        public DateTime ProcessStartDateTime { get; set; }
        public DateTime ProcessEndDateTime { get; set; }

        /// <summary>
        /// Order matters: SetSystemCompanyRecords throws unless SetSystemContext has already
        /// produced a context, and SetDipRunMode throws if CorrelationId is missing, which aborts
        /// setup after the earlier steps have already run.
        /// </summary>
        protected void SetupDipCoreBase()
        {
            SetActivationFlags();
            SetSystemContext();
            SetSystemCompanyRecords();
            SetDipRunMode();
        }

        private void SetActivationFlags()
        {
            //# THIS CAN BE CALLED FROM PLUGINS.
            //# WE NEED TO CHECK THROUGH ICOREOBJECT HERE.
            if (this.CoreObjects == null || this.CoreObjects.Activation == null)
            { throw new Exception("CoreObject and CoreObjects.Activation must not be null."); }

            // The shared cache is checked first, so CoreObjects.Activation.GetFlags is called only
            // when no earlier instance has stored flags.
            _activationsCache = DipActivationsCache.GetCache();

            if (_activationsCache == null)
            {
                LogTrace("_activationsCache was null. Calling CoreObjects.Activation.GetFlags().");
                IReadOnlyDictionary<string, bool> result = CoreObjects.Activation.GetFlags();
                // An empty result is rejected because every check tests for a key, so an empty
                // dictionary would quietly report every module as not activated.
                if (result == null || result.Count < 1) { throw new Exception("Activations must not be empty."); }
                _activationsCache = new DipActivationsCachable();
                _activationsCache.ActivationFlags = result;
                // Storing the cache lets later instances take the else branch and skip GetFlags.
                DipActivationsCache.SetCache(_activationsCache);                
            }
            else
            {
                LogTrace("_activationsCache was not null.");
            }
        }

        /// <summary>
        /// An existing context is kept as is; DipUtil builds one only when none is assigned, so a
        /// caller can supply its own context before setup.
        /// </summary>
        public void SetSystemContext()
        {
            LogTrace("Starting SetSystemContext().");

            //# THIS CAN BE CALLED FROM PLUGINS.
            if (this.SystemContext==null)
            { this.SystemContext = DipUtil.GetSystemContext(CoreObjects); }
            
            LogTrace("Finished SetSystemContext().");
        }

        private void SetSystemCompanyRecords()
        {
            LogTrace("Starting SetSystemCompanyRecords().");

            //# System Context must be set at this point.
            if (SystemContext == null) { throw new Exception("System Context must not be null."); }

            // The source record is optional: it is built only when a source company id is given
            // and no record was assigned, so single-company runs leave it null.
            if (!string.IsNullOrEmpty(this.SourceCompanyId) && this.SystemCompanyRecordSource == null) //# Source can be null.
            {
                SystemCompanyRecordSource = new CompanySystemRecord(this.SystemContext, this.SourceCompanyId, this.TargetSystemId); 
            }

            // Unlike the source, the target record is built whenever none was assigned, because
            // the switched-on checks below all depend on it.
            if (this.SystemCompanyRecordTarget == null) //# Target cannot be null. Also, Target must be passed from child class.
            {
                SystemCompanyRecordTarget = new CompanySystemRecord(this.SystemContext, this.TargetCompanyId, this.TargetSystemId);
            }

            LogTrace("Finished SetSystemCompanyRecords().");
        }
        
        /// <summary>
        /// The prefix test is case-sensitive and checks "bkg" before "sch"; for example "bkg42"
        /// gives Background, "sch42" gives Planned, and "BKG42" or any other value falls through to
        /// Now.
        /// </summary>
        public void SetDipRunMode()
        {
            //# Correlation Id must not be null or empty. Must be passed from the calling process.
            if (string.IsNullOrEmpty(CorrelationId)) { throw new Exception("Correlation Id must not be null or empty."); }

            //# Background.
            if (CorrelationId.StartsWith("bkg"))
            {
                this.DipCurrentRunMode = DipRunMode.Background;
            }
            //# Planned.
            else if (CorrelationId.StartsWith("sch"))
            {
                this.DipCurrentRunMode = DipRunMode.Planned;
            }
            //# Now.
            else
            {
                this.DipCurrentRunMode = DipRunMode.Now;
            }

            LogTrace(string.Format("SetDipRunMode = {0} for {1}.", DipCurrentRunMode, CorrelationId));
        }

        /// <summary>
        /// Requests write locks on every listed table in one call. On failure it releases all locks
        /// held through that context, not only the ones just requested, then throws a
        /// DipValidationException built from the context's last error, or a plain Exception when
        /// none is recorded. An empty list only logs and returns, and a null list throws when Count
        /// is read.
        /// </summary>
        protected void SetCompanyExclusiveLocks(CompanyDatabase companyContext, List<CompanyTables> companyTablesToLock)
        {
            LogTrace("Starting SetCompanyExclusiveLocks().");

            if (companyTablesToLock.Count > 0)
            {
                bool exlockResult = companyContext.LockTables(TableLockingMode.W, companyTablesToLock.ToArray());

                if (!exlockResult)
                {
                    LogTrace("Lock Tables failed.");
                    companyContext.UnlockAllTables();

                    if (companyContext.LastException != null) { throw new DipValidationException(companyContext.LastException.Message + ", " + companyContext.LastException.Details + "."); }

                    throw new Exception("Could not lock all tables. Failed to get Context Last Exception.");
                }
            }
            else
            {
                LogTrace("Could not lock tables. Company Tables To Lock list was empty.");
            }

            LogTrace("Finished SetCompanyExclusiveLocks().");
        }

        /// <summary>
        /// Same flow as SetCompanyExclusiveLocks but for system tables: one write-lock call, and on
        /// failure every lock on the system context is released before throwing.
        /// </summary>
        protected void SetSystemExclusiveLocks(SystemDatabase systemContext, List<SystemTables> systemTablesToLock)
        {
            LogTrace("Starting Set System Exclusive Locks");

            if (systemTablesToLock.Count > 0)
            {
                bool exlockResult = systemContext.LockTables(TableLockingMode.W, systemTablesToLock.ToArray());

                if (!exlockResult)
                {
                    LogTrace("Lock Tables failed.");
                    systemContext.UnlockAllTables();

                    if (systemContext.LastException != null) { throw new DipValidationException(systemContext.LastException.Message + ", " + systemContext.LastException.Details + "."); }

                    throw new Exception("Could not lock all tables. Failed to get Context Last Exception.");
                }
            }
            else
            {
                LogTrace("Could not lock tables. System Tables To Lock list was empty.");
            }

            LogTrace("Finished Set System Exclusive Locks");
        }

        /// <summary>
        /// Every logging helper goes through CoreObjects.Logging, so CoreObjects must be set before
        /// any of them is called, including the trace calls inside setup.
        /// </summary>
        public void LogInfo(string text)
        {
            CoreObjects.Logging.WriteInfo(text);
        }

        public void LogTrace(string text)
        {
            // Trace and debug lines are prefixed with local time as day/month/year and 24-hour
            // time to milliseconds; the other levels pass the text unchanged.
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " " + text);
        }
        public void LogWarn(string text)
        {
            CoreObjects.Logging.WriteWarn(text);
        }
        /// <summary>
        /// The exception overload is used only when an exception is supplied, so a call without one
        /// logs just the text.
        /// </summary>
        public void LogError(string text, Exception ex = null)
        {
            if (ex != null)
            {
                CoreObjects.Logging.WriteError(text, ex);
            }
            else
            {
                CoreObjects.Logging.WriteError(text);
            }
        }
        public void LogDebug(string text)
        {
            CoreObjects.Logging.WriteDebug(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " " + text);
        }
        public void LogAudit(string text)
        {
            CoreObjects.Logging.WriteAudit(text);
        }

        /// <summary>
        /// TransactionScope clamps its timeout to TransactionManager.MaximumTimeout, so the cap is
        /// raised first; marking the cached flag true makes the manager use the assigned value
        /// instead of reloading it from configuration. RequiresNew always starts a fresh
        /// transaction rather than joining an ambient one, so work in this scope commits or rolls
        /// back separately from any outer transaction.
        /// </summary>
        public TransactionScope CreateTransactionScope(TimeSpan timeout)
        {
            SetTransactionManagerField("_cachedMaxTimeout", true);
            SetTransactionManagerField("_maximumTimeout", timeout);
            return new TransactionScope(TransactionScopeOption.RequiresNew, timeout);
        }

        /// <summary>
        /// The value must match the field's type, TimeSpan for the timeout and bool for the cached
        /// flag, or SetValue throws.
        /// </summary>
        private void SetTransactionManagerField(string fieldName, object value)
        {
            // Private static fields are looked up by name. If the field is absent (Mono), GetField
            // returns null and the cap is left as it is. The change applies to
            // every transaction in the process, not just this instance.
            typeof(TransactionManager)
                .GetField(
                    fieldName, BindingFlags.NonPublic | BindingFlags.Static)
                ?.SetValue(null, value);
        }

        /// <summary>
        /// Activation checks test only whether the key exists; the bool stored with it is never
        /// read, so a key mapped to false still counts as activated.
        /// </summary>
        public bool IsSalesHistoryActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("FH");
        }

        /// <summary>
        /// Defaults to true when the system preferences table has no row; otherwise the first row's
        /// UpdateBalances decides.
        /// </summary>
        public bool IsUpdateCompanyBalanceSwitchedOn()
        {
            bool result = true;

            if (SystemContext == null) { throw new Exception("SystemContext must not be null."); }

            SystemPreference systemPreferences = SystemContext.SystemPreferences.FirstOrDefault();

            if (systemPreferences != null) { result = systemPreferences.UpdateBalances; }

            return result;
        }

        public bool IsPurchaseHistoryActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("FU");
        }

        public bool IsStockActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("MC");
        }

        public bool IsBOMActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("MB");
        }

        public bool IsPOPActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("MD");
        }

        public bool IsSOPActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("MO");
        }

        public bool IsInvoicingSOPActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("MI");
        }

        public bool IsPIRActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("FD");
        }

        public bool IsMultiCurrencyBankAccountActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }
            return _activationsCache.ActivationFlags.ContainsKey("FA");
        }

        /// <summary>
        /// Requires both the licence flag and the target company's own setting; the flag check runs
        /// first and short-circuits, so the company record is read only when the module is
        /// activated.
        /// </summary>
        public bool IsCashbookInUse()
        {
            bool result = false;

            if (IsCashbookActivated() && IsCashbookSwitchedOn())
            {
                result = true;
            }

            return result;
        }

        public bool IsCashbookActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            return _activationsCache.ActivationFlags.ContainsKey("MA");
        }

        /// <summary>
        /// Switched-on checks read the target company record, so they need SetSystemCompanyRecords
        /// to have run, whereas activation checks need only the flag cache.
        /// </summary>
        public bool IsCashbookSwitchedOn()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsCashbookEnabled();
        }

        public bool IsPayrollToCashbookEnabled()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsPayrollLinkedToCashbook();
        }

        /// <summary>
        /// Same pattern as IsCashbookInUse: the activation flag is checked first, then the target
        /// company's link to nominal.
        /// </summary>
        public bool IsFixedAssetsInUse()
        {
            bool result = false;

            if (IsFixedAssetsActivated() && IsFixedAssetsSwitchedOn())
            {
                result = true;
            }

            return result;
        }

        public bool IsFixedAssetsActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            return _activationsCache.ActivationFlags.ContainsKey("MF");
        }

        public bool IsFixedAssetsSwitchedOn()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsFixedAssetsLinkedToNominal();
        }

        public bool IsRealTimeUpdateSwitchedOn()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsRealTimeUpdateEnabled();
        }

        public bool IsECVATActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            return _activationsCache.ActivationFlags.ContainsKey("MV");
        }

        public bool IsEmailPayslipActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            return _activationsCache.ActivationFlags.ContainsKey("M*");
        }

        public bool IsPersonnelModuleActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            return _activationsCache.ActivationFlags.ContainsKey("MH");
        }

        public bool IsNominalModuleActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            return _activationsCache.ActivationFlags.ContainsKey("MN");
        }

        public bool IsSalesToNominalSwitchedOn()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsSalesLinkedToNominal();
        }

        public bool IsPurchaseToNominalSwitchedOn()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsPurchaseLinkedToNominal();
        }

        public bool IsPayrollToNominalSwitchedOn()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsPayrollLinkedToNominal();
        }

        public bool IsStockToNominalSwitchedOn()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsStockLinkedToNominal();
        }

        /// <summary>
        /// Either currency flag is enough; the purchase flag is read only when the sales flag is
        /// absent.
        /// </summary>
        public bool IsMultiCurrencyInUse()
        {
            bool result = false;

            if (IsMultiCurrencySalesActivated() || IsMultiCurrencyPurchaseActivated())
            {
                result = true;
            }

            return result;
        }

        public bool IsMultiCurrencySalesActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            return _activationsCache.ActivationFlags.ContainsKey("FS");
        }

        public bool IsMultiCurrencyPurchaseActivated()
        {
            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            return _activationsCache.ActivationFlags.ContainsKey("FP");
        }

        /// <summary>
        /// Both the cache and the target record must exist before anything is evaluated, even when
        /// the answer would come from flags alone. Three conditions must all hold, in order: the
        /// "M~" key, then the "MD" key, then the company's landed cost setting. For example, with
        /// "M~" present but "MD" absent the result is false and the company record is never
        /// consulted.
        /// </summary>
        public bool IsLandedCostActivated()
        {
            bool result = false;

            if (_activationsCache == null) { throw new Exception("_activationsCache must not be null."); }

            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            result = _activationsCache.ActivationFlags.ContainsKey("M~");

            if (result == true)
            {
                result = _activationsCache.ActivationFlags.ContainsKey("MD");

                if (result == true)
                {
                    result = SystemCompanyRecordTarget.IsLandedCostInUse();
                }
            }

            return result;
        }

        /// <summary>
        /// No activation flag is checked here; the answer comes only from the target company
        /// record.
        /// </summary>
        public bool IsAPAutomationInUse()
        {
            if (SystemCompanyRecordTarget == null) { throw new Exception("SystemCompanyRecordTarget must not be null."); }

            return SystemCompanyRecordTarget.IsAPAutomationInUse();
        }
    }
}
