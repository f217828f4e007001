/*
 * Creates new record objects for the purchase, sales, EC VAT and payroll tables of the company
 * context, and refuses to do so unless the record's table is locked. Each GetNew method passes its
 * own table code to DataLockingManager.IsTableLocked. If the check succeeds, it builds the model
 * with this context and the two flags; if it fails, it throws. Callers must therefore place the
 * table lock first and only then ask for a new record. The methods are virtual and share no state
 * beyond the context instance and DataLockingManager.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;



namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
	public partial class CompanyDatabase: CoreContext
	{

		// Table GetNew methods

		public virtual PurchaseAnalysis GetNewPurchaseAnalysis(bool initialiseRecordId=false, bool initialiseValues=true) {
			// The lock check runs before anything is built, so no model object exists when the
			// table is unlocked. The string must match the code under which the lock was placed,
			// because it is the only link between this method and the lock.
			if (DataLockingManager.IsTableLocked("panal")) {
				// Passing this binds the new record to this context instance, so it must be used
				// with the same CompanyDatabase that holds the lock.
				return new PurchaseAnalysis(this, initialiseValues, initialiseRecordId);
			}
			// This throws a plain System.Exception, so callers cannot catch a narrower type to
			// tell a missing lock apart from other failures. The message contains the table code,
			// which is the quickest way to see which lock was absent.
			throw new Exception("Unable to create a new record for 'panal' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// This follows the same guard as every other GetNew method here, with "pcontattr" as its
		/// table code. For example, GetNewPurchaseSupplierAttribute(initialiseValues: false) gives
		/// new PurchaseSupplierAttribute(this, false, false).
		/// </summary>
		public virtual PurchaseSupplierAttribute GetNewPurchaseSupplierAttribute(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pcontattr")) {
				return new PurchaseSupplierAttribute(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pcontattr' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "pdbufs". The check happens only when the record is created; nothing
		/// here checks the lock again once the returned object is in use.
		/// </summary>
		public virtual ReporterDashboardFiltersD GetNewReporterDashboardFiltersD(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pdbufs")) {
				return new ReporterDashboardFiltersD(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pdbufs' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// "pdealloch" and "pdealloct", used by the next method, are checked separately. A caller
		/// creating both kinds of record must hold a lock on each code, because this method checks
		/// only its own.
		/// </summary>
		public virtual PurchaseRectfdAllocation GetNewPurchaseRectfdAllocation(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pdealloch")) {
				return new PurchaseRectfdAllocation(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pdealloch' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard is keyed on "pdealloct". Calling GetNewPurchaseRectfdAllocTran(true, true)
		/// gives new PurchaseRectfdAllocTran(this, true, true), because both flags are true.
		/// </summary>
		public virtual PurchaseRectfdAllocTran GetNewPurchaseRectfdAllocTran(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pdealloct")) {
				return new PurchaseRectfdAllocTran(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pdealloct' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "pedufs". Without that lock, the caller gets an exception instead of a
		/// null, so no null check is needed on the result.
		/// </summary>
		public virtual ReporterDashboardFiltersE GetNewReporterDashboardFiltersE(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pedufs")) {
				return new ReporterDashboardFiltersE(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pedufs' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "phead". GetNewPurchasePirLinesDetail below uses "pline", so each of the
		/// two codes needs its own lock.
		/// </summary>
		public virtual PurchasePirHeader GetNewPurchasePirHeader(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("phead")) {
				return new PurchasePirHeader(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'phead' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "phist". With both flags false, new PurchaseCreditorsHistory(this,
		/// false, false) is built.
		/// </summary>
		public virtual PurchaseCreditorsHistory GetNewPurchaseCreditorsHistory(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("phist")) {
				return new PurchaseCreditorsHistory(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'phist' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "pline". A positional call GetNewPurchasePirLinesDetail(true) turns on
		/// initialiseRecordId and leaves initialiseValues at its default of true.
		/// </summary>
		public virtual PurchasePirLinesDetail GetNewPurchasePirLinesDetail(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pline")) {
				return new PurchasePirLinesDetail(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pline' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "plook". The exception is thrown from inside this method, so it
		/// reaches the caller without any partly built record.
		/// </summary>
		public virtual PurchaseLookup GetNewPurchaseLookup(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("plook")) {
				return new PurchaseLookup(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'plook' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "pmatch". A new PurchasePirMatchTable can be returned only while that
		/// code is reported as locked.
		/// </summary>
		public virtual PurchasePirMatchTable GetNewPurchasePirMatchTable(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pmatch")) {
				return new PurchasePirMatchTable(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pmatch' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "pname". Overriding this virtual method replaces both the lock check and
		/// the construction, so an override must repeat the IsTableLocked test to keep the rule.
		/// </summary>
		public virtual PurchaseAccount GetNewPurchaseAccount(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pname")) {
				return new PurchaseAccount(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pname' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "pnoml". The default call produces new PurchaseNominalTransfer(this,
		/// true, false).
		/// </summary>
		public virtual PurchaseNominalTransfer GetNewPurchaseNominalTransfer(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pnoml")) {
				return new PurchaseNominalTransfer(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pnoml' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "pparm". Like the other methods here, it never looks for an existing row;
		/// it always builds a new object when the lock is present.
		/// </summary>
		public virtual PurchaseOption GetNewPurchaseOption(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pparm")) {
				return new PurchaseOption(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pparm' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "pprfls". The sales counterpart, GetNewSalesCustomerProfile, uses
		/// "sprfls", so each ledger has its own lock.
		/// </summary>
		public virtual PurchaseSupplierProfile GetNewPurchaseSupplierProfile(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pprfls")) {
				return new PurchaseSupplierProfile(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pprfls' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "ppurch". The lock must be in place when the call is made; acquiring it
		/// afterwards does not affect a call that has already thrown.
		/// </summary>
		public virtual PurchaseSupplyCode GetNewPurchaseSupplyCode(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("ppurch")) {
				return new PurchaseSupplyCode(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'ppurch' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "preasn". GetNewPurchaseReasonsForHolding(initialiseRecordId: true,
		/// initialiseValues: false) gives new PurchaseReasonsForHolding(this, false, true).
		/// </summary>
		public virtual PurchaseReasonsForHolding GetNewPurchaseReasonsForHolding(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("preasn")) {
				return new PurchaseReasonsForHolding(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'preasn' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "pterms". With default arguments, initialiseValues is true and
		/// initialiseRecordId is false.
		/// </summary>
		public virtual PurchaseTermsProfile GetNewPurchaseTermsProfile(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pterms")) {
				return new PurchaseTermsProfile(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pterms' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "ptran". The sales counterpart, GetNewSalesTransaction, uses "stran",
		/// and a lock on one does not satisfy the other here.
		/// </summary>
		public virtual PurchaseTransaction GetNewPurchaseTransaction(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("ptran")) {
				return new PurchaseTransaction(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'ptran' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "pview". This is the last purchase-side method; the sales methods that
		/// follow use the same pattern with codes beginning with s.
		/// </summary>
		public virtual PurchaseView GetNewPurchaseView(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("pview")) {
				return new PurchaseView(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'pview' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "salloc". The default call produces new SalesAllocation(this, true,
		/// false).
		/// </summary>
		public virtual SalesAllocation GetNewSalesAllocation(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("salloc")) {
				return new SalesAllocation(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'salloc' since no table lock has been placed on the table.");
		}


		public virtual SalesAnalysis GetNewSalesAnalysis(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sanal")) {
				return new SalesAnalysis(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sanal' since no table lock has been placed on the table.");
		}


		public virtual SalesCustomerAttribute GetNewSalesCustomerAttribute(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("scontattr")) {
				return new SalesCustomerAttribute(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'scontattr' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// "sdealloch" here and "sdealloct" in the next method mirror the purchase pair. Each one
		/// needs its own lock before its record can be created.
		/// </summary>
		public virtual SalesRectfdAllocation GetNewSalesRectfdAllocation(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sdealloch")) {
				return new SalesRectfdAllocation(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sdealloch' since no table lock has been placed on the table.");
		}


		public virtual SalesRectfdAllocTran GetNewSalesRectfdAllocTran(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sdealloct")) {
				return new SalesRectfdAllocTran(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sdealloct' since no table lock has been placed on the table.");
		}


		public virtual SalesDebtorsHistory GetNewSalesDebtorsHistory(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("shist")) {
				return new SalesDebtorsHistory(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'shist' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "sladlett". GetNewSalesDebtMgmtOption below uses "sladlopts", so the two
		/// are locked independently.
		/// </summary>
		public virtual SalesCorrespContent GetNewSalesCorrespContent(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sladlett")) {
				return new SalesCorrespContent(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sladlett' since no table lock has been placed on the table.");
		}


		public virtual SalesDebtMgmtOption GetNewSalesDebtMgmtOption(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sladlopts")) {
				return new SalesDebtMgmtOption(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sladlopts' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "slcmacts". No other method in this class checks it, so only this
		/// factory depends on that lock.
		/// </summary>
		public virtual SalesCreditManagementDiaryAction GetNewSalesCreditManagementDiaryAction(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("slcmacts")) {
				return new SalesCreditManagementDiaryAction(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'slcmacts' since no table lock has been placed on the table.");
		}


		public virtual SalesLookup GetNewSalesLookup(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("slook")) {
				return new SalesLookup(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'slook' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "sname". GetNewSalesAccount(true) gives new SalesAccount(this, true,
		/// true): the true fills initialiseRecordId, and initialiseValues keeps its default of
		/// true.
		/// </summary>
		public virtual SalesAccount GetNewSalesAccount(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sname")) {
				return new SalesAccount(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sname' since no table lock has been placed on the table.");
		}


		public virtual SalesNominalTransfer GetNewSalesNominalTransfer(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("snoml")) {
				return new SalesNominalTransfer(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'snoml' since no table lock has been placed on the table.");
		}


		public virtual SalesOption GetNewSalesOption(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sparm")) {
				return new SalesOption(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sparm' since no table lock has been placed on the table.");
		}


		public virtual SalesCustomerProfile GetNewSalesCustomerProfile(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sprfls")) {
				return new SalesCustomerProfile(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sprfls' since no table lock has been placed on the table.");
		}


		public virtual SalesReasonsForDispute GetNewSalesReasonsForDispute(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sreasn")) {
				return new SalesReasonsForDispute(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sreasn' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "ssale". An unlocked table raises an exception whose message names
		/// "ssale".
		/// </summary>
		public virtual SalesCode GetNewSalesCode(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("ssale")) {
				return new SalesCode(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'ssale' since no table lock has been placed on the table.");
		}


		public virtual SalesTermsProfile GetNewSalesTermsProfile(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sterms")) {
				return new SalesTermsProfile(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sterms' since no table lock has been placed on the table.");
		}


		public virtual SalesTransaction GetNewSalesTransaction(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("stran")) {
				return new SalesTransaction(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'stran' since no table lock has been placed on the table.");
		}


		public virtual SalesView GetNewSalesView(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("sview")) {
				return new SalesView(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'sview' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "swxsgrp", the last of the sales-side codes in this class.
		/// </summary>
		public virtual SalesGroup GetNewSalesGroup(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("swxsgrp")) {
				return new SalesGroup(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'swxsgrp' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The EC VAT factories start here and use codes beginning with v. "vcntry", "vcomm" and
		/// "vlook" are each checked on their own.
		/// </summary>
		public virtual ECVATCountry GetNewECVATCountry(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("vcntry")) {
				return new ECVATCountry(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'vcntry' since no table lock has been placed on the table.");
		}


		public virtual ECVATCommodity GetNewECVATCommodity(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("vcomm")) {
				return new ECVATCommodity(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'vcomm' since no table lock has been placed on the table.");
		}


		public virtual ECVATLookup GetNewECVATLookup(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("vlook")) {
				return new ECVATLookup(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'vlook' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The payroll factories start here and use codes beginning with w. The first is "wbank",
		/// and the pattern is the same as before.
		/// </summary>
		public virtual PayrollBankDetail GetNewPayrollBankDetail(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("wbank")) {
				return new PayrollBankDetail(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'wbank' since no table lock has been placed on the table.");
		}


		public virtual PayrollCalculationReport GetNewPayrollCalculationReport(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("wcarp")) {
				return new PayrollCalculationReport(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'wcarp' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "wclndr". GetNewPayrollCalendar(false, false) gives new
		/// PayrollCalendar(this, false, false).
		/// </summary>
		public virtual PayrollCalendar GetNewPayrollCalendar(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("wclndr")) {
				return new PayrollCalendar(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'wclndr' since no table lock has been placed on the table.");
		}



		public virtual PayrollCoinage GetNewPayrollCoinage(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("wcnvd")) {
				return new PayrollCoinage(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'wcnvd' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The guard uses "wconf". The exception is thrown before any construction, so a failed
		/// call leaves nothing behind.
		/// </summary>
		public virtual PayrollCompanyOnlineFiling GetNewPayrollCompanyOnlineFiling(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("wconf")) {
				return new PayrollCompanyOnlineFiling(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'wconf' since no table lock has been placed on the table.");
		}


		/// <summary>
		/// The table code is "wcontacts". The default call produces new
		/// PayrollEmployeeContact(this, true, false).
		/// </summary>
		public virtual PayrollEmployeeContact GetNewPayrollEmployeeContact(bool initialiseRecordId=false, bool initialiseValues=true) {
			if (DataLockingManager.IsTableLocked("wcontacts")) {
				return new PayrollEmployeeContact(this, initialiseValues, initialiseRecordId);
			}
			throw new Exception("Unable to create a new record for 'wcontacts' since no table lock has been placed on the table.");
		}

	}
}
