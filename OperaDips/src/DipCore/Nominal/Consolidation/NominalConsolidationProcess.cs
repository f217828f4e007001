/*
 * Copies a source company's unconsolidated nominal transactions and transaction details into a
 * target group company as one server command. When the exchange rate is not 1 it converts the
 * values, and it posts the net difference back as a discrepancy journal. Execute drives the run:
 * Initialise reads the named-string parameters and sets up progress, then StartProcessing opens
 * both company contexts, takes exclusive table locks, validates both companies and sets the year
 * and date window before any write. Inside one transaction scope it copies missing accounts with
 * their cost centres, types and subtypes, bulk inserts the rows, marks the source rows
 * consolidated and posts discrepancies, then tidies postings, rebuilds balances and history and
 * deletes rows at status 2. The per-year balance arrays, the discrepancy account fields and the
 * calendar list are instance state filled in one step and read in a later one, so the steps must
 * run in the order StartProcessing gives them.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipValidations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Consolidation
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "NominalConsolidationProcess", Description = "Data Intensive Process - Nominal Consolidation",
          Author = "Pegasus", AllowCallerRoles = "ClientDLL", AllowUserTypes = "Opera", AllowRunModes = "Async,Planned",
           AllowDetailTypes = "NamedStringsMessage", AllowOverride = true, AllowWhenNotActivated = false)]
    public class NominalConsolidationProcess : NominalProcessBase, IServerCommand
    {
        #region Fields

        protected static readonly decimal UpdateProgressPercent = 20;
        protected const int UpdateProgressMinCount = 100;
        protected const int BulkBatchSize = 1000;
        /// <summary>
        /// Sizes the three per-year balance arrays and, with OPA, sets how many discrepancy slots
        /// are posted. It is also passed to GetSpaces as the width of the blank Reference on
        /// discrepancy postings.
        /// </summary>
        const int MaxNumberOfYearsWorthOfTransactions = 10;
        private int _totalTasksCount;
        /// <summary>
        /// Converted transaction values summed by how many years past the target's current year
        /// they fall. It is filled only when the rate is not 1 and OPA is in use, and it is posted
        /// as rounding discrepancies.
        /// </summary>
        private decimal[] _exchangeRateOpaBalances = new decimal[MaxNumberOfYearsWorthOfTransactions];
        /// <summary>
        /// Single running total of converted values, used when the rate is not 1 and OPA is off.
        /// </summary>
        private decimal _exchangeRateNonOpaBalances;
        /// <summary>
        /// Unconverted values summed per year slot when the rate is exactly 1 and OPA is in use.
        /// These are posted as brought-forward discrepancies.
        /// </summary>
        private decimal[] _nonExchangeRateOpaBalances = new decimal[MaxNumberOfYearsWorthOfTransactions];
        /// <summary>
        /// Single running total of unconverted values, used when the rate is exactly 1 and OPA is
        /// off.
        /// </summary>
        private decimal _nonExchangeRateNonOpaBalances;
        /// <summary>
        /// Number of year slots HandleDiscrepencies walks. It starts at 1 and is raised to ten in
        /// Initialise when OPA is in use.
        /// </summary>
        private int _discrepancyMax = 1;
        /// <summary>
        /// Type and subtype stamped on every discrepancy posting. ValidateTargetCompany sets them
        /// from the target consolidation suspense account and replaces them with the rounding
        /// account's when the rate is not 1.
        /// </summary>
        private string _discrepancyAccountType = string.Empty;
        private string _discrepancyAccountSubType = string.Empty;
        /// <summary>
        /// Source company name taken from the system record in ValidateSourceCompany and written as
        /// the Comment of each discrepancy posting.
        /// </summary>
        private string _sourceCompanyName = string.Empty;
        /// <summary>
        /// Gates the home currency checks in both company validations. ValidateSystemMultiCurrency
        /// sets it before either validation runs.
        /// </summary>
        private bool _validateMultiCurrency;
        /// <summary>
        /// System records for both companies, built by SetSystemCompanyRecords and then read by the
        /// validations and the dimension warning.
        /// </summary>
        private CompanySystemRecord _systemCompanyRecordSource;
        private CompanySystemRecord _systemCompanyRecordTarget;
        /// <summary>
        /// Backing field for the lazily created BulkUpdateUtil. Clean nulls it, so a later access
        /// builds a fresh instance that lacks the header and core objects set in Initialise.
        /// </summary>
        private BulkUpdateUtil _bulkUpdateUtil;
        #endregion Fields

        #region Process Properties

        /// <summary>
        /// Fixed name used in log lines, progress text and the notification type lookup. It is also
        /// the caller name given to company contexts and to the balance and history sub-processes.
        /// </summary>
        protected string ProcessName
        {
            get
            {
                return "Nominal Consolidation";
            }
        }

        /// <summary>
        /// Passed on to NominalAccountUpdate as CompressTransaction. Apart from logging, nothing
        /// else in this class reads it.
        /// </summary>
        protected bool CompressTransactions { get; set; }
        /// <summary>
        /// Conversion rate for copied values. Exactly 1 means no conversion. Any other value
        /// multiplies or divides each value by it, as ExchangeRateMultiply chooses, and rounds the
        /// result to 2 places.
        /// </summary>
        protected decimal ExchangeRateValue { get; set; }
        protected bool ExchangeRateMultiply { get; set; }
        /// <summary>
        /// Read only when OPA is in use. It stretches the upper bound to the latest calendar year
        /// end in the target instead of the target's current year end.
        /// </summary>
        protected bool IncludeFutureYearTransactions { get; set; }
        /// <summary>
        /// Lowers the minimum consolidation year by one and is also handed to NominalAccountUpdate
        /// as ProcessPreviousYear.
        /// </summary>
        protected bool IncludePreviousYearTransactions { get; set; }
        protected bool MultiCurrencyFeatureEnabled { get; set; }
        /// <summary>
        /// Required parameter, but its account is checked and used only when the rate is not 1. The
        /// cost centre below is optional.
        /// </summary>
        protected string RoundingDiscrepanciesAccount { get; set; } = string.Empty;
        protected string RoundingDiscrepanciesAccountCostCentre { get; set; } = string.Empty;

        /// <summary>
        /// Target current-year calendar, built in TidyNominalPostings and shared with the tidy step
        /// and NominalAccountUpdate. It is null until that step runs.
        /// </summary>
        protected List<YearCalendarModel> CurrentYearCalendarModelList { get; set; }

        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        protected string InputBy { get; set; }
        /// <summary>
        /// Result returned by Execute. Success starts true, and only the catch blocks set it false.
        /// </summary>
        protected SimpleMessage ProcessResult { get; set; }
        /// <summary>
        /// Upper entry-date bound and the year bounds for the source reads, set by
        /// SetDatesForConsolidation after the target options are loaded. The same three values
        /// drive the copy reads and the updates that mark source rows consolidated, so changing one
        /// changes both.
        /// </summary>
        protected DateTime MaxConsolidationDate { get; set; }
        protected DateTime SystemDate { get; set; } = DateTime.Now;
        protected decimal MinConsolidationYear { get; set; }
        protected decimal MaxConsolidationYear { get; set; }
        #endregion Process Properties

        #region DB Properties
        /// <summary>
        /// Public, so a context assigned before Execute is reused by SetSourceCompanyContext
        /// instead of a new one being opened. Clean unlocks it but neither disposes nor clears it.
        /// </summary>
        public CompanyDatabase SourceCompanyContext { get; set; }
        #endregion DB Properties

        #region Progress Properties

        /// <summary>
        /// One progress message shared with every step and sub-process. Bar1 counts top-level
        /// tasks, and each step resets Bar2 to 0 when it starts.
        /// </summary>
        protected ProgressMessage ProcessProgressMessage { get; set; }
        #endregion Progress Properties

        #region Utils

        private BulkUpdateUtil BulkUpdateUtil
        {
            get
            {
                return _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil());
            }
        }

        #endregion Utils

        #region Main Interface Methods
        /// <summary>
        /// Any exception is turned into a failed SimpleMessage rather than rethrown. Validation
        /// failures return their own text, and other errors return ClientExceptionText to the
        /// client.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // The null checks sit outside the try, so these exceptions reach the caller instead of
            // becoming a failed result.
            if (header == null)
                throw new Exception("The header can not be null.");
            if (details == null)
                throw new Exception("The message details can not be null.");
            if (coreObjects == null)
                throw new Exception("The coreObjects can not be null.");

            ProcessResult = new SimpleMessage();
            ProcessResult.Success = true;

            try
            {
                RequestHeader = header;
                // The cast happens inside the try, so a details object of another type ends in the
                // general catch as a failed result.
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;

                // Initialise must run first. It creates ProcessProgressMessage, which
                // StartProcessing checks for, and it parses the parameters that every later step
                // reads.
                Initialise();
                StartProcessing();

                // Clean runs on success as well as failure and disposes the target and system
                // contexts. The instance is not reusable after Execute, because Clean sets the
                // balance arrays to null.
                SendFinalProgress(true, "Finished " + ProcessName);
                Clean();
                // The audit line is written after Clean and still names the company, because Clean
                // does not clear TargetCompanyId.
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (DipValidationException ex)
            {
                // Both catch blocks unlock tables before SendFinalProgress, and Clean unlocks them
                // again. The uncompleted transaction scope has already rolled back when the
                // exception left the using block in StartProcessing.
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();

                this.ProcessResult.Success = false;
                this.ProcessResult.MessageText = ex.Message;

                // Only the validation message is logged here, with no exception object, because
                // the message is the whole explanation.
                LogError("Failed " + ProcessName + ". " + ex.Message + ".", null);

                SendFinalProgress(false, ex.Message);
                Clean();
            }
            catch (Exception ex)
            {
                // The client sees ClientExceptionText in the progress message or notification,
                // while ProcessResult carries the raw exception message and the log receives the
                // full exception.
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();

                this.ProcessResult.Success = false;
                this.ProcessResult.MessageText = ex.Message;

                LogError("Failed " + ProcessName + ".", ex);

                SendFinalProgress(false, ClientExceptionText);
                Clean();
            }

            // The same ProcessResult instance is returned on every path that passes the null
            // checks.
            return ProcessResult;
        }

        /// <summary>
        /// Reports the command as available in every case, with no state check.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }
        #endregion Main Interface Methods

        #region Private Process Methods

        protected void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");
            // CorrelationId and ProcessStartDateTime are set first, so later log lines and the
            // final notification carry them.
            CorrelationId = RequestHeader.CorrelationId;
            ProcessStartDateTime = DateTime.Now;

            // Progress is set up before the run mode and parameters are known, so this first
            // update goes out before SetDipRunMode runs.
            SetupProcessProgressMessage();
            // The run mode decides whether SendFinalProgress sends a progress update or a
            // notification.
            SetDipRunMode();
            // SetParameters fills TargetCompanyId, TargetSystemId, OpaInUse and the rest. The OPA
            // check below and every context the run opens depend on those values.
            SetParameters();

            // The helper is created here on first access and given the header and core objects
            // before any bulk call in StartProcessing.
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            // OPA keeps one discrepancy bucket per year slot. Without it only one total is posted.
            if (OpaInUse)
            {
                _discrepancyMax = MaxNumberOfYearsWorthOfTransactions;
            }

            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            LogDebug("Finished Initialise " + ProcessName + ".");

            // A second update is sent once the parameters have been parsed and the process is set
            // up.
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }
        protected void StartProcessing()
        {
            LogTrace("Starting StartProcessing.");

            // Guards the call order, because only Initialise creates ProcessProgressMessage.
            if (ProcessProgressMessage == null)
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");

            // Consolidating a company into itself would copy and mark its own rows, so this is
            // rejected before any context is opened.
            if (TargetCompanyId == SourceCompanyId)
            {
                throw new DipValidationException("The Consolidation cannot start as the consolidation company is defined as itself in Nominal Ledger Set Options.");
            }

            // InitialiseData opens the contexts and takes the locks, and DoValidations loads the
            // options and date bounds. Both run before the transaction scope is created, and every
            // later step reads what they set.
            InitialiseData();
            DoValidations();

            // All writes, from the account copies through the final delete of status-2 rows,
            // commit together. Any exception before Complete rolls back both companies, including
            // the source rows marked consolidated.
            using (var transactionScope = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
            {
                // TidyNominalPostings must follow the copy, because it builds
                // CurrentYearCalendarModelList, which RunNominalAccountBalanceUpdates hands to
                // NominalAccountUpdate. History is rebuilt after the balances.
                CoreConsolidationProcess();
                TidyNominalPostings();
                RunNominalAccountBalanceUpdates();
                RebuildHistory();
                PackTables();

                transactionScope.Complete();
            }

            LogTrace("Finished StartProcessing.");
        }

        /// <summary>
        /// Posts the negated accumulated balance as one journal line for each non-zero year slot,
        /// to the given account and cost centre, under the run's journal number. Rounding reads the
        /// converted totals, and any other type reads the unconverted brought-forward totals.
        /// </summary>
        protected virtual void HandleDiscrepencies(ConsolidationDiscrepancyType discrepancyType, List<NominalCalendarDetail> nominalCalendarDetailTargetList, string account, string costCentre, int currentPeriod, int currentYear, int journalNumber)
        {
            LogTrace("Starting HandleDiscrepencies().");

            // The period, year and entry date start at the target's current values and SystemDate.
            // They carry over from slot to slot and change only when a later slot has a non-zero
            // balance.
            decimal balance = 0M;
            DateTime entryDate = SystemDate;
            int discrepencyPeriodNumber = currentPeriod;
            int discrepencyYear = currentYear;

            if (discrepancyType == ConsolidationDiscrepancyType.Rounding)
            {
                balance = _exchangeRateNonOpaBalances;
            }
            else
            {
                balance = _nonExchangeRateNonOpaBalances;
            }

            // Without OPA, _discrepancyMax stays 1, so only the single non-OPA total from above is
            // posted. With OPA, the loop runs over all ten year slots, and each slot's balance
            // replaces the non-OPA value.
            for (int counter = 0; counter < _discrepancyMax; counter++)
            {
                if (OpaInUse)
                {
                    if (discrepancyType == ConsolidationDiscrepancyType.Rounding)
                    {
                        balance = _exchangeRateOpaBalances[counter];
                    }
                    else
                    {
                        balance = _nonExchangeRateOpaBalances[counter];
                    }

                    // Slot 0 posts to the target's current year and period dated SystemDate. A
                    // later slot posts to period 1 of currentYear + counter and is dated that
                    // period's start when the calendar has one. Otherwise it keeps the date set
                    // for the previous posting.
                    if (balance != 0 && counter > 0)
                    {
                        // Example: with target year 7 and period 5, a non-zero balance in slot 2
                        // posts to year 9, period 1.
                        discrepencyYear = currentYear + counter;
                        discrepencyPeriodNumber = 1;

                        // The calendar rows were read from the target in CoreConsolidationProcess,
                        // so any date taken here is a target period start.
                        var discrepancyPeriodYear = nominalCalendarDetailTargetList.Where(c => c.Year == discrepencyYear && c.PeriodNumber == discrepencyPeriodNumber).FirstOrDefault();

                        if (discrepancyPeriodYear != null)
                        {
                            if (discrepancyPeriodYear.PeriodStartDate.HasValue)
                            {
                                entryDate = discrepancyPeriodYear.PeriodStartDate.Value;
                            }
                        }
                    }
                }

                // A zero slot posts nothing. With OPA and slot balances of 0.03, 0 and -0.01, only
                // slots 0 and 2 produce postings.
                if (balance != 0)
                {
                    LogTrace(string.Format("Creating discrepancy ntran record. Consolidation Discrepancy Type = {0}, Year Balance = {1}. Discrepancy Count {2}.", discrepancyType, balance, counter));

                    string discrepancyDescription = string.Empty;

                    if (discrepancyType == ConsolidationDiscrepancyType.Rounding)
                    {
                        discrepancyDescription = "Consolidation Rounding Discrepancy";
                    }
                    else
                    {
                        discrepancyDescription = "Consolidation B/fwd Balance Discrepancy";
                    }

                    int postToPeriod = 0;
                    int postPeriodFlag;
                    // A posting to a later year uses flag 6 and PostToPeriod 3. A current-year
                    // posting uses flag 3 and leaves PostToPeriod at 0.
                    if (discrepencyYear > currentYear)
                    {
                        postPeriodFlag = 6;
                        postToPeriod = 3;
                    }
                    else
                    {
                        postPeriodFlag = 3;
                    }

                    var nominalPosting = new NominalPostingModel();

                    nominalPosting.AccountCode = account;
                    nominalPosting.AccountSubTypeCode = _discrepancyAccountSubType;
                    nominalPosting.AccountTypeCode = _discrepancyAccountType;
                    // The Comment holds the source company name taken from its system record.
                    nominalPosting.Comment = _sourceCompanyName;
                    nominalPosting.CostCentreCode = costCentre;
                    nominalPosting.DistributeAccountTypeCode = _discrepancyAccountType;
                    nominalPosting.DistributeAccountSubTypeCode = _discrepancyAccountSubType;
                    nominalPosting.EntryDate = entryDate;
                    // InputBy is the requesting user from the parameters.
                    nominalPosting.InputBy = InputBy;
                    // The credit flag follows the sign of the posted value, which is the negation
                    // of the accumulated balance.
                    nominalPosting.IsCreditAccount = Math.Sign(-balance) == -1;
                    // A later-year slot posts to period 1. With current period 5 the flags then
                    // read not current period, previous period, and not current year.
                    nominalPosting.IsPostingToCurrentPeriod = currentPeriod == discrepencyPeriodNumber;
                    nominalPosting.IsPostingToCurrentYear = currentYear == discrepencyYear;
                    nominalPosting.IsPostingToPreviousPeriod = currentPeriod > discrepencyPeriodNumber;
                    // Every discrepancy line shares the journal number of the copied transactions.
                    nominalPosting.JournalId = journalNumber;
                    nominalPosting.LedgerTransactionType = "A";
                    nominalPosting.OpaInUse = OpaInUse;
                    nominalPosting.PeriodPostFlag = postPeriodFlag;
                    nominalPosting.PostToPeriod = postToPeriod;
                    nominalPosting.Reference = DipUtil.GetSpaces(MaxNumberOfYearsWorthOfTransactions);
                    // SourceCompany is the source id parameter here, while copied rows keep their
                    // own SourceCompany value.
                    nominalPosting.SourceCompany = SourceCompanyId;
                    nominalPosting.TransactionPeriod = discrepencyPeriodNumber;
                    nominalPosting.TransactionReference = discrepancyDescription;
                    nominalPosting.TransactionYear = discrepencyYear;
                    nominalPosting.TransferType = "J";
                    // The posting carries the negated total of the converted values, so the
                    // consolidated journal nets to zero for that year. For example, a net of 0.03
                    // after rounding posts -0.03 as a credit.
                    nominalPosting.TransferValue = -balance;

                    // The target context is passed in, so the posting is made in the target
                    // company inside the open scope.
                    CreateNominalTransaction(TargetCompanyContext, nominalPosting);
                }
            }

            LogTrace("Finished HandleDiscrepencies().");
        }

        /// <summary>
        /// Runs two tidy tasks on the target, each counted as one Bar1 task: first resetting types
        /// and subtypes, then tidying transactions and details.
        /// </summary>
        protected virtual void TidyNominalPostings()
        {
            string taskName = NominalConsolidationTaskNames.TidyNominalPostingResetTypeSubTypes;
            LogDebug("Starting " + taskName + ".");
            // Each task advances Bar1 by one and clears Bar2 before it starts work.
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            TidyNominalResetTypeSubTypes(TargetCompanyContext);
            LogDebug("Finished " + taskName + ".");

            // Needed for "TidyNominalTransactionAndDetails"
            CurrentYearCalendarModelList = GetYearCalendarModel(TargetCompanyContext, OpaInUse, NominalOptions.Year, 0, false);

            taskName = NominalConsolidationTaskNames.TidyNominalTransactions;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            TidyNominalTransactionAndDetails(TargetCompanyContext, false, OpaInUse, CurrentYearCalendarModelList);
            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Rebuilds target account balances by delegating to NominalAccountUpdate, which works on
        /// the target context and receives this run's progress message.
        /// </summary>
        protected virtual void RunNominalAccountBalanceUpdates()
        {
            var taskName = NominalConsolidationTaskNames.NominalAccountBalanceProcessing;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            var nominalAccountUpdate = new NominalAccountUpdate
            {
                CoreObjects = CoreObjects,
                ProgressMessage = ProcessProgressMessage,
                RequestHeader = RequestHeader,
                MessageDetails = MessageDetails,
                CompanyContext = TargetCompanyContext,
                CalledByProcessName = ProcessName,
                CurrentYearCalendarModelList = CurrentYearCalendarModelList,
                OpaInUse = OpaInUse,
                NominalPeriod = NominalOptions.PeriodNumber,
                NominalYear = NominalOptions.Year,
                CompressTransaction = CompressTransactions,
                ProcessPreviousYear = IncludePreviousYearTransactions,
            };

            nominalAccountUpdate.RunNominalAccountUpdate();
            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Rebuilds account-only history in the target through NominalRebuildHistoryProcess,
        /// sharing the progress message and the request's correlation id.
        /// </summary>
        protected virtual void RebuildHistory()
        {
            var taskName = NominalConsolidationTaskNames.RebuildHistory;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            var nominalRebuildHistoryProcess = new NominalRebuildHistoryProcess
            {
                RequestHeader = RequestHeader,
                CalledByProcessName = ProcessName,
                TargetCompanyContext = TargetCompanyContext,
                CoreObjects = CoreObjects,
                CorrelationId = RequestHeader.CorrelationId,
                ProcessProgressMessage = ProcessProgressMessage,
                RebuildHistoryType = RebuildHistoryRunType.AccountOnly.ToString(),
                SystemCompanyRecordSource = SystemCompanyRecordSource,
                SystemCompanyRecordTarget = SystemCompanyRecordTarget,
            };
            // This runs inside the transaction scope of StartProcessing, so an exception that
            // leaves it rolls back the whole consolidation.
            nominalRebuildHistoryProcess.ExecuteProcess();

            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Deletes target accounts, transactions and details whose RecordStatus is 2, through
        /// BulkUpdateUtil rather than through SaveChanges.
        /// </summary>
        protected virtual void PackTables()
        {
            LogTrace("Started Pack Tables");

            // This removes rows left with status 2. It runs last, inside the same scope.
            BulkUpdateUtil.DeleteRecords<NominalAccount>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<NominalTransaction>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<NominalTranDetail>(TargetCompanyContext, t => t.RecordStatus == 2);

            LogTrace("Finished Pack Tables");
        }

        /// <summary>
        /// The subtype is copied only when it exists in the source. An existing target row is
        /// overwritten with the source description and its balance is reset to 0.
        /// </summary>
        protected virtual void AddNominalSubType(string nominalType, string nominalSubType)
        {
            LogTrace("Starting AddNominalSubType(). Type = '" + nominalType + "' and Nominal SubType = '" + nominalSubType + "'.");

            // A blank type or subtype turns the method into a no-op apart from its trace lines.
            if (!string.IsNullOrEmpty(nominalType) && !string.IsNullOrEmpty(nominalSubType))
            {
                NominalSubType sourceSubtype = null;

                // Both lookups query the database on each call, and any change is saved at once.
                sourceSubtype = SourceCompanyContext.NominalSubTypes.Where(t => t.TypeCode == nominalType && t.SubtypeCode == nominalSubType).FirstOrDefault();

                if (sourceSubtype != null)
                {
                    NominalSubType targetSubtype = null;

                    targetSubtype = TargetCompanyContext.NominalSubTypes.Where(t => t.TypeCode == nominalType && t.SubtypeCode == nominalSubType).FirstOrDefault();

                    if (targetSubtype != null)
                    {
                        LogTrace("SubType = '" + nominalSubType + "' found in Target and will be overwritten with source data.");

                        // TypeCode and SubtypeCode are reassigned to the values they were matched
                        // on, so only the balance and the description change.
                        targetSubtype.TypeCode = sourceSubtype.TypeCode;
                        targetSubtype.SubtypeCode = sourceSubtype.SubtypeCode;
                        targetSubtype.Balance = 0;
                        targetSubtype.SubtypeDescription = sourceSubtype.SubtypeDescription;

                        // The save happens at once, so undoing it after a later failure rests on
                        // the transaction scope.
                        DipUtil.SaveChanges(TargetCompanyContext);
                    }
                    else
                    {
                        LogTrace("SubType = '" + nominalSubType + "' not found in Target and will be created with source data.");

                        // Does not yet exist, so need to add.
                        targetSubtype = TargetCompanyContext.GetNewNominalSubType(true, true);

                        targetSubtype.TypeCode = sourceSubtype.TypeCode;
                        targetSubtype.SubtypeCode = sourceSubtype.SubtypeCode;
                        targetSubtype.Balance = 0;
                        targetSubtype.SubtypeDescription = sourceSubtype.SubtypeDescription;

                        TargetCompanyContext.NominalSubTypes.Add(targetSubtype);
                        DipUtil.SaveChanges(TargetCompanyContext);
                    }
                }
                else
                {
                    // A subtype missing from the source is not created in the target, and the run
                    // goes on.
                    LogWarn("SubType = '" + nominalSubType + "' not found in source.");
                }
            }

            LogTrace("Finished AddNominalSubType()");
        }

        /// <summary>
        /// The type's balance is reset to 0 whether the target row exists or not. Balances are
        /// rebuilt later by RunNominalAccountBalanceUpdates.
        /// </summary>
        protected virtual void AddNominalType(string nominalType)
        {
            LogTrace("Starting AddNominalType(). Type = '" + nominalType + "'.");

            // A blank type code skips the whole method apart from its trace lines.
            if (!string.IsNullOrEmpty(nominalType))
            {
                NominalType sourceNominalType = null;

                sourceNominalType = SourceCompanyContext.NominalTypes.Where(t => t.TypeCode == nominalType).FirstOrDefault();

                if (sourceNominalType != null)
                {
                    NominalType targetNominalType = TargetCompanyContext.NominalTypes.Where(t => t.TypeCode == nominalType).FirstOrDefault();

                    if (targetNominalType != null)
                    {
                        LogTrace("Type = '" + nominalType + "' found in Target and will be overwritten with source data.");

                        // The existing row keeps its TypeCode and takes its Category, Class and
                        // description from the source.
                        targetNominalType.Balance = 0;
                        targetNominalType.Category = sourceNominalType.Category;
                        targetNominalType.Class = sourceNominalType.Class;
                        targetNominalType.TypeDescription = sourceNominalType.TypeDescription;

                        DipUtil.SaveChanges(TargetCompanyContext);
                    }
                    else
                    {
                        LogTrace("Type = '" + nominalType + "' not found in Target and will be created with source data.");

                        // GetNewNominalType supplies the new row's defaults, and the source values
                        // are copied over them.
                        targetNominalType = TargetCompanyContext.GetNewNominalType(true, true);
                        targetNominalType.TypeCode = sourceNominalType.TypeCode;
                        targetNominalType.Balance = 0;
                        targetNominalType.Category = sourceNominalType.Category;
                        targetNominalType.Class = sourceNominalType.Class;
                        targetNominalType.TypeDescription = sourceNominalType.TypeDescription;

                        TargetCompanyContext.NominalTypes.Add(targetNominalType);
                        DipUtil.SaveChanges(TargetCompanyContext);

                    }
                }
                else
                {
                    LogWarn("Type = '" + nominalType + "' not found in source.");
                }
            }

            LogTrace("Finished AddNominalType().");
        }

        /// <summary>
        /// An existing target cost centre takes the source budget and description.
        /// </summary>
        protected virtual void AddNominalCostCentre(string costCentre)
        {
            LogTrace("Starting AddNominalCostCentre(). Cost Centre = '" + costCentre + "'.");

            // Unlike the type and subtype methods, this one has no blank-code guard. With cost
            // centres off in the target, the caller passes four spaces, and that is the code
            // looked up in the source.
            NominalCostCentre sourceCostCentre = SourceCompanyContext.NominalCostCentres.Where(c => c.CostCentreCode == costCentre).FirstOrDefault();

            if (sourceCostCentre != null)
            {
                NominalCostCentre targetCostCentre = TargetCompanyContext.NominalCostCentres.Where(c => c.CostCentreCode == costCentre).FirstOrDefault();

                if (targetCostCentre != null)
                {
                    LogTrace("Cost Centre = '" + costCentre + "' found in Target and will be overwritten with source data.");

                    // Only the budget, description and external code change on an existing row.
                    // The code is reassigned to itself.
                    targetCostCentre.CostCentreCode = sourceCostCentre.CostCentreCode;
                    targetCostCentre.CreditBudget = sourceCostCentre.CreditBudget;
                    targetCostCentre.Description = sourceCostCentre.Description;
                    targetCostCentre.ExternalCostCentre = sourceCostCentre.ExternalCostCentre;

                    DipUtil.SaveChanges(TargetCompanyContext);
                }
                else
                {
                    LogTrace("Cost Centre = '" + costCentre + "' not found in Target and will be created with source data.");

                    targetCostCentre = TargetCompanyContext.GetNewNominalCostCentre(true, true);

                    targetCostCentre.CostCentreCode = sourceCostCentre.CostCentreCode;
                    targetCostCentre.CreditBudget = sourceCostCentre.CreditBudget;
                    targetCostCentre.Description = sourceCostCentre.Description;
                    targetCostCentre.ExternalCostCentre = sourceCostCentre.ExternalCostCentre;

                    TargetCompanyContext.NominalCostCentres.Add(targetCostCentre);
                    DipUtil.SaveChanges(TargetCompanyContext);
                }
            }
            else
            {
                // A cost centre missing from the source leaves the target without it, although the
                // account created with that cost centre still exists.
                LogWarn("No Cost Centre '" + costCentre + "' found in source company.");
            }

            LogTrace("Finished AddNominalCostCentre().");
        }

        protected virtual void SetupProcessProgressMessage()
        {
            // Bar1Max comes from NominalConsolidationTaskNames, while each step increments
            // Bar1Current itself, so a new step needs both the task count and its own increment.
            _totalTasksCount = NominalConsolidationTaskNames.GetTotalTaskCount();

            ProcessProgressMessage = new ProgressMessage();

            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = _totalTasksCount;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = string.Empty;
            ProcessProgressMessage.MessageText2 = "Starting " + ProcessName;
            // Ongoing true with Success false marks a running process, and SendFinalProgress
            // changes both at the end.
            ProcessProgressMessage.Ongoing = true;

            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;

            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }
        #endregion Private Process Methods

        #region Protected Process Methods

        /// <summary>
        /// Immediate runs send a final progress message. Planned or async runs send a notification
        /// to InputBy instead. Failures here are only logged, so they cannot hide the outcome of
        /// the main process.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        {
            // The end time is stamped before the try, so it is set even when sending fails and
            // appears in the notification text.
            ProcessEndDateTime = DateTime.Now;
            LogTrace("Starting SendFinalProgress().");

            try
            {
                // DipCurrentRunMode was set in Initialise by SetDipRunMode.
                if (DipCurrentRunMode == DipRunMode.Now)
                {
                    LogTrace("Sending Final Progress update to client.");

                    // On failure, this message is the validation text or ClientExceptionText, as
                    // Execute chooses.
                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    ProcessProgressMessage.Failed = !success;
                    ProcessProgressMessage.Ongoing = false;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;

                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");

                    // Planned and async runs build a plain-text message that gives the start and
                    // finish times as dd/MM/yyyy HH:mm.
                    string emailBodyText = string.Empty;
                    string emailSubject = "Nominal Consolidation";

                    if (success)
                    {
                        emailSubject += " completed";
                        emailBodyText =
                            "Consolidated company " + SourceCompanyId + " into " + TargetCompanyId + " " +
                            Environment.NewLine +
                             "Company: " + TargetCompanyId + " " +
                            Environment.NewLine + Environment.NewLine +
                            "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " +
                            Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    else
                    {
                        emailSubject += " failed";
                        emailBodyText = message + " " +
                        Environment.NewLine + "Could not consolidate company " + SourceCompanyId + " into " + TargetCompanyId +
                        Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " +
                        Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }

                    NotificationModel notificationModel = new NotificationModel();
                    notificationModel.Subject = emailSubject;
                    notificationModel.Message = emailBodyText;
                    // InputBy, a required parameter, receives the notification, and the
                    // notification types come from the lookup by ProcessName.
                    notificationModel.To = InputBy;
                    var notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    // SystemContext is still open here, because Execute calls Clean only after
                    // this method returns.
                    notificationManager.SystemContext = SystemContext;
                    notificationManager.SendNotifications(notificationModel, notificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception ex)
            {
                LogError("SendFinalProgress failed.", ex);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        protected void Clean()
        {
            // Locks are released first, while the contexts that release them still exist.
            UnlockAllTables();

            CompressTransactions = false;
            ExchangeRateValue = decimal.Zero;
            ExchangeRateMultiply = false;
            RoundingDiscrepanciesAccount = string.Empty;
            RoundingDiscrepanciesAccountCostCentre = string.Empty;
            IncludeFutureYearTransactions = false;
            IncludePreviousYearTransactions = false;
            MultiCurrencyFeatureEnabled = false;

            // The list is cleared in place, so any holder of the same list, such as the
            // NominalAccountUpdate built earlier, sees it empty too.
            if (CurrentYearCalendarModelList != null)
            {
                CurrentYearCalendarModelList.Clear();
            }

            RequestHeader = null;
            MessageDetails = null;
            InputBy = string.Empty;
            MinConsolidationYear = 0;
            MaxConsolidationYear = 0;
            // With ProcessProgressMessage null, StartProcessing refuses to run again until
            // Initialise creates a new one.
            ProcessProgressMessage = null;

            // Setting the arrays to null means a second Execute on the same instance would throw
            // when indexing them.
            _exchangeRateOpaBalances = null;
            _exchangeRateNonOpaBalances = decimal.Zero;
            _nonExchangeRateOpaBalances = null;
            _nonExchangeRateNonOpaBalances = decimal.Zero;
            _discrepancyMax = 0;
            _discrepancyAccountType = string.Empty;
            _discrepancyAccountSubType = string.Empty;
            _sourceCompanyName = string.Empty;
            _validateMultiCurrency = false;

            _systemCompanyRecordSource = null;
            _systemCompanyRecordTarget = null;
            _bulkUpdateUtil = null;

            // The Set*TablesList methods append to these lists, so they are emptied here.
            if (ExclusiveLocksSourceCompanyTablesList != null)
            {
                ExclusiveLocksSourceCompanyTablesList.Clear();
            }

            if (ExclusiveLocksTargetCompanyTablesList != null)
            {
                ExclusiveLocksTargetCompanyTablesList.Clear();
            }

            if (ExclusiveLocksSystemTablesList != null)
            {
                ExclusiveLocksSystemTablesList.Clear();
            }

            // Only the target and system contexts are disposed here. The source context is only
            // unlocked.
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
                TargetCompanyContext = null;
            }

            if (SystemContext != null)
            {
                SystemContext.Dispose();
                SystemContext = null;
            }
        }

        #endregion Protected Process Methods

        #region Private Methods

        /// <summary>
        /// The target department is overwritten on every transaction that carries this code. That
        /// is one query and save per source row.
        /// </summary>
        private void EnsureDepartmentExists(string nominalDepartment)
        {
            LogTrace("Starting EnsureDepartmentExists(). Department = '" + nominalDepartment + "'.");

            NominalDepartment sourceDepartment = null;
            NominalDepartment targetDepartment = null;

            // A blank or null code is looked up like any other, because every copied transaction
            // calls this method.
            sourceDepartment = SourceCompanyContext.NominalDepartments.Where(p => p.NominalDepartmentCode == nominalDepartment).FirstOrDefault();

            if (sourceDepartment != null)
            {
                targetDepartment = TargetCompanyContext.NominalDepartments.Where(p => p.NominalDepartmentCode == nominalDepartment).FirstOrDefault();

                if (targetDepartment != null)
                {
                    LogTrace("Department = '" + nominalDepartment + "' found in Target and will be overwritten with source data.");

                    targetDepartment.CreditBudget = sourceDepartment.CreditBudget;
                    targetDepartment.Description = sourceDepartment.Description;
                    targetDepartment.ExternalJobCode = sourceDepartment.ExternalJobCode;
                    // Only the update path stamps RecordLastModifiedDate. No date is set here for
                    // a new row.
                    targetDepartment.RecordLastModifiedDate = DateTime.Now;

                    DipUtil.SaveChanges(TargetCompanyContext);
                }
                else
                {
                    LogTrace(" Department = '" + nominalDepartment + "' not found in Target and will be created with source data.");

                    // does not yet exist, so need to add.
                    targetDepartment = TargetCompanyContext.GetNewNominalDepartment(true, true);
                    targetDepartment.NominalDepartmentCode = sourceDepartment.NominalDepartmentCode;
                    targetDepartment.CreditBudget = sourceDepartment.CreditBudget;
                    targetDepartment.Description = sourceDepartment.Description;
                    targetDepartment.ExternalJobCode = sourceDepartment.ExternalJobCode;

                    TargetCompanyContext.NominalDepartments.Add(targetDepartment);
                    DipUtil.SaveChanges(TargetCompanyContext);
                }
            }
            else
            {
                LogWarn("Department = '" + nominalDepartment + "' not found in source.");
            }

            LogTrace("Finished EnsureDepartmentExists().");
        }

        /// <summary>
        /// This is called for every copied transaction, even when the code is blank. A code missing
        /// from the source only logs a warning.
        /// </summary>
        private void EnsureProjectExists(string nominalProject)
        {
            LogTrace("Ensure Project Exists called with Nominal Project = '" + nominalProject + "'.");

            NominalProject sourceProject = null;
            NominalProject targetProject = null;

            // The source lookup and the target overwrite repeat for each copied transaction that
            // shares this code.
            sourceProject = SourceCompanyContext.NominalProjects.Where(p => p.NominalProjectCode == nominalProject).FirstOrDefault();

            if (sourceProject != null)
            {
                targetProject = TargetCompanyContext.NominalProjects.Where(p => p.NominalProjectCode == nominalProject).FirstOrDefault();

                if (targetProject != null)
                {
                    LogTrace("Project = '" + nominalProject + "' found in Target and will be overwritten with source data.");

                    targetProject.CreditBudget = sourceProject.CreditBudget;
                    targetProject.Description = sourceProject.Description;
                    targetProject.ExternalProjectCode = sourceProject.ExternalProjectCode;
                    targetProject.RecordLastModifiedDate = DateTime.Now;

                    DipUtil.SaveChanges(TargetCompanyContext);
                }
                else
                {
                    LogTrace("Project = '" + nominalProject + "' not found in Target and will be created with source data.");

                    // does not yet exist, so need to add.
                    targetProject = TargetCompanyContext.GetNewNominalProject(true, true);
                    targetProject.NominalProjectCode = sourceProject.NominalProjectCode;
                    targetProject.CreditBudget = sourceProject.CreditBudget;
                    targetProject.Description = sourceProject.Description;
                    targetProject.ExternalProjectCode = sourceProject.ExternalProjectCode;

                    // The add and the save share one line, and the save runs at once, as in the
                    // other copy methods.
                    TargetCompanyContext.NominalProjects.Add(targetProject); DipUtil.SaveChanges(TargetCompanyContext);
                }
            }
            else
            {
                LogWarn("Project = '" + nominalProject + "' not found in source.");
            }
        }

        private void SetSystemMandatory()
        {
            MultiCurrencyFeatureEnabled = IsMultiCurrencyInUse();
        }

        /// <summary>
        /// Parameter names are matched case-insensitively, and the first match wins. Every value
        /// except SystemDate and the rounding cost centre is required. The bool, int, decimal and
        /// date parses use the current culture and throw on a bad format.
        /// </summary>
        private void SetParameters()
        {
            // OpaInUse
            string strOpaInUse = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "OPAInUse".ToLower()).Select(x => x.ItemValue).FirstOrDefault();

            // A missing required value throws a plain Exception, which Execute reports as a
            // general failure rather than as a validation message. bool.Parse accepts True or
            // False in any case and throws FormatException on anything else.
            if (string.IsNullOrEmpty(strOpaInUse))
            {
                throw new Exception("OPAInUse was not provided.");
            }

            OpaInUse = bool.Parse(strOpaInUse);

            // SystemDate - used if period posting
            string strSystemDate = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "SystemDate".ToLower()).Select(x => x.ItemValue).FirstOrDefault();

            if (!string.IsNullOrEmpty(strSystemDate))
            {
                // SystemDate stays at construction time when no value is supplied. It dates the
                // current-year discrepancy postings.
                SystemDate = DateTime.Parse(strSystemDate);
            }

            // SourceCompanyId
            string strSourceCompanyId = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "SourceCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();

            if (string.IsNullOrEmpty(strSourceCompanyId))
            {
                throw new Exception("SourceCompanyId was not provided.");
            }

            // Company ids are stored as given, with no trimming or case change.
            SourceCompanyId = strSourceCompanyId;

            // TargetCompanyId
            string strTargetCompanyId = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();

            if (string.IsNullOrEmpty(strTargetCompanyId))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }

            TargetCompanyId = strTargetCompanyId;

            // TargetSystemId
            string strTargetSystemId = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();

            if (string.IsNullOrEmpty(strTargetSystemId))
            {
                throw new Exception("TargetSystemId was not provided.");
            }

            // int.Parse throws on non-numeric text. Both company contexts and both system records
            // are opened with this one system id.
            TargetSystemId = int.Parse(strTargetSystemId);

            // ExchangeRateValue
            string strExchangeRateValue = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "ExchangeRateValue".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(strExchangeRateValue))
            {
                throw new Exception("ExchangeRateValue was not provided.");
            }
            // Zero and negative rates are accepted here, and only a rate of exactly 1 is treated
            // specially later.
            ExchangeRateValue = decimal.Parse(strExchangeRateValue);

            // ExchangeRateMultiply
            string strExchangeRateMultiply = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "ExchangeRateMultiply".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(strExchangeRateMultiply))
            {
                throw new Exception("ExchangeRateMultiply was not provided.");
            }
            // True multiplies values by the rate and false divides them. The parameter is required
            // even when the rate is 1 and it is never read.
            ExchangeRateMultiply = bool.Parse(strExchangeRateMultiply);

            // RoundingDiscrepanciesAccount
            string strRoundingDiscrepanciesAccount = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "RoundingDiscrepanciesAccount".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(strRoundingDiscrepanciesAccount))
            {
                throw new Exception("RoundingDiscrepanciesAccount was not provided.");
            }
            RoundingDiscrepanciesAccount = strRoundingDiscrepanciesAccount;

            // RoundingDiscrepanciesAccountCostCentre
            string strRoundingDiscrepanciesAccountCostCentre = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "RoundingDiscrepanciesAccountCostCentre".ToLower()).Select(x => x.ItemValue).FirstOrDefault();

            if (!string.IsNullOrEmpty(strRoundingDiscrepanciesAccountCostCentre))
            {
                RoundingDiscrepanciesAccountCostCentre = strRoundingDiscrepanciesAccountCostCentre;
            }

            // IncludeFutureYearTransactions
            string strIncludeFutureYearTransactions = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "IncludeFutureYearTransactions".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(strIncludeFutureYearTransactions))
            {
                throw new Exception("IncludeFutureYearTransactions was not provided.");
            }
            // Read only under OPA in SetDatesForConsolidation, but required in every run.
            IncludeFutureYearTransactions = bool.Parse(strIncludeFutureYearTransactions);

            // IncludePreviousYearTransactions
            string strIncludePreviousYearTransactions = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "IncludePreviousYearTransactions".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(strIncludePreviousYearTransactions))
            {
                throw new Exception("IncludePreviousYearTransactions was not provided.");
            }
            IncludePreviousYearTransactions = bool.Parse(strIncludePreviousYearTransactions);

            // InputBy
            string strInputBy = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "InputBy".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(strInputBy))
            {
                throw new Exception("InputBy was not provided.");
            }
            // InputBy is the notification recipient and the input-by on discrepancy postings.
            // Copied transactions keep the source row's InputBy.
            InputBy = strInputBy;

            // CompressTransactions
            string strCompressTransactions = MessageDetails.NamedStrings
               .Where(x => x.ItemName.ToLower() == "CompressTransactions".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(strCompressTransactions))
            {
                throw new Exception("CompressTransactions was not provided.");
            }
            CompressTransactions = bool.Parse(strCompressTransactions);

            // The full parameter set is logged once, at info level, after parsing succeeds.
            LogInfo(
                string.Format(
                "Initialised {0}. Parameters were " +
                "OpaInUse = {1}, " +
                "SystemDate = {2}, " +
                "SourceCompanyId = {3}, " +
                "TargetCompanyId = {4}, " +
                "TargetSystemId = {5}, " +
                "ExchangeRateValue = {6}, " +
                "ExchangeRateMultiply = {7}, " +
                "RoundingDiscrepanciesAccount = {8}, " +
                "RoundingDiscrepanciesAccountCostCentre = {9}, " +
                "IncludeFutureYearTransactions = {10}, " +
                "IncludePreviousYearTransactions = {11}, " +
                "InputBy = {12}, " +
                "CompressTransactions = {13}" +
                ".",
                ProcessName,
                OpaInUse,
                SystemDate.ToShortDateString(),
                SourceCompanyId,
                TargetCompanyId,
                TargetSystemId,
                ExchangeRateValue,
                ExchangeRateMultiply,
                RoundingDiscrepanciesAccount,
                RoundingDiscrepanciesAccountCostCentre,
                IncludeFutureYearTransactions,
                IncludePreviousYearTransactions,
                InputBy,
                CompressTransactions)
                );
        }

        /// <summary>
        /// The null checks let this run from a catch block that fires before either context was
        /// opened.
        /// </summary>
        private void UnlockAllTables()
        {
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.UnlockAllTables();
            }

            if (SourceCompanyContext != null)
            {
                SourceCompanyContext.UnlockAllTables();
            }
        }

        protected virtual void InitialiseData()
        {
            LogDebug("Starting InitialiseData()");
            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Both contexts must exist before SetSystemMandatory and the lock setup run. The lock
            // lists are filled before the locks are taken.
            SetupDipCoreBase();
            SetTargetCompanyContext();
            SetSourceCompanyContext();
            SetSystemMandatory();

            SetExclusiveTargetCompanyTablesList();
            SetExclusiveSourceCompanyTablesList();

            // The target is locked before the source. UnlockAllTables releases both, and Execute
            // calls it on every failure path.
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);
            SetCompanyExclusiveLocks(SourceCompanyContext, ExclusiveLocksSourceCompanyTablesList);
            LogDebug("Finished InitialiseData().");
        }

        /// <summary>
        /// Twelve nominal and id tables in the target. The source list below names the same twelve.
        /// </summary>
        private void SetExclusiveTargetCompanyTablesList()
        {
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_Account);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_Calendar_Details);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_CalendarHeader);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_CostCentre);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_Dept);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_Project);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_Ntran);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_Options);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_NtranDetails);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.System_IdNumbers);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_SubType);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nominal_Type);
        }

        private void SetExclusiveSourceCompanyTablesList()
        {
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_Account);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_Calendar_Details);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_CalendarHeader);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_CostCentre);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_Dept);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_Project);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_Ntran);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_Options);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_NtranDetails);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.System_IdNumbers);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_SubType);
            ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.Nominal_Type);
        }

        /// <summary>
        /// Reads whichever options were loaded last, which are the source's when
        /// ValidateSourceCompany calls it.
        /// </summary>
        private bool ValidateTargetCompanySetInSourceOptions()
        {
            LogTrace("Starting ValidateTargetCompanySetInSourceOptions().");

            if (NominalOptions == null)
            {
                throw new Exception("Nominal Options has not been initialised.");
            }
            else
            {
                // This returns true when no consolidation company is set, which the caller treats
                // as a failure.
                return NominalOptions.ConsolidationCompany.IsNullOrEmptyOrWhiteSpace();
            }
        }

        private bool ValidateTargetCompanyMatchesParameter(string targetCompanyId)
        {
            LogTrace("Starting ValidateTargetCompanyMatchesParameter(). TargetCompanyId = " + targetCompanyId + ".");

            // This is an exact string match, so the company ids must agree in case and padding.
            return (NominalOptions.ConsolidationCompany == targetCompanyId);
        }

        private void ValidateSystemMultiCurrency()
        {
            // This is set unconditionally, so the home currency checks always run.
            _validateMultiCurrency = true;
        }

        /// <summary>
        /// Checks that the source names this target as its consolidation company, then checks both
        /// system records, the source suspense account, the journal number table and, when flagged,
        /// the home currency. Any failure throws DipValidationException, which Execute reports with
        /// its own text.
        /// </summary>
        private void ValidateSourceCompany()
        {
            LogTrace("Starting ValidateSourceCompany().");

            // PrepareNominalPosting loads NominalOptions and NominalAccountModelList for the given
            // context. The source checks here run against source options, and
            // ValidateTargetCompany then reloads them for the target. ValidateTargetCompany must
            // run second, because later steps read the target values.
            PrepareNominalPosting(SourceCompanyContext, false, false, false);

            if (ValidateTargetCompanySetInSourceOptions())
            {
                throw new DipValidationException("The Consolidation cannot start as a consolidation company has not been defined in Nominal Ledger Set Options.");
            }

            // the target company should be the same as defined in the source options
            if (!ValidateTargetCompanyMatchesParameter(TargetCompanyId))
            {
                throw new DipValidationException("The Consolidation cannot start as the consolidation company is not the same as in Nominal Ledger Set Options.");
            }

            // The system records are built only after the options checks pass, and both are then
            // required to have a current company record.
            SetSystemCompanyRecords();

            if (_systemCompanyRecordTarget == null || _systemCompanyRecordTarget.CurrentCompanySystemRecord == null)
            {
                throw new DipValidationException("The Consolidation cannot start as a consolidation company has not been defined.");
            }

            if (_systemCompanyRecordSource == null || _systemCompanyRecordSource.CurrentCompanySystemRecord == null)
            {
                throw new DipValidationException("The Consolidation cannot start as the source company does not exist.");
            }

            _sourceCompanyName = _systemCompanyRecordSource.CurrentCompanySystemRecord.CompanyName;

            // Check for a suspense account
            var validation = new SuspenseAccountValidation();
            ValidationResultModel validationResultModel = new ValidationResultModel();
            LogTrace("Validating Suspense Account and Id Table.");
            validation.CompanyContext = SourceCompanyContext;
            // The suspense check uses the source options and accounts that PrepareNominalPosting
            // loaded above.
            validationResultModel = validation.ValidateSuspenseAccounts(NominalOptions, NominalAccountModelList);

            if (!validationResultModel.ValidationResult)
            {
                throw new DipValidationException(validationResultModel.ValidationMessage);
            }

            var systemIdTableValidation = new SystemIdTableHasAtLeastOneRecordValidation();
            systemIdTableValidation.CompanyContext = SourceCompanyContext;

            // The source's journal number table must have a row, although this run draws journal
            // numbers only from the target.
            ValidationResultModel systemIdTableValidationResult = systemIdTableValidation.ValidateSystemIdTable();

            if (!systemIdTableValidationResult.ValidationResult)
            {
                throw new DipValidationException("The Consolidation cannot start as there is no entry in the source company journals number table.");
            }

            // Check for a valid currency if it is a multicurrency system.
            if (_validateMultiCurrency)
            {
                LogTrace("Validating home currency.");
                var currencyvalidator = new HomeCurrencyValidation();
                var validationResult = currencyvalidator.ValidateHomeCurrency(_systemCompanyRecordSource.CurrentCompanySystemRecord);

                if (!validationResult.ValidationResult)
                {
                    throw new DipValidationException(validationResult.ValidationMessage);
                }
            }

            LogTrace("Finished ValidateSourceCompany().");
        }

        private void SetSystemCompanyRecords()
        {
            LogTrace("Starting SetSystemCompanyRecords().");
            // Both records are looked up under TargetSystemId through SystemContext, so source and
            // target are read from the same system.
            _systemCompanyRecordSource = new CompanySystemRecord(SystemContext, SourceCompanyId, TargetSystemId);
            _systemCompanyRecordTarget = new CompanySystemRecord(SystemContext, TargetCompanyId, TargetSystemId);

            LogTrace("Finished SetSystemCompanyRecords().");
        }

        /// <summary>
        /// Checks the target's suspense accounts, journal number table, home currency,
        /// consolidation suspense account and current year, and when converting, the rounding
        /// account. It also sets the discrepancy type and subtype.
        /// </summary>
        private void ValidateTargetCompany()
        {
            LogTrace("Starting ValidateTargetCompany().");

            // Loads the target options and account list, replacing the source values that
            // ValidateSourceCompany loaded.
            PrepareNominalPosting(TargetCompanyContext, true, true, true);

            // Check for a suspense account
            var validation = new SuspenseAccountValidation();
            ValidationResultModel validationResultModel = new ValidationResultModel();
            ValidationResultModel validationResultModelSystemId = new ValidationResultModel();

            var systemIdTableValidation = new SystemIdTableHasAtLeastOneRecordValidation();

            LogTrace("Validating Suspense Account and Id Table.");
            validation.CompanyContext = TargetCompanyContext;
            validationResultModel = validation.ValidateSuspenseAccounts(NominalOptions, NominalAccountModelList);

            if (!validationResultModel.ValidationResult)
            {
                throw new DipValidationException(validationResultModel.ValidationMessage);
            }

            systemIdTableValidation.CompanyContext = TargetCompanyContext;
            ValidationResultModel systemIdTableValidationResult = systemIdTableValidation.ValidateSystemIdTable();

            if (!systemIdTableValidationResult.ValidationResult)
            {
                throw new DipValidationException("The Consolidation cannot start as there is no entry in the target company journals number table.");
            }

            if (_validateMultiCurrency)
            {
                // Check for a valid currency if it is a multicurrency system.
                var currencyvalidator = new HomeCurrencyValidation();
                var validationResult = currencyvalidator.ValidateHomeCurrency(_systemCompanyRecordTarget.CurrentCompanySystemRecord);

                if (!validationResult.ValidationResult)
                {
                    throw new DipValidationException(validationResult.ValidationMessage);
                }
            }

            // This check reads the target options and accounts loaded at the top of the method.
            var validationTargetSuspenseAccount = new ConsolidationSuspenseAccountValidation
            {
                NominalOptions = NominalOptions,
                ListNominalAccountModel = NominalAccountModelList,
            };

            ValidationResultModel validationResultModelTargetSuspenseAccount = validationTargetSuspenseAccount.ValidateConsolidationSuspenseAccount();

            if (!validationResultModelTargetSuspenseAccount.ValidationResult)
            {
                throw new DipValidationException(validationResultModelTargetSuspenseAccount.ValidationMessage);
            }

            // This assumes the suspense account with a blank cost centre is present, as
            // ConsolidationSuspenseAccountValidation requires. A missing entry would throw
            // NullReferenceException. When the rate is not 1, both values are overwritten by the
            // rounding account's type and subtype below.
            _discrepancyAccountType = NominalAccountModelList.Where(a => a.AccountCode == NominalOptions.ConsolidationSuspenseAccountCode && a.CostCentreCode.Trim() == string.Empty).FirstOrDefault().TypeCode;
            _discrepancyAccountSubType = NominalAccountModelList.Where(a => a.AccountCode == NominalOptions.ConsolidationSuspenseAccountCode && a.CostCentreCode.Trim() == string.Empty).FirstOrDefault().SubTypeCode;

            // A year of 0 in the target options means the target's nominal ledger has no current
            // year set up.
            if (NominalOptions.Year == 0)
            {
                throw new DipValidationException("The Consolidation cannot start as the consolidation company's Nominal Ledger is not set up.");
            }

            // The rounding account is needed only when values will be converted. A rate of exactly
            // 1 skips this check.
            if (ExchangeRateValue != 1)
            {
                if (string.IsNullOrEmpty(RoundingDiscrepanciesAccount))
                {
                    throw new DipValidationException("The Consolidation cannot start as the Rounding Discrepancies NL Account is not specified.");
                }

                // The rounding account is matched on its exact cost centre, which is an empty
                // string when none was supplied, not four spaces.
                var rndAccount = NominalAccountModelList.Where(a => (a.AccountCode == RoundingDiscrepanciesAccount) && (a.CostCentreCode == RoundingDiscrepanciesAccountCostCentre)).FirstOrDefault();

                if (rndAccount == null)
                {
                    throw new DipValidationException("The Consolidation cannot start as the Rounding Discrepancies NL Account does not exist.");
                }

                // These replace the suspense account's type and subtype, so rounding postings
                // carry the rounding account's classification.
                _discrepancyAccountType = rndAccount.TypeCode;
                _discrepancyAccountSubType = rndAccount.SubTypeCode;
            }

            LogTrace("Finished ValidateTargetCompany().");
        }

        /// <summary>
        /// Sets the year range and latest entry date for the source rows, from the target's options
        /// and calendar.
        /// </summary>
        private void SetDatesForConsolidation()
        {
            LogTrace("Starting SetDatesForConsolidation().");

            // Including the previous year lowers only the minimum year. The upper bound comes from
            // the target calendar or options below.
            if (IncludePreviousYearTransactions)
            {
                // Example: target year 5 gives a minimum of 4 with previous-year transactions and
                // 5 without.
                MinConsolidationYear = NominalOptions.Year - 1;
            }
            else
            {
                MinConsolidationYear = NominalOptions.Year;
            }

            if (OpaInUse)
            {
                // Check the Target company has a calendar set for the include future year transactions option
                NominalCalendarHeader nominalCalendarYear = TargetCompanyContext.NominalCalendarHeaders
                    .AsNoTracking().Where(n => n.YearEndDate == TargetCompanyContext.NominalCalendarHeaders.Max(yd => yd.YearEndDate))
                    .FirstOrDefault();

                if (nominalCalendarYear == null)
                {
                    throw new DipValidationException("The Consolidation cannot start as the Nominal Ledger calendar header does not exist.");
                }

                if (IncludeFutureYearTransactions)
                {
                    MaxConsolidationDate = nominalCalendarYear.YearEndDate.Value;
                    MaxConsolidationYear = nominalCalendarYear.Year;
                }
                else
                {
                    // Without future years, the target's current year end and year cap the window.
                    MaxConsolidationDate = NominalOptions.EndOfYear.Value;
                    MaxConsolidationYear = NominalOptions.Year;
                }
            }
            else
            {
                MaxConsolidationYear = NominalOptions.Year;
                // Without OPA, a ledger in its last period or beyond consolidates up to the year
                // end. Otherwise it stops at the end of the current period.
                if (NominalOptions.PeriodNumber >= NominalOptions.Periods)
                {
                    // Example: with 12 periods, period 12 uses the year end, while period 7 uses
                    // the end date of the current period.
                    MaxConsolidationDate = NominalOptions.EndOfYear.Value;
                }
                else
                {
                    MaxConsolidationDate = NominalCurrentPeriodModel.PeriodEndDate.Value;
                }
            }

            LogTrace("Finished SetDatesForConsolidation().");
        }

        private void ValidateDimensions()
        {
            LogTrace("Starting ValidateDimensions().");

            // The department flags are read with the project lookup and the project flags with the
            // department lookup, and the description pairs follow the same crossing. The resulting
            // message is only a warning and does not stop the run.
            var isSourceCompanyDepartmentActivated = DipUtil.GetSystemIsProjectActivated(SourceCompanyId);
            var isTargetCompanyDepartmentActivated = DipUtil.GetSystemIsProjectActivated(TargetCompanyId);
            var isSourceCompanyProjectActivated = DipUtil.GetSystemIsDepartmentActivated(SourceCompanyId);
            var isTargetCompanyProjectActivated = DipUtil.GetSystemIsDepartmentActivated(TargetCompanyId);
            var projectCustomDescription = DipUtil.GetSystemProjectCustomDescription();
            var deptCustomDescription = DipUtil.GetSystemDeptartmentCustomDescription();
            var sb = new StringBuilder();

            if (isSourceCompanyDepartmentActivated && isTargetCompanyDepartmentActivated == false)
            {
                sb.Append(projectCustomDescription);
            }

            if (isSourceCompanyProjectActivated && isTargetCompanyProjectActivated == false)
            {
                if (sb.Length > 0)
                {
                    sb.Append(" and ");
                }

                sb.Append(deptCustomDescription);
            }

            // This reads CurrentCompanySystemRecord, which ValidateSourceCompany has already
            // checked to be non-null for both companies.
            if (sb.Length > 0)
            {
                var sourceCompanyName = _systemCompanyRecordSource.CurrentCompanySystemRecord.CompanyName;
                var targetCompanyName = _systemCompanyRecordTarget.CurrentCompanySystemRecord.CompanyName;

                sb.Append(" has been activated in " + sourceCompanyName + " but NOT in " + targetCompanyName + ".");
                sb.AppendLine("The dimension codes will be transferred however they will not be visible in the");
                sb.AppendLine("Group Company until the option(s) are switched on");

                LogWarn(sb.ToString());
            }

            LogTrace("Finished ValidateDimensions().");
        }

        /// <summary>
        /// Copies the source transactions into the target under one new journal, creating any
        /// target accounts that are missing, and adds up the values for the discrepancy postings.
        /// It then consolidates details, marks the source rows and posts the discrepancies.
        /// </summary>
        private void CoreConsolidationProcess()
        {
            string taskName = NominalConsolidationTaskNames.TransactionProcessingStep1;

            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // These lists live only for this call. The target account and calendar lists are
            // passed on to the detail step and to HandleDiscrepencies.
            var nominalAccountSourceList = new List<NominalAccount>();
            var nominalAccountModelTargetList = new List<NominalAccount>();
            var ntranSourceList = new List<NominalTransaction>();
            var ntranAdjusted = new List<NominalTransaction>();
            var nominalCalendarDetailTargetList = new List<NominalCalendarDetail>();

            NominalOptionsModel nominalOptionsTarget = null;

            // AsNoTracking keeps the large source read out of the change tracker. The same year,
            // date and not-consolidated filter is used again in SetSourceTransactionsConsolidated,
            // so the two must stay identical, or rows will be marked that were never copied or
            // copied rows left unmarked.
            ntranSourceList = SourceCompanyContext.NominalTransactions.AsNoTracking()
                .Where(nt => (nt.Year >= MinConsolidationYear) && (nt.Year <= MaxConsolidationYear) && (nt.EntryDate <= MaxConsolidationDate) && (!nt.Consolidated))
                .ToList();

            // Every source account is loaded once, so account data can be copied for target
            // accounts that have to be created.
            nominalAccountSourceList = SourceCompanyContext.NominalAccounts.ToList();

            // With no source transactions in the window nothing is written: details are not
            // consolidated, nothing is marked and no discrepancy is posted, even if unconsolidated
            // details exist.
            if (ntranSourceList.Count > 0)
            {
                // Grab the full nominal account model list for target
                nominalAccountModelTargetList = TargetCompanyContext.NominalAccounts.ToList();

                nominalCalendarDetailTargetList = TargetCompanyContext.NominalCalendarDetails.ToList();

                // The target options model supplies the year, year end, period and suspense
                // account used for remapping and for the discrepancy postings.
                nominalOptionsTarget = BuildNominalOptionsModel(TargetCompanyContext);

                // Create a new journal number
                bool isCostCentreActive = DipUtil.GetSystemIsCostCentreActivated(TargetCompanyId);
                // One journal number covers every transaction, detail row and discrepancy posting
                // from this run. Each target row keeps the source journal in SourceJournalId.
                int journalNumber = (int)GetNextJournalId(TargetCompanyContext, true);

                foreach (var ntran in ntranSourceList)
                {
                    string targetAccount = ntran.NominalAccountCode;
                    // When cost centres are off in the target, every account is matched and posted
                    // under a four-space cost centre. Source rows that differ only by cost centre
                    // then fold into one target account.
                    string targetAccountCostCentre = isCostCentreActive ? ntran.CostCentreCode : DipUtil.GetSpaces(4);

                    var targetNominalAccount = nominalAccountModelTargetList.Where(a => (a.NominalAccountCode == targetAccount) && (a.CostCentreCode == targetAccountCostCentre)).FirstOrDefault();

                    if (targetNominalAccount != null)
                    {
                        // If account is Deleted in Target then reinstate the record as it may be useful as a reference.
                        if (targetNominalAccount.RecordStatusType == RecordStatusTypes.Deleted)
                        {
                            targetNominalAccount.RecordStatusType = RecordStatusTypes.AccountOnly;
                            targetNominalAccount.RecordStatus = (short)1;

                            // The tracked entity is changed in memory and also updated directly in
                            // the database with a bulk update. The bulk update does not rely on
                            // SaveChanges, so the reinstatement is stored even though this loop
                            // never saves the tracked entity.
                            TargetCompanyContext.NominalAccounts.Where(t => t.RecordId == targetNominalAccount.RecordId).Update(t => new NominalAccount { RecordStatus = (short)1, RecordLastModifiedDate = DateTime.Now, RecordStatusType = RecordStatusTypes.AccountOnly });
                        }
                    }
                    else
                    {
                        LogTrace("The account " + targetAccount + " and CostCentre " + targetAccountCostCentre + " could not be found in Target Company " + TargetCompanyId + ".");

                        // The source account is matched on the row's own cost centre, while the
                        // new target account gets targetAccountCostCentre.
                        var sourceNominalAccount = nominalAccountSourceList.Where(a => (a.NominalAccountCode == targetAccount) && (a.CostCentreCode == ntran.CostCentreCode)).FirstOrDefault();

                        if (sourceNominalAccount != null)
                        {
                            targetNominalAccount = TargetCompanyContext.GetNewNominalAccount(true, true);
                            targetNominalAccount.NominalAccountCode = targetAccount;
                            targetNominalAccount.CostCentreCode = targetAccountCostCentre;

                            CopyNominalAccountFromSourceToTarget(targetNominalAccount, sourceNominalAccount);

                            TargetCompanyContext.NominalAccounts.Add(targetNominalAccount);
                            // Each new account is saved at once with SaveChanges inside the open
                            // scope, before its cost centre, type and subtype are copied.
                            DipUtil.SaveChanges(TargetCompanyContext);

                            LogTrace("The account " + targetNominalAccount.NominalAccountCode + " and CostCentre " + targetNominalAccount.CostCentreCode + " has been now created in Target Company " + TargetCompanyId + ". Now Checking Type = " + sourceNominalAccount.TypeCode + " and SubType " + sourceNominalAccount.SubtypeCode + ".");

                            // Add the new NL account to the account list
                            nominalAccountModelTargetList.Add(targetNominalAccount);

                            // The cost centre, type and subtype are copied only when an account is
                            // first created. Rows for accounts that already exist in the target do
                            // not refresh them.
                            AddNominalCostCentre(targetAccountCostCentre);
                            AddNominalType(sourceNominalAccount.TypeCode);
                            AddNominalSubType(sourceNominalAccount.TypeCode, sourceNominalAccount.SubtypeCode);
                        }
                        else
                        {
                            LogWarn("The account " + ntran.NominalAccountCode + " and CostCentre " + ntran.CostCentreCode + " could not be found. The consolidation process will continue.");

                            // create a null object so we can attempt to continue.
                            targetNominalAccount = new NominalAccount();
                            targetNominalAccount.RecordStatus = (short)1;
                            targetNominalAccount.RecordStatusType = RecordStatusTypes.AccountOnly;
                        }
                    }

                    // Only accounts with type AccountOnly get a target transaction. This includes
                    // a reinstated deleted account and the placeholder made for an account missing
                    // in both companies. Rows for target accounts of any other status type are
                    // skipped, but they are still marked consolidated in the source below.
                    if (targetNominalAccount.RecordStatusType == RecordStatusTypes.AccountOnly)
                    {
                        // Stays 0 without OPA, where the single non-OPA totals are used instead of
                        // the slot arrays.
                        int yearAdjustmentNeeded = 0;

                        // The new row is collected in ntranAdjusted and bulk inserted after the
                        // loop, where its RecordId is assigned.
                        var ntranTarget = TargetCompanyContext.GetNewNominalTransaction(false, true);

                        // The source account code is kept as it is. Only the cost centre follows
                        // the target's cost-centre setting.
                        ntranTarget.NominalAccountCode = ntran.NominalAccountCode;
                        ntranTarget.CostCentreCode = isCostCentreActive ? ntran.CostCentreCode : DipUtil.GetSpaces(4);
                        ntranTarget.EntryDate = ntran.EntryDate;
                        // Year and period start as the source's and change only through the OPA
                        // remap below.
                        ntranTarget.Year = ntran.Year;
                        ntranTarget.Period = ntran.Period;
                        ntranTarget.Value = ntran.Value;

                        if (OpaInUse)
                        {
                            // The first calendar row whose start and end dates enclose the entry
                            // date is used. If none matches, the source year and period are kept
                            // unchanged.
                            var targetYearPeriod = nominalCalendarDetailTargetList.Where(c => c.PeriodStartDate <= ntranTarget.EntryDate && c.PeriodEndDate >= ntranTarget.EntryDate).FirstOrDefault();
                            if (targetYearPeriod != null)
                            {
                                // The remap applies only when the entry falls after the target
                                // year end and the source year is also ahead of it. Earlier-dated
                                // rows keep their source year and period, even when a matching
                                // target period exists.
                                if (ntranTarget.EntryDate > nominalOptionsTarget.EndOfYear && ntranTarget.Year > nominalOptionsTarget.Year)
                                {
                                    // Adjust the year as target does not cater for existing years.
                                    ntranTarget.Year = targetYearPeriod.Year;
                                    ntranTarget.Period = targetYearPeriod.PeriodNumber;
                                }
                            }
                            // The offset is measured from the target's own year, after any remap
                            // onto the target calendar, so the same index later picks the target
                            // year in HandleDiscrepencies as currentYear plus counter.
                            yearAdjustmentNeeded = (int)ntranTarget.Year - (int)nominalOptionsTarget.Year;

                            // If previous year then reset to zero  to put into the current year.
                            if (yearAdjustmentNeeded <= 0)
                            {
                                // Example: with target year 5, a row in year 4 gives -1 and is
                                // stored in slot 0, and a row in year 7 goes to slot 2.
                                yearAdjustmentNeeded = 0;
                            }
                        }

                        // A rate of exactly 1 means no conversion. In that case the totals go to
                        // the brought-forward buckets, and the target suspense account takes the
                        // difference instead of the rounding account.
                        if (ExchangeRateValue != 1)
                        {
                            if (ExchangeRateMultiply)
                            {
                                // Each line is rounded to 2 places on its own, so the converted
                                // lines need not sum to the converted total. The sum of the
                                // rounded values is built into the balances below and posted back
                                // as the rounding discrepancy. For example, three lines of 1.00
                                // each divided by 3 give 0.33 each, which leaves a net of 0.99
                                // instead of 1.00.
                                ntranTarget.Value = Math.Round((ntranTarget.Value * ExchangeRateValue), 2);
                            }
                            else
                            {
                                // ExchangeRateValue is parsed from input and not checked here, so
                                // a rate of 0 with divide mode throws DivideByZeroException.
                                ntranTarget.Value = Math.Round((ntranTarget.Value / ExchangeRateValue), 2);
                            }

                            if (OpaInUse)
                            {
                                // yearAdjustmentNeeded indexes a ten-slot array, so a transaction
                                // more than nine years past the target's current year throws
                                // IndexOutOfRangeException and the whole scope rolls back.
                                // Previous-year rows are clamped to 0, so slot 0 holds current and
                                // earlier years. For example, with target year 2 and a future row
                                // remapped to year 4, the value goes into slot 2.
                                _exchangeRateOpaBalances[yearAdjustmentNeeded] = _exchangeRateOpaBalances[yearAdjustmentNeeded] + ntranTarget.Value;
                            }
                            else
                            {
                                {
                                    _exchangeRateNonOpaBalances += ntranTarget.Value;
                                }
                            }
                        }
                        else
                        {
                            // With a rate of 1 the value is copied unchanged but summed the same
                            // way, so these totals are the net of all copied rows for each slot.
                            if (OpaInUse)
                            {
                                _nonExchangeRateOpaBalances[yearAdjustmentNeeded] = _nonExchangeRateOpaBalances[yearAdjustmentNeeded] + ntranTarget.Value;
                            }
                            else
                            {
                                {
                                    _nonExchangeRateNonOpaBalances += ntranTarget.Value;
                                }
                            }
                        }

                        // Ensure project and department exist first
                        EnsureProjectExists(ntran.NominalProjectCode);
                        EnsureDepartmentExists(ntran.NominalDepartmentCode);

                        ntranTarget.NominalProjectCode = ntran.NominalProjectCode;
                        ntranTarget.NominalDepartmentCode = ntran.NominalDepartmentCode;
                        ntranTarget.ItemDescription = ntran.ItemDescription;
                        ntranTarget.Comment = ntran.Comment;
                        ntranTarget.ByDistribution = ntran.ByDistribution;
                        ntranTarget.InputBy = ntran.InputBy;
                        ntranTarget.PeriodPostedToIndicator = ntran.PeriodPostedToIndicator;
                        ntranTarget.LedgerTransactionType = ntran.LedgerTransactionType;
                        ntranTarget.PrevYearTransaction = ntran.PrevYearTransaction;
                        ntranTarget.PostingGroup = ntran.PostingGroup;
                        ntranTarget.PostingId = ntran.PostingId;
                        ntranTarget.RectifiedJournalNumber = ntran.RectifiedJournalNumber;
                        ntranTarget.Rectification = ntran.Rectification;
                        ntranTarget.RecurringJournal = ntran.RecurringJournal;
                        ntranTarget.Reference = ntran.Reference;
                        // SourceCompany is copied from the source row, not set to SourceCompanyId.
                        ntranTarget.SourceCompany = ntran.SourceCompany;
                        ntranTarget.TransReference = ntran.TransReference;
                        ntranTarget.TransType = ntran.TransType;
                        ntranTarget.VatAnalysis = ntran.VatAnalysis;
                        // The new row starts unconsolidated, and its foreign-currency fields are
                        // cleared, so only the Value field carries an amount.
                        ntranTarget.Consolidated = false;
                        ntranTarget.ReversingJournal = false;
                        ntranTarget.JournalNumber = journalNumber;
                        ntranTarget.SourceJournalId = ntran.JournalNumber;
                        ntranTarget.ForeignCurrencyDecimals = 0;
                        ntranTarget.ForeignCurrencyMultiply = false;
                        ntranTarget.ExchangeRate = decimal.Zero;
                        ntranTarget.CurrencyCode = DipUtil.GetSpaces(3);
                        ntranTarget.ForeignValue = 0;
                        // Type and subtype come from the target account, which can differ from the
                        // source account's when the target already had that account.
                        ntranTarget.TypeCode = targetNominalAccount.TypeCode;
                        ntranTarget.SubtypeCode = targetNominalAccount.SubtypeCode;

                        ntranAdjusted.Add(ntranTarget);
                    }
                }

                // If every row was skipped, nothing is inserted, but the source rows are still
                // marked below.
                if (ntranAdjusted.Count > 0)
                {
                    // Allocate record id's in one operation as more efficient
                    var nextId = TargetCompanyContext.GetNewRecordIdBatch(NominalTransaction.GetDatabaseTableName(), ntranAdjusted.Count);

                    foreach (var ntran in ntranAdjusted)
                    {
                        ntran.RecordId = nextId;
                        nextId++;
                    }

                    LogTrace(string.Format("Bulk inserting ntran records. Count = {0}.", ntranAdjusted.Count));

                    string tableName = NominalTransaction.GetDatabaseTableName();
                    // The bulk helper gets a new ProgressMessage, not ProcessProgressMessage.
                    BulkUpdateUtil.ProgressMessage = new ProgressMessage();
                    // The bulk insert goes over the context's own SqlConnection. That lets it take
                    // part in the ambient transaction scope opened in StartProcessing.
                    BulkUpdateUtil.BulkInsert(ntranAdjusted, TargetCompanyContext.Database.Connection as SqlConnection, tableName, false, 180, 10000);
                }

                // Consolidate the transaction details.
                ConsolidateNominalDetails(nominalOptionsTarget, nominalAccountModelTargetList, nominalCalendarDetailTargetList, journalNumber, isCostCentreActive);

                // Mark the source transactions as consolidated - Bulk update to database
                SetSourceTransactionsConsolidated();
                LogDebug("Finished " + taskName + ".");

                // Post the rounding or brought forward balance discrepancies.
                if (ExchangeRateValue != 1)
                {
                    // The rounding posting goes to the rounding account and cost centre checked in
                    // ValidateTargetCompany. Brought-forward differences go to the target
                    // consolidation suspense account with a blank cost centre.
                    this.HandleDiscrepencies(ConsolidationDiscrepancyType.Rounding, nominalCalendarDetailTargetList, RoundingDiscrepanciesAccount, RoundingDiscrepanciesAccountCostCentre, (int)nominalOptionsTarget.PeriodNumber, (int)nominalOptionsTarget.Year, journalNumber);
                }
                else
                {
                    this.HandleDiscrepencies(ConsolidationDiscrepancyType.BroughtForwardBalance, nominalCalendarDetailTargetList, nominalOptionsTarget.ConsolidationSuspenseAccountCode, DipUtil.GetSpaces(4), (int)nominalOptionsTarget.PeriodNumber, (int)nominalOptionsTarget.Year, journalNumber);
                }
            }
            else
            {
                LogWarn("No Nominal Transactions found in source company.");
            }
        }

        private void SetSourceTransactionsConsolidated()
        {
           // Runs as one bulk UPDATE through EntityFramework.Extensions, outside the change
           // tracker, and stamps RecordLastModifiedDate on each row it marks.
           SourceCompanyContext.NominalTransactions.Where(nt => (nt.Year >= MinConsolidationYear) && (nt.Year <= MaxConsolidationYear) && (nt.EntryDate <= MaxConsolidationDate) && (nt.Consolidated == false)).Update(t => new NominalTransaction() { Consolidated = true, RecordLastModifiedDate = DateTime.Now });
        }

        /// <summary>
        /// Balances and status are not copied. The new account starts from the defaults of
        /// GetNewNominalAccount.
        /// </summary>
        private void CopyNominalAccountFromSourceToTarget(NominalAccount targetNominalAccount, NominalAccount sourceNominalAccount)
        {
            targetNominalAccount.Description = sourceNominalAccount.Description;
            targetNominalAccount.TypeCode = sourceNominalAccount.TypeCode;
            targetNominalAccount.SubtypeCode = sourceNominalAccount.SubtypeCode;
            targetNominalAccount.AllowDepartment = sourceNominalAccount.AllowDepartment;
            targetNominalAccount.AllowProject = sourceNominalAccount.AllowProject;
            targetNominalAccount.NominalDepartmentCode = sourceNominalAccount.NominalDepartmentCode;
            targetNominalAccount.DistributionAccount = sourceNominalAccount.DistributionAccount;
            targetNominalAccount.ExternalNominalAccountCode = sourceNominalAccount.ExternalNominalAccountCode;
            targetNominalAccount.Key1Field = sourceNominalAccount.Key1Field;
            targetNominalAccount.Key2Field = sourceNominalAccount.Key2Field;
            targetNominalAccount.Key3Field = sourceNominalAccount.Key3Field;
            targetNominalAccount.Key4Field = sourceNominalAccount.Key4Field;
            targetNominalAccount.MandatoryComment = sourceNominalAccount.MandatoryComment;
            targetNominalAccount.Memo = sourceNominalAccount.Memo;
            targetNominalAccount.OpenItem = sourceNominalAccount.OpenItem;
            targetNominalAccount.PrivateAccount = sourceNominalAccount.PrivateAccount;
            targetNominalAccount.NominalProjectCode = sourceNominalAccount.NominalProjectCode;
            targetNominalAccount.ReportKey1 = sourceNominalAccount.ReportKey1;
            targetNominalAccount.ReportKey2 = sourceNominalAccount.ReportKey2;
            targetNominalAccount.ReportKey3 = sourceNominalAccount.ReportKey3;
            targetNominalAccount.ReportKey4 = sourceNominalAccount.ReportKey4;
            targetNominalAccount.ReportKey5 = sourceNominalAccount.ReportKey5;
            targetNominalAccount.SummaryTransfer = sourceNominalAccount.SummaryTransfer;
        }

        /// <summary>
        /// All details are inserted under the run's journal number, and their foreign currency
        /// fields are cleared.
        /// </summary>
        private void ConsolidateNominalDetails(NominalOptionsModel nominalOptionsTarget, List<NominalAccount> nominalAccountModelTargetList, List<NominalCalendarDetail> nominalCalendarDetailTargetList, int journalNumber, bool isCostCentreActive)
        {
            LogTrace("Starting ConsolidateNominalDetails().");

            var nominalDetailSourceList = new List<NominalTranDetail>();
            var nominalDetailAdjusted = new List<NominalTranDetail>();

            // Details are read with their own copy of the transaction filter and are not linked to
            // the transactions copied earlier. Each detail is matched to a target account on its
            // own.
            nominalDetailSourceList = SourceCompanyContext.NominalTranDetails.AsNoTracking()
                                    .Where(nt => (nt.Year >= MinConsolidationYear) && (nt.Year <= MaxConsolidationYear) && (nt.EntryDate <= MaxConsolidationDate) && (!nt.Consolidated))
                                    .ToList();

            if (nominalDetailSourceList.Count > 0)
            {
                foreach (var sourceNominalDetailModel in nominalDetailSourceList)
                {
                    var targetNominalDetailModel = new NominalTranDetail();

                    // CopyNominalTransactionDetail fills the new detail from the source, and the
                    // lines below then override the journal, currency and status fields.
                    DipUtil.CopyNominalTransactionDetail(sourceNominalDetailModel, targetNominalDetailModel);

                    targetNominalDetailModel.JournalNumber = journalNumber;
                    targetNominalDetailModel.Consolidated = false;
                    targetNominalDetailModel.ForeignCurrencyDecimals = 0;
                    targetNominalDetailModel.ForeignCurrencyMultiply = false;
                    targetNominalDetailModel.ForeignValue = 0;
                    // CurrencyCode is an empty string here, while copied transactions get three
                    // spaces.
                    targetNominalDetailModel.CurrencyCode = string.Empty;
                    targetNominalDetailModel.ExchangeRate = 0;
                    targetNominalDetailModel.ReversingJournal = false;

                    // The cost centre is blanked before the account lookup, so the match finds the
                    // four-space target account.
                    if (!isCostCentreActive)
                    {
                        targetNominalDetailModel.CostCentreCode = DipUtil.GetSpaces(4);
                    }

                    // A detail whose account and cost centre are not in the target list is logged
                    // and dropped. It is still marked consolidated at the end of the method.
                    var targetNominalAccount = nominalAccountModelTargetList.Where(n => n.NominalAccountCode == targetNominalDetailModel.AccountCode &&
                        n.CostCentreCode == targetNominalDetailModel.CostCentreCode).FirstOrDefault();

                    if (targetNominalAccount != null)
                    {
                        var typeCode = targetNominalAccount.TypeCode;
                        var subTypeCode = targetNominalAccount.SubtypeCode;

                        // Unlike transactions, details are remapped when either the date passes
                        // the year end or the year is ahead. They are remapped whether or not OPA
                        // is in use.
                        if (targetNominalDetailModel.EntryDate > nominalOptionsTarget.EndOfYear ||
                            targetNominalDetailModel.Year > nominalOptionsTarget.Year)
                        {
                            // Example: with target year 5, a detail dated after the target year
                            // end or carrying year 6 takes the year and period of the calendar row
                            // that encloses its date.
                            var targetFuturePeriod = nominalCalendarDetailTargetList.Where(c =>
                            targetNominalDetailModel.EntryDate >= c.PeriodStartDate &&
                            targetNominalDetailModel.EntryDate <= c.PeriodEndDate).FirstOrDefault();

                            if (targetFuturePeriod != null)
                            {
                                // Adjust the year as target does not cater for existing years.
                                targetNominalDetailModel.Year = targetFuturePeriod.Year;
                                targetNominalDetailModel.Period = targetFuturePeriod.PeriodNumber;
                            }
                            else
                            {
                                // Without a matching target period, the detail keeps its source
                                // year and period and is still inserted.
                                LogWarn(string.Format("Calendar not found for entry date {0}.", targetNominalDetailModel.EntryDate));
                            }
                        }

                        // The rate test matches the one used for transactions, so a rate of 1
                        // leaves detail values unchanged.
                        if (ExchangeRateValue != 1)
                        {
                            if (ExchangeRateMultiply)
                            {
                                // Details are converted the same way as transactions, but their
                                // rounding is not added to the discrepancy balances.
                                targetNominalDetailModel.Value = Math.Round((targetNominalDetailModel.Value * ExchangeRateValue), 2);
                            }
                            else
                            {
                                targetNominalDetailModel.Value = Math.Round((targetNominalDetailModel.Value / ExchangeRateValue), 2);
                            }
                        }

                        targetNominalDetailModel.TypeCode = typeCode;
                        targetNominalDetailModel.SubtypeCode = subTypeCode;

                        nominalDetailAdjusted.Add(targetNominalDetailModel);
                    }
                    else
                    {
                        LogWarn("Account not found in target nacnt list. AccountCode = "
                            + targetNominalDetailModel.AccountCode
                            + ", CostCentreCode = "
                            + targetNominalDetailModel.CostCentreCode
                            + ".");
                    }
                }
            }

            if (nominalDetailAdjusted.Count > 0)
            {
                var tableName = NominalTranDetail.GetDatabaseTableName();

                // Allocate record id's in one operation as more efficient
                var nextId = TargetCompanyContext.GetNewRecordIdBatch(tableName, nominalDetailAdjusted.Count);

                foreach (var recordmodel in nominalDetailAdjusted)
                {
                    recordmodel.RecordId = nextId;
                    // The bulk insert writes these objects as they are, so record ids and dates
                    // are filled in here first.
                    recordmodel.RecordCreationDate = DateTime.Now;
                    recordmodel.RecordLastModifiedDate = DateTime.Now;
                    nextId++;
                }

                LogTrace(string.Format("Bulk inserting ndetail records. Count = {0}.", nominalDetailAdjusted.Count));
                BulkUpdateUtil.ProgressMessage = new ProgressMessage();
                BulkUpdateUtil.BulkInsert(nominalDetailAdjusted, TargetCompanyContext.Database.Connection as SqlConnection, tableName, false, 180, 10000);

               // The source is marked consolidated only when at least one detail was inserted. If
               // every detail was dropped, the source rows stay unconsolidated and are read again
               // on the next run.
               SourceCompanyContext.NominalTranDetails.Where(nt => (nt.Year >= MinConsolidationYear) && (nt.Year <= MaxConsolidationYear) && (nt.EntryDate <= MaxConsolidationDate) && (nt.Consolidated == false)).Update(t => new NominalTranDetail() { Consolidated = true, RecordLastModifiedDate = DateTime.Now });
            }
        }

        /// <summary>
        /// The order matters. The multi-currency flag is set before the company checks, and
        /// ValidateTargetCompany reloads the target options after the source checks.
        /// ValidateDimensions reads the system records that ValidateSourceCompany built, and
        /// SetDatesForConsolidation reads the target options last.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            ValidateSystemMultiCurrency();
            ValidateSourceCompany();
            ValidateTargetCompany();
            ValidateDimensions();
            SetDatesForConsolidation();

            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            LogTrace("Finished DoValidations().");
        }

        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            // An existing context is kept. A new one is opened with the session and correlation id
            // from the request header, and it needs the TargetSystemId parsed by SetParameters.
            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(TargetCompanyId))
                {
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }

                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        private void SetSourceCompanyContext()
        {
            LogTrace("Starting SetSourceCompanyContext().");

            if (SourceCompanyContext == null)
            {
                if (string.IsNullOrEmpty(SourceCompanyId))
                {
                    throw new DipValidationException("SourceCompanyId must not be null or empty.");
                }

                // The source context is also opened under TargetSystemId, so both companies are
                // read from the same system.
                SourceCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, SourceCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace("Finished SetSourceCompanyContext().");
        }

        #endregion Private Methods
    }
}
