/*
 * Declares the Entity Framework 6 table sets on the company database context for payroll, system,
 * sales and web exchange entities whose short names run from wenic to zxchg, and adds factory
 * methods for new cashbook records. Each DbSet property is followed by an object property carrying
 * the short name, marked obsolete with the error flag so any use of it stops the build and names
 * the DbSet to use instead. Each factory method asks DataLockingManager whether its table is
 * locked, then builds the entity with this context and two flags, or throws. A table lock must be
 * placed before any GetNew call.
 */
using DelegateDecompiler;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Spatial;
using System.Data.SqlClient;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    public partial class CompanyDatabase : CoreContext
    {

        #region [ TABLES ]

        /// <summary>
        /// Each set is a virtual auto-property with a public setter: the EF6 DbContext assigns a
        /// set instance to such properties when the context is built, and virtual lets a test
        /// double or derived context substitute its own set. Queries, adds and removes for the
        /// entity go through the set.
        /// </summary>
        public virtual DbSet<PayrollNic> PayrollNics { get; set; }

        /// <summary>
        /// Passing true to Obsolete turns any reference to _wenic in compiled C# into a build error
        /// whose message names PayrollNics. NotMapped marks the property as outside the entity
        /// model, so it adds no table. The same two attributes pair every short name below with the
        /// set declared just above it.
        /// </summary>
        [Obsolete("Use property 'PayrollNics' instead.", true)]
        [NotMapped]
        public Object _wenic { get; set; }
        public virtual DbSet<PayrollEmpAutoEnrol> PayrollEmpAutoEnrols { get; set; }

        [Obsolete("Use property 'PayrollEmpAutoEnrols' instead.", true)]
        [NotMapped]
        public Object _wenrol { get; set; }
        public virtual DbSet<PayrollEmpPensionDetail> PayrollEmpPensionDetails { get; set; }

        [Obsolete("Use property 'PayrollEmpPensionDetails' instead.", true)]
        [NotMapped]
        public Object _wepen { get; set; }
        public virtual DbSet<PayrollEmpPenHeldContrib> PayrollEmpPenHeldContribs { get; set; }

        [Obsolete("Use property 'PayrollEmpPenHeldContribs' instead.", true)]
        [NotMapped]
        public Object _wephld { get; set; }
        /// <summary>
        /// The short name of a twin need not follow the entity's spelling: _wesmp pairs with
        /// PayrollSmpEmpDetails and _wespp with PayrollPaterAdoptEmpDetls. Look up a pairing by
        /// position, directly below its set, not by matching names.
        /// </summary>
        public virtual DbSet<PayrollSmpEmpDetail> PayrollSmpEmpDetails { get; set; }

        [Obsolete("Use property 'PayrollSmpEmpDetails' instead.", true)]
        [NotMapped]
        public Object _wesmp { get; set; }
        public virtual DbSet<PayrollPaterAdoptEmpDetl> PayrollPaterAdoptEmpDetls { get; set; }

        [Obsolete("Use property 'PayrollPaterAdoptEmpDetls' instead.", true)]
        [NotMapped]
        public Object _wespp { get; set; }
        /// <summary>
        /// The pairs in this region are ordered by the short name, not by the entity name: _wesqds
        /// comes before _wesspt although the entity names sort the other way. Keep that order when
        /// adding a pair so the wenic-to-zxchg range in the file name stays true.
        /// </summary>
        public virtual DbSet<PayrollSspEmployeeQualifyingDay> PayrollSspEmployeeQualifyingDays { get; set; }

        [Obsolete("Use property 'PayrollSspEmployeeQualifyingDays' instead.", true)]
        [NotMapped]
        public Object _wesqds { get; set; }
        public virtual DbSet<PayrollSspEmpDailyDetail> PayrollSspEmpDailyDetails { get; set; }

        [Obsolete("Use property 'PayrollSspEmpDailyDetails' instead.", true)]
        [NotMapped]
        public Object _wesspt { get; set; }
        public virtual DbSet<PayrollEmpTaxCredit> PayrollEmpTaxCredits { get; set; }

        [Obsolete("Use property 'PayrollEmpTaxCredits' instead.", true)]
        [NotMapped]
        public Object _wetxc { get; set; }
        public virtual DbSet<PayrollFundingDetail> PayrollFundingDetails { get; set; }

        [Obsolete("Use property 'PayrollFundingDetails' instead.", true)]
        [NotMapped]
        public Object _wfund { get; set; }
        public virtual DbSet<PayrollGroupArchive> PayrollGroupArchives { get; set; }

        [Obsolete("Use property 'PayrollGroupArchives' instead.", true)]
        [NotMapped]
        public Object _wgarc { get; set; }
        /// <summary>
        /// Several pairs share a prefix in their short names (_wggact, _wggaud, _wggeeh, _wggusr)
        /// while their entity names differ. That sort puts them together even though the entity
        /// names alone would not.
        /// </summary>
        public virtual DbSet<PayrollEeDpsAction> PayrollEeDpsActions { get; set; }

        [Obsolete("Use property 'PayrollEeDpsActions' instead.", true)]
        [NotMapped]
        public Object _wggact { get; set; }
        public virtual DbSet<PayrollDpsAudit> PayrollDpsAudits { get; set; }

        [Obsolete("Use property 'PayrollDpsAudits' instead.", true)]
        [NotMapped]
        public Object _wggaud { get; set; }
        public virtual DbSet<PayrollEeDpsHistory> PayrollEeDpsHistories { get; set; }

        [Obsolete("Use property 'PayrollEeDpsHistories' instead.", true)]
        [NotMapped]
        public Object _wggeeh { get; set; }
        public virtual DbSet<PayrollGovGatewayUser> PayrollGovGatewayUsers { get; set; }

        [Obsolete("Use property 'PayrollGovGatewayUsers' instead.", true)]
        [NotMapped]
        public Object _wggusr { get; set; }
        public virtual DbSet<PayrollGroupOnlineFiling> PayrollGroupOnlineFilings { get; set; }

        [Obsolete("Use property 'PayrollGroupOnlineFilings' instead.", true)]
        [NotMapped]
        public Object _wgonf { get; set; }
        public virtual DbSet<PayrollGroup> PayrollGroups { get; set; }

        [Obsolete("Use property 'PayrollGroups' instead.", true)]
        [NotMapped]
        public Object _wgrup { get; set; }
        public virtual DbSet<PayrollHistory> PayrollHistories { get; set; }

        [Obsolete("Use property 'PayrollHistories' instead.", true)]
        [NotMapped]
        public Object _whist { get; set; }
        public virtual DbSet<PayrollTransactionHistory> PayrollTransactionHistories { get; set; }

        [Obsolete("Use property 'PayrollTransactionHistories' instead.", true)]
        [NotMapped]
        public Object _whtran { get; set; }
        public virtual DbSet<PayrollGenErDetail> PayrollGenErDetails { get; set; }

        [Obsolete("Use property 'PayrollGenErDetails' instead.", true)]
        [NotMapped]
        public Object _wmisc { get; set; }
        public virtual DbSet<PayrollEmployee> PayrollEmployees { get; set; }

        [Obsolete("Use property 'PayrollEmployees' instead.", true)]
        [NotMapped]
        public Object _wname { get; set; }
        public virtual DbSet<PayrollNiTable> PayrollNiTables { get; set; }

        [Obsolete("Use property 'PayrollNiTables' instead.", true)]
        [NotMapped]
        public Object _wnitb { get; set; }
        public virtual DbSet<PayrollNominalTransfer> PayrollNominalTransfers { get; set; }

        [Obsolete("Use property 'PayrollNominalTransfers' instead.", true)]
        [NotMapped]
        public Object _wnoml { get; set; }
        public virtual DbSet<PayrollEmployeeExtra> PayrollEmployeeExtras { get; set; }

        [Obsolete("Use property 'PayrollEmployeeExtras' instead.", true)]
        [NotMapped]
        public Object _wnxtra { get; set; }
        public virtual DbSet<PayrollEmpAllowance> PayrollEmpAllowances { get; set; }

        [Obsolete("Use property 'PayrollEmpAllowances' instead.", true)]
        [NotMapped]
        public Object _wp32ea { get; set; }
        /// <summary>
        /// _wp32py sorts before _wparm because the digit 3 orders ahead of the letter a. A new pair
        /// placed by entity name would land in the wrong spot.
        /// </summary>
        public virtual DbSet<PayrollP32Payment> PayrollP32Payments { get; set; }

        [Obsolete("Use property 'PayrollP32Payments' instead.", true)]
        [NotMapped]
        public Object _wp32py { get; set; }
        public virtual DbSet<PayrollP32Transaction> PayrollP32Transactions { get; set; }

        [Obsolete("Use property 'PayrollP32Transactions' instead.", true)]
        [NotMapped]
        public Object _wp32tr { get; set; }
        public virtual DbSet<PayrollOption> PayrollOptions { get; set; }

        [Obsolete("Use property 'PayrollOptions' instead.", true)]
        [NotMapped]
        public Object _wparm { get; set; }
        public virtual DbSet<PayrollPaymentsDeductn> PayrollPaymentsDeductns { get; set; }

        [Obsolete("Use property 'PayrollPaymentsDeductns' instead.", true)]
        [NotMapped]
        public Object _wpayd { get; set; }
        /// <summary>
        /// The three tax table sets here, PayrollTaxTable1s, PayrollWelshTaxTables and
        /// PayrollScottishTaxTables, are separate entity types with separate sets. Code that picks
        /// a table must pick the set itself, as none of them is a filtered view of another.
        /// </summary>
        public virtual DbSet<PayrollTaxTable1> PayrollTaxTable1s { get; set; }

        [Obsolete("Use property 'PayrollTaxTable1s' instead.", true)]
        [NotMapped]
        public Object _wpaye { get; set; }
        public virtual DbSet<PayrollWelshTaxTable> PayrollWelshTaxTables { get; set; }

        [Obsolete("Use property 'PayrollWelshTaxTables' instead.", true)]
        [NotMapped]
        public Object _wpayec { get; set; }
        public virtual DbSet<PayrollScottishTaxTable> PayrollScottishTaxTables { get; set; }

        [Obsolete("Use property 'PayrollScottishTaxTables' instead.", true)]
        [NotMapped]
        public Object _wpayes { get; set; }
        public virtual DbSet<PayrollPwxDepartment> PayrollPwxDepartments { get; set; }

        [Obsolete("Use property 'PayrollPwxDepartments' instead.", true)]
        [NotMapped]
        public Object _wpdept { get; set; }
        public virtual DbSet<PayrollPensionGroup> PayrollPensionGroups { get; set; }

        [Obsolete("Use property 'PayrollPensionGroups' instead.", true)]
        [NotMapped]
        public Object _wpngp { get; set; }
        public virtual DbSet<PayrollPensionPaySource> PayrollPensionPaySources { get; set; }

        [Obsolete("Use property 'PayrollPensionPaySources' instead.", true)]
        [NotMapped]
        public Object _wpnps { get; set; }
        public virtual DbSet<PayrollPayPenSchPaymt> PayrollPayPenSchPaymts { get; set; }

        [Obsolete("Use property 'PayrollPayPenSchPaymts' instead.", true)]
        [NotMapped]
        public Object _wpnpy { get; set; }
        public virtual DbSet<PayrollPayPensionScheme> PayrollPayPensionSchemes { get; set; }

        [Obsolete("Use property 'PayrollPayPensionSchemes' instead.", true)]
        [NotMapped]
        public Object _wpnsc { get; set; }
        public virtual DbSet<PayrollProfile> PayrollProfiles { get; set; }

        [Obsolete("Use property 'PayrollProfiles' instead.", true)]
        [NotMapped]
        public Object _wprof { get; set; }
        public virtual DbSet<PayrollSconTransaction> PayrollSconTransactions { get; set; }

        [Obsolete("Use property 'PayrollSconTransactions' instead.", true)]
        [NotMapped]
        public Object _wscon { get; set; }
        public virtual DbSet<PayrollSspQdsProfDetail> PayrollSspQdsProfDetails { get; set; }

        [Obsolete("Use property 'PayrollSspQdsProfDetails' instead.", true)]
        [NotMapped]
        public Object _wsqddt { get; set; }
        public virtual DbSet<PayrollSspQdsProfHeader> PayrollSspQdsProfHeaders { get; set; }

        [Obsolete("Use property 'PayrollSspQdsProfHeaders' instead.", true)]
        [NotMapped]
        public Object _wsqdhr { get; set; }
        public virtual DbSet<PayrollSspSmpParameter> PayrollSspSmpParameters { get; set; }

        [Obsolete("Use property 'PayrollSspSmpParameters' instead.", true)]
        [NotMapped]
        public Object _wssmp { get; set; }
        public virtual DbSet<PayrollSspTable> PayrollSspTables { get; set; }

        [Obsolete("Use property 'PayrollSspTables' instead.", true)]
        [NotMapped]
        public Object _wsspt { get; set; }
        public virtual DbSet<PayrollTransaction> PayrollTransactions { get; set; }

        [Obsolete("Use property 'PayrollTransactions' instead.", true)]
        [NotMapped]
        public Object _wtran { get; set; }
        public virtual DbSet<PayrollView> PayrollViews { get; set; }

        [Obsolete("Use property 'PayrollViews' instead.", true)]
        [NotMapped]
        public Object _wview { get; set; }
        /// <summary>
        /// From here the entity types change from the Payroll prefix to System, Sales and
        /// PegasusWebXchange prefixes. The order still follows the short name, so _zpubhist and
        /// _zrcsl place two Sales sets between System sets.
        /// </summary>
        public virtual DbSet<SystemCompanyControl> SystemCompanyControls { get; set; }

        [Obsolete("Use property 'SystemCompanyControls' instead.", true)]
        [NotMapped]
        public Object _zcodat { get; set; }
        public virtual DbSet<SystemContact> SystemContacts { get; set; }

        [Obsolete("Use property 'SystemContacts' instead.", true)]
        [NotMapped]
        public Object _zcontacts { get; set; }
        public virtual DbSet<SystemPostingLockTable> SystemPostingLockTables { get; set; }

        [Obsolete("Use property 'SystemPostingLockTables' instead.", true)]
        [NotMapped]
        public Object _zlock { get; set; }
        public virtual DbSet<SystemNote> SystemNotes { get; set; }

        [Obsolete("Use property 'SystemNotes' instead.", true)]
        [NotMapped]
        public Object _znotes { get; set; }
        public virtual DbSet<SystemSpoolControl> SystemSpoolControls { get; set; }

        [Obsolete("Use property 'SystemSpoolControls' instead.", true)]
        [NotMapped]
        public Object _zpool { get; set; }
        public virtual DbSet<SalesCorrespHistory> SalesCorrespHistories { get; set; }

        [Obsolete("Use property 'SalesCorrespHistories' instead.", true)]
        [NotMapped]
        public Object _zpubhist { get; set; }
        public virtual DbSet<SalesReverseChargeHistory> SalesReverseChargeHistories { get; set; }

        [Obsolete("Use property 'SalesReverseChargeHistories' instead.", true)]
        [NotMapped]
        public Object _zrcsl { get; set; }
        public virtual DbSet<SystemVatRate> SystemVatRates { get; set; }

        [Obsolete("Use property 'SystemVatRates' instead.", true)]
        [NotMapped]
        public Object _ztax { get; set; }
        public virtual DbSet<SystemVatSubmission> SystemVatSubmissions { get; set; }

        [Obsolete("Use property 'SystemVatSubmissions' instead.", true)]
        [NotMapped]
        public Object _zvonline { get; set; }
        public virtual DbSet<SystemVatTransaction> SystemVatTransactions { get; set; }

        [Obsolete("Use property 'SystemVatTransactions' instead.", true)]
        [NotMapped]
        public Object _zvtran { get; set; }
        public virtual DbSet<SystemPwxAuditTable> SystemPwxAuditTables { get; set; }

        [Obsolete("Use property 'SystemPwxAuditTables' instead.", true)]
        [NotMapped]
        public Object _zwxaudit { get; set; }
        public virtual DbSet<SystemPwxBatchHeader> SystemPwxBatchHeaders { get; set; }

        [Obsolete("Use property 'SystemPwxBatchHeaders' instead.", true)]
        [NotMapped]
        public Object _zwximb { get; set; }
        public virtual DbSet<SystemPwxChangeRequest> SystemPwxChangeRequests { get; set; }

        [Obsolete("Use property 'SystemPwxChangeRequests' instead.", true)]
        [NotMapped]
        public Object _zwximc { get; set; }
        public virtual DbSet<SystemPwxChangedField> SystemPwxChangedFields { get; set; }

        [Obsolete("Use property 'SystemPwxChangedFields' instead.", true)]
        [NotMapped]
        public Object _zwximf { get; set; }
        /// <summary>
        /// The order header and detail sets are independent properties. Nothing in this context
        /// ties a detail to its header, so any link between them comes from the entity models.
        /// </summary>
        public virtual DbSet<PegasusWebXchangePwxOrderDetail> PegasusWebXchangePwxOrderDetails { get; set; }

        [Obsolete("Use property 'PegasusWebXchangePwxOrderDetails' instead.", true)]
        [NotMapped]
        public Object _zwximsdd { get; set; }
        public virtual DbSet<PegasusWebXchangePwxOrderHeader> PegasusWebXchangePwxOrderHeaders { get; set; }

        [Obsolete("Use property 'PegasusWebXchangePwxOrderHeaders' instead.", true)]
        [NotMapped]
        public Object _zwximsdh { get; set; }
        public virtual DbSet<SystemPwxChangedTable> SystemPwxChangedTables { get; set; }

        [Obsolete("Use property 'SystemPwxChangedTables' instead.", true)]
        [NotMapped]
        public Object _zwximt { get; set; }
        public virtual DbSet<PegasusWebXchangeTimesheetEmployeeDetail> PegasusWebXchangeTimesheetEmployeeDetails { get; set; }

        [Obsolete("Use property 'PegasusWebXchangeTimesheetEmployeeDetails' instead.", true)]
        [NotMapped]
        public Object _zwximtse { get; set; }
        public virtual DbSet<PegasusWebXchangeTimesheetPaymentDeduction> PegasusWebXchangeTimesheetPaymentDeductions { get; set; }

        [Obsolete("Use property 'PegasusWebXchangeTimesheetPaymentDeductions' instead.", true)]
        [NotMapped]
        public Object _zwximtsh { get; set; }
        public virtual DbSet<PegasusWebXchangeTimesheetSectionDetail> PegasusWebXchangeTimesheetSectionDetails { get; set; }

        [Obsolete("Use property 'PegasusWebXchangeTimesheetSectionDetails' instead.", true)]
        [NotMapped]
        public Object _zwximtss { get; set; }
        public virtual DbSet<PegasusWebXchangeTaskMapping> PegasusWebXchangeTaskMappings { get; set; }

        [Obsolete("Use property 'PegasusWebXchangeTaskMappings' instead.", true)]
        [NotMapped]
        public Object _zwxtskmp { get; set; }
        /// <summary>
        /// SystemExchangeRates and its twin _zxchg close the range named in the file. A short name
        /// sorting after zxchg would fall outside that range.
        /// </summary>
        public virtual DbSet<SystemExchangeRate> SystemExchangeRates { get; set; }

        [Obsolete("Use property 'SystemExchangeRates' instead.", true)]
        [NotMapped]
        public Object _zxchg { get; set; }

        #endregion

        /// <summary>
        /// Creates an unsaved CashbookEcbActivityLog only when DataLockingManager reports that the
        /// aalog table is locked. Otherwise it throws a plain Exception instead of returning null.
        /// It neither places nor releases the lock, so the caller must lock first. With the
        /// defaults, a call with no arguments builds the entity with initialiseValues true and
        /// initialiseRecordId false.
        /// </summary>
        public virtual CashbookEcbActivityLog GetNewCashbookEcbActivityLog(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The table name here must match the one passed when the lock was placed. The check is
            // read once, at creation time only.
            if (DataLockingManager.IsTableLocked("aalog"))
            {
                // The constructor takes the flags in the opposite order from this method's
                // parameters: values first, then record id. A call with (true, false) therefore
                // reaches the constructor as (this, false, true). Keep that swap in mind when
                // editing either signature.
                CashbookEcbActivityLog newCashbookEcbActivityLog = new CashbookEcbActivityLog(this, initialiseValues, initialiseRecordId);
                return newCashbookEcbActivityLog;
            }
            else
                throw new Exception("Unable to create a new record for 'aalog' since no table lock has been placed on the table.");
        }

        /// <summary>
        /// Same guard-then-construct rule as the activity log factory, for the abatch table. For
        /// example, GetNewCashbookBatchNo(true) passes initialiseValues true and initialiseRecordId
        /// true to the constructor. If abatch is not locked, it throws whatever the flags are.
        /// </summary>
        public virtual CashbookBatchNo GetNewCashbookBatchNo(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // If the lock on abatch was never taken, or has already been released, this returns
            // false and no entity is built.
            if (DataLockingManager.IsTableLocked("abatch"))
            {
                // The new entity receives this context, which ties it to the same CompanyDatabase
                // whose lock was just checked.
                CashbookBatchNo newCashbookBatchNo = new CashbookBatchNo(this, initialiseValues, initialiseRecordId);
                return newCashbookBatchNo;
            }
            else
                throw new Exception("Unable to create a new record for 'abatch' since no table lock has been placed on the table.");
        }

        /// <summary>
        /// Guards on the abbal table before building a CashbookEcbBankBalance. Passing
        /// initialiseValues false asks the constructor to skip setting default values; the method
        /// itself does not change how the lock is checked.
        /// </summary>
        public virtual CashbookEcbBankBalance GetNewCashbookEcbBankBalance(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // Only this table's lock counts. A lock held on any other table, such as abatch, does
            // not satisfy this check.
            if (DataLockingManager.IsTableLocked("abbal"))
            {
                // The flags reach the constructor swapped, values before record id, as in the
                // other factories.
                CashbookEcbBankBalance newCashbookEcbBankBalance = new CashbookEcbBankBalance(this, initialiseValues, initialiseRecordId);
                return newCashbookEcbBankBalance;
            }
            else
                throw new Exception("Unable to create a new record for 'abbal' since no table lock has been placed on the table.");
        }

        /// <summary>
        /// Guards on the abfunc table before building a CashbookEcbFunction. Being virtual, it can
        /// be overridden by a derived context, for example in tests, to create the entity without
        /// the lock check.
        /// </summary>
        public virtual CashbookEcbFunction GetNewCashbookEcbFunction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The failure path throws a general Exception naming abfunc. Callers that need to tell
            // this case apart can only match on the exception type and its message.
            if (DataLockingManager.IsTableLocked("abfunc"))
            {
                CashbookEcbFunction newCashbookEcbFunction = new CashbookEcbFunction(this, initialiseValues, initialiseRecordId);
                return newCashbookEcbFunction;
            }
            else
                throw new Exception("Unable to create a new record for 'abfunc' since no table lock has been placed on the table.");
        }

        /// <summary>
        /// Guards on the abprms table before building a CashbookEcbFunctionParam. When code needs
        /// both a function and its parameters, abfunc and abprms are separate lock checks: each
        /// must be locked before its own GetNew call.
        /// </summary>
        public virtual CashbookEcbFunctionParam GetNewCashbookEcbFunctionParam(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // Checked against abprms only. A lock on abfunc does not let this method create a
            // parameter record.
            if (DataLockingManager.IsTableLocked("abprms"))
            {
                // As in every factory here, the entity is returned without being added to a set.
                // Adding it to the matching DbSet and saving are left to the caller.
                CashbookEcbFunctionParam newCashbookEcbFunctionParam = new CashbookEcbFunctionParam(this, initialiseValues, initialiseRecordId);
                return newCashbookEcbFunctionParam;
            }
            else
                throw new Exception("Unable to create a new record for 'abprms' since no table lock has been placed on the table.");
        }
    }
}
