/*
 * Creates new, unsaved entity objects for this company's tables, and each one is allowed only
 * while its table is locked. Every factory method asks DataLockingManager whether its own table
 * name is locked. If it is, the method builds the entity from this context and the two flags and
 * returns it. If not, it throws before any object exists. The caller must place the lock before
 * calling, and the lock is per table, so a header table and its line table each need their own
 * lock; nothing here takes, holds or releases a lock.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    using System = global::System;
    public partial class CompanyDatabase : CoreContext
    {
        /// <summary>
        /// Both flags are optional bools: with no arguments, initialiseRecordId is false and
        /// initialiseValues is true. The constructor takes them in the opposite order, as (this,
        /// initialiseValues, initialiseRecordId). So GetNewCostingEstimateHeader(true) passes
        /// (this, true, true), and GetNewCostingEstimateHeader(true, false) passes (this, false,
        /// true). Swapping the positional arguments here would still compile and would quietly mix
        /// up the two meanings.
        /// </summary>
        public virtual CostingEstimateHeader GetNewCostingEstimateHeader(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The check runs before construction. When 'jehead' is not locked, no entity is built,
            // so none of its constructor's work happens.
            if (DataLockingManager.IsTableLocked("jehead"))
            {
                // Passing this ties the new entity to the same context instance whose lock state
                // was just checked.
                CostingEstimateHeader Entity = new CostingEstimateHeader(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                // A plain System.Exception is thrown, so callers can't tell this failure apart by
                // type and must catch Exception. The file's using alias makes System here mean the
                // global System namespace, whatever else named System is in scope.
                throw new System.Exception("Unable to create a new record for 'jehead' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Locking 'jehead' does not cover this method, because it checks 'jeline' by itself.
        /// Creating an estimate header and its detail lines therefore needs both tables locked.
        /// </summary>
        public virtual CostingEstimateDetail GetNewCostingEstimateDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("jeline"))
            {
                CostingEstimateDetail Entity = new CostingEstimateDetail(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                // The table name appears twice, in the check and in this message. A rename must
                // change both, or the error will name a table other than the one checked.
                throw new System.Exception("Unable to create a new record for 'jeline' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Because the method is virtual, a derived context can override it. The 'jparm' lock rule
        /// then holds only if the override keeps the same check.
        /// </summary>
        public virtual CostingParameter GetNewCostingParameter(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("jparm"))
            {
                CostingParameter Entity = new CostingParameter(this, initialiseValues, initialiseRecordId);
                // The method keeps no reference of its own to the entity and hands it straight
                // back to the caller.
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'jparm' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Worked case: if 'jphead' is locked, GetNewCostingFramework(false, false) returns a
        /// CostingFramework built with (this, false, false). If it is not locked, the else branch
        /// throws and nothing is returned.
        /// </summary>
        public virtual CostingFramework GetNewCostingFramework(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("jphead"))
            {
                CostingFramework Entity = new CostingFramework(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'jphead' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Only the naming links this to 'jphead' above. The guard checks 'jpline' alone, so a lock
        /// on the framework header table does not allow detail rows to be created.
        /// </summary>
        public virtual CostingFrameworkDetail GetNewCostingFrameworkDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("jpline"))
            {
                CostingFrameworkDetail Entity = new CostingFrameworkDetail(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'jpline' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The lock state is read once, at the moment of the call. If the lock is released after
        /// the entity is returned, nothing in this method notices.
        /// </summary>
        public virtual CostingRate GetNewCostingRate(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // The if/else shape gives exactly two outcomes, a new CostingRate or an exception, so
            // this method never returns null.
            if (DataLockingManager.IsTableLocked("jrate"))
            {
                CostingRate Entity = new CostingRate(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'jrate' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The lock rule depends only on the literal 'jscon'. A typo in it would check some other
        /// table name and could throw, or pass, for the wrong reason.
        /// </summary>
        public virtual CostingSubcontractor GetNewCostingSubcontractor(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("jscon"))
            {
                CostingSubcontractor Entity = new CostingSubcontractor(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'jscon' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// 'jscon' and 'jsctr' are separate locks. A caller creating a subcontractor and its
        /// transactions must lock both tables.
        /// </summary>
        public virtual CostingSubcontractorTransaction GetNewCostingSubcontractorTransaction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("jsctr"))
            {
                CostingSubcontractorTransaction Entity = new CostingSubcontractorTransaction(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'jsctr' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The rule applies the same way even though the type is named as a view: without a lock on
        /// 'jview', this method throws like the rest.
        /// </summary>
        public virtual CostingJobCostingView GetNewCostingJobCostingView(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("jview"))
            {
                CostingJobCostingView Entity = new CostingJobCostingView(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'jview' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Using named arguments, such as GetNewCostingWorkInProgress(initialiseRecordId: true),
        /// leaves initialiseValues at true. It also avoids confusion with the reversed order in the
        /// constructor call.
        /// </summary>
        public virtual CostingWorkInProgress GetNewCostingWorkInProgress(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            // If IsTableLocked itself throws, that exception passes straight to the caller and no
            // entity is constructed.
            if (DataLockingManager.IsTableLocked("jwipr"))
            {
                CostingWorkInProgress Entity = new CostingWorkInProgress(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'jwipr' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Defaults apply here as elsewhere: GetNewEditionCustomerProduct() calls the constructor
        /// as (this, true, false) once 'lcprod' is locked.
        /// </summary>
        public virtual EditionCustomerProduct GetNewEditionCustomerProduct(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("lcprod"))
            {
                EditionCustomerProduct Entity = new EditionCustomerProduct(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'lcprod' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Any exception from the EditionEdiFieldDefault constructor is not caught here, so a
        /// failure during initialisation reaches the caller directly.
        /// </summary>
        public virtual EditionEdiFieldDefault GetNewEditionEdiFieldDefault(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ldefa"))
            {
                EditionEdiFieldDefault Entity = new EditionEdiFieldDefault(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ldefa' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// 'ldetl' differs from 'ndetl' and 'ndetail' further down by one or two letters. Editing
        /// any of these literals needs care, since a slip would check another table's lock without
        /// any compile error.
        /// </summary>
        public virtual EditionEdiLookupDetail GetNewEditionEdiLookupDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ldetl"))
            {
                EditionEdiLookupDetail Entity = new EditionEdiLookupDetail(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ldetl' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// With initialiseValues false and initialiseRecordId false, the constructor receives
        /// (this, false, false). The lock check is the same whatever the flags are.
        /// </summary>
        public virtual EditionEdiDocumentDefault GetNewEditionEdiDocumentDefault(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ldocs"))
            {
                EditionEdiDocumentDefault Entity = new EditionEdiDocumentDefault(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ldocs' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The local variable exists only to be returned. Nothing is done with the object between
        /// its construction and the return.
        /// </summary>
        public virtual EditionEdiFieldElement GetNewEditionEdiFieldElement(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("lelem"))
            {
                EditionEdiFieldElement Entity = new EditionEdiFieldElement(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'lelem' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'lihead' only. Creating an edition header together with its transactions needs
        /// 'litran' locked as well, for the next method.
        /// </summary>
        public virtual EditionHeader GetNewEditionHeader(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("lihead"))
            {
                EditionHeader Entity = new EditionHeader(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'lihead' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This check is independent of 'lihead': a lock on 'litran' alone is enough for this
        /// method to succeed.
        /// </summary>
        public virtual EditionTransaction GetNewEditionTransaction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("litran"))
            {
                EditionTransaction Entity = new EditionTransaction(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'litran' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// A missing lock on 'lmess' is reported by exception rather than by a null or false
        /// result, so callers need a try block if they expect the lock may be absent.
        /// </summary>
        public virtual EditionEdiMessage GetNewEditionEdiMessage(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("lmess"))
            {
                EditionEdiMessage Entity = new EditionEdiMessage(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'lmess' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'lphead' alone. The line table 'lpline' is guarded separately by the next method.
        /// </summary>
        public virtual EditionPurchaseOrder GetNewEditionPurchaseOrder(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("lphead"))
            {
                EditionPurchaseOrder Entity = new EditionPurchaseOrder(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'lphead' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Order lines need 'lpline' locked whether or not 'lphead' is. The two checks never
        /// consult each other.
        /// </summary>
        public virtual EditionOrderLine GetNewEditionOrderLine(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("lpline"))
            {
                EditionOrderLine Entity = new EditionOrderLine(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'lpline' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The flags only reach the EditionEdiSegmentDetail constructor. This method does not look
        /// at them, so they cannot affect whether it throws.
        /// </summary>
        public virtual EditionEdiSegmentDetail GetNewEditionEdiSegmentDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("lsegm"))
            {
                EditionEdiSegmentDetail Entity = new EditionEdiSegmentDetail(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'lsegm' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The string 'lsheet' is the only link between this entity type and its table in this
        /// file. The table name is not derived from the class name.
        /// </summary>
        public virtual EditionEdiPSheetDefault GetNewEditionEdiPSheetDefault(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("lsheet"))
            {
                EditionEdiPSheetDefault Entity = new EditionEdiPSheetDefault(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'lsheet' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Same guard on 'ltabl'. Calling this in a loop checks the lock again on each call, so a
        /// lock dropped mid-loop makes a later call throw.
        /// </summary>
        public virtual EditionEdiLookupTable GetNewEditionEdiLookupTable(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ltabl"))
            {
                EditionEdiLookupTable Entity = new EditionEdiLookupTable(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ltabl' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Worked case: with 'nacnt' locked, GetNewNominalAccount(true) returns a NominalAccount
        /// built with (this, true, true), because the second flag keeps its default of true.
        /// </summary>
        public virtual NominalAccount GetNewNominalAccount(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nacnt"))
            {
                NominalAccount Entity = new NominalAccount(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nacnt' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'nbank' before construction. A lock placed on a different table, even a related
        /// one, does not satisfy this check.
        /// </summary>
        public virtual NominalBank GetNewNominalBank(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nbank"))
            {
                NominalBank Entity = new NominalBank(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nbank' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The exception is thrown inside the else branch, so no code after the if/else runs on
        /// failure and no partly built NominalBudget escapes.
        /// </summary>
        public virtual NominalBudget GetNewNominalBudget(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nbudg"))
            {
                NominalBudget Entity = new NominalBudget(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nbudg' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// 'nclndd' and 'nclndh', in the next method, differ only in the last letter and are
        /// separate locks. Calendar detail and header each need their own.
        /// </summary>
        public virtual NominalCalendarDetail GetNewNominalCalendarDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nclndd"))
            {
                NominalCalendarDetail Entity = new NominalCalendarDetail(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nclndd' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'nclndh'. Locking 'nclndd' for calendar details does not let this header be
        /// created.
        /// </summary>
        public virtual NominalCalendarHeader GetNewNominalCalendarHeader(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nclndh"))
            {
                NominalCalendarHeader Entity = new NominalCalendarHeader(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nclndh' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Because the method is virtual, a call through a CompanyDatabase reference may run an
        /// override. The behaviour described here is that of this base version.
        /// </summary>
        public virtual NominalCostCentre GetNewNominalCostCentre(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ncntr"))
            {
                NominalCostCentre Entity = new NominalCostCentre(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ncntr' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Guards 'ndetail', which is a different table from 'ndetl' in the next method despite the
        /// near-identical spelling.
        /// </summary>
        public virtual NominalTranDetail GetNewNominalTranDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ndetail"))
            {
                NominalTranDetail Entity = new NominalTranDetail(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ndetail' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'ndetl', not 'ndetail'. The two literals must not be swapped between these
        /// adjacent methods.
        /// </summary>
        public virtual NominalPreJournal GetNewNominalPreJournal(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ndetl"))
            {
                NominalPreJournal Entity = new NominalPreJournal(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ndetl' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Same two-outcome shape: a NominalDistribution when 'ndist' is locked, otherwise an
        /// exception naming 'ndist'.
        /// </summary>
        public virtual NominalDistribution GetNewNominalDistribution(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ndist"))
            {
                NominalDistribution Entity = new NominalDistribution(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ndist' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The class name starts with System, but the table checked is 'nextid'. The guard follows
        /// the string literal, not the type name.
        /// </summary>
        public virtual SystemNextId GetNewSystemNextId(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nextid"))
            {
                SystemNextId Entity = new SystemNextId(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nextid' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The constructor arguments are passed unchanged. Neither flag is checked or adjusted here
        /// before construction.
        /// </summary>
        public virtual NominalFactor GetNewNominalFactor(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nfact"))
            {
                NominalFactor Entity = new NominalFactor(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nfact' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'nhead' only. NominalPreJournal above checks 'ndetl', so creating both kinds of
        /// record needs two locks.
        /// </summary>
        public virtual NominalPreJrlHeader GetNewNominalPreJrlHeader(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nhead"))
            {
                NominalPreJrlHeader Entity = new NominalPreJrlHeader(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nhead' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Guarded by 'nhist'. If several contexts exist, this method asks only the
        /// DataLockingManager reachable from this one.
        /// </summary>
        public virtual NominalHistory GetNewNominalHistory(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nhist"))
            {
                NominalHistory Entity = new NominalHistory(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nhist' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// With no arguments, this behaves as GetNewNominalJournalMemo(false, true), passing (this,
        /// true, false) once 'njmemo' is locked.
        /// </summary>
        public virtual NominalJournalMemo GetNewNominalJournalMemo(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("njmemo"))
            {
                NominalJournalMemo Entity = new NominalJournalMemo(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'njmemo' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The table checked is 'njob', which the class name would not suggest. Only this literal
        /// fixes which lock a NominalDepartment needs.
        /// </summary>
        public virtual NominalDepartment GetNewNominalDepartment(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("njob"))
            {
                NominalDepartment Entity = new NominalDepartment(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'njob' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// 'nmrdet', 'nmrep' and 'nmrhed' in the next two methods are three distinct locks. None of
        /// them covers another.
        /// </summary>
        public virtual NominalMatrixReportDetail GetNewNominalMatrixReportDetail(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nmrdet"))
            {
                NominalMatrixReportDetail Entity = new NominalMatrixReportDetail(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nmrdet' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'nmrep' alone. A lock on 'nmrdet' or 'nmrhed' does not let this entity be
        /// created.
        /// </summary>
        public virtual NominalManagementReport GetNewNominalManagementReport(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nmrep"))
            {
                NominalManagementReport Entity = new NominalManagementReport(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nmrep' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Guarded by 'nmrhed'. The check and the message use the same literal, and they must stay
        /// in step if either is edited.
        /// </summary>
        public virtual NominalManagementHeaderReport GetNewNominalManagementHeaderReport(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nmrhed"))
            {
                NominalManagementHeaderReport Entity = new NominalManagementHeaderReport(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nmrhed' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Worked case: with 'nparm' unlocked, every call throws whatever flags are passed, for
        /// example GetNewNominalOption(true, true) as well as the default call.
        /// </summary>
        public virtual NominalOption GetNewNominalOption(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nparm"))
            {
                NominalOption Entity = new NominalOption(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nparm' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The returned NominalProject is new and is built fresh on each call. Two calls give two
        /// separate objects.
        /// </summary>
        public virtual NominalProject GetNewNominalProject(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nproj"))
            {
                NominalProject Entity = new NominalProject(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nproj' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Same gate on 'nrpkey'. The exception text states the rule, so a caller that logs the
        /// message can see which table's lock was missing.
        /// </summary>
        public virtual NominalReportKey GetNewNominalReportKey(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nrpkey"))
            {
                NominalReportKey Entity = new NominalReportKey(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nrpkey' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'nsubt'. This is separate from 'ntype' further down, so sub types and types each
        /// need their own lock.
        /// </summary>
        public virtual NominalSubType GetNewNominalSubType(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nsubt"))
            {
                NominalSubType Entity = new NominalSubType(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nsubt' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Guarded by 'ntran'. A failed check leaves the context as it was, since nothing is
        /// constructed or changed before the throw.
        /// </summary>
        public virtual NominalTransaction GetNewNominalTransaction(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ntran"))
            {
                NominalTransaction Entity = new NominalTransaction(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ntran' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Checks 'ntype' only. It does not depend on 'nsubt' being locked, or unlocked.
        /// </summary>
        public virtual NominalType GetNewNominalType(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("ntype"))
            {
                NominalType Entity = new NominalType(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ntype' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// Creates a NominalVatTransfer with (this, initialiseValues, initialiseRecordId), and only
        /// while 'nvat' is locked.
        /// </summary>
        public virtual NominalVatTransfer GetNewNominalVatTransfer(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nvat"))
            {
                NominalVatTransfer Entity = new NominalVatTransfer(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nvat' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// The type is named as a view, but this still needs a lock on 'nview' to create a record,
        /// like every other factory in this class.
        /// </summary>
        public virtual NominalView GetNewNominalView(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("nview"))
            {
                NominalView Entity = new NominalView(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'nview' since no table lock has been placed on the table.");
            }
        }
        /// <summary>
        /// This is the last factory in this part of the class. It checks 'palloc' and otherwise
        /// behaves like the ones above, including the reversed order of the flags in the
        /// constructor call.
        /// </summary>
        public virtual PurchaseAllocation GetNewPurchaseAllocation(bool initialiseRecordId = false, bool initialiseValues = true)
        {
            if (DataLockingManager.IsTableLocked("palloc"))
            {
                PurchaseAllocation Entity = new PurchaseAllocation(this, initialiseValues, initialiseRecordId);
                return Entity;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'palloc' since no table lock has been placed on the table.");
            }
        }
    }
}
