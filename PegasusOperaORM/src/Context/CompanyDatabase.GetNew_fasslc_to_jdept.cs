/*
 * Creates new, unsaved model records for a run of company tables, with one factory method per
 * table and each one guarded by a table lock. Each method passes its own table code to
 * DataLockingManager.IsTableLocked. When that returns true, it constructs the matching model with
 * this CompanyDatabase as the first argument and returns it; otherwise it throws a plain Exception
 * naming the table. The methods share no state apart from this context and DataLockingManager, so
 * callers must lock the table first and then ask for the record. Each method is virtual, so a
 * subclass can replace the guard or the construction for a single table.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    public partial class CompanyDatabase : CoreContext
    {
		/// <summary>
		/// Guarded factory for 'fasslc' records. With the defaults,
		/// GetNewFixedAssetsAssetLocation() constructs with (this, true, false): the constructor
		/// takes the values flag before the record-id flag, the reverse of this method's parameter
		/// order.
		/// </summary>
		public virtual FixedAssetsAssetLocation GetNewFixedAssetsAssetLocation(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			// The lock is tested once, before construction, and nothing here tests it again, so
			// the caller must keep the 'fasslc' lock for as long as it uses the record.
			if (DataLockingManager.IsTableLocked("fasslc"))
			{
				var newRecord = new FixedAssetsAssetLocation(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				// This is a plain System.Exception rather than a specific type, so a caller
				// handling a missing lock must catch Exception and can tell the cause only from
				// the message text.
				throw new Exception("Unable to create a new record for 'fasslc' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'fcatg'; initialiseRecordId defaults to false and initialiseValues to
		/// true, and they reach the constructor swapped, values flag first.
		/// </summary>
		public virtual FixedAssetsCategory GetNewFixedAssetsCategory(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("fcatg"))
			{
				var newRecord = new FixedAssetsCategory(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				// The message repeats the table code from the check above, so a change to the code
				// must be made in both places.
				throw new Exception("Unable to create a new record for 'fcatg' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'fcfdta'. For example, GetNewGECustomFieldData(true, false) passes
		/// (this, false, true) to the constructor, because the flags are reordered.
		/// </summary>
		public virtual GECustomFieldData GetNewGECustomFieldData(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("fcfdta"))
			{
				var newRecord = new GECustomFieldData(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'fcfdta' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'fgroup'. On success the result is the freshly constructed object, and
		/// on failure nothing is constructed at all.
		/// </summary>
		public virtual FixedAssetsCategoryGroup GetNewFixedAssetsCategoryGroup(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("fgroup"))
			{
				var newRecord = new FixedAssetsCategoryGroup(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'fgroup' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'fgrpcf'; the two flags go to the constructor in the order values, then
		/// record id.
		/// </summary>
		public virtual GECustomField GetNewGECustomField(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("fgrpcf"))
			{
				var newRecord = new GECustomField(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				// The exception is raised before any model object exists, so a failed call leaves
				// nothing behind in this context.
				throw new Exception("Unable to create a new record for 'fgrpcf' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'finsr'. Calling with no arguments yields a record built with
		/// initialiseValues true and initialiseRecordId false.
		/// </summary>
		public virtual FixedAssetsInsuranceCompany GetNewFixedAssetsInsuranceCompany(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("finsr"))
			{
				var newRecord = new FixedAssetsInsuranceCompany(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'finsr' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'floc'; a lock held on any other table, including 'fasslc', does not
		/// satisfy this check.
		/// </summary>
		public virtual FixedAssetsLocation GetNewFixedAssetsLocation(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("floc"))
			{
				var newRecord = new FixedAssetsLocation(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'floc' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'fnoml'; the flags are passed through unchanged but reordered, values
		/// flag first.
		/// </summary>
		public virtual FixedAssetsNominalTransfer GetNewFixedAssetsNominalTransfer(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("fnoml"))
			{
				var newRecord = new FixedAssetsNominalTransfer(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				// Callers that skip locking see this exception on each call, since there is no
				// fallback path.
				throw new Exception("Unable to create a new record for 'fnoml' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'fparm'. Being virtual, this method can be overridden to change how the
		/// record is built without touching the other tables.
		/// </summary>
		public virtual FixedAssetsOption GetNewFixedAssetsOption(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("fparm"))
			{
				var newRecord = new FixedAssetsOption(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'fparm' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'ftran'. GetNewFixedAssetsTransaction(initialiseRecordId: true) reaches
		/// the constructor as (this, true, true), because initialiseValues keeps its default of
		/// true.
		/// </summary>
		public virtual FixedAssetsTransaction GetNewFixedAssetsTransaction(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("ftran"))
			{
				var newRecord = new FixedAssetsTransaction(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'ftran' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'ftrex'; this check and the one for 'ftran' are independent, so code
		/// that creates both record types must lock both tables.
		/// </summary>
		public virtual FixedAssetsTransactionsExtra GetNewFixedAssetsTransactionsExtra(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("ftrex"))
			{
				var newRecord = new FixedAssetsTransactionsExtra(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				// The table code in this message is the only clue to which lock is missing.
				throw new Exception("Unable to create a new record for 'ftrex' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'habtrn'; the constructor receives this context first, then
		/// initialiseValues, then initialiseRecordId.
		/// </summary>
		public virtual PersonnelAbsenceRecord GetNewPersonnelAbsenceRecord(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("habtrn"))
			{
				var newRecord = new PersonnelAbsenceRecord(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'habtrn' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hbenft'. With initialiseValues set to false, the constructor is told
		/// not to initialise values; what that leaves unset depends on PersonnelBenefit.
		/// </summary>
		public virtual PersonnelBenefit GetNewPersonnelBenefit(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hbenft"))
			{
				var newRecord = new PersonnelBenefit(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hbenft' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hbhols'; the flags follow the same swapped order as the other factories
		/// here.
		/// </summary>
		public virtual PersonnelBankHoliday GetNewPersonnelBankHoliday(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hbhols"))
			{
				var newRecord = new PersonnelBankHoliday(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hbhols' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hdiscp'; note that 'hdttrn' below is a separate table with its own
		/// lock.
		/// </summary>
		public virtual PersonnelDiscipline GetNewPersonnelDiscipline(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hdiscp"))
			{
				var newRecord = new PersonnelDiscipline(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hdiscp' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hdttrn'; the lock on 'hdiscp' does not count for this table.
		/// </summary>
		public virtual PersonnelDisciplineRecord GetNewPersonnelDisciplineRecord(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hdttrn"))
			{
				var newRecord = new PersonnelDisciplineRecord(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hdttrn' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hethnc'; with the default arguments the record is built with values
		/// initialised and no record id initialised.
		/// </summary>
		public virtual PersonnelEthnic GetNewPersonnelEthnic(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hethnc"))
			{
				var newRecord = new PersonnelEthnic(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hethnc' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hewpr'; the check takes the table code as a literal string, so a
		/// misspelt code would only ever fail at runtime.
		/// </summary>
		public virtual PersonnelEmployeePattern GetNewPersonnelEmployeePattern(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hewpr"))
			{
				var newRecord = new PersonnelEmployeePattern(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hewpr' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hjhtrn'; the flags are reordered for the constructor, values first.
		/// </summary>
		public virtual PersonnelJobDetail GetNewPersonnelJobDetail(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hjhtrn"))
			{
				var newRecord = new PersonnelJobDetail(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hjhtrn' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hjobs'; the check passes or fails on IsTableLocked alone and ignores
		/// both flags.
		/// </summary>
		public virtual PersonnelJobsFile GetNewPersonnelJobsFile(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hjobs"))
			{
				var newRecord = new PersonnelJobsFile(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hjobs' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hmarrd'; GetNewPersonnelMaritalStatusFile(false, false) passes (this,
		/// false, false).
		/// </summary>
		public virtual PersonnelMaritalStatusFile GetNewPersonnelMaritalStatusFile(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hmarrd"))
			{
				var newRecord = new PersonnelMaritalStatusFile(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hmarrd' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hname'; this context is handed to the new record as its first
		/// constructor argument.
		/// </summary>
		public virtual PersonnelEmployee GetNewPersonnelEmployee(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hname"))
			{
				var newRecord = new PersonnelEmployee(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hname' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hpanal'; 'hpparm' further down is a separate table and is checked
		/// separately.
		/// </summary>
		public virtual PurchaseHistory GetNewPurchaseHistory(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hpanal"))
			{
				var newRecord = new PurchaseHistory(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hpanal' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hparm'; with the defaults the constructor receives (this, true, false).
		/// </summary>
		public virtual SalesHistoryOption GetNewSalesHistoryOption(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hparm"))
			{
				var newRecord = new SalesHistoryOption(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				// As elsewhere, this plain Exception carries only the table code and no inner
				// exception.
				throw new Exception("Unable to create a new record for 'hparm' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hpparm'; locking 'hparm' does not satisfy this check.
		/// </summary>
		public virtual PurchaseHistoryOption GetNewPurchaseHistoryOption(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hpparm"))
			{
				var newRecord = new PurchaseHistoryOption(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hpparm' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hrparm'; the flags are reordered to values first, then record id.
		/// </summary>
		public virtual PersonnelOption GetNewPersonnelOption(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hrparm"))
			{
				var newRecord = new PersonnelOption(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hrparm' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hsanal'; the lock is checked on each call, not cached between calls.
		/// </summary>
		public virtual SalesHistory GetNewSalesHistory(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hsanal"))
			{
				var newRecord = new SalesHistory(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hsanal' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hsltrn'; GetNewPersonnelSalaryHistory(true) passes (this, true, true).
		/// </summary>
		public virtual PersonnelSalaryHistory GetNewPersonnelSalaryHistory(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hsltrn"))
			{
				var newRecord = new PersonnelSalaryHistory(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hsltrn' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hsreas'; on failure the exception message names 'hsreas'.
		/// </summary>
		public virtual PersonnelAbsenceReason GetNewPersonnelAbsenceReason(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hsreas"))
			{
				var newRecord = new PersonnelAbsenceReason(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hsreas' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'htrain'; 'htrtrn' below is separate and needs its own lock.
		/// </summary>
		public virtual PersonnelTraining GetNewPersonnelTraining(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("htrain"))
			{
				var newRecord = new PersonnelTraining(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'htrain' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'htrtrn'; the lock on 'htrain' does not cover it.
		/// </summary>
		public virtual PersonnelTrainingRecord GetNewPersonnelTrainingRecord(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("htrtrn"))
			{
				var newRecord = new PersonnelTrainingRecord(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'htrtrn' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hwkpat'; 'hwpatd' below is checked independently, so locking one of
		/// them does not allow creating the other.
		/// </summary>
		public virtual PersonnelPatternHeader GetNewPersonnelPatternHeader(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hwkpat"))
			{
				var newRecord = new PersonnelPatternHeader(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hwkpat' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'hwpatd'; the flags reach the constructor with values first.
		/// </summary>
		public virtual PersonnelPatternDetail GetNewPersonnelPatternDetail(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("hwpatd"))
			{
				var newRecord = new PersonnelPatternDetail(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'hwpatd' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'ialloc'; with the defaults the record has values initialised and no
		/// record id initialised.
		/// </summary>
		public virtual SOPAllocation GetNewSOPAllocation(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("ialloc"))
			{
				var newRecord = new SOPAllocation(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'ialloc' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'idtab'; this factory is gated exactly like the others and has no
		/// special case.
		/// </summary>
		public virtual SystemIdTable GetNewSystemIdTable(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("idtab"))
			{
				var newRecord = new SystemIdTable(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'idtab' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'ihead'; 'itran' is checked separately, so code that creates both record
		/// types must lock both tables.
		/// </summary>
		public virtual SOPHeader GetNewSOPHeader(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("ihead"))
			{
				var newRecord = new SOPHeader(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'ihead' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'iparm'; GetNewSOPOption(false, true) passes (this, true, false).
		/// </summary>
		public virtual SOPOption GetNewSOPOption(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("iparm"))
			{
				var newRecord = new SOPOption(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'iparm' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'itran'; the 'ihead' lock does not satisfy this check.
		/// </summary>
		public virtual SOPTransaction GetNewSOPTransaction(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("itran"))
			{
				var newRecord = new SOPTransaction(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'itran' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'iwxhead'; the flags are swapped for the constructor, values first.
		/// </summary>
		public virtual PegasusWebXchangeMobileOrderHeader GetNewPegasusWebXchangeMobileOrderHeader(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("iwxhead"))
			{
				var newRecord = new PegasusWebXchangeMobileOrderHeader(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'iwxhead' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'iwxtran'; it is separate from 'iwxhead' and checked on its own.
		/// </summary>
		public virtual PegasusWebXchangeMobileOrderDetail GetNewPegasusWebXchangeMobileOrderDetail(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("iwxtran"))
			{
				var newRecord = new PegasusWebXchangeMobileOrderDetail(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'iwxtran' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jbhead'; with the defaults the constructor receives (this, true,
		/// false).
		/// </summary>
		public virtual CostingBatchHeader GetNewCostingBatchHeader(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jbhead"))
			{
				var newRecord = new CostingBatchHeader(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'jbhead' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jbline'; a 'jbhead' lock does not cover it.
		/// </summary>
		public virtual CostingBatchDetail GetNewCostingBatchDetail(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jbline"))
			{
				var newRecord = new CostingBatchDetail(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'jbline' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jccode'; 'jccost' below is a different table with its own check.
		/// </summary>
		public virtual CostingCostCode GetNewCostingCostCode(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jccode"))
			{
				var newRecord = new CostingCostCode(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'jccode' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jccost'; locking 'jccode' does not satisfy this check.
		/// </summary>
		public virtual CostingCostCodeRate GetNewCostingCostCodeRate(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jccost"))
			{
				var newRecord = new CostingCostCodeRate(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'jccost' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jchead'; the flags are passed to the constructor values first.
		/// </summary>
		public virtual CostingJobHeader GetNewCostingJobHeader(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jchead"))
			{
				var newRecord = new CostingJobHeader(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'jchead' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jcline'; it is checked independently of 'jchead'.
		/// </summary>
		public virtual CostingJobDetail GetNewCostingJobDetail(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jcline"))
			{
				var newRecord = new CostingJobDetail(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'jcline' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jcntr'; GetNewCostingContract(true, true) passes (this, true, true).
		/// </summary>
		public virtual CostingContract GetNewCostingContract(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jcntr"))
			{
				var newRecord = new CostingContract(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'jcntr' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jctype'; failure throws the same plain Exception form as the other
		/// factories here.
		/// </summary>
		public virtual CostingType GetNewCostingType(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jctype"))
			{
				var newRecord = new CostingType(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				throw new Exception("Unable to create a new record for 'jctype' since no table lock has been placed on the table.");
			}
		}
		/// <summary>
		/// Needs a lock on 'jdept'; with the defaults the constructor receives (this, true, false),
		/// the values flag first.
		/// </summary>
		public virtual CostingDepartment GetNewCostingDepartment(bool initialiseRecordId = false, bool initialiseValues = true)
		{
			if (DataLockingManager.IsTableLocked("jdept"))
			{
				var newRecord = new CostingDepartment(this, initialiseValues, initialiseRecordId);
				return newRecord;
			}
			else
			{
				// The table code appears both in this message and in the check above, so both must
				// change together.
				throw new Exception("Unable to create a new record for 'jdept' since no table lock has been placed on the table.");
			}
		}

    }
}
