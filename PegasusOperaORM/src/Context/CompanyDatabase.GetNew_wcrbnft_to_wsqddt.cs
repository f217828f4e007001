/*
 * Creates new, unsaved-looking entity objects for a set of company payroll tables, with one
 * factory method per table, and allows creation only while that table is locked. Every method asks
 * DataLockingManager whether its table name is locked. If it is, the method builds the matching
 * model type from this context and two flags, then returns it. If not, it throws a plain
 * System.Exception that quotes the table name. The methods share no state except the context
 * itself and its locking manager. The required call order is therefore to lock the table first and
 * request the new record second.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
	public partial class CompanyDatabase : CoreContext
	{
        #region wcrbnft Get New Record

        /// <summary>
        /// Returns a new PayrollCompanyCarBenefit only while 'wcrbnft' is reported as locked. With
        /// both defaults the call becomes new PayrollCompanyCarBenefit(this, true, false), so
        /// values are initialised and the record id is not. Because the method is virtual, a
        /// derived context can replace the check or the construction.
        /// </summary>
        public virtual PayrollCompanyCarBenefit GetNewPayrollCompanyCarBenefit(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The lock is tested at creation time only. Nothing here holds or re-tests it later,
            // so an entity already returned is not affected if the lock is released afterwards.
            if (DataLockingManager.IsTableLocked("wcrbnft"))
            {
                // The constructor takes initialiseValues before initialiseRecordId, the reverse of
                // this method's parameter order. Keep that mapping if either signature is edited,
                // or the two flags will silently swap meaning.
                PayrollCompanyCarBenefit entity = new PayrollCompanyCarBenefit(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // A base System.Exception is thrown rather than a specific type. Callers can only
                // tell this case apart by catching Exception and reading the message, which names
                // 'wcrbnft'.
                throw new Exception("Unable to create a new record for 'wcrbnft' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wctrl Get New Record

        /// <summary>
        /// Calling GetNewPayrollControl(true) sets initialiseRecordId to true and leaves
        /// initialiseValues at its default of true, so the constructor receives (this, true, true).
        /// </summary>
        public virtual PayrollControl GetNewPayrollControl(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The literal "wctrl" here and the one in the exception message must stay identical.
            // Changing only one would make the method check one table while the error reports
            // another.
            if (DataLockingManager.IsTableLocked("wctrl"))
            {
                PayrollControl entity = new PayrollControl(this, initialiseValues, initialiseRecordId);
                // Each call constructs a fresh PayrollControl; no instance is cached or shared
                // between calls.
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wctrl' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wcvrlett Get New Record

        /// <summary>
        /// Returns a PayrollCoverLetterContent when 'wcvrlett' is locked. Passing initialiseValues:
        /// false with the default record-id flag gives new PayrollCoverLetterContent(this, false,
        /// false).
        /// </summary>
        public virtual PayrollCoverLetterContent GetNewPayrollCoverLetterContent(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wcvrlett"))
            {
                // The context passed in is the same object whose DataLockingManager has just
                // approved the lock, so the entity is built against the context that checked the
                // table.
                PayrollCoverLetterContent entity = new PayrollCoverLetterContent(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // If the caller did not lock 'wcvrlett' beforehand, control ends here and no
                // entity is constructed.
                throw new Exception("Unable to create a new record for 'wcvrlett' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wdept Get New Record

        /// <summary>
        /// Guarded factory for 'wdept'. The working sequence is to place the lock on 'wdept' and
        /// then call this method; doing those two steps in reverse order ends in the exception
        /// below.
        /// </summary>
        public virtual PayrollDepartment GetNewPayrollDepartment(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // IsTableLocked is queried by a table-name string, not by entity type. That literal is
            // the only link between PayrollDepartment and the lock it requires.
            if (DataLockingManager.IsTableLocked("wdept"))
            {
                PayrollDepartment entity = new PayrollDepartment(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wdept' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region weaos Get New Record

        /// <summary>
        /// Named arguments let either flag be set on its own. For example,
        /// GetNewPayrollEmpAttachOrder(initialiseRecordId: true, initialiseValues: false) reaches
        /// the constructor as (this, false, true).
        /// </summary>
        public virtual PayrollEmpAttachOrder GetNewPayrollEmpAttachOrder(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The test and the construction are two separate steps, and no lock is taken between
            // them, so 'weaos' must already be locked when this line runs.
            if (DataLockingManager.IsTableLocked("weaos"))
            {
                PayrollEmpAttachOrder entity = new PayrollEmpAttachOrder(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'weaos' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region webp60 Get New Record

        /// <summary>
        /// The return type is the concrete PayrollP60History, so callers get its members without a
        /// cast.
        /// </summary>
        public virtual PayrollP60History GetNewPayrollP60History(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // A false result sends control straight to the else branch; there is no wait or retry
            // for the 'webp60' lock.
            if (DataLockingManager.IsTableLocked("webp60"))
            {
                PayrollP60History entity = new PayrollP60History(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'webp60' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region weiarc Get New Record

        /// <summary>
        /// An override of this virtual method may change how PayrollEeNiArchive is built. Callers
        /// of the base version still expect an exception whenever 'weiarc' is unlocked.
        /// </summary>
        public virtual PayrollEeNiArchive GetNewPayrollEeNiArchive(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("weiarc"))
            {
                // GetNewPayrollEeNiArchive(false, false) arrives here as new
                // PayrollEeNiArchive(this, false, false). Equal flags are the only case where the
                // swapped argument order makes no difference.
                PayrollEeNiArchive entity = new PayrollEeNiArchive(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'weiarc' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wenarc Get New Record

        /// <summary>
        /// Lock-guarded creation of PayrollEeMainArchive for 'wenarc'. Its table literal differs
        /// from 'weiarc' above, so each of these two archive methods needs its own table locked.
        /// </summary>
        public virtual PayrollEeMainArchive GetNewPayrollEeMainArchive(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wenarc"))
            {
                PayrollEeMainArchive entity = new PayrollEeMainArchive(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // The message text matches the other factories except for the quoted name. In
                // logs, only 'wenarc' shows that this method was the one that failed.
                throw new Exception("Unable to create a new record for 'wenarc' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wenic Get New Record

        /// <summary>
        /// GetNewPayrollNic(true, false) becomes new PayrollNic(this, false, true). The first
        /// argument of this method lands in the constructor's last position.
        /// </summary>
        public virtual PayrollNic GetNewPayrollNic(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wenic"))
            {
                PayrollNic entity = new PayrollNic(this, initialiseValues, initialiseRecordId);
                // The entity is returned as built. Nothing here catches exceptions, so if the
                // constructor throws, that exception reaches the caller unchanged.
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wenic' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wenrol Get New Record

        /// <summary>
        /// Creates a PayrollEmpAutoEnrol only when 'wenrol' is locked. Otherwise there is no object
        /// to return, so the method throws instead of returning null.
        /// </summary>
        public virtual PayrollEmpAutoEnrol GetNewPayrollEmpAutoEnrol(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // Locks on other tables do not satisfy this test; only the name "wenrol" is passed to
            // IsTableLocked.
            if (DataLockingManager.IsTableLocked("wenrol"))
            {
                PayrollEmpAutoEnrol entity = new PayrollEmpAutoEnrol(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wenrol' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wepen Get New Record

        /// <summary>
        /// Follows the same guard for 'wepen'. A caller creating both a PayrollEmpPensionDetail and
        /// a PayrollEmpPenHeldContrib needs both 'wepen' and 'wephld' locked, because each method
        /// checks only its own name.
        /// </summary>
        public virtual PayrollEmpPensionDetail GetNewPayrollEmpPensionDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wepen"))
            {
                // With defaults, initialiseValues is true and initialiseRecordId is false. The
                // constructor call here is therefore (this, true, false).
                PayrollEmpPensionDetail entity = new PayrollEmpPensionDetail(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wepen' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wephld Get New Record

        /// <summary>
        /// PayrollEmpPenHeldContrib is created under the 'wephld' lock. The default
        /// initialiseRecordId of false means a caller who wants the id set must pass true
        /// explicitly.
        /// </summary>
        public virtual PayrollEmpPenHeldContrib GetNewPayrollEmpPenHeldContrib(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wephld"))
            {
                PayrollEmpPenHeldContrib entity = new PayrollEmpPenHeldContrib(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // Reached whenever IsTableLocked("wephld") is false; the method has no other
                // failure path of its own.
                throw new Exception("Unable to create a new record for 'wephld' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wesmp Get New Record

        /// <summary>
        /// Factory for PayrollSmpEmpDetail, guarded by 'wesmp'. A lock on 'wespp', used by the next
        /// method, does not allow this one to proceed.
        /// </summary>
        public virtual PayrollSmpEmpDetail GetNewPayrollSmpEmpDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The test sits at the top, so no constructor runs and no entity exists unless 'wesmp'
            // is already locked.
            if (DataLockingManager.IsTableLocked("wesmp"))
            {
                PayrollSmpEmpDetail entity = new PayrollSmpEmpDetail(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wesmp' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wespp Get New Record

        /// <summary>
        /// Returns a PayrollPaterAdoptEmpDetl only while 'wespp' is locked.
        /// GetNewPayrollPaterAdoptEmpDetl(initialiseValues: false) yields the constructor arguments
        /// (this, false, false).
        /// </summary>
        public virtual PayrollPaterAdoptEmpDetl GetNewPayrollPaterAdoptEmpDetl(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wespp"))
            {
                PayrollPaterAdoptEmpDetl entity = new PayrollPaterAdoptEmpDetl(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // The exception leaves the method before any entity is built, so a failed call
                // produces no partial object.
                throw new Exception("Unable to create a new record for 'wespp' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wesqds Get New Record

        /// <summary>
        /// Creates a PayrollSspEmployeeQualifyingDay under the 'wesqds' lock. Because the method is
        /// virtual, a subclass can alter it without changing the call sites.
        /// </summary>
        public virtual PayrollSspEmployeeQualifyingDay GetNewPayrollSspEmployeeQualifyingDay(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wesqds"))
            {
                // Argument order here is context, then values flag, then record-id flag. Reading
                // the line left to right does not match the parameter list above.
                PayrollSspEmployeeQualifyingDay entity = new PayrollSspEmployeeQualifyingDay(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wesqds' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wesspt Get New Record

        /// <summary>
        /// PayrollSspEmpDailyDetail depends on 'wesspt'. 'wesqds' and 'wsqddt', checked elsewhere
        /// in this class, are separate literals and separate requirements.
        /// </summary>
        public virtual PayrollSspEmpDailyDetail GetNewPayrollSspEmpDailyDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wesspt"))
            {
                // Calling GetNewPayrollSspEmpDailyDetail(true, true) results in (this, true,
                // true), asking the constructor to set up both values and the record id.
                PayrollSspEmpDailyDetail entity = new PayrollSspEmpDailyDetail(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wesspt' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wetxc Get New Record

        /// <summary>
        /// Guarded factory for PayrollEmpTaxCredit on 'wetxc'. The returned instance is new on
        /// every successful call.
        /// </summary>
        public virtual PayrollEmpTaxCredit GetNewPayrollEmpTaxCredit(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wetxc"))
            {
                PayrollEmpTaxCredit entity = new PayrollEmpTaxCredit(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // Only the table name in this message differs from the other guards, so callers
                // matching on text must match on 'wetxc'.
                throw new Exception("Unable to create a new record for 'wetxc' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wfund Get New Record

        /// <summary>
        /// Returns a PayrollFundingDetail when 'wfund' is locked. Passing no arguments gives
        /// initialised values and an uninitialised record id.
        /// </summary>
        public virtual PayrollFundingDetail GetNewPayrollFundingDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The lock query is made through DataLockingManager each time the method runs; no
            // earlier result is remembered.
            if (DataLockingManager.IsTableLocked("wfund"))
            {
                PayrollFundingDetail entity = new PayrollFundingDetail(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wfund' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wgarc Get New Record

        /// <summary>
        /// PayrollGroupArchive creation, gated on 'wgarc'. A lock on 'wgrup', used by
        /// GetNewPayrollGroup, does not satisfy this method.
        /// </summary>
        public virtual PayrollGroupArchive GetNewPayrollGroupArchive(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wgarc"))
            {
                // The same context instance that performed the lock check is handed to the
                // constructor first.
                PayrollGroupArchive entity = new PayrollGroupArchive(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wgarc' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wggact Get New Record

        /// <summary>
        /// Creates PayrollEeDpsAction under the 'wggact' lock. GetNewPayrollEeDpsAction(true)
        /// passes (this, true, true) to the constructor.
        /// </summary>
        public virtual PayrollEeDpsAction GetNewPayrollEeDpsAction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wggact"))
            {
                PayrollEeDpsAction entity = new PayrollEeDpsAction(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // Without the 'wggact' lock the caller gets an exception, not a null or default
                // entity, so no null check on the result is needed.
                throw new Exception("Unable to create a new record for 'wggact' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wggaud Get New Record

        /// <summary>
        /// PayrollDpsAudit is built only while 'wggaud' is locked. The table literal is used twice
        /// in this method, so both occurrences must be renamed together.
        /// </summary>
        public virtual PayrollDpsAudit GetNewPayrollDpsAudit(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wggaud"))
            {
                // Default flags give (this, true, false). Setting initialiseRecordId to true
                // changes only the last argument.
                PayrollDpsAudit entity = new PayrollDpsAudit(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wggaud' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wggeeh Get New Record

        /// <summary>
        /// Factory for PayrollEeDpsHistory on 'wggeeh'. Any override should keep the lock
        /// precondition that callers of the base method rely on.
        /// </summary>
        public virtual PayrollEeDpsHistory GetNewPayrollEeDpsHistory(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // Control reaches construction only after IsTableLocked("wggeeh") returns true.
            if (DataLockingManager.IsTableLocked("wggeeh"))
            {
                PayrollEeDpsHistory entity = new PayrollEeDpsHistory(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wggeeh' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wggusr Get New Record

        /// <summary>
        /// Returns PayrollGovGatewayUser when 'wggusr' is locked.
        /// GetNewPayrollGovGatewayUser(initialiseValues: false, initialiseRecordId: true) becomes
        /// (this, false, true).
        /// </summary>
        public virtual PayrollGovGatewayUser GetNewPayrollGovGatewayUser(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wggusr"))
            {
                PayrollGovGatewayUser entity = new PayrollGovGatewayUser(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // This branch ends the call with no entity, and the caller is told the table name
                // 'wggusr'.
                throw new Exception("Unable to create a new record for 'wggusr' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wgonf Get New Record

        /// <summary>
        /// PayrollGroupOnlineFiling creation requires 'wgonf' to be locked. It is independent of
        /// the 'wgrup' and 'wgarc' checks nearby.
        /// </summary>
        public virtual PayrollGroupOnlineFiling GetNewPayrollGroupOnlineFiling(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wgonf"))
            {
                // A new instance is made per call, so two calls give two distinct
                // PayrollGroupOnlineFiling objects even with the same flags.
                PayrollGroupOnlineFiling entity = new PayrollGroupOnlineFiling(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wgonf' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wgrup Get New Record

        /// <summary>
        /// Guarded factory for PayrollGroup on 'wgrup'. The caller must lock 'wgrup' itself,
        /// because this method only tests the lock and never places one.
        /// </summary>
        public virtual PayrollGroup GetNewPayrollGroup(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wgrup"))
            {
                PayrollGroup entity = new PayrollGroup(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // Thrown as a base Exception, which makes it indistinguishable by type from other
                // failures the caller may catch.
                throw new Exception("Unable to create a new record for 'wgrup' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region whist Get New Record

        /// <summary>
        /// Creates PayrollHistory when 'whist' is locked. 'whtran' is a different literal, so
        /// locking one of these two history tables does not allow creation on the other.
        /// </summary>
        public virtual PayrollHistory GetNewPayrollHistory(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("whist"))
            {
                // With GetNewPayrollHistory(false, true), the constructor receives (this, true,
                // false), because values are passed first.
                PayrollHistory entity = new PayrollHistory(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'whist' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region whtran Get New Record

        /// <summary>
        /// PayrollTransactionHistory is built under the 'whtran' lock, with the same default flags
        /// as every other factory here.
        /// </summary>
        public virtual PayrollTransactionHistory GetNewPayrollTransactionHistory(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The guard uses the table name as a string, so a typo in "whtran" would silently test
            // a different table.
            if (DataLockingManager.IsTableLocked("whtran"))
            {
                PayrollTransactionHistory entity = new PayrollTransactionHistory(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'whtran' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wmisc Get New Record

        /// <summary>
        /// Returns PayrollGenErDetail when 'wmisc' is locked. The method name and the table literal
        /// do not share a stem, so the literal is the authoritative key.
        /// </summary>
        public virtual PayrollGenErDetail GetNewPayrollGenErDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wmisc"))
            {
                // Default call: (this, true, false).
                PayrollGenErDetail entity = new PayrollGenErDetail(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wmisc' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wname Get New Record

        /// <summary>
        /// Creates PayrollEmployee under the 'wname' lock. A caller creating both a PayrollEmployee
        /// and a PayrollEmployeeExtra needs 'wname' and 'wnxtra' locked, since each method tests
        /// only its own table.
        /// </summary>
        public virtual PayrollEmployee GetNewPayrollEmployee(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wname"))
            {
                // GetNewPayrollEmployee(true) produces new PayrollEmployee(this, true, true), with
                // the record id initialised along with the values.
                PayrollEmployee entity = new PayrollEmployee(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wname' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wnitb Get New Record

        /// <summary>
        /// PayrollNiTable is created only while 'wnitb' is locked. This literal is distinct from
        /// 'wenic', which guards PayrollNic.
        /// </summary>
        public virtual PayrollNiTable GetNewPayrollNiTable(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wnitb"))
            {
                PayrollNiTable entity = new PayrollNiTable(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // When 'wnitb' is unlocked this exception is the only outcome; nothing is returned
                // or logged here.
                throw new Exception("Unable to create a new record for 'wnitb' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wnoml Get New Record

        /// <summary>
        /// Factory for PayrollNominalTransfer, gated on 'wnoml'. Because the method is virtual, a
        /// subclass can change it without changing callers.
        /// </summary>
        public virtual PayrollNominalTransfer GetNewPayrollNominalTransfer(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wnoml"))
            {
                // No lock is acquired here; the lock on 'wnoml' must come from the caller.
                PayrollNominalTransfer entity = new PayrollNominalTransfer(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wnoml' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wnxtra Get New Record

        /// <summary>
        /// Returns PayrollEmployeeExtra when 'wnxtra' is locked. It is separate from the 'wname'
        /// guard on GetNewPayrollEmployee.
        /// </summary>
        public virtual PayrollEmployeeExtra GetNewPayrollEmployeeExtra(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wnxtra"))
            {
                // GetNewPayrollEmployeeExtra(initialiseValues: false) leads to (this, false,
                // false).
                PayrollEmployeeExtra entity = new PayrollEmployeeExtra(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wnxtra' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wp32ea Get New Record

        /// <summary>
        /// PayrollEmpAllowance creation on 'wp32ea'. This method and the next two check three
        /// different 'wp32' literals, and each requires its own lock.
        /// </summary>
        public virtual PayrollEmpAllowance GetNewPayrollEmpAllowance(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wp32ea"))
            {
                PayrollEmpAllowance entity = new PayrollEmpAllowance(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // A caller with only 'wp32py' or 'wp32tr' locked still reaches this exception.
                throw new Exception("Unable to create a new record for 'wp32ea' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wp32py Get New Record

        /// <summary>
        /// Creates PayrollP32Payment under the 'wp32py' lock. Default flags give (this, true,
        /// false).
        /// </summary>
        public virtual PayrollP32Payment GetNewPayrollP32Payment(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wp32py"))
            {
                PayrollP32Payment entity = new PayrollP32Payment(this, initialiseValues, initialiseRecordId);
                // The local variable only carries the new object to the return statement.
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wp32py' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wp32tr Get New Record

        /// <summary>
        /// PayrollP32Transaction is built only while 'wp32tr' is locked.
        /// </summary>
        public virtual PayrollP32Transaction GetNewPayrollP32Transaction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The result of the lock test is used immediately; it is not stored on the context.
            if (DataLockingManager.IsTableLocked("wp32tr"))
            {
                PayrollP32Transaction entity = new PayrollP32Transaction(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wp32tr' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wparm Get New Record

        /// <summary>
        /// Returns PayrollOption when 'wparm' is locked. GetNewPayrollOption(true, false) becomes
        /// (this, false, true).
        /// </summary>
        public virtual PayrollOption GetNewPayrollOption(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wparm"))
            {
                PayrollOption entity = new PayrollOption(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // The 'wparm' name in this message is the caller's only clue to which lock was
                // missing.
                throw new Exception("Unable to create a new record for 'wparm' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpayd Get New Record

        /// <summary>
        /// Factory for PayrollPaymentsDeductn on 'wpayd'. 'wpayd' and 'wpaye' differ by one letter,
        /// and each guards a different type.
        /// </summary>
        public virtual PayrollPaymentsDeductn GetNewPayrollPaymentsDeductn(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wpayd"))
            {
                // Values first, then record id: the defaults produce (this, true, false).
                PayrollPaymentsDeductn entity = new PayrollPaymentsDeductn(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wpayd' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpaye Get New Record

        /// <summary>
        /// PayrollTaxTable1 uses 'wpaye'. PayrollWelshTaxTable and PayrollScottishTaxTable below
        /// use 'wpayec' and 'wpayes', three separate literals passed to IsTableLocked.
        /// </summary>
        public virtual PayrollTaxTable1 GetNewPayrollTaxTable1(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wpaye"))
            {
                // GetNewPayrollTaxTable1(true, true) passes (this, true, true).
                PayrollTaxTable1 entity = new PayrollTaxTable1(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wpaye' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpayec Get New Record

        /// <summary>
        /// Creates PayrollWelshTaxTable when 'wpayec' is locked. The required table name is
        /// "wpayec", not "wpaye".
        /// </summary>
        public virtual PayrollWelshTaxTable GetNewPayrollWelshTaxTable(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wpayec"))
            {
                PayrollWelshTaxTable entity = new PayrollWelshTaxTable(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // Thrown before construction, so no PayrollWelshTaxTable is ever produced without
                // the lock.
                throw new Exception("Unable to create a new record for 'wpayec' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpayes Get New Record

        /// <summary>
        /// Returns PayrollScottishTaxTable under the 'wpayes' lock. Its guard is independent of the
        /// other two tax-table factories.
        /// </summary>
        public virtual PayrollScottishTaxTable GetNewPayrollScottishTaxTable(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wpayes"))
            {
                // GetNewPayrollScottishTaxTable(initialiseRecordId: true) reaches here as (this,
                // true, true).
                PayrollScottishTaxTable entity = new PayrollScottishTaxTable(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wpayes' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpdept Get New Record

        /// <summary>
        /// PayrollPwxDepartment is guarded by 'wpdept'. That is a different literal from 'wdept',
        /// which guards PayrollDepartment.
        /// </summary>
        public virtual PayrollPwxDepartment GetNewPayrollPwxDepartment(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // Only "wpdept" is tested, so a lock on 'wdept' does not allow this method to proceed.
            if (DataLockingManager.IsTableLocked("wpdept"))
            {
                PayrollPwxDepartment entity = new PayrollPwxDepartment(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wpdept' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpngp Get New Record

        /// <summary>
        /// Factory for PayrollPensionGroup on 'wpngp'. Like every method in this class, it throws
        /// rather than returning null on failure.
        /// </summary>
        public virtual PayrollPensionGroup GetNewPayrollPensionGroup(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wpngp"))
            {
                PayrollPensionGroup entity = new PayrollPensionGroup(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // Names 'wpngp' so that callers can tell this failure apart from the other
                // pension-related guards.
                throw new Exception("Unable to create a new record for 'wpngp' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpnps Get New Record

        /// <summary>
        /// Creates PayrollPensionPaySource when 'wpnps' is locked. The literal differs from 'wpnpy'
        /// and 'wpnsc' by one letter.
        /// </summary>
        public virtual PayrollPensionPaySource GetNewPayrollPensionPaySource(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wpnps"))
            {
                // With the defaults, the constructor receives (this, true, false).
                PayrollPensionPaySource entity = new PayrollPensionPaySource(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wpnps' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpnpy Get New Record

        /// <summary>
        /// PayrollPayPenSchPaymt requires 'wpnpy'. GetNewPayrollPayPenSchPaymt(false, false) gives
        /// (this, false, false).
        /// </summary>
        public virtual PayrollPayPenSchPaymt GetNewPayrollPayPenSchPaymt(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wpnpy"))
            {
                PayrollPayPenSchPaymt entity = new PayrollPayPenSchPaymt(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // This is reached when the caller has not locked 'wpnpy', even if 'wpnps' or
                // 'wpnsc' is locked.
                throw new Exception("Unable to create a new record for 'wpnpy' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wpnsc Get New Record

        /// <summary>
        /// Returns PayrollPayPensionScheme under the 'wpnsc' lock. Each call builds a distinct
        /// instance.
        /// </summary>
        public virtual PayrollPayPensionScheme GetNewPayrollPayPensionScheme(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wpnsc"))
            {
                // The first flag passed here is initialiseValues, even though initialiseRecordId
                // comes first in the method's own parameter list.
                PayrollPayPensionScheme entity = new PayrollPayPensionScheme(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wpnsc' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wprof Get New Record

        /// <summary>
        /// Factory for PayrollProfile on 'wprof'. Because the method is virtual, a derived context
        /// may supply its own construction.
        /// </summary>
        public virtual PayrollProfile GetNewPayrollProfile(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wprof"))
            {
                PayrollProfile entity = new PayrollProfile(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // The exception type is the base Exception, so a catch for a narrower type will
                // not intercept it.
                throw new Exception("Unable to create a new record for 'wprof' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wscon Get New Record

        /// <summary>
        /// PayrollSconTransaction is created only while 'wscon' is locked.
        /// GetNewPayrollSconTransaction(true) passes (this, true, true).
        /// </summary>
        public virtual PayrollSconTransaction GetNewPayrollSconTransaction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // Creation depends on this single lock test; no other condition is checked before the
            // constructor runs.
            if (DataLockingManager.IsTableLocked("wscon"))
            {
                PayrollSconTransaction entity = new PayrollSconTransaction(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                throw new Exception("Unable to create a new record for 'wscon' since no table lock has been placed on the table.");
            }
        }

        #endregion
        #region wsqddt Get New Record

        /// <summary>
        /// Returns PayrollSspQdsProfDetail when 'wsqddt' is locked. This literal is separate from
        /// the 'wesqds' and 'wesspt' guards used by the other two Ssp factories.
        /// </summary>
        public virtual PayrollSspQdsProfDetail GetNewPayrollSspQdsProfDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("wsqddt"))
            {
                // With no arguments the constructor receives (this, true, false), the same mapping
                // as every other factory in this class.
                PayrollSspQdsProfDetail entity = new PayrollSspQdsProfDetail(this, initialiseValues, initialiseRecordId);
                return entity;
            }
            else
            {
                // On failure the message quotes 'wsqddt', and the method ends without returning an
                // entity.
                throw new Exception("Unable to create a new record for 'wsqddt' since no table lock has been placed on the table.");
            }
        }

        #endregion
    }
}
