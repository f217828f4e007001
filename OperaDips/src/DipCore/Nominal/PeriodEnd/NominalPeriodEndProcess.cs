/*
 * Runs the nominal ledger period end for one company as a server command. Execute calls Initialise
 * to read the named-string parameters and start progress reporting. It then calls StartProcessing,
 * which opens and exclusively locks the company's nominal tables and validates that the period may
 * close. In a fixed order, StartProcessing then runs the VAT trawl, posts reversals of reversing
 * journals into the next period, tidies postings and advances the current period, updates
 * balances, optionally rebuilds history, updates OPA period status, runs linked-company transfers,
 * deletes rows flagged RecordStatus 2 and stores the highest transaction id. The steps share state
 * through properties: the inherited options and current-period model, NextPeriodStartDate, the
 * next-period calendar model, the ended and next period numbers, and one progress message whose
 * first bar advances as each step starts. On any exception the tables are unlocked, the failure is
 * reported, and Clean still releases the contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Data.Entity.Infrastructure;
using System.Text;
using System.Transactions;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipValidations;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using SystemCompanyControl = Pegasus.Opera3SE.Data.OperaORM.System.Models.SystemCompanyControl;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory;

using static System.FormattableString;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.PeriodEnd
{
    /// <summary>
    /// Registers the class as an IServerCommand export. The attribute limits callers, user types
    /// and run modes. It also declares NamedStringsMessage as the only detail type, which matches
    /// the cast Execute makes on its details argument.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "NominalPeriodEndProcess",
       Description = "Data Intensive Process - Nominal Ledger Period End",
       Author = "Pegasus",
       AllowCallerRoles = "ClientDLL",
       AllowUserTypes = "Opera",
       AllowRunModes = "Async,Planned",
       AllowDetailTypes = "NamedStringsMessage",
       AllowOverride = true,
       AllowWhenNotActivated = false)]
    public class NominalPeriodEndProcess : NominalProcessBase, IServerCommand
    {
        /// <summary>
        /// Leaves every setting at its default. Initialise, SetParameters and InitialiseData fill
        /// them in for each run.
        /// </summary>
        public NominalPeriodEndProcess()
        {
        }

        #region [ Variable ]

        protected const Int32 UpdateProgressMinCount = 100;    // This is the minimum count required until progress update occurs
        protected static readonly decimal UpdateProgressPercent = 20; // This is the % of total count at which progress updates are done.
        protected const Int32 BulkBatchSize = 1000;            // This is the number of records to be processed bulk update at a time.
        /// <summary>
        /// Set from NominalLedgerPeriodEndTaskNames.GetTotalTaskCount and used as Bar1Max. The step
        /// methods add one to Bar1Current as they start, so a new step also has to be reflected in
        /// that total for the bar to end at its maximum.
        /// </summary>
        private Int32 _totalTasksCount = 0;                    // Total number of tasks that needs to be run.
        private String _reportNameForNotification = String.Empty;  // The file name which will be displayed on the notification
        /// <summary>
        /// Set together with _reportNameForNotification whenever PostReversingJournals found
        /// reversing entries, whether or not the report call returned success. Only the
        /// notification branch of SendFinalProgress reads it, to add the server report line.
        /// </summary>
        private bool _reversingReportGenerated = false;        // Reversing report has generated
        /// <summary>
        /// Created on first use by the BulkUpdateUtil property. Clean nulls it, so the next access
        /// creates a new helper, and Initialise then gives that helper the request header and core
        /// objects.
        /// </summary>
        private BulkUpdateUtil _bulkUpdateUtil;                // Bulk Update Utility helper class

        #endregion [ Variable ]

        #region [ IServerCommand.Execute ]

        /// <summary>
        /// This method will be called when the command is run.
        /// Note that any thrown exceptions will be caught and returned to the caller.
        /// You must validate any provided parameters and ensure that no changes are made to the repository if there is an error.
        /// If you require to save any changes, return a response,  then call SaveChanges() on the __db.DbContext after which you can do more database operations.
        /// </summary>
        /// <param name="header">The header of the message.</param>
        /// <param name="details">The full details of the message.</param>
        /// <param name="coreObjects">Dependency Injection of objects not specific to this message, but provided by the IMS                                  infrastructure.</param>
        /// <returns>Returns a instance that inherits from MessageBase.
        /// This can be nullable - if there is no specific response message, just return null.
        /// Note that any exceptions throw will be returned to the caller.
        /// </returns>
        public MessageBase Execute(CommonRequestHeader header,
                                   MessageBase details,
                                   ICoreObjects coreObjects)
        {
            // These argument checks run before the try, so they throw to the caller instead of
            // producing a failed SimpleMessage. The cast of details below throws
            // InvalidCastException for any message type other than NamedStringsMessage.
            if (header == null)
                throw new Exception("The header can not be null.");

            if (details == null)
                throw new Exception("The message details can not be null.");

            if (coreObjects == null)
                throw new Exception("The coreObjects can not be null.");

            // Created before the try so both catch blocks have a result to fill.
            // SetupProcessProgressMessage replaces it with a fresh instance during Initialise.
            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;

                // The order matters. Initialise creates the progress message StartProcessing
                // requires, and sets the run mode and parameters SendFinalProgress uses. Clean
                // comes last because it nulls the header, InputBy and progress message and
                // disposes the contexts that SendFinalProgress still reads.
                Initialise();

                StartProcessing();

                SendFinalProgress(true, "Finished " + ProcessName);

                Clean();

                ProcessResult.Success = true;
                // TargetCompanyId is not reset by Clean, so it is still available for this audit
                // entry.
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (DipValidationException dvex)
            {
                // PreventLogAutoDiscard keeps the log of a failed run. Tables are unlocked here
                // and again inside Clean. A validation failure passes its own message text to the
                // user's progress or notification.
                CoreObjects.Logging.PreventLogAutoDiscard();

                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = dvex.Message;
                LogError("Failed " + ProcessName + ". " + dvex.Message + ".", null);
                SendFinalProgress(false, dvex.Message);
                Clean();
            }
            catch (Exception ex)
            {
                // For any other exception the full text goes into ProcessResult and the error log.
                // The user's progress message or notification gets ClientExceptionText instead of
                // ex.Message.
                CoreObjects.Logging.PreventLogAutoDiscard();

                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ".", ex);
                SendFinalProgress(false, ClientExceptionText);
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>
        /// Determines if this command is available for call. This will help command executers determine when to call if there are a lot of optional commands available.
        /// If you require a license to use this you must do your own validation and return true/false based on that.
        /// </summary>
        /// <returns>Returns a bool</returns>
        public bool IsAvailable()
        {
            // This transfer does not need a license
            return true;
        }

        #endregion [ IServerCommand.Execute ]

        #region [ Protected Properties ]

        /// <summary>
        /// NominalPeriodEndProcess switch values
        /// </summary>
        protected String ProcessName { get { return "Nominal Ledger Period End"; } }
        /// <summary>
        /// Replaced for each payroll-linked company in RunTransfers, where it is opened only to
        /// read that company's payroll options.
        /// </summary>
        protected CompanyDatabase SourcePayrollCompanyContext { get; set; } = null;
        /// <summary>
        /// Required parameter, passed to NominalAccountUpdate as CompressTransaction. Clean resets
        /// it to false.
        /// </summary>
        protected Boolean CompressTransactions { get; set; }
        /// <summary>
        /// The six Block flags are required parameters. They are read only by
        /// RunUpdateOpaPeriodStatus, which hands them to UpdateOpaPeriodStatus when OPA is in use.
        /// </summary>
        protected Boolean BlockSalesPostings { get; set; }
        protected Boolean BlockStockPostings { get; set; }
        protected Boolean BlockPurchasePostings { get; set; }
        protected Boolean BlockPayrollPostings { get; set; }
        protected Boolean BlockNominalPostings { get; set; }
        protected Boolean BlockFixedAssetsPostings { get; set; }
        /// <summary>
        /// Required parameter. When it is false, RebuildHistory still counts its step on the
        /// progress bar but runs no rebuild.
        /// </summary>
        protected Boolean RebuildNominalHistory { get; set; }
        /// <summary>
        /// Set by SetSystemMandatory. It is one of the two conditions RunTransfers needs before
        /// running linked-company transfers; the other is that the ended period was not the last.
        /// </summary>
        protected Boolean RealTimeUpdateInUse { get; set; }
        /// <summary>
        /// These in-use and link flags come from SetSystemMandatory. SetTargetCompanyContext reads
        /// the purchase, sales, stock and fixed assets link flags to decide which linked databases
        /// to open. DoValidations passes the link flags on to the untransferred-transaction check.
        /// </summary>
        protected Boolean CashbookInUse { get; set; }
        protected Boolean SalesLinkedToNominal { get; set; }
        protected Boolean PurchaseLinkedToNominal { get; set; }
        protected Boolean PayrollLinkedToNominal { get; set; }
        protected Boolean FixedAssetsLinkedToNominal { get; set; }
        protected Boolean StockLinkedToNominal { get; set; }
        protected Boolean FixedAssetsInUse { get; set; }
        protected Boolean ECVATInUse { get; set; }
        /// <summary>
        /// Required parameter. In the list form of ValidateUntransferredNominalTransactions it
        /// suppresses every warning code. DoValidations passes it to
        /// UnTransferredNominalTransactionValidation.
        /// </summary>
        protected Boolean ContinueOnUntransferredNominals { get; set; }

        /// <summary>
        /// Defaults to the time the instance was built and is replaced only when a SystemDate
        /// parameter is supplied. DoValidations requires it to fall inside the current nominal
        /// period. It is also passed to VatTrawl and the reversing journal report.
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;
        /// <summary>
        /// Required parameter. It is stamped on every reversal entry and detail and is the
        /// recipient of the final notification.
        /// </summary>
        protected String InputBy { get; set; }
        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        /// <summary>
        /// Calendar of NominalOptions.Year, loaded once in InitialiseData. It is handed to
        /// TidyNominalTransactionAndDetails and to NominalAccountUpdate.
        /// </summary>
        protected List<YearCalendarModel> CurrentYearCalendarModelList { get; set; }
        /// <summary>
        /// Set once in InitialiseData and never recomputed. It dates reversal entries and bounds
        /// the untransferred checks, where only rows dated strictly before it count. The
        /// non-year-end branch of the next-period model also reads it.
        /// </summary>
        protected DateTime NextPeriodStartDate { get; set; }
        /// <summary>
        /// Period, year and posting date that reversal entries are written to. It is computed
        /// before TidyNominalPostings moves the period, so it points at the period after the one
        /// being ended.
        /// </summary>
        protected NominalTransactionNextCalendarModel NominalTransactionNextCalendarModel { get; set; }

        //Progress message
        protected Boolean IsUserConnected { get; set; }
        /// <summary>
        /// One instance is shared with every helper the steps create, so their own updates appear
        /// on the same message. Bar1 counts steps, and each step resets Bar2 to zero as it starts.
        /// </summary>
        protected ProgressMessage ProcessProgressMessage { get; set; }

        /// <summary>
        /// Nominal Period End Specific Properties
        /// </summary>
        public decimal PeriodNumberBeingEnded { get; set; }
        /// <summary>
        /// Set only when TidyNominalPostings_UpdateCurrentPeriodToNextPeriod advances the period.
        /// When the last period is ended it keeps its default of zero. PeriodNumberBeingEnded is
        /// set in the same method.
        /// </summary>
        public decimal PeriodNumberNext { get; set; }
        /// <summary>
        /// Opened in DoValidations for each active company whose fixed assets post to this nominal
        /// company, replacing any earlier context. It is used there only to read that company's
        /// fixed assets options.
        /// </summary>
        public CompanyDatabase FACompanyContext { get; set; }

        /// <summary>
        /// Final result returned from the process.
        /// </summary>
        protected SimpleMessage ProcessResult { get; set; }

        /// <summary>
        /// BulkUpdateUtil class lazy initialisation
        /// </summary>
        private BulkUpdateUtil BulkUpdateUtil
        {
            // Creates the helper on first access. Initialise touches it first, to set its header
            // and core objects before any step deletes through it.
            get
            {
                if (null == _bulkUpdateUtil)
                {
                    _bulkUpdateUtil = new BulkUpdateUtil();
                }

                return _bulkUpdateUtil;
            }
        }
        #endregion [ Protected Properties ]

        #region [ Do Validation ]

        /// <summary>
        /// Returns true when no consolidation company is set. Otherwise it joins accounts to
        /// transactions on account and cost centre, and fails if any transaction in the options
        /// year and current period is unconsolidated on an account whose OpenItem is false.
        /// Example: one such transaction in the current period makes Count 1 and the result false.
        /// DoValidations calls it only when OPA is not in use.
        /// </summary>
        protected virtual bool ValidateUnConsolidatedBalanceBroughtForward()
        {
            if (String.IsNullOrEmpty(NominalOptions.ConsolidationCompany.Trim()))
            {
                return true;
            }

            if (TargetCompanyContext.NominalAccounts.Join(TargetCompanyContext.NominalTransactions,
                nacnt => new { p1 = nacnt.NominalAccountCode, p2 = nacnt.CostCentreCode },
                ntran => new { p1 = ntran.NominalAccountCode, p2 = ntran.CostCentreCode },
                (nacnt, ntran) => new { nacnt, ntran })
                .Where(x => x.ntran.Year == NominalOptions.Year && x.ntran.Period == NominalOptions.PeriodNumber && x.nacnt.OpenItem == false && x.ntran.Consolidated == false)
                .Select(x => x.nacnt.NominalAccountCode).Count() > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fails if any pre-journal header matches one of three cases. The first is a NextPosting
        /// before the current period end while Periods is at least Times. The second is a
        /// recurring, non-retained journal with Times above zero. The third is RecordStatus 1.
        /// Example: NextPosting inside the current period, Periods 12 and Times 3 blocks the period
        /// end.
        /// </summary>
        protected virtual bool ValidateUnpostedRecurringJournals()
        {
            if (TargetCompanyContext.NominalPreJrlHeaders.Where(nh =>
                                                                (nh.NextPosting.HasValue &&
                                                                 nh.NextPosting < NominalCurrentPeriodModel.PeriodEndDate.Value &&
                                                                 nh.Periods >= nh.Times)
                                                                ||
                                                                (nh.RecurringJournal == true &&
                                                                 nh.RetainedJournal == false &&
                                                                 nh.Times > 0)
                                                                ||
                                                                nh.RecordStatus == 1)
                                                .Select(nh => nh.RecordId).Count() > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the per-module check for each linked module in turn. Unless
        /// ContinueOnUntransferredNominals is set, each failing module adds its letter: A cashbook,
        /// S sales, P purchase, W payroll, C stock, F fixed assets. Example: sales and stock both
        /// failing gives S then C. An empty list means nothing blocks.
        /// </summary>
        protected virtual List<string> ValidateUntransferredNominalTransactions()
        {
            var warningTypes = new List<String>();

            if (CashbookInUse && !ValidateUntransferredNominalTransactions(OpaInUse, NominalTransferTypes.Cashbook))
            {
                if (!ContinueOnUntransferredNominals)
                    warningTypes.Add("A");
            }

            if (SalesLinkedToNominal && !ValidateUntransferredNominalTransactions(OpaInUse, NominalTransferTypes.Sales))
            {
                if (!ContinueOnUntransferredNominals)
                    warningTypes.Add("S");
            }

            if (PurchaseLinkedToNominal && !ValidateUntransferredNominalTransactions(OpaInUse, NominalTransferTypes.Purchase))
            {
                if (!ContinueOnUntransferredNominals)
                    warningTypes.Add("P");
            }

            if (PayrollLinkedToNominal && !ValidateUntransferredNominalTransactions(OpaInUse, NominalTransferTypes.Payroll))
            {
                if (!ContinueOnUntransferredNominals)
                    warningTypes.Add("W");
            }

            if (StockLinkedToNominal && !ValidateUntransferredNominalTransactions(OpaInUse, NominalTransferTypes.Stock))
            {
                if (!ContinueOnUntransferredNominals)
                    warningTypes.Add("C");
            }

            if (FixedAssetsLinkedToNominal && !ValidateUntransferredNominalTransactions(OpaInUse, NominalTransferTypes.FixedAssets))
            {
                if (!ContinueOnUntransferredNominals)
                    warningTypes.Add("F");
            }

            return warningTypes;
        }

        /// <summary>
        /// Returns false as soon as the chosen module's transfer table holds a row not marked
        /// Transferred "Y" and dated strictly before NextPeriodStartDate. With OPA the
        /// NominalLedgerPostingDate is compared; otherwise the row's Date is used, or StockTranDate
        /// for stock. Any type without its own case, Stock included, reaches the default branch.
        /// Example: an untransferred sales row on the ending period's last day fails, while one
        /// dated the next period's first day does not.
        /// </summary>
        protected virtual bool ValidateUntransferredNominalTransactions(bool isOpaInUse, NominalTransferTypes nominalTransferType)
        {
            switch (nominalTransferType)
            {
                case NominalTransferTypes.Cashbook:
                    if (isOpaInUse)
                    {
                        if (TargetCompanyContext.CashbookNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (TargetCompanyContext.CashbookNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }

                    break;
                case NominalTransferTypes.Payroll:
                    if (isOpaInUse)
                    {
                        if (TargetCompanyContext.PayrollNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (TargetCompanyContext.PayrollNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }

                    break;
                case NominalTransferTypes.Purchase:
                    if (isOpaInUse)
                    {
                        if (TargetCompanyContext.PurchaseNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (TargetCompanyContext.PurchaseNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }

                    break;
                case NominalTransferTypes.Sales:
                    if (isOpaInUse)
                    {
                        if (TargetCompanyContext.SalesNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (TargetCompanyContext.SalesNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }

                    break;
                case NominalTransferTypes.FixedAssets:
                    if (isOpaInUse)
                    {
                        if (TargetCompanyContext.FixedAssetsNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (TargetCompanyContext.FixedAssetsNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }

                    break;
                default:
                    if (isOpaInUse)
                    {
                        if (TargetCompanyContext.StockNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (TargetCompanyContext.StockNominalTransfers.Any(c => c.StockTranDate < NextPeriodStartDate && c.Transferred != "Y"))
                        {
                            return false;
                        }
                    }

                    break;
            }

            return true;
        }

        #endregion [ Do Validation ]

        #region [ Business ]

        /// <summary>
        /// Initialise data that is required for NominalPeriodEnd process.
        /// </summary>
        protected virtual void InitialiseData()
        {
            // The order matters. SetSystemMandatory sets the link flags SetTargetCompanyContext
            // reads, and the lock list must be filled before SetCompanyExclusiveLocks applies it.
            // NextPeriodStartDate must also exist before the next-period model, which reads it,
            // and before the validations that use it.
            LogTrace("Starting InitialiseData()");

            // Initialisation is reported only as detail text; Bar1 is not advanced for it.
            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            SetupDipCoreBase();
            SetSystemMandatory();
            SetTargetCompanyContext();
            SetExclusiveCompanyTablesList();
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);
            PrepareNominalPosting(TargetCompanyContext, false, true, false);

            // Get next period start date before everything else for overall process use.
            NextPeriodStartDate = GetNominalNextPeriodStartDate();
            NominalTransactionNextCalendarModel = GetNominalTransactionNextCalendarModel();

            // Loads the calendar for the options year with the OPA setting. The tidy step and the
            // balance update step both receive this list.
            CurrentYearCalendarModelList = GetYearCalendarModel(TargetCompanyContext,
                                                                OpaInUse,
                                                                NominalOptions.Year,
                                                                0,
                                                                false);

            LogTrace("Finished InitialiseData().");
        }

        /// <summary>
        /// Get all tables data to be locked exclusively during the transfer
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            // Adds each listed company table to the target lock list without checking for
            // duplicates. SetCompanyExclusiveLocks locks them during InitialiseData, and Clean
            // clears the list so a later run starts empty.
            LogTrace("Starting SetExclusiveCompanyTablesList().");

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NParam);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NHead);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NHist);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NCntrl);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NJrlMem);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NTran);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NDetl);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NomMast);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NomTotl);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Bank);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.VRateHd);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.VTrnHd);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NCostHd);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NcalHead);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NcalDetl);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NMrHead);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NMrDetl);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NStyle);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NDisHed);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NProject);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NBudget);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NDept);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NFactor);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayGrp);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.WTrnHd);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.WEmpHd);
            // The type and subtype balances TidyNominalPostings resets.
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTypes);
            // Listed so that the balances reset by TidyNominalResetTypeSubTypes are locked for the
            // whole run.
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalSubTypes);

            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Run Nominal Vat Rate and Vat Totals refresh data.
        /// </summary>
        protected virtual void RunVatTrawl()
        {
            // Advances the step bar, clears the detail bar and reports the step. The trawl shares
            // the progress message and receives NextPeriodStartDate. When EC VAT is activated but
            // the home country fails the helper's check, only a warning is logged and the trawl is
            // skipped; the period end carries on.
            var currentProcessPath = NominalLedgerPeriodEndTaskNames.VatTrawl;
            LogDebug("Starting " + currentProcessPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = currentProcessPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            var vatTrawl = new VatTrawl()
            {
                CoreObjects = CoreObjects,
                CompanyContext = TargetCompanyContext,
                ProgressMessage = ProcessProgressMessage,
                RequestHeader = RequestHeader,
                MessageDetails = MessageDetails,
                CalledByProcessName = ProcessName,
                SystemDate = SystemDate,
                NextPeriodStartDate = NextPeriodStartDate,
            };

            var okayToRunVatTrawl = true;

            if (IsECVATActivated())
            {
                if (!vatTrawl.ValidateHomeCountry())
                {
                    LogWarn("Home Country not defined in EC " + SystemCompanyRecordTarget.CurrentCompanySystemRecord.TaxDescription + " Countries.");
                    okayToRunVatTrawl = false;
                }
            }

            if (okayToRunVatTrawl)
            {
                vatTrawl.RunVatTrawl();
            }

            LogDebug("Finished " + currentProcessPath + ".");
        }

        /// <summary>
        /// Post reversing journals
        /// </summary>
        protected virtual void PostReversingJournals()
        {
            // Negates each reversing journal transaction, and its first matching detail, into the
            // next period under one new journal number. It then clears the flag on the originals,
            // moves the journal counter on and publishes a report. When no reversing journals are
            // found, nothing is posted, numbered or reported.
            var currentProcessPath = NominalLedgerPeriodEndTaskNames.PostReversingJournals;
            LogDebug("Starting " + currentProcessPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = currentProcessPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            var reversingJournalTransactions = new List<NominalTransactionWithDetailModel>();
            var newNTransactionList = new List<NominalTransaction>();

            // Get reversing journals
            if (OpaInUse)
            {
                // With OPA, reversing journals of the options year up to and including the current
                // period are taken. Example: in period 3, periods 1 to 3 qualify. The group join
                // keys on journal number, year and posting id, and keeps only the first matching
                // detail, or null when there is none.
                reversingJournalTransactions = TargetCompanyContext.NominalTransactions.GroupJoin(
                    TargetCompanyContext.NominalTranDetails,
                    ntran => new
                    {
                        jnlNo = ntran.JournalNumber,
                        year = ntran.Year,
                        pstId = ntran.PostingId,
                    },
                    ndetail => new
                    {
                        jnlNo = ndetail.JournalNumber,
                        year = ndetail.Year,
                        pstId = ndetail.PostingId,
                    },
                    (ntran, ndetail) => new NominalTransactionWithDetailModel()
                    {
                        NominalTransaction = ntran,
                        NominalTranDetail = ndetail.FirstOrDefault()
                    }
                )
                .Where(r =>
                       r.NominalTransaction.ReversingJournal == true &&
                       r.NominalTransaction.Year == NominalOptions.Year &&
                       r.NominalTransaction.Period <= NominalOptions.PeriodNumber
                )
                .ToList();

                // Loads the same transactions again without details. This list is what the
                // reversing journal report prints.
                newNTransactionList = TargetCompanyContext.NominalTransactions.Where(r => r.ReversingJournal == true &&
                                                                                      r.Year == NominalOptions.Year &&
                                                                                      r.Period <= NominalOptions.PeriodNumber)
                .ToList();
            }
            else
            {
                // Without OPA the filter takes reversing journals of the options year in periods
                // after the current one. Example: in period 3, only periods 4 and later qualify.
                reversingJournalTransactions = TargetCompanyContext.NominalTransactions.GroupJoin(
                    TargetCompanyContext.NominalTranDetails,
                    ntran => new
                    {
                        jnlNo = ntran.JournalNumber,
                        year = ntran.Year,
                        pstId = ntran.PostingId,
                    },
                    ndetail => new
                    {
                        jnlNo = ndetail.JournalNumber,
                        year = ndetail.Year,
                        pstId = ndetail.PostingId,
                    },
                    (ntran, ndetail) => new NominalTransactionWithDetailModel()
                    {
                        NominalTransaction = ntran,
                        NominalTranDetail = ndetail.FirstOrDefault()
                    }
                )
                .Where(r => r.NominalTransaction.ReversingJournal == true &&
                            r.NominalTransaction.Year == NominalOptions.Year &&
                            r.NominalTransaction.Period > NominalOptions.PeriodNumber)
                .ToList();

                newNTransactionList = TargetCompanyContext.NominalTransactions.Where(r => r.ReversingJournal == true &&
                                                                                      r.Year == NominalOptions.Year &&
                                                                                      r.Period > NominalOptions.PeriodNumber)
                .ToList();
            }

            if (reversingJournalTransactions.Count > 0)
            {
                // The publisher is set up before posting, so its report file name and design are
                // ready for the report model and the notification.
                var publisher = GetPublisherManager();
                publisher.SetupPublisher();

                // One journal number covers every reversal in this run. A memo row for it is saved
                // straight away, and UpdateNominalOptionNextJournalCount later moves the options
                // counter on.
                Int32 nextJournalNumber = (Int32)GetNextJournalId(TargetCompanyContext, true);
                UpdateNominalJournalMemo(nextJournalNumber);

                List<NominalTransaction> transactionsToBeReportedList = new List<NominalTransaction>();
                List<NominalTranDetail> detailsToBeCreatedList = new List<NominalTranDetail>();

                // Add reversing entries here
                foreach (var item in reversingJournalTransactions)
                {
                    // The new entity is filled from the original, then the fields that make it a
                    // reversal are overwritten. These are the next-period year, period and entry
                    // date, the negated values, and the new journal number. It also gets a posting
                    // id of an underscore plus a nine-character unique string, reference REVERSAL,
                    // and a cleared reversing flag. Example: Value 250.00 and ForeignValue 0
                    // become -250.00 and 0.
                    var currentNominalTransaction = TargetCompanyContext.GetNewNominalTransaction(false, false);
                    currentNominalTransaction = CopyNominalTransaction(item.NominalTransaction, currentNominalTransaction);
                    currentNominalTransaction.Consolidated = false;
                    currentNominalTransaction.EntryDate = NextPeriodStartDate;
                    currentNominalTransaction.ForeignValue = -(item.NominalTransaction.ForeignValue);
                    currentNominalTransaction.InputBy = InputBy;
                    currentNominalTransaction.JournalNumber = nextJournalNumber;
                    // Example: ending period 4 of 12 posts to period 5 of the same year, while
                    // ending period 12 of 12 posts to period 1 of the next year.
                    currentNominalTransaction.Period = NominalTransactionNextCalendarModel.PeriodNumber;
                    currentNominalTransaction.PostingId = Invariant($"_{DipUtil.GetUniqueString(9)}");
                    currentNominalTransaction.Reference = "REVERSAL";
                    currentNominalTransaction.ReversingJournal = false;
                    currentNominalTransaction.Value = -(item.NominalTransaction.Value);

                    currentNominalTransaction.Year = NominalTransactionNextCalendarModel.Year;
                    transactionsToBeReportedList.Add(currentNominalTransaction);

                    // A detail copy is made only when the group join found a detail. It is negated
                    // and moved the same way but gets its own unique posting id.
                    if (item.NominalTranDetail != null)
                    {
                        var currentNominalTranDetail = TargetCompanyContext.GetNewNominalTranDetail(false, false);
                        currentNominalTranDetail = currentNominalTranDetail = DipUtils.DipUtil.CopyNominalTransactionDetail(item.NominalTranDetail, currentNominalTranDetail);
                        currentNominalTranDetail.Consolidated = false;
                        currentNominalTranDetail.EntryDate = NextPeriodStartDate;
                        currentNominalTranDetail.ForeignValue = -(item.NominalTranDetail.ForeignValue);
                        currentNominalTranDetail.InputBy = InputBy;
                        currentNominalTranDetail.JournalNumber = nextJournalNumber;
                        currentNominalTranDetail.Period = NominalTransactionNextCalendarModel.PeriodNumber;
                        currentNominalTranDetail.PostingId = Invariant($"_{DipUtils.DipUtil.GetUniqueString(9)}");
                        currentNominalTranDetail.Reference = "REVERSAL";
                        currentNominalTranDetail.ReversingJournal = false;
                        currentNominalTranDetail.Value = -(item.NominalTranDetail.Value);
                        currentNominalTranDetail.Year = NominalTransactionNextCalendarModel.Year;
                        detailsToBeCreatedList.Add(currentNominalTranDetail);
                    }
                }


                // Each prepared copy is mapped field by field into a NominalPostingModel and
                // posted through CreateNominalTransaction. IsForeignCurrency is derived as
                // ForeignValue not zero, so the reversal of a line with ForeignValue 0 posts as
                // home currency.
                foreach (var item in transactionsToBeReportedList)
                {

                    // Create new NominalTransaction.
                    NominalPostingModel nominalPostingModel = new NominalPostingModel();
                    nominalPostingModel.AccountCode = item.NominalAccountCode;
                    nominalPostingModel.AccountSubTypeCode = item.SubtypeCode;
                    nominalPostingModel.AccountTypeCode = item.TypeCode;
                    nominalPostingModel.Comment = item.Comment;
                    nominalPostingModel.CostCentreCode = item.CostCentreCode;
                    nominalPostingModel.CurrencyCode = item.CurrencyCode;

                    nominalPostingModel.EntryDate = item.EntryDate;
                    nominalPostingModel.ExchangeRate = item.ExchangeRate;
                    nominalPostingModel.ForeignCurrencyDecimals = item.ForeignCurrencyDecimals;
                    nominalPostingModel.ForeignCurrencyMultiply = item.ForeignCurrencyMultiply;
                    nominalPostingModel.ForeignValue = item.ForeignValue;
                    nominalPostingModel.InputBy = item.InputBy;
                    nominalPostingModel.IsConsolidated = item.Consolidated;
                    nominalPostingModel.IsForeignCurrency = item.ForeignValue != 0;
                    nominalPostingModel.IsPreviousYearTransaction = item.PrevYearTransaction;
                    nominalPostingModel.IsRecurringJournal = item.RecurringJournal;
                    nominalPostingModel.IsRedistribute = item.ByDistribution;
                    nominalPostingModel.IsReversingJournal = item.ReversingJournal;
                    nominalPostingModel.ItemDescription = item.ItemDescription;
                    nominalPostingModel.JournalId = item.JournalNumber;
                    nominalPostingModel.LedgerTransactionType = item.LedgerTransactionType;
                    nominalPostingModel.NominalDepartmentCode = item.NominalDepartmentCode;
                    nominalPostingModel.NominalProjectCode = item.NominalProjectCode;
                    nominalPostingModel.OpaInUse = OpaInUse;
                    nominalPostingModel.PostingGroup = item.PostingGroup;
                    nominalPostingModel.PostingId = item.PostingId;
                    nominalPostingModel.PostToPeriod = item.PeriodPostedToIndicator;
                    nominalPostingModel.Rectification = item.Rectification;
                    nominalPostingModel.RectificationJournalNumber = item.RectifiedJournalNumber;
                    nominalPostingModel.Reference = item.Reference;
                    nominalPostingModel.SourceCompany = item.SourceCompany;
                    nominalPostingModel.SourceJournalId = item.SourceJournalId;
                    nominalPostingModel.TransactionPeriod = item.Period;
                    nominalPostingModel.TransactionReference = item.TransReference;
                    nominalPostingModel.TransactionYear = item.Year;
                    nominalPostingModel.TransferType = item.TransType;
                    nominalPostingModel.TransferValue = item.Value;
                    nominalPostingModel.VatAnalysis = item.VatAnalysis;

                    // This helper class is used to create NTRAN record.
                    CreateNominalTransaction(TargetCompanyContext, nominalPostingModel);
                }

                // Save details records
                foreach (var item in detailsToBeCreatedList)
                {
                    // Details are created after all transactions, with the process's InputBy.
                    // EntryDate was set to NextPeriodStartDate above, so reading its Value is safe
                    // here.
                    CreateNominalTransactionDetail(TargetCompanyContext,
                                                   item.Period,
                                                   item.Year,
                                                   item.PeriodPostedToIndicator,
                                                   item.JournalNumber,
                                                   item.PostingGroup,
                                                   item.AccountCode,
                                                   item.CostCentreCode,
                                                   item.LedgerTransactionType,
                                                   item.Value,
                                                   item.TransReference,
                                                   item.Comment,
                                                   item.CurrencyCode,
                                                   item.ForeignValue,
                                                   item.ExchangeRate,
                                                   item.ForeignCurrencyMultiply,
                                                   item.ForeignCurrencyDecimals,
                                                   item.SourceCompany,
                                                   item.NominalProjectCode,
                                                   item.NominalDepartmentCode,
                                                   item.PostingId,
                                                   item.EntryDate.Value,
                                                   item.SubtypeCode,
                                                   item.TypeCode,
                                                   item.ItemDescription,
                                                   item.TransType,
                                                   InputBy,
                                                   item.ByDistribution,
                                                   item.Consolidated,
                                                   item.PrevYearTransaction,
                                                   item.Rectification,
                                                   item.RectifiedJournalNumber,
                                                   item.RecurringJournal,
                                                   item.Reference,
                                                   item.ReversingJournal,
                                                   item.VatAnalysis);
                }

                // Ids come from the loaded originals. The detail list skips transactions whose
                // group join found no detail.
                List<int> lstNominalTransactionIds = reversingJournalTransactions.Select(t => t.NominalTransaction.RecordId).ToList();
                List<int> lstNominalTransactionDetailIds = reversingJournalTransactions.Where(t => t.NominalTranDetail != null).Select(t => t.NominalTranDetail.RecordId).ToList();


                if (lstNominalTransactionIds.Count > 0 || lstNominalTransactionDetailIds.Count > 0)
                {
                    // Update ReversingJournal flag to false.
                    if (lstNominalTransactionIds.Count > 0)
                    {
                        // Clearing ReversingJournal on the originals stops a later period end from
                        // reversing them a second time. Transaction changes are saved inside this
                        // block, and detail changes by the save that follows it.
                        LogTrace("Updating ntran reversing journal flag to false.");
                        var ntrans = TargetCompanyContext.NominalTransactions.Where(t => lstNominalTransactionIds.Contains(t.RecordId)).ToList();
                        foreach (var t in ntrans)
                        {
                            t.ReversingJournal = false;
                            t.RecordLastModifiedDate = DateTime.Now;
                        }

                        DipUtil.SaveChanges(TargetCompanyContext);
                    }

                    if (lstNominalTransactionDetailIds.Count > 0)
                    {
                        LogTrace("Updating ndetail reversing journal flag to false.");

                        foreach (var ndetail in TargetCompanyContext.NominalTranDetails
                                .Where(t => lstNominalTransactionDetailIds.Contains(t.RecordId)).ToList())
                        {
                            ndetail.ReversingJournal = false;
                            ndetail.RecordLastModifiedDate = DateTime.Now;
                        }
                    }

                    DipUtil.SaveChanges(TargetCompanyContext);
                }

                // Update nominal journal number
                UpdateNominalOptionNextJournalCount();

                // The report lists the original reversing journals under the new journal number.
                // Its period label is written as period/year of the next period, for example 5/Y
                // for period 5 of year Y.
                var reportModel = new GenerateReversingJournalReportModel();
                reportModel.ReversingJournalReportRecords = newNTransactionList;
                reportModel.FileName = publisher.ReportFileNameWithPath;
                reportModel.InputBy = InputBy;
                reportModel.JournalNumber = (int)nextJournalNumber;
                reportModel.NominalYearAndPeriod = Invariant(
                    $"{NominalTransactionNextCalendarModel.PeriodNumber}/{NominalTransactionNextCalendarModel.Year}");
                reportModel.ReportDesignName = publisher.ReportDesignName;
                reportModel.SystemContext = SystemContext;
                reportModel.SystemDate = SystemDate;
                reportModel.TargetCompanyContext = TargetCompanyContext;

                // Generate reversing journals posting report
                bool reportSuccess = publisher.GenerateReversingJournalReport(reportModel);

                // CreateZpoolRecord is called only for a successful report. The flag and report
                // name used by the notification are set either way.
                if (reportSuccess)
                {
                    publisher.CreateZpoolRecord(TargetCompanyContext, false);
                }

                _reversingReportGenerated = true;
                _reportNameForNotification = publisher.ReportFileName;
            }

            LogDebug("Finished " + currentProcessPath + ".");
        }

        /// <summary>
        /// Runs four steps in a fixed order, each advancing the step bar. It deletes finished
        /// pre-journals, resets type and subtype balances, and tidies transactions and details.
        /// Only then does it move the current period on.
        /// </summary>
        protected virtual void TidyNominalPostings()
        {
            string processPath = String.Empty;

            TidyNominalPostings_DeleteNonRetainedJournals();

            processPath = NominalLedgerPeriodEndTaskNames.TidyNominalPostingResetTypeSubTypes;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            TidyNominalResetTypeSubTypes(TargetCompanyContext);
            LogDebug("Finished " + processPath + ".");

            processPath = NominalLedgerPeriodEndTaskNames.TidyNominalPostingNominalTransactionAndDetails;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            TidyNominalTransactionAndDetails(TargetCompanyContext, true, OpaInUse, CurrentYearCalendarModelList);
            LogDebug("Finished " + processPath + ".");

            TidyNominalPostings_UpdateCurrentPeriodToNextPeriod();
        }

        /// <summary>
        /// Removes recurring pre-journals whose Times has reached Periods, and non-recurring,
        /// non-retained ones whose Times is above zero. Example: a recurring journal with Periods
        /// 12 is deleted at Times 12 and kept at Times 11. Lines are deleted before their headers,
        /// both matched on reference code. With no matches nothing is deleted.
        /// </summary>
        protected virtual void TidyNominalPostings_DeleteNonRetainedJournals()
        {
            var processPath = NominalLedgerPeriodEndTaskNames.TidyNominalPostingDeleteNonRetainedJournals;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            List<String> lstJournalReferences = TargetCompanyContext.NominalPreJrlHeaders
                                                .Where(h => (h.RecurringJournal == true && h.Times >= h.Periods) ||
                                                            (h.RecurringJournal == false && h.RetainedJournal == false && h.Times > 0))
                                                .Select(h => h.ReferenceCode).ToList<String>();

            if (lstJournalReferences.Count > 0)
            {
                LogTrace("Deleting Journal(s) [" + String.Join(",", lstJournalReferences.ToArray()) + "] from ndetl and nhead.");
                BulkUpdateUtil.DeleteRecords<NominalPreJournal>(TargetCompanyContext, (x => lstJournalReferences.Contains(x.ReferenceCode)));
                BulkUpdateUtil.DeleteRecords<NominalPreJrlHeader>(TargetCompanyContext, (x => lstJournalReferences.Contains(x.ReferenceCode)));
            }

            LogDebug("Finished " + processPath + ".");
        }

        /// <summary>
        /// Records the period being ended. Unless it is the last period, it then writes
        /// PeriodNumber plus one to the options row, saves, and reloads NominalOptions and the
        /// current period model, so later steps see the new period. Example: period 5 of 12 becomes
        /// 6 with PeriodNumberNext 6. At period 12 of 12 nothing changes and PeriodNumberNext stays
        /// 0.
        /// </summary>
        protected virtual void TidyNominalPostings_UpdateCurrentPeriodToNextPeriod()
        {
            var processPath = NominalLedgerPeriodEndTaskNames.TidyNominalPostingUpdateCurrentPeriodToNextPeriod;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            if (NominalOptions == null)
            {
                throw new Exception("Nominal Options is not set.");
            }

            PeriodNumberBeingEnded = NominalOptions.PeriodNumber;

            if (NominalOptions.Periods != NominalOptions.PeriodNumber)
            {
                PeriodNumberNext = NominalOptions.PeriodNumber + 1;
                LogTrace(Invariant($"Moving from Period {NominalOptions.PeriodNumber} To Period {PeriodNumberNext}."));

                // If no options row exists, PeriodNumberNext is still set but nothing is saved or
                // reloaded.
                NominalOption record = TargetCompanyContext.NominalOptions.FirstOrDefault();

                if (null != record)
                {
                    record.PeriodNumber = PeriodNumberNext;
                    record.RecordLastModifiedDate = DateTime.Now;
                    DipUtil.SaveChanges(TargetCompanyContext);

                    // Get the updated Options from company database.
                    NominalOptions = BuildNominalOptionsModel(TargetCompanyContext);

                    // Update calendar model.
                    NominalCurrentPeriodModel = GetNominalCurrentPeriodModel();
                }
            }

            LogDebug("Finished " + processPath + ".");
        }

        /// <summary>
        /// The step is always counted on the progress bar. The account-only rebuild runs only when
        /// RebuildNominalHistory was requested, and it shares the open company context and the
        /// progress message.
        /// </summary>
        protected virtual void RebuildHistory()
        {
            var processPath = NominalLedgerPeriodEndTaskNames.RebuildHistory;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            if (RebuildNominalHistory)
            {
                NominalRebuildHistoryProcess obj = new NominalRebuildHistoryProcess()
                {
                    RequestHeader = RequestHeader,
                    CalledByProcessName = ProcessName,
                    CoreObjects = CoreObjects,
                    CorrelationId = RequestHeader.CorrelationId,
                    TargetCompanyContext = TargetCompanyContext,
                    ProcessProgressMessage = ProcessProgressMessage,
                    RebuildHistoryType = RebuildHistoryRunType.AccountOnly.ToString(),
                    SystemCompanyRecordSource = SystemCompanyRecordSource,
                    SystemCompanyRecordTarget = SystemCompanyRecordTarget,
                };

                obj.ExecuteProcess();
            }

            LogDebug("Finished " + processPath + ".");
        }

        /// <summary>
        /// Runs after the period move, so NominalPeriod is the new current period, or the unchanged
        /// last period at year end. The previous year is not processed, and CompressTransactions is
        /// passed through.
        /// </summary>
        protected virtual void RunNominalAccountBalanceUpdates()
        {
            var processPath = NominalLedgerPeriodEndTaskNames.NominalAccountBalanceProcessing;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            NominalAccountUpdate obj = new NominalAccountUpdate()
            {
                CoreObjects = CoreObjects,
                ProgressMessage = ProcessProgressMessage,
                RequestHeader = RequestHeader,
                MessageDetails = MessageDetails,
                CompanyContext = TargetCompanyContext,
                CalledByProcessName = this.ProcessName,
                CurrentYearCalendarModelList = CurrentYearCalendarModelList,
                OpaInUse = OpaInUse,
                NominalPeriod = NominalOptions.PeriodNumber,
                NominalYear = NominalOptions.Year,
                CompressTransaction = CompressTransactions,
                ProcessPreviousYear = false,
            };

            obj.RunNominalAccountUpdate();

            LogDebug("Finished " + processPath + ".");
        }

        /// <summary>
        /// Acts only with OPA. UpdateNextPeriodStatus is true only when the period actually
        /// advanced. Example: ending period 5 of 12 sets it true, while ending period 12 of 12, or
        /// a PeriodNumberBeingEnded of 0, sets it false.
        /// </summary>
        protected virtual void RunUpdateOpaPeriodStatus()
        {
            var processPath = NominalLedgerPeriodEndTaskNames.UpdateOpaPeriodStatus;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            if (OpaInUse)
            {
                var obj = new UpdateOpaPeriodStatus()
                {
                    BlockFixedAssetsPostings = BlockFixedAssetsPostings,
                    BlockNominalPostings = BlockNominalPostings,
                    BlockPayrollPostings = BlockPayrollPostings,
                    BlockPurchasePostings = BlockPurchasePostings,
                    BlockSalesPostings = BlockSalesPostings,
                    BlockStockPostings = BlockStockPostings,
                    CoreObjects = CoreObjects,
                    CompanyContext = TargetCompanyContext,
                    RequestHeader = RequestHeader,
                    PeriodNumberBeingEnded = PeriodNumberBeingEnded,
                    PeriodNumberNext = PeriodNumberNext,
                    Year = NominalOptions.Year
                };

                if (PeriodNumberBeingEnded != 0 && PeriodNumberBeingEnded != NominalOptions.Periods)
                {
                    obj.UpdateNextPeriodStatus = true;
                }
                else
                {
                    obj.UpdateNextPeriodStatus = false;
                }

                obj.RunUpdateOpaPeriodStatus();
            }

            LogDebug("Finished " + processPath + ".");
        }

        /// <summary>
        /// Runs linked-company transfers only when real-time update is on and the ended period was
        /// not the last. Otherwise it only counts the step.
        /// </summary>
        protected virtual void RunTransfers()
        {
            var processPath = NominalLedgerPeriodEndTaskNames.RunNominalTransfers;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);


            if (RealTimeUpdateInUse && NominalOptions.Periods != PeriodNumberBeingEnded)
            {
                ((IObjectContextAdapter)TargetCompanyContext).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, TargetCompanyContext.ChangeTracker.Entries().Select(c => c.Entity).ToList());

                // The refresh above reloads every tracked entity from the database with store
                // values winning. This lets transfers start from what earlier steps wrote directly
                // to the database, such as the EntityFramework.Extensions batch updates, rather
                // than from older tracked copies. Active companies, RecordStatus 1, are then taken
                // in name order.
                List<SystemCompanyControl> lstCompany = new List<SystemCompanyControl>();
                lstCompany = SystemContext.SystemCompanyControls.Where(s => s.RecordStatus == 1).OrderBy(a => a.CompanyName).ToList();

                if (lstCompany.Count > 0)
                {
                    NominalAllCompanyTransfers obj = new NominalAllCompanyTransfers();
                    obj.CalledByProcessName = ProcessName;
                    obj.CoreObjects = CoreObjects;
                    obj.MessageDetails = MessageDetails;
                    obj.RequestHeader = RequestHeader;
                    obj.InputBy = InputBy;
                    obj.OpaInUse = OpaInUse;
                    obj.ProcessProgressMessage = ProcessProgressMessage;
                    // Transfers are dated at the start of the current period, which after the
                    // period move is the new period.
                    obj.SystemDate = NominalCurrentPeriodModel.PeriodStartDate.Value;

                    obj.NominalTransferCompanyModelList = new List<NominalTransferCompanyModel>();

                    // A company is considered only with at least one link switched on. Its model
                    // is added even when none of its links point at this company, which leaves
                    // every Run flag false. Sales, purchase and stock need the company's link code
                    // to equal TargetCompanyId. Cashbook sets only the target, and payroll is
                    // decided from the company's own payroll options.
                    foreach (SystemCompanyControl com in lstCompany)
                    {
                        if (com.SalesLinkedNominalLedger ||
                            com.LinkStockNominal ||
                            com.PurchaseLinkedNominalLedger ||
                            com.PayrollLinkedNominalLedger ||
                            com.EnableCashbook)
                        {
                            var cTran = new NominalTransferCompanyModel();

                            if (com.SalesLinkedNominalLedger &&
                                com.SalesNominalLink != string.Empty &&
                                com.SalesNominalLink == TargetCompanyId)
                            {
                                cTran.TargetCompanyId = TargetCompanyId;
                                cTran.SourceCompanyId = com.CompanyId;
                                cTran.RunSalesTransfer = true;
                            }

                            if (com.PurchaseLinkedNominalLedger &&
                                com.PurchNominalLink != string.Empty &&
                                com.PurchNominalLink == TargetCompanyId)
                            {
                                cTran.TargetCompanyId = TargetCompanyId;
                                cTran.SourceCompanyId = com.CompanyId;
                                cTran.RunPurchaseTransfer = true;
                            }

                            if (com.EnableCashbook)
                            {
                                cTran.TargetCompanyId = TargetCompanyId;
                                cTran.RunCashbookTransfer = true;
                            }

                            if (com.LinkStockNominal &&
                                com.StockNominalLink != string.Empty &&
                                com.StockNominalLink == TargetCompanyId)
                            {
                                cTran.TargetCompanyId = TargetCompanyId;
                                cTran.SourceCompanyId = com.CompanyId;
                                cTran.RunStockTransfer = true;
                            }

                            if (com.PayrollLinkedNominalLedger)
                            {
                                SourcePayrollCompanyContext = null;
                                // Opens the payroll company's own context. The nominal company
                                // code in its payroll options, not the system control record,
                                // decides whether payroll transfers run.
                                SourcePayrollCompanyContext = DipUtils.DipUtil.GetCompanyContext(CoreObjects,
                                                                                                 TargetSystemId,
                                                                                                 com.CompanyId,
                                                                                                 RequestHeader.UserSessionId,
                                                                                                 RequestHeader.CorrelationId,
                                                                                                 ProcessName);

                                PayrollOption payrollOption = SourcePayrollCompanyContext.PayrollOptions.FirstOrDefault();

                                if (payrollOption.NominalLedgerCompanyCode != string.Empty &&
                                    payrollOption.NominalLedgerCompanyCode == TargetCompanyId)
                                {
                                    cTran.TargetCompanyId = TargetCompanyId;
                                    cTran.SourceCompanyId = com.CompanyId;
                                    cTran.RunPayrollTransfer = true;
                                }
                            }

                            obj.NominalTransferCompanyModelList.Add(cTran);
                        }
                    }

                    // Transfers run only when at least one company model was built, and they share
                    // the target context.
                    if (obj.NominalTransferCompanyModelList.Count > 0)
                    {
                        obj.TargetCompanyContext = TargetCompanyContext;
                        obj.RunNominalAllCompanyTransfers();
                    }
                }
            }

            LogDebug("Finished " + processPath + ".");
        }

        /// <summary>
        /// Physically deletes rows marked RecordStatus 2 from the nominal tables through
        /// BulkUpdateUtil. Matrix report details of flagged management report headers go first, one
        /// delete call per detail row, then the headers themselves. The remaining tables follow,
        /// and this step sends no progress update.
        /// </summary>
        protected virtual void PackTables()
        {
            List<NominalManagementHeaderReport> lstNominalManagementHeaderReport = new List<NominalManagementHeaderReport>();
            lstNominalManagementHeaderReport = TargetCompanyContext.NominalManagementHeaderReports.Where(x => x.RecordStatus == 2).ToList();

            if (lstNominalManagementHeaderReport != null && lstNominalManagementHeaderReport.Count() > 0)
            {
                var reportCodesToDelete = lstNominalManagementHeaderReport.Select(x => x.ReportCode).ToList();
                foreach (var record in TargetCompanyContext.NominalMatrixReportDetails.Where(x => reportCodesToDelete.Contains(x.ReportCode)).ToList())
                {
                    BulkUpdateUtil.DeleteRecords<NominalMatrixReportDetail>(TargetCompanyContext, (t => t.RecordId == record.RecordId));
                }

                BulkUpdateUtil.DeleteRecords<NominalManagementHeaderReport>(TargetCompanyContext, (t => t.RecordStatus == 2));
            }

            BulkUpdateUtil.DeleteRecords<NominalProject>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalDepartment>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalView>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalHistory>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalBank>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalManagementReport>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalBudget>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalFactor>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalReportKey>(TargetCompanyContext, (t => t.RecordStatus == 2));

            BulkUpdateUtil.DeleteRecords<NominalPreJrlHeader>(TargetCompanyContext, (t => t.RecordStatus == 2));

            BulkUpdateUtil.DeleteRecords<NominalPreJournal>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalDistribution>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalCostCentre>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalType>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalSubType>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalVatTransfer>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalJournalMemo>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalTransaction>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalTranDetail>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalAccount>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalCalendarDetail>(TargetCompanyContext, (t => t.RecordStatus == 2));
            BulkUpdateUtil.DeleteRecords<NominalCalendarHeader>(TargetCompanyContext, (t => t.RecordStatus == 2));
        }

        /// <summary>
        /// Runs last, so the highest transaction RecordId includes every posting made in this run,
        /// reversals and transfers alike. That id is stored as PeriodEndTransactionId.
        /// </summary>
        protected virtual void FinalSweepUp()
        {
            var processPath = NominalLedgerPeriodEndTaskNames.FinalSweepUp;
            LogDebug("Starting " + processPath + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = processPath;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            // Get Max ntran Id
            var ntranMaxId = TargetCompanyContext.NominalTransactions.Max(n => n.RecordId);

            LogTrace(Invariant($"Max ntran Id = {ntranMaxId}."));

            // This EntityFramework.Extensions batch update has no filter, so it sets every options
            // row. It is written straight to the database without going through the change
            // tracker.
            TargetCompanyContext.NominalOptions.Update(t =>
                                                       new NominalOption
                                                       {
                                                           PeriodEndTransactionId = ntranMaxId,
                                                           RecordLastModifiedDate = DateTime.Now,
                                                       });

            LogDebug("Finished " + processPath + ".");
        }

        #endregion [ Business ]

        #region [ Other Local Functions ]

        /// <summary>
        /// This method will setup the ProgressMessage required for progress updates.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            // Replaces the result created in Execute. Bar1Max comes from the task-name total and
            // Bar1Current starts at 0. This first update goes out before parameters are read, so
            // the client sees the run start even if SetParameters then throws.
            ProcessResult = new SimpleMessage();

            // Up the number to accomodate - 0 Preparation, n for posting jobs, 1 for finalise.
            _totalTasksCount = NominalLedgerPeriodEndTaskNames.GetTotalTaskCount();

            ProcessProgressMessage = new ProgressMessage();
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = _totalTasksCount;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = String.Empty;
            ProcessProgressMessage.MessageText2 = "Starting " + ProcessName;
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;

            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
        }

        private NominalTransactionNextCalendarModel GetNominalTransactionNextCalendarModel()
        {
            var nextCalendarModel = new NominalTransactionNextCalendarModel();
            // Example: period 12 of 12 in year Y gives period 1 of year Y+1, dated the day after
            // EndOfYear. Period 4 of 12 gives period 5 of year Y, dated NextPeriodStartDate. At
            // year end EndOfYear must have a value, because the cast throws
            // InvalidOperationException when it is null.
            if (NominalOptions.PeriodNumber == NominalOptions.Periods)
            {
                nextCalendarModel.PeriodNumber = 1;
                nextCalendarModel.Year = NominalOptions.Year + 1;
                nextCalendarModel.TransactionPostingDate = ((DateTime)(NominalOptions.EndOfYear)).AddDays(1);
            }
            else
            {
                nextCalendarModel.PeriodNumber = NominalOptions.PeriodNumber + 1;
                nextCalendarModel.Year = NominalOptions.Year;
                nextCalendarModel.TransactionPostingDate = NextPeriodStartDate;
            }

            return nextCalendarModel;
        }

        /// <summary>
        /// Copies each listed business field, including RecordStatus but not RecordId, and returns
        /// the same target instance. PostReversingJournals then overwrites the fields that turn the
        /// copy into a reversal.
        /// </summary>
        private NominalTransaction CopyNominalTransaction(NominalTransaction source, NominalTransaction target)
        {
            target.NominalAccountCode = source.NominalAccountCode;
            target.ItemDescription = source.ItemDescription;
            target.Comment = source.Comment;
            target.CostCentreCode = source.CostCentreCode;
            target.Consolidated = source.Consolidated;
            target.ByDistribution = source.ByDistribution;
            target.EntryDate = source.EntryDate;
            target.ForeignCurrencyDecimals = source.ForeignCurrencyDecimals;
            target.ForeignCurrencyMultiply = source.ForeignCurrencyMultiply;
            target.ExchangeRate = source.ExchangeRate;
            target.CurrencyCode = source.CurrencyCode;
            target.ForeignValue = source.ForeignValue;
            target.InputBy = source.InputBy;
            target.NominalDepartmentCode = source.NominalDepartmentCode;
            target.JournalNumber = source.JournalNumber;
            target.Period = source.Period;
            target.PeriodPostedToIndicator = source.PeriodPostedToIndicator;
            target.LedgerTransactionType = source.LedgerTransactionType;
            target.PrevYearTransaction = source.PrevYearTransaction;
            target.NominalProjectCode = source.NominalProjectCode;
            target.PostingGroup = source.PostingGroup;
            target.PostingId = source.PostingId;
            target.RectifiedJournalNumber = source.RectifiedJournalNumber;
            target.Rectification = source.Rectification;
            target.RecurringJournal = source.RecurringJournal;
            target.Reference = source.Reference;
            target.ReversingJournal = source.ReversingJournal;
            target.SourceCompany = source.SourceCompany;
            target.SourceJournalId = source.SourceJournalId;
            target.SubtypeCode = source.SubtypeCode;
            target.TransReference = source.TransReference;
            target.TransType = source.TransType;
            target.TypeCode = source.TypeCode;
            target.Value = source.Value;
            target.VatAnalysis = source.VatAnalysis;
            target.Year = source.Year;
            target.RecordStatus = source.RecordStatus;

            return target;
        }

        /// <summary>
        /// Reads NextJournal from the first options row. It writes the new value to every options
        /// row through a batch update: 1 once the count has reached DefaultJournalNumber, otherwise
        /// one higher. Example: 57 becomes 58.
        /// </summary>
        private void UpdateNominalOptionNextJournalCount()
        {
            decimal nextJournalCount = TargetCompanyContext.NominalOptions.Select(t => t.NextJournal).FirstOrDefault<decimal>();

            if (nextJournalCount >= DefaultJournalNumber)
            {
                TargetCompanyContext.NominalOptions.Update(t =>
                                                           new NominalOption
                                                           {
                                                               NextJournal = 1,
                                                               RecordLastModifiedDate = DateTime.Now
                                                           });
            }
            else
            {
                TargetCompanyContext.NominalOptions.Update(t =>
                                                           new NominalOption
                                                           {
                                                               NextJournal = nextJournalCount + 1,
                                                               RecordLastModifiedDate = DateTime.Now
                                                           });
            }
        }

        /// <summary>
        /// Adds a memo row for the new journal number, holding the inherited JournalMemo text and
        /// empty images. It is saved at once, so it exists before any reversal is posted.
        /// </summary>
        private void UpdateNominalJournalMemo(Int32 journalId)
        {
            LogTrace(Invariant($"Starting UpdateNominalJournalMemo(). journalId = {journalId}."));

            NominalJournalMemo nominalJournalMemo;
            nominalJournalMemo = TargetCompanyContext.GetNewNominalJournalMemo(true, true);
            nominalJournalMemo.JournalNumber = journalId;
            nominalJournalMemo.BinaryImage = false;
            nominalJournalMemo.TextImage = String.Empty;
            nominalJournalMemo.JournalReportImage = String.Empty;
            nominalJournalMemo.JournalMemo = JournalMemo;

            TargetCompanyContext.NominalJournalMemos.Add(nominalJournalMemo);
            DipUtil.SaveChanges(TargetCompanyContext);

            LogTrace("Finished UpdateNominalJournalMemo().");
        }

        /// <summary>
        /// Set system mandatory parameters and switches.
        /// </summary>
        private void SetSystemMandatory()
        {
            // Reads the company switches from the inherited checks. SetTargetCompanyContext and
            // DoValidations rely on these values, so this has to run before both.
            CashbookInUse = IsCashbookInUse();
            FixedAssetsInUse = IsFixedAssetsInUse();
            ECVATInUse = IsECVATActivated();
            RealTimeUpdateInUse = IsRealTimeUpdateSwitchedOn();
            SalesLinkedToNominal = IsSalesToNominalSwitchedOn();
            PurchaseLinkedToNominal = IsPurchaseToNominalSwitchedOn();
            PayrollLinkedToNominal = IsPayrollToNominalSwitchedOn();
            StockLinkedToNominal = IsStockToNominalSwitchedOn();
            FixedAssetsLinkedToNominal = IsFixedAssetsSwitchedOn();
        }

        /// <summary>
        /// Each value is looked up by name ignoring case, and the first match wins. Every value is
        /// required except SystemDate; a missing one throws a plain Exception. Boolean.Parse
        /// accepts only true or false in any letter case, so 1 or yes throws FormatException.
        /// TargetSystemId must parse as Int32, and SystemDate is parsed with the current culture.
        /// </summary>
        private void SetParameters()
        {
            // OpaInUse
            var OpaInUseString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "OPAInUse".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(OpaInUseString))
            {
                throw new Exception("OPAInUse was not provided.");
            }

            OpaInUse = Boolean.Parse(OpaInUseString);

            // SystemDate
            var SystemDateString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SystemDate".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (!String.IsNullOrEmpty(SystemDateString))
            {
                // When SystemDate is absent, the value set at construction stays in place.
                SystemDate = DateTime.Parse(SystemDateString);
            }

            // TargetCompanyId
            var TargetCompanyIdString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(TargetCompanyIdString))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }

            TargetCompanyId = TargetCompanyIdString;

            // TargetSystemId
            var TargetSystemIdString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(TargetSystemIdString))
            {
                throw new Exception("TargetSystemId was not provided.");
            }

            TargetSystemId = Int32.Parse(TargetSystemIdString);

            // CompressTransactions
            var CompressTransactionsString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "CompressTransactions".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(CompressTransactionsString))
            {
                throw new Exception("CompressTransactions was not provided.");
            }

            CompressTransactions = Boolean.Parse(CompressTransactionsString);

            // BlockSalesPostings
            var BlockSalesPostingsString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "BlockSalesPostings".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(BlockSalesPostingsString))
            {
                throw new Exception("BlockSalesPostings was not provided.");
            }

            BlockSalesPostings = Boolean.Parse(BlockSalesPostingsString);

            // BlockStockPostings
            var BlockStockPostingsString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "BlockStockPostings".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(BlockStockPostingsString))
            {
                throw new Exception("BlockStockPostings was not provided.");
            }

            BlockStockPostings = Boolean.Parse(BlockStockPostingsString);

            // BlockPurchasePostings
            var BlockPurchasePostingsString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "BlockPurchasePostings".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(BlockPurchasePostingsString))
            {
                throw new Exception("BlockPurchasePostings was not provided.");
            }

            BlockPurchasePostings = Boolean.Parse(BlockPurchasePostingsString);

            // BlockPayrollPostings
            var BlockPayrollPostingsString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "BlockPayrollPostings".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(BlockPayrollPostingsString))
            {
                throw new Exception("BlockPayrollPostings was not provided.");
            }

            BlockPayrollPostings = Boolean.Parse(BlockPayrollPostingsString);

            // BlockNominalPostings
            var BlockNominalPostingsString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "BlockNominalPostings".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(BlockNominalPostingsString))
            {
                throw new Exception("BlockNominalPostings was not provided.");
            }

            BlockNominalPostings = Boolean.Parse(BlockNominalPostingsString);

            // BlockFixedAssetsPostings
            var BlockFixedAssetsPostingsString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "BlockFixedAssetsPostings".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(BlockFixedAssetsPostingsString))
            {
                throw new Exception("BlockFixedAssetsPostings was not provided.");
            }

            BlockFixedAssetsPostings = Boolean.Parse(BlockFixedAssetsPostingsString);

            // RebuildNominalHistory
            var RebuildNominalHistoryString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "RebuildNominalHistory".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();

            if (String.IsNullOrEmpty(RebuildNominalHistoryString))
            {
                throw new Exception("RebuildNominalHistory was not provided.");
            }

            RebuildNominalHistory = Boolean.Parse(RebuildNominalHistoryString);

            // ContinueOnUntransferredNominals
            var ContinueOnUntransferredNominalsPeriodEndString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ContinueOnUntransferredNominals".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();
            if (String.IsNullOrEmpty(ContinueOnUntransferredNominalsPeriodEndString))
            {
                throw new Exception("ContinueOnUntransferredNominals was not provided.");
            }

            ContinueOnUntransferredNominals = Boolean.Parse(ContinueOnUntransferredNominalsPeriodEndString);

            // InputBy
            var InputByString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "InputBy".ToLower()).Select(x => x.ItemValue).FirstOrDefault<String>();
            if (String.IsNullOrEmpty(InputByString))
            {
                throw new Exception("InputBy was not provided.");
            }

            InputBy = InputByString;

            // Logs every resolved parameter once, after all of them parsed. SystemDate is written
            // as a short date.
            LogInfo(Invariant(
                $"Initialised {ProcessName}. Parameters were OpaInUse = {OpaInUse}, SystemDate = {SystemDate.ToShortDateString()}, TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, CompressTransactions = {CompressTransactions}, BlockSalesPostings = {BlockSalesPostings}, BlockStockPostings = {BlockStockPostings}, BlockPurchasePostings = {BlockPurchasePostings}, BlockPayrollPostings = {BlockPayrollPostings}, BlockNominalPostings = {BlockNominalPostings}, BlockFixedAssetsPostings = {BlockFixedAssetsPostings}, RebuildNominalHistory = {RebuildNominalHistory}, ContinueOnUntransferredNominals = {ContinueOnUntransferredNominals}, InputBy = {InputBy}."));
        }

        /// <summary>
        /// Runs before any write. In order it checks that options are loaded, the system date lies
        /// inside the current period, and the next journal is non-zero. Then come the OPA calendar
        /// entry, suspense accounts, non-OPA unconsolidated balances, pending recurring journals,
        /// untransferred postings and fixed assets position. The first failure throws
        /// DipValidationException, whose text reaches the user, except the fixed assets checks,
        /// which throw a plain Exception.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            // NominalOptions
            if (NominalOptions == null)
            {
                throw new DipValidationException("Set Options cannot be empty.");
            }

            // System date must be within the current period
            if (ValidateSystemDateInCurrentNominalPeriod(SystemDate) == false)
            {
                throw new DipValidationException("System date must be between " + NominalCurrentPeriodModel.PeriodStartDate.Value.ToString("dd/MM/yyyy") + " and " + NominalCurrentPeriodModel.PeriodEndDate.Value.ToString("dd/MM/yyyy") + ".");
            }

            // Start With NextJournal <> 0
            if (IsNextJournalNumberNonZero(TargetCompanyContext) == false)
            {
                throw new DipValidationException("The Nominal Ledger Period End cannot start as the next journal number is zero.");
            }

            // Need To Check If There Us A Calendar To Move
            if (OpaInUse)
            {
                // With OPA, the options year and current period must both exist in the financial
                // calendar.
                if (!ValidateCurrentPeriodYearExistsInCalendar(TargetCompanyContext, NominalOptions.Year, NominalOptions.PeriodNumber))
                {
                    throw new DipValidationException("The Nominal Ledger Period End cannot start because there is a problem with the Financial Calendar.");
                }
            }

            var suspenseAccountValidation = new SuspenseAccountValidation();
            var suspenseAccountsValidationModel = new ValidationResultModel();
            suspenseAccountValidation.CompanyContext = TargetCompanyContext;
            // Suspense accounts are checked against the options and the inherited
            // NominalAccountModelList. A failing result's message is thrown unchanged.
            suspenseAccountsValidationModel = suspenseAccountValidation.ValidateSuspenseAccounts(NominalOptions, NominalAccountModelList);
            if (!suspenseAccountsValidationModel.ValidationResult)
            {
                throw new DipValidationException(suspenseAccountsValidationModel.ValidationMessage);
            }

            // Unconsolidated balance forward check
            if (OpaInUse == false)
            {
                if (!ValidateUnConsolidatedBalanceBroughtForward())
                {
                    throw new DipValidationException("The Nominal Ledger Period End cannot start because Balance Forward transactions that must be consolidated.");
                }
            }

            // Recurring Journals
            if (!ValidateUnpostedRecurringJournals())
            {
                throw new DipValidationException("The Nominal Ledger Period End cannot start because there are recurring journals to post.");
            }

            // Check for un-transferred nominals against all modules.
            var untransferredNominalTransactionValidation = new UnTransferredNominalTransactionValidation();
            // The untransferred check is delegated to UnTransferredNominalTransactionValidation.
            // It receives the link flags, ContinueOnUntransferredNominals and the
            // NextPeriodStartDate set in InitialiseData.
            var validationResultModel = new ValidationResultModel();
            validationResultModel.ValidationResult = true;
            validationResultModel.ValidationMessage = string.Empty;
            untransferredNominalTransactionValidation.CashbookInUse = CashbookInUse;
            untransferredNominalTransactionValidation.CompanyContext = TargetCompanyContext;
            untransferredNominalTransactionValidation.ContinueOnUntransferredNominals = ContinueOnUntransferredNominals;
            untransferredNominalTransactionValidation.NextPeriodStartDate = NextPeriodStartDate;
            untransferredNominalTransactionValidation.PayrollLinkedToNominal = PayrollLinkedToNominal;
            untransferredNominalTransactionValidation.PurchaseLinkedToNominal = PurchaseLinkedToNominal;
            untransferredNominalTransactionValidation.SalesLinkedToNominal = SalesLinkedToNominal;
            untransferredNominalTransactionValidation.StockLinkedToNominal = StockLinkedToNominal;
            untransferredNominalTransactionValidation.FixedAssetsLinkedToNominal = FixedAssetsLinkedToNominal;
            validationResultModel = untransferredNominalTransactionValidation.ValidateUntransferredNominalTransactions();
            if (validationResultModel.ValidationResult == false)
            {
                throw new DipValidationException(validationResultModel.ValidationMessage);
            }

            if (FixedAssetsInUse)
            {
                var lstCompany = new List<SystemCompanyControl>();
                lstCompany = SystemContext.SystemCompanyControls.Where(s => s.RecordStatus == 1).OrderBy(a => a.CompanyName).ToList();

                NominalOption nominalOptionsRecord = TargetCompanyContext.NominalOptions.FirstOrDefault();
                FixedAssetsOption fixedAssetsOptionsRecord;

                // Only active companies whose fixed assets are linked to this nominal company are
                // checked. A company with no fixed assets options row is skipped.
                foreach (SystemCompanyControl com in lstCompany)
                {
                    if (com.FaLinkedNominalLedger == true)
                    {
                        if (com.FaNominalLedgerCompany == TargetCompanyId)
                        {
                            // Get Fixed Assets Database Connection
                            FACompanyContext = DipUtils.DipUtil.GetCompanyContext(CoreObjects,
                                                                                       TargetSystemId,
                                                                                       com.CompanyId,
                                                                                       RequestHeader.UserSessionId,
                                                                                       RequestHeader.CorrelationId,
                                                                                       ProcessName);

                            fixedAssetsOptionsRecord = FACompanyContext.FixedAssetsOptions.FirstOrDefault();

                            if (null != fixedAssetsOptionsRecord)
                            {
                                // Fixed assets must be strictly ahead of the nominal ledger.
                                // Example with both in year Y: nominal period 6 against fixed
                                // assets period 6 fails as will be behind, against period 5 fails
                                // as is behind, and against period 7 passes. A nominal year later
                                // than the fixed assets year also fails as is behind.
                                if ((nominalOptionsRecord.Year == fixedAssetsOptionsRecord.CurrentYear && nominalOptionsRecord.PeriodNumber >= fixedAssetsOptionsRecord.CurrentPeriod)
                                    || (nominalOptionsRecord.Year > fixedAssetsOptionsRecord.CurrentYear))
                                {
                                    if (nominalOptionsRecord.Year == fixedAssetsOptionsRecord.CurrentYear && nominalOptionsRecord.PeriodNumber == fixedAssetsOptionsRecord.CurrentPeriod)
                                    {
                                        throw new Exception("Company " + com.CompanyId + " Fixed Assets, Will Be Behind Nominal Ledger!");
                                    }
                                    else
                                    {
                                        throw new Exception("Company " + com.CompanyId + " Fixed Assets, Is Behind Nominal Ledger!");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Completion is reported as detail text only, without advancing the step bar.
            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Opens the target company only when no context exists yet. For each purchase, sales,
        /// stock or fixed assets link, it also opens that linked database on the context. If one
        /// cannot be opened, it throws with the context's LastException details.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");
            if (TargetCompanyContext == null)
            {
                if (String.IsNullOrEmpty(TargetCompanyId))
                {
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }

                TargetCompanyContext = DipUtils.DipUtil.GetCompanyContext(CoreObjects,
                                                                          TargetSystemId,
                                                                          TargetCompanyId,
                                                                          RequestHeader.UserSessionId,
                                                                          RequestHeader.CorrelationId,
                                                                          ProcessName);

                if (PurchaseLinkedToNominal)
                {
                    if (!TargetCompanyContext.OpenDatabaseForPurchaseToNominalCompany(String.Empty))
                    {
                        throw new Exception(string.Format("Could not open linked company database. SystemId : {0}, CompanyId : {1}, ExceptionType : {2}, Message:{3}, Details : {4}.", TargetSystemId, SourceCompanyId, TargetCompanyContext.LastException.ExceptionType, TargetCompanyContext.LastException.Message, TargetCompanyContext.LastException.Details));
                    }
                }

                if (SalesLinkedToNominal)
                {
                    if (!TargetCompanyContext.OpenDatabaseForSalesToNominalCompany(String.Empty))
                    {
                        throw new Exception(string.Format("Could not open linked company database. SystemId : {0}, CompanyId : {1}, ExceptionType : {2}, Message:{3}, Details : {4}.", TargetSystemId, SourceCompanyId, TargetCompanyContext.LastException.ExceptionType, TargetCompanyContext.LastException.Message, TargetCompanyContext.LastException.Details));
                    }
                }

                if (StockLinkedToNominal)
                {
                    if (!TargetCompanyContext.OpenDatabaseForStockToNominalCompany(String.Empty))
                    {
                        throw new Exception(string.Format("Could not open linked company database. SystemId : {0}, CompanyId : {1}, ExceptionType : {2}, Message:{3}, Details : {4}.", TargetSystemId, SourceCompanyId, TargetCompanyContext.LastException.ExceptionType, TargetCompanyContext.LastException.Message, TargetCompanyContext.LastException.Details));
                    }
                }

                if (FixedAssetsLinkedToNominal)
                {
                    if (!TargetCompanyContext.OpenDatabaseForFixedAssetsToNominalCompany(String.Empty))
                    {
                        throw new Exception(string.Format("Could not open linked company database. SystemId : {0}, CompanyId : {1}, ExceptionType : {2}, Message:{3}, Details : {4}.", TargetSystemId, SourceCompanyId, TargetCompanyContext.LastException.ExceptionType, TargetCompanyContext.LastException.Message, TargetCompanyContext.LastException.Details));
                    }
                }
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// Checks for null because a failure can happen before the context is opened. Both
        /// Execute's catch blocks and Clean call it.
        /// </summary>
        private void UnlockAllTables()
        {
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.UnlockAllTables();
            }
        }

        /// <summary>
        /// Returns PublishingManager with basic setup
        /// </summary>
        /// <returns>A PublishingManager instance</returns>
        private PublishingManager GetPublisherManager()
        {
            // Each call builds a new manager that saves a PDF on the server using the
            // NominalReversingJournalReport design. PostReversingJournals calls SetupPublisher on
            // it before use.
            return new PublishingManager()
            {
                CalledByProcessName = String.Empty,
                CoreObjects = this.CoreObjects,
                DipCurrentRunMode = this.DipCurrentRunMode,
                ProcessProgressMessage = this.ProcessProgressMessage,
                RequestHeader = this.RequestHeader,
                TargetCompanyId = this.TargetCompanyId,
                TargetSystemId = this.TargetSystemId,
                FileSaveLocation = "server",
                ClientFileName = String.Empty,
                ClientFilePath = String.Empty,
                FileType = "PDF",
                InputBy = InputBy,
                PublisherDescription = "NL Period End",
                ReportDesignName = "NominalReversingJournalReport",
            };
        }

        #endregion [ Other Local Functions ]

        #region [ Abstract Implementation ]

        /// <summary>
        /// Start and manages process that needs to be done.
        /// </summary>
        protected void StartProcessing()
        {
            // Initialise must have created the progress message first. Validation runs before any
            // write. Reversals run before the period move, using the next-period model computed
            // earlier. Balances, OPA status and transfers come after the move, and the final sweep
            // is last so it sees every posting.
            LogTrace("Starting StartProcessing.");
            if (ProcessProgressMessage == null)
            {
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");
            }

            InitialiseData();
            DoValidations();
            RunVatTrawl();
            PostReversingJournals();
            TidyNominalPostings();
            RunNominalAccountBalanceUpdates();
            RebuildHistory();
            RunUpdateOpaPeriodStatus();
            RunTransfers();
            PackTables();
            FinalSweepUp();
            LogTrace("Finished StartProcessing.");
        }

        /// <summary>
        /// Initialise all the mandatory and essential parameters required for the Nominal Period End process.
        /// </summary>
        protected void Initialise()
        {
            // Sets the start time and correlation id, then the progress message, then the run mode
            // SendFinalProgress branches on, then the parameters. BulkUpdateUtil is configured
            // before any step can delete through it.
            LogTrace("Starting Initialise.");
            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;

            SetupProcessProgressMessage();
            SetDipRunMode();
            SetParameters();

            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        /// <summary>
        /// Notifies back the progress of the command.
        /// Must be called before the command finishes.
        /// </summary>
        protected void SendFinalProgress(Boolean success, String message)
        {
            // With run mode Now, the shared progress message is closed with the message and
            // outcome. Any other mode sends a notification to InputBy. Exceptions are logged and
            // swallowed, so reporting cannot change the result Execute returns.
            ProcessEndDateTime = DateTime.Now;
            LogTrace("Starting SendFinalProgress().");

            try
            {
                if (DipCurrentRunMode == DipRunMode.Now)
                {
                    LogTrace("Sending Final Progress update to client.");

                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    ProcessProgressMessage.Failed = !success;
                    ProcessProgressMessage.Ongoing = false;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                }
                else
                {
                    // Notification
                    LogTrace("Sending Final Progress notification to client.");

                    var messageBuilder = new StringBuilder();
                    var subject = "Nominal Period End";

                    if (success)
                    {
                        subject += " completed";

                        // Example: ending period 5 of 12 reads Current period is now 6, while
                        // ending period 12 of 12 reads Current period remains at 12.
                        if (PeriodNumberBeingEnded != NominalOptions.Periods)
                        {
                            messageBuilder.Append(String.Format("Current period is now {0} ", PeriodNumberNext));
                        }
                        else
                        {
                            messageBuilder.Append(String.Format("Current period remains at {0} ", PeriodNumberBeingEnded));
                        }

                        messageBuilder.Append(System.Environment.NewLine);

                        if (_reversingReportGenerated)
                        {
                            messageBuilder.Append("Server report created: " + _reportNameForNotification);
                            messageBuilder.Append(System.Environment.NewLine);
                        }

                        // The start time comes from Initialise and the finish time from the top of
                        // this method, both formatted to the minute.
                        messageBuilder.Append("Company: " + TargetCompanyId + System.Environment.NewLine
                                              + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + System.Environment.NewLine
                                              + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                    }
                    else
                    {
                        subject += " failed";
                        messageBuilder.Append(message + " " + System.Environment.NewLine
                                              + "Company: " + TargetCompanyId + System.Environment.NewLine
                                              + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + System.Environment.NewLine
                                              + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                    }

                    var notificationModel = new NotificationModel()
                    {
                        Subject = subject,
                        Message = messageBuilder.ToString(),
                        To = InputBy,
                    };

                    var notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    notificationManager.SystemContext = SystemContext;
                    // The notification types are looked up by ProcessName, so the process name
                    // string also selects which notification types are sent.
                    notificationManager.SendNotifications(notificationModel, notificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception ex)
            {
                LogError("SendFinalProgress failed.", ex);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Perform clean up on variable, class, list used here.
        /// </summary>
        protected void Clean()
        {
            // Runs on success and on failure. It unlocks first, then resets the run's settings and
            // clears the three lock lists so the next run starts empty. The target and system
            // contexts are disposed last.
            UnlockAllTables();

            // Properties
            CompressTransactions = false;

            // clear the current year calendar list model of parameters.
            if (null != CurrentYearCalendarModelList)
            {
                CurrentYearCalendarModelList.Clear();
            }

            RequestHeader = null;
            MessageDetails = null;
            InputBy = string.Empty;
            ProcessProgressMessage = null;
            // With the helper dropped, the next access creates a new one, which Initialise
            // configures again.
            _bulkUpdateUtil = null;
            NominalTransactionNextCalendarModel = null;
            PeriodNumberBeingEnded = 0;
            PeriodNumberNext = 0;

            if (null != ExclusiveLocksSourceCompanyTablesList)
            {
                ExclusiveLocksSourceCompanyTablesList.Clear();
            }

            if (null != ExclusiveLocksTargetCompanyTablesList)
            {
                ExclusiveLocksTargetCompanyTablesList.Clear();
            }

            if (null != ExclusiveLocksSystemTablesList)
            {
                ExclusiveLocksSystemTablesList.Clear();
            }

            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
            }

            if (SystemContext != null)
            {
                SystemContext.Dispose();
            }
        }

        #endregion [ Business Flow ]
    }
}
