/*
 * Creates new record objects for a long run of company tables, each one gated on a table lock.
 * Every factory asks DataLockingManager whether its own table key is locked. If it is, the factory
 * builds the matching model from this context and the two initialisation flags. If not, it throws
 * a plain System.Exception that names the table. No method here places or releases a lock, so
 * callers must lock the table before asking for a new record. Each factory is virtual, so a
 * derived context can replace any single one.
 */
using _Core = Pegasus.Opera3SE.Data.OperaORM.Core;
using _Company = Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    using System = global::System;
    public partial class CompanyDatabase : _Core.CoreContext
    { 
        /// <summary>
        /// Returns a CashbookEcbSoftwareName bound to this context, but only while 'absoft' is
        /// locked. The flags are declared id-first and handed to the constructor values-first. A
        /// bare call therefore passes (this, true, false): initialiseValues is true and
        /// initialiseRecordId is false.
        /// </summary>
        public virtual _Company.CashbookEcbSoftwareName GetNewCashbookEcbSoftwareName(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            // The lock state is queried on each call and no result is kept here. Whether a record
            // can be created depends on the lock at the moment of the call.
            if (DataLockingManager.IsTableLocked("absoft"))
            {
				// The model receives this context itself, so the new record belongs to this
				// database instance. The constructor takes the values flag before the record-id
				// flag.
				var cashbookEcbSoftwareName = new _Company.CashbookEcbSoftwareName(this, initialiseValues, initialiseRecordId);

				return cashbookEcbSoftwareName;
            }
            else
            {
                // The exception is a general Exception, not a more specific type. A caller that
                // wants to handle a missing lock has to catch Exception and can tell which table
                // failed only from the message text.
                throw new System.Exception("Unable to create a new record for 'absoft' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Same gate for 'accode'. A call such as GetNewCashbookEcbCodeConversion(true, false)
        /// reaches the constructor as (this, false, true), because the flags are passed
        /// values-first.
        /// </summary>
        public virtual _Company.CashbookEcbCodeConversion GetNewCashbookEcbCodeConversion(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("accode"))
            {
				var cashbookEcbCodeConversion = new _Company.CashbookEcbCodeConversion(this, initialiseValues, initialiseRecordId);

				return cashbookEcbCodeConversion;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'accode' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a CashbookEcbDataMapping once 'admap' is locked. When the lock check fails no
        /// model is constructed at all, so nothing partly set up reaches the caller.
        /// </summary>
        public virtual _Company.CashbookEcbDataMapping GetNewCashbookEcbDataMapping(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("admap"))
            {
				var cashbookEcbDataMapping = new _Company.CashbookEcbDataMapping(this, initialiseValues, initialiseRecordId);

				return cashbookEcbDataMapping;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'admap' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Checks only 'adpout'. A lock on the related header table 'ahpout' does not let this
        /// detail factory create a record; each table needs its own lock.
        /// </summary>
        public virtual _Company.CashbookEcbPaymentDetail GetNewCashbookEcbPaymentDetail(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("adpout"))
            {
				var cashbookEcbPaymentDetail = new _Company.CashbookEcbPaymentDetail(this, initialiseValues, initialiseRecordId);

				return cashbookEcbPaymentDetail;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'adpout' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a CashbookEntry for 'aentry'. The lock key is an exact string and must match the
        /// name the caller used when it locked the table.
        /// </summary>
        public virtual _Company.CashbookEntry GetNewCashbookEntry(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("aentry"))
            {
				var cashbookEntry = new _Company.CashbookEntry(this, initialiseValues, initialiseRecordId);

				return cashbookEntry;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'aentry' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Guards CashbookEcbHookName creation with the 'ahknam' lock. With the default arguments
        /// the record id is left uninitialised and the values are initialised.
        /// </summary>
        public virtual _Company.CashbookEcbHookName GetNewCashbookEcbHookName(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ahknam"))
            {
				var cashbookEcbHookName = new _Company.CashbookEcbHookName(this, initialiseValues, initialiseRecordId);

				return cashbookEcbHookName;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ahknam' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Header factory for 'ahpout'. Locking this table does not cover 'adpout', so building a
        /// header together with its details needs both locks.
        /// </summary>
        public virtual _Company.CashbookEcbPaymentHeader GetNewCashbookEcbPaymentHeader(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ahpout"))
            {
				var cashbookEcbPaymentHeader = new _Company.CashbookEcbPaymentHeader(this, initialiseValues, initialiseRecordId);

				return cashbookEcbPaymentHeader;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ahpout' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Returns a CashbookNominalTransfer tied to this context when 'anoml' is locked, and
        /// throws a message naming 'anoml' otherwise.
        /// </summary>
        public virtual _Company.CashbookNominalTransfer GetNewCashbookNominalTransfer(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("anoml"))
            {
				var cashbookNominalTransfer = new _Company.CashbookNominalTransfer(this, initialiseValues, initialiseRecordId);

				return cashbookNominalTransfer;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'anoml' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a CashbookOption under the 'aparm' lock. Because the method is virtual, a
        /// subclass can change how options are created without touching the other factories.
        /// </summary>
        public virtual _Company.CashbookOption GetNewCashbookOption(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("aparm"))
            {
				var cashbookOption = new _Company.CashbookOption(this, initialiseValues, initialiseRecordId);

				return cashbookOption;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'aparm' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Gated on 'apname'. Passing (false, false) builds a CashbookPayeeName with neither its
        /// values nor its record id initialised.
        /// </summary>
        public virtual _Company.CashbookPayeeName GetNewCashbookPayeeName(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("apname"))
            {
				var cashbookPayeeName = new _Company.CashbookPayeeName(this, initialiseValues, initialiseRecordId);

				return cashbookPayeeName;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'apname' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Recurring entry factory for 'arhead'. Its line table 'arline' has a separate factory and
        /// a separate lock check.
        /// </summary>
        public virtual _Company.CashbookRecurringEntry GetNewCashbookRecurringEntry(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("arhead"))
            {
				var cashbookRecurringEntry = new _Company.CashbookRecurringEntry(this, initialiseValues, initialiseRecordId);

				return cashbookRecurringEntry;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'arhead' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a CashbookRecurringTransaction only under the 'arline' lock. Holding the 'arhead'
        /// lock alone makes this call throw.
        /// </summary>
        public virtual _Company.CashbookRecurringTransaction GetNewCashbookRecurringTransaction(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("arline"))
            {
				var cashbookRecurringTransaction = new _Company.CashbookRecurringTransaction(this, initialiseValues, initialiseRecordId);

				return cashbookRecurringTransaction;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'arline' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Script line factory keyed on 'ascrln'. It does not consult the 'ascrpt' lock used for
        /// the script header.
        /// </summary>
        public virtual _Company.CashbookEcbScriptLine GetNewCashbookEcbScriptLine(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ascrln"))
            {
				var cashbookEcbScriptLine = new _Company.CashbookEcbScriptLine(this, initialiseValues, initialiseRecordId);

				return cashbookEcbScriptLine;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ascrln' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a CashbookEcbScript while 'ascrpt' is locked. Its lines are obtained separately
        /// through the 'ascrln' factory.
        /// </summary>
        public virtual _Company.CashbookEcbScript GetNewCashbookEcbScript(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ascrpt"))
            {
				var cashbookEcbScript = new _Company.CashbookEcbScript(this, initialiseValues, initialiseRecordId);

				return cashbookEcbScript;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ascrpt' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Gated on 'astat'. When the lock check passes, the statement object is returned to the
        /// caller as soon as it is constructed.
        /// </summary>
        public virtual _Company.CashbookEcbStatement GetNewCashbookEcbStatement(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("astat"))
            {
				var cashbookEcbStatement = new _Company.CashbookEcbStatement(this, initialiseValues, initialiseRecordId);

				return cashbookEcbStatement;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'astat' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Returns a CashbookTransactionsLine for 'atran'. With (true, true), both flags reach the
        /// constructor as true, so the argument order makes no difference in that case.
        /// </summary>
        public virtual _Company.CashbookTransactionsLine GetNewCashbookTransactionsLine(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("atran"))
            {
				var cashbookTransactionsLine = new _Company.CashbookTransactionsLine(this, initialiseValues, initialiseRecordId);

				return cashbookTransactionsLine;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'atran' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a CashbookType under the 'atype' lock. Without the lock the call throws instead
        /// of returning null.
        /// </summary>
        public virtual _Company.CashbookType GetNewCashbookType(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("atype"))
            {
				var cashbookType = new _Company.CashbookType(this, initialiseValues, initialiseRecordId);

				return cashbookType;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'atype' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Audit log records follow the same rule and need 'audlog' locked before a SystemAuditLog
        /// can be created through this context.
        /// </summary>
        public virtual _Company.SystemAuditLog GetNewSystemAuditLog(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("audlog"))
            {
				var systemAuditLog = new _Company.SystemAuditLog(this, initialiseValues, initialiseRecordId);

				return systemAuditLog;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'audlog' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// BacsSequence factory keyed on 'bacsseq'. The error message repeats this exact key, so it
        /// can be matched to the lock the caller should have taken.
        /// </summary>
        public virtual _Company.BacsSequence GetNewBacsSequence(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("bacsseq"))
            {
				var bacsSequence = new _Company.BacsSequence(this, initialiseValues, initialiseRecordId);

				return bacsSequence;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'bacsseq' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a StockBatchNumber once 'cbatch' is locked. A lock on a different stock table
        /// does not satisfy this check.
        /// </summary>
        public virtual _Company.StockBatchNumber GetNewStockBatchNumber(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cbatch"))
            {
				var stockBatchNumber = new _Company.StockBatchNumber(this, initialiseValues, initialiseRecordId);

				return stockBatchNumber;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cbatch' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Gated on 'cbatse'. This key is distinct from 'cbatch', so batch numbers and batched
        /// serials each need their own lock.
        /// </summary>
        public virtual _Company.StockBatchedSerial GetNewStockBatchedSerial(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cbatse"))
            {
				var stockBatchedSerial = new _Company.StockBatchedSerial(this, initialiseValues, initialiseRecordId);

				return stockBatchedSerial;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cbatse' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a StockCarrier under the 'ccarr' lock, passing the values flag before the
        /// record-id flag as the other factories do.
        /// </summary>
        public virtual _Company.StockCarrier GetNewStockCarrier(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ccarr"))
            {
				var stockCarrier = new _Company.StockCarrier(this, initialiseValues, initialiseRecordId);

				return stockCarrier;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ccarr' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Returns a StockCategory bound to this context while 'ccatg' is locked.
        /// </summary>
        public virtual _Company.StockCategory GetNewStockCategory(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ccatg"))
            {
				var stockCategory = new _Company.StockCategory(this, initialiseValues, initialiseRecordId);

				return stockCategory;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ccatg' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Price detail factory for 'cdetl'. The default call initialises values and leaves the
        /// record id alone, giving the constructor arguments (this, true, false).
        /// </summary>
        public virtual _Company.StockPriceDetail GetNewStockPriceDetail(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cdetl"))
            {
				var stockPriceDetail = new _Company.StockPriceDetail(this, initialiseValues, initialiseRecordId);

				return stockPriceDetail;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cdetl' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a StockDiscountMatrix only after the 'cdisc' lock check succeeds. Otherwise it
        /// throws before anything is constructed.
        /// </summary>
        public virtual _Company.StockDiscountMatrix GetNewStockDiscountMatrix(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cdisc"))
            {
				var stockDiscountMatrix = new _Company.StockDiscountMatrix(this, initialiseValues, initialiseRecordId);

				return stockDiscountMatrix;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cdisc' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a StockProfile keyed on 'cfact'. The model type and the lock key are paired only
        /// by this method, so this is where that pairing would be changed.
        /// </summary>
        public virtual _Company.StockProfile GetNewStockProfile(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cfact"))
            {
				var stockProfile = new _Company.StockProfile(this, initialiseValues, initialiseRecordId);

				return stockProfile;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cfact' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Goods-received header factory for 'cghead'. The line factory checks 'cgline', so a
        /// header and its lines need both tables locked.
        /// </summary>
        public virtual _Company.StockGRNHeader GetNewStockGRNHeader(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cghead"))
            {
				var stockGRNHeader = new _Company.StockGRNHeader(this, initialiseValues, initialiseRecordId);

				return stockGRNHeader;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cghead' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a StockGRNLine under the 'cgline' lock. The 'cghead' lock is not consulted here.
        /// </summary>
        public virtual _Company.StockGRNLine GetNewStockGRNLine(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cgline"))
            {
				var stockGRNLine = new _Company.StockGRNLine(this, initialiseValues, initialiseRecordId);

				return stockGRNLine;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cgline' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a BOMWorkOrder while 'chead' is locked. Its order lines come from the 'cline'
        /// factory, which has its own lock check.
        /// </summary>
        public virtual _Company.BOMWorkOrder GetNewBOMWorkOrder(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("chead"))
            {
				var bOMWorkOrder = new _Company.BOMWorkOrder(this, initialiseValues, initialiseRecordId);

				return bOMWorkOrder;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'chead' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Historical stock factory gated on 'chval'. It throws a message naming 'chval' when the
        /// lock is absent.
        /// </summary>
        public virtual _Company.StockHistoricalStock GetNewStockHistoricalStock(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("chval"))
            {
				var stockHistoricalStock = new _Company.StockHistoricalStock(this, initialiseValues, initialiseRecordId);

				return stockHistoricalStock;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'chval' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a BOMWOrderLine only under the 'cline' lock. A lock on 'chead' alone makes this
        /// call throw.
        /// </summary>
        public virtual _Company.BOMWOrderLine GetNewBOMWOrderLine(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cline"))
            {
				var bOMWOrderLine = new _Company.BOMWOrderLine(this, initialiseValues, initialiseRecordId);

				return bOMWOrderLine;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cline' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a StockPriceList for 'clist'. Calling it with (true, false) passes (this, false,
        /// true), so the record id is initialised but the values are not.
        /// </summary>
        public virtual _Company.StockPriceList GetNewStockPriceList(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("clist"))
            {
				var stockPriceList = new _Company.StockPriceList(this, initialiseValues, initialiseRecordId);

				return stockPriceList;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'clist' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Landed cost group factory keyed on 'clndcg'. This key differs from 'clndct' by one
        /// letter, and each factory checks only its own key.
        /// </summary>
        public virtual _Company.StockLandedCostGroup GetNewStockLandedCostGroup(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("clndcg"))
            {
				var stockLandedCostGroup = new _Company.StockLandedCostGroup(this, initialiseValues, initialiseRecordId);

				return stockLandedCostGroup;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'clndcg' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a StockLandedCostType under 'clndct'. Locking 'clndcg' does not satisfy this
        /// check.
        /// </summary>
        public virtual _Company.StockLandedCostType GetNewStockLandedCostType(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("clndct"))
            {
				var stockLandedCostType = new _Company.StockLandedCostType(this, initialiseValues, initialiseRecordId);

				return stockLandedCostType;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'clndct' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a StockGRNLinesMatched record while 'cmatch' is locked. It does not check either
        /// of the GRN header or line locks.
        /// </summary>
        public virtual _Company.StockGRNLinesMatched GetNewStockGRNLinesMatched(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cmatch"))
            {
				var stockGRNLinesMatched = new _Company.StockGRNLinesMatched(this, initialiseValues, initialiseRecordId);

				return stockGRNLinesMatched;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cmatch' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Stock item factory gated on 'cname'. Its extra-data records come from the 'cnxtra'
        /// factory, which needs its own lock.
        /// </summary>
        public virtual _Company.StockItem GetNewStockItem(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cname"))
            {
				var stockItem = new _Company.StockItem(this, initialiseValues, initialiseRecordId);

				return stockItem;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cname' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Returns a StockNominalTransfer under 'cnoml'. This is a separate key from the cashbook
        /// 'anoml' table, even though the model names are alike.
        /// </summary>
        public virtual _Company.StockNominalTransfer GetNewStockNominalTransfer(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cnoml"))
            {
				var stockNominalTransfer = new _Company.StockNominalTransfer(this, initialiseValues, initialiseRecordId);

				return stockNominalTransfer;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cnoml' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a StockNameExtra only when 'cnxtra' is locked. A lock on 'cname' does not cover
        /// it.
        /// </summary>
        public virtual _Company.StockNameExtra GetNewStockNameExtra(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cnxtra"))
            {
				var stockNameExtra = new _Company.StockNameExtra(this, initialiseValues, initialiseRecordId);

				return stockNameExtra;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cnxtra' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a StockParameter under the 'cparm' lock. This is the stock counterpart of the
        /// 'aparm' options factory and has a separate key.
        /// </summary>
        public virtual _Company.StockParameter GetNewStockParameter(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cparm"))
            {
				var stockParameter = new _Company.StockParameter(this, initialiseValues, initialiseRecordId);

				return stockParameter;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cparm' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Return-to-vendor header factory for 'crhead'. Its lines are created through 'crline'
        /// with a separate lock check.
        /// </summary>
        public virtual _Company.StockRTVHeader GetNewStockRTVHeader(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("crhead"))
            {
				var stockRTVHeader = new _Company.StockRTVHeader(this, initialiseValues, initialiseRecordId);

				return stockRTVHeader;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'crhead' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a StockRTVLine under 'crline'. Holding only the 'crhead' lock leads to the
        /// exception below.
        /// </summary>
        public virtual _Company.StockRTVLine GetNewStockRTVLine(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("crline"))
            {
				var stockRTVLine = new _Company.StockRTVLine(this, initialiseValues, initialiseRecordId);

				return stockRTVLine;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'crline' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Serial number factory keyed on 'cserno'. It is not related to the 'cbatse'
        /// batched-serial lock.
        /// </summary>
        public virtual _Company.StockSerialNumber GetNewStockSerialNumber(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cserno"))
            {
				var stockSerialNumber = new _Company.StockSerialNumber(this, initialiseValues, initialiseRecordId);

				return stockSerialNumber;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cserno' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a StockBatchSplit while 'csplit' is locked. It builds the object and returns it
        /// without any further checks.
        /// </summary>
        public virtual _Company.StockBatchSplit GetNewStockBatchSplit(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("csplit"))
            {
				var stockBatchSplit = new _Company.StockBatchSplit(this, initialiseValues, initialiseRecordId);

				return stockBatchSplit;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'csplit' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a BOMAssemblyComponent under the 'cstruc' lock. It does not depend on the
        /// work-order tables 'chead' or 'cline'.
        /// </summary>
        public virtual _Company.BOMAssemblyComponent GetNewBOMAssemblyComponent(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cstruc"))
            {
				var bOMAssemblyComponent = new _Company.BOMAssemblyComponent(this, initialiseValues, initialiseRecordId);

				return bOMAssemblyComponent;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cstruc' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Per-warehouse stock factory gated on 'cstwh'. The default flags initialise values and
        /// leave the record id uninitialised.
        /// </summary>
        public virtual _Company.StockPerWarehouse GetNewStockPerWarehouse(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("cstwh"))
            {
				var stockPerWarehouse = new _Company.StockPerWarehouse(this, initialiseValues, initialiseRecordId);

				return stockPerWarehouse;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'cstwh' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a StockTakeProfile once 'ctakepr' is locked. Like every factory here it is
        /// virtual and can be overridden on its own.
        /// </summary>
        public virtual _Company.StockTakeProfile GetNewStockTakeProfile(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ctakepr"))
            {
				var stockTakeProfile = new _Company.StockTakeProfile(this, initialiseValues, initialiseRecordId);

				return stockTakeProfile;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ctakepr' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Traceable item factory keyed on 'ctitem'. The related tracking table 'ctrack' is checked
        /// by its own factory.
        /// </summary>
        public virtual _Company.StockTraceableItem GetNewStockTraceableItem(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ctitem"))
            {
				var stockTraceableItem = new _Company.StockTraceableItem(this, initialiseValues, initialiseRecordId);

				return stockTraceableItem;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ctitem' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Builds a StockTrackingOfItem only under the 'ctrack' lock. Holding 'ctitem' does not
        /// satisfy this check.
        /// </summary>
        public virtual _Company.StockTrackingOfItem GetNewStockTrackingOfItem(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ctrack"))
            {
				var stockTrackingOfItem = new _Company.StockTrackingOfItem(this, initialiseValues, initialiseRecordId);

				return stockTrackingOfItem;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ctrack' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Stock transaction factory for 'ctran'. Its extra-data records use 'ctxtra', so writing
        /// both needs both locks.
        /// </summary>
        public virtual _Company.StockTransaction GetNewStockTransaction(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ctran"))
            {
				var stockTransaction = new _Company.StockTransaction(this, initialiseValues, initialiseRecordId);

				return stockTransaction;
            }
            else
            {
                throw new System.Exception("Unable to create a new record for 'ctran' since no table lock has been placed on the table.");
            }
        }
        
        /// <summary>
        /// Creates a StockTransactionExtra while 'ctxtra' is locked. A lock on 'ctran' alone makes
        /// this call throw.
        /// </summary>
        public virtual _Company.StockTransactionExtra GetNewStockTransactionExtra(bool initialiseRecordId = false, bool initialiseValues = true) 
        {
            if (DataLockingManager.IsTableLocked("ctxtra"))
            {
				var stockTransactionExtra = new _Company.StockTransactionExtra(this, initialiseValues, initialiseRecordId);

				return stockTransactionExtra;
            }
            else
            {
                // The message names 'ctxtra', which is the same key checked above. That lets the
                // caller see which lock is missing.
                throw new System.Exception("Unable to create a new record for 'ctxtra' since no table lock has been placed on the table.");
            }
        }
    }
}
