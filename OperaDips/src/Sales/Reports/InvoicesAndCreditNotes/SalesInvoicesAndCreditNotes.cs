/*
 * Builds the sales invoices and credit notes report as a server command. Execute runs the steps in
 * a fixed order. Initialise sends the first progress update and reads the named-string parameters.
 * InitialiseData opens the company context, which needs the TargetCompanyId and TargetSystemId
 * that SetParameters has just read. PrepareData filters SalesTransactions by the chosen date
 * option into _salesTransactionList, then narrows and sorts that by the chosen sequence into
 * _salesTransactionListForReport. GenerateReport passes that list and the scope text to a
 * PublishingManager, which writes the file and may create a Zpool record and send the file to the
 * client. SendFinalProgress and Clean finish every path, success or failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Common;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.Reports.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;

namespace Pegasus.Opera3SE.OperaDips.Sales.Reports.InvoicesAndCreditNotes
{
    /// <summary>
    /// The exported contract lets the host find this class as an IServerCommand. The ServerCommand
    /// metadata registers it as SLInvoicesAndCreditNotesReport and limits callers, user types, run
    /// modes and detail types. AllowDetailTypes matches the NamedStringsMessage cast that Execute
    /// performs.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "SLInvoicesAndCreditNotesReport",
        Description = "Data Intensive Process - SalesInvoicesAndCreditNotesReport",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    public class SalesInvoicesAndCreditNotes : DipCoreBase, IServerCommand
    {
        #region private members
        /// <summary>
        /// Set from the publisher's report file name once generation has been attempted, whether or
        /// not it succeeded.
        /// </summary>
        private string _reportNameForNotification = string.Empty;
        /// <summary>
        /// Date-range text shown on the report. PrepareData builds it from the date option and then
        /// appends the advanced flag.
        /// </summary>
        private string _reportScope = string.Empty;
        /// <summary>
        /// Stays empty unless the NL posting period option (4) is used.
        /// </summary>
        private string _reportHeader = string.Empty;
        /// <summary>
        /// Result of the date-option filter. It is the input to the sequence step.
        /// </summary>
        private List<SalesTransaction> _salesTransactionList = new List<SalesTransaction>();
        /// <summary>
        /// Final filtered and sorted rows passed to the report model. It stays an empty list if
        /// Sequence matches none of the handled cases.
        /// </summary>
        private List<SalesTransaction> _salesTransactionListForReport = new List<SalesTransaction>();
        #endregion private members

        #region protected properties
        /// <summary>
        /// Public so the caller can set it. It is only copied into the PublishingManager here.
        /// </summary>
        public string CalledByProcessName { get; set; }
        protected string InputBy { get; set; }
        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        protected string TaxDescription { get; set; }
        protected DateTime? OperaSystemDate { get; set; }
        /// <summary>
        /// Captured once, when the command object is constructed. The "today" filter and the report
        /// model both use this value, so they agree even if the run crosses midnight.
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;
        protected string SequenceDisplayText { get; set; }
        /// <summary>
        /// Chooses the sequence branch in PrepareData. Values 1 to 6 are handled; any other value
        /// gives an empty report list.
        /// </summary>
        protected int Sequence { get; set; }
        protected string SequenceFrom { get; set; }
        protected string SequenceTo { get; set; }
        /// <summary>
        /// Chooses the date branch in PrepareData: 1 is today, 2 is all dated transactions, 3 is a
        /// transaction date range, 4 is an NL posting range. Other values leave
        /// _salesTransactionList empty.
        /// </summary>
        protected int OptionsForDate { get; set; }
        protected DateTime? TransactionDatesFrom { get; set; }
        protected DateTime? TransactionDatesTo { get; set; }
        protected bool AdvancedTransactionsOnly { get; set; }
        protected bool IncludeSettlementDiscount { get; set; }
        protected int NLPostingYear { get; set; }
        protected int NLPostingPeriodFrom { get; set; }
        protected int NLPostingPeriodTo { get; set; }
        protected DateTime? NLPostingDateFrom { get; set; }
        protected DateTime? NLPostingDateTo { get; set; }
        protected bool OutsideRange { get; set; }
        protected string FileSaveLocation { get; set; }
        protected string FileType { get; set; }
        protected string FileName { get; set; }
        protected string ClientFilePath { get; set; }
        protected string PublisherDescription { get; set; }
        protected string ReportDesignName { get; set; }
        
        /// <summary>
        /// Fixed name used in log, audit and progress text, and passed to GetCompanyContext.
        /// </summary>
        protected string ProcessName
        {
            get 
            {
                return "SalesInvoicesAndCreditNotesReport"; 
            }
        }
        protected ProgressMessage ProcessProgressMessage { get; set; }
        protected SimpleMessage ProcessResult { get; set; }
        #endregion protected properties

        #region public methods
        /// <summary>
        /// Entry point called by the host. The three null checks sit outside the try, so those
        /// failures reach the caller as exceptions instead of a failed ProcessResult.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            if (header == null)
            {
                throw new Exception("The header can not be null.");
            }
            if (details == null)
            {
                throw new Exception("The message details can not be null.");
            }
            if (coreObjects == null)
            {
                throw new Exception("The coreObjects can not be null.");
            }

            // Created before the try so that both catch blocks have a result object to mark as
            // failed.
            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                // A details object of any other type throws InvalidCastException here. The general
                // catch below handles it.
                MessageDetails = (NamedStringsMessage)details;
                CorrelationId = RequestHeader.CorrelationId;
                CoreObjects = coreObjects;
    
                // Order matters. Initialise reads TargetCompanyId and TargetSystemId,
                // InitialiseData uses them to open the company context, and PrepareData queries
                // that context.
                Initialise();
                InitialiseData();
                PrepareData();

                if (GenerateReport())
                {
                    // The final progress update is sent before Clean, because Clean sets
                    // ProcessProgressMessage and RequestHeader to null.
                    SendFinalProgress(true, "Finished " + ProcessName);
                    ProcessResult.Success = true;
                }
                else
                {
                    SendFinalProgress(false, "Failed " + ProcessName);
                    ProcessResult.Success = false;
                }

                // Clean leaves TargetCompanyId untouched, so the audit line that follows can still
                // report it.
                Clean();
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (DipValidationException dvex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = dvex.Message;
                this.LogError("Failed " + ProcessName + ". " + dvex.Message + ".", null);
                SendFinalProgress(success: false, message: dvex.Message);
                Clean();
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                this.LogError("Failed " + ProcessName + ".", ex);
                SendFinalProgress(success: false, message: ClientExceptionText);
                Clean();
            }
        
            return ProcessResult;
        }
        #endregion public methods        
        #region private methods


        /// <summary>
        /// Queries the company context twice, first by date option and then by sequence. The second
        /// step works in memory on the list produced by the first.
        /// </summary>
        private void PrepareData()
        {
            // Holds "I" and "C", plus "A" when settlement discount is included. Otherwise the
            // third entry is an empty string, which matches only a Type that is itself empty.
            string[] types = new[] { "I", "C", IncludeSettlementDiscount ? "A" : string.Empty };

            switch (OptionsForDate)
            {
                // Today
                case 1:
                _reportScope = " for today";
                // Truncates to midnight. The equality test below then matches only transactions
                // whose Date is exactly that midnight value.
                OperaSystemDate = SystemDate.Date;

                    // This is the only date option that applies the Advanced flag filter ("Y" when
                    // AdvancedTransactionsOnly, "N" otherwise). The other options return both
                    // kinds.
                    if (IncludeSettlementDiscount)
                    {
                    // With settlement discount, type "A" rows are matched, along with "A" rows
                    // whose SettlementDiscountVatAdjustment is exactly 1.
                    _salesTransactionList = TargetCompanyContext.SalesTransactions
                        .Where(s => s.Date == OperaSystemDate &&
                            (types.Contains(s.Type) || (s.Type == "A" && s.SettlementDiscountVatAdjustment == 1m)) &&
                            s.Advanced == (AdvancedTransactionsOnly ? "Y" : "N"))
                        .OrderBy(s => s.SalesAccountCode)
                        .ThenBy(s => s.Date)
                        .ToList();
                    }
                    else
                    {
                    _salesTransactionList = TargetCompanyContext.SalesTransactions
                        .Where(s => s.Date == OperaSystemDate &&
                            types.Contains(s.Type) &&
                            s.Advanced == (AdvancedTransactionsOnly ? "Y" : "N"))
                        .ToList();
                    }

                break;

                // All transactions to date
                case 2:
                    _reportScope = " This Period";
                    // Takes every transaction that has a date, with no bound and no type filter.
                    // Rows with a null Date are left out.
                    _salesTransactionList = TargetCompanyContext.SalesTransactions.Where(s => s.Date.HasValue).ToList();
                break;

                // Specified transaction dates
                case 3:

                    // The four checks cover every from/to combination, so exactly one of them runs
                    // and breaks. A missing bound leaves that side open.
                    if ((TransactionDatesFrom.HasValue) && (!TransactionDatesTo.HasValue))
                {
                        // Nullable dates are formatted with the default DateTime text for the
                        // current culture, so the scope text includes a midnight time part.
                        _reportScope = string.Format(" From {0} To Date ", TransactionDatesFrom);
                        // The lifted comparison is false when s.Date is null, so undated rows are
                        // excluded on any bounded side.
                        _salesTransactionList = TargetCompanyContext.SalesTransactions.Where(s => s.Date >= TransactionDatesFrom).ToList();
                    break;
                }

                    if ((!TransactionDatesFrom.HasValue) && (TransactionDatesTo.HasValue))
                {
                        _reportScope = string.Format(" From Date To {0} ", TransactionDatesTo);
                        _salesTransactionList = TargetCompanyContext.SalesTransactions.Where(s => s.Date <= TransactionDatesTo).ToList();
                        break;
                    }


                    if ((TransactionDatesFrom.HasValue) && (TransactionDatesTo.HasValue))
                    {
                        _reportScope = string.Format(" From {0} To {1}", TransactionDatesFrom, TransactionDatesTo);
                        _salesTransactionList = TargetCompanyContext.SalesTransactions
                            .Where(s => s.Date >= TransactionDatesFrom && s.Date <= TransactionDatesTo).ToList();
                        break;
                    }

                    if ((!TransactionDatesFrom.HasValue) && (!TransactionDatesTo.HasValue))
                    {
                        _reportScope = string.Empty;
                        // With no dates given, every transaction is returned, including undated
                        // ones, and the scope text is empty.
                        _salesTransactionList = TargetCompanyContext.SalesTransactions.ToList();
                        break;
                    }

                break;
                

                case 4:
                    // Period numbers default to 0 and NL dates to null when they were not sent.
                    // Those values then appear as they are in the scope text.
                    _reportScope = String.Format(" From: {0} ({1}) To: {2} ({3}) Year: {4}", NLPostingPeriodFrom, NLPostingDateFrom, NLPostingPeriodTo, NLPostingDateTo, NLPostingYear);
                    _reportHeader = " by NL Posting Period";
 
                    // OutsideRange changes the scope text here and, below, changes which date is
                    // compared.
                    if (OutsideRange)
                    {
                        _reportScope = _reportScope + "(Only transactions with dates outside of the Nominal Posting range are displayed)";
                    }
               
                    if ((NLPostingDateFrom.HasValue) && (!NLPostingDateTo.HasValue))
                    {
                        // When OutsideRange is set, the transaction Date is compared against the
                        // NL posting dates. Otherwise NominalLedgerPostingDate is. Rows whose
                        // compared date is null don't match.
                        _salesTransactionList = TargetCompanyContext.SalesTransactions
                            .Where(s => (OutsideRange ? s.Date : s.NominalLedgerPostingDate) >= NLPostingDateFrom).ToList();
                        break;
                    }
                    
                    if ((!NLPostingDateFrom.HasValue) && (NLPostingDateTo.HasValue))
                    {
                        _salesTransactionList = TargetCompanyContext.SalesTransactions
                            .Where(s => (OutsideRange ? s.Date : s.NominalLedgerPostingDate) <= NLPostingDateTo).ToList();
                        break;
                    }

                    if ((NLPostingDateFrom.HasValue) && (NLPostingDateTo.HasValue))
                    {
                        _salesTransactionList = TargetCompanyContext.SalesTransactions
                            .Where(s => (OutsideRange ? s.Date : s.NominalLedgerPostingDate) >= NLPostingDateFrom && (OutsideRange ? s.Date : s.NominalLedgerPostingDate) <= NLPostingDateTo).ToList();
                        break;
                    }
                    
                    if ((!NLPostingDateFrom.HasValue) && (!NLPostingDateTo.HasValue))
                    {
                        // With no NL posting dates, every transaction is returned, whatever
                        // OutsideRange says.
                        _salesTransactionList = TargetCompanyContext.SalesTransactions.ToList();
                        break;
                    }
                break;
            }

            // Appended to whichever scope text the date option built, with no separator.
            _reportScope = _reportScope + (AdvancedTransactionsOnly ? "Advanced" : string.Empty);

            //Get sequence data    
            switch (Sequence)
            {
                    // Keeps account codes between SequenceFrom and SequenceTo, both inclusive,
                    // using string CompareTo. An empty SequenceFrom admits every code. An empty
                    // SequenceTo admits only empty codes. Rows are then sorted by account and
                    // date.
                    case 1:
                        _salesTransactionListForReport = _salesTransactionList
                            .Where(s => s.SalesAccountCode.CompareTo(SequenceFrom) >= 0 && s.SalesAccountCode.CompareTo(SequenceTo) <= 0)
                            .OrderBy(s => s.SalesAccountCode)
                            .ThenBy(s => s.Date)
                            .ToList();
                        break;
                    case 2:
                        // Copies the list in the order the date filter produced. Only the
                        // settlement-discount "today" query sorts that list.
                        _salesTransactionListForReport = _salesTransactionList.ToList();
                        break;
                    case 3:
                        _salesTransactionListForReport = _salesTransactionList.OrderBy(s => s.Reference).ToList();
                        break;
                    case 4:
                        // Same inclusive range rule as case 1, applied to SalesRegionCode, then
                        // sorted by region, account and date. A null region code would throw on
                        // CompareTo.
                        _salesTransactionListForReport = _salesTransactionList
                            .Where(s => s.SalesRegionCode.CompareTo(SequenceFrom) >= 0 && s.SalesRegionCode.CompareTo(SequenceTo) <= 0)
                            .OrderBy(s => s.SalesRegionCode)
                            .ThenBy(s => s.SalesAccountCode)
                            .ThenBy(s => s.Date)
                            .ToList();
                        break;
                    case 5:
                        // Inclusive range on SalesTerritoryCode, then sorted by territory, account
                        // and date.
                        _salesTransactionListForReport = _salesTransactionList
                            .Where(s => s.SalesTerritoryCode.CompareTo(SequenceFrom) >= 0 && s.SalesTerritoryCode.CompareTo(SequenceTo) <= 0)
                            .OrderBy(s => s.SalesTerritoryCode)
                            .ThenBy(s => s.SalesAccountCode)
                            .ThenBy(s => s.Date)
                            .ToList();
                        break;
                    case 6:
                        // Inclusive range on SalesType, then sorted by type, account and date.
                        _salesTransactionListForReport = _salesTransactionList
                            .Where(s => s.SalesType.CompareTo(SequenceFrom) >= 0 && s.SalesType.CompareTo(SequenceTo) <= 0)
                            .OrderBy(s => s.SalesType)
                            .ThenBy(s => s.SalesAccountCode)
                            .ThenBy(s => s.Date)
                            .ToList();
                        break;
            }

            //Report data is now ready, in:
            //_salesTransactionListForReport

            return;
        }

        /// <summary>
        /// Runs on success and on both failure paths. After it runs, SendFinalProgress and anything
        /// using the request header or contexts can no longer be used.
        /// </summary>
        private void Clean()
        {
            LogTrace("Starting Clean().");
            //clearing data
            ProcessProgressMessage = null;
            RequestHeader = null;
            MessageDetails = null;

            // Both contexts are disposed but not set to null. The base class owns them, and
            // SetTargetCompanyContext only opens a new one when the property is null.
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
            }
            if (SystemContext != null)
            {
                SystemContext.Dispose();
            }
            
            LogTrace("Finished Clean().");
        }
        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Initialise the context objects required for this command.
        /// </summary>
        protected virtual void InitialiseData()
        {
            // Must run after Initialise, because ProcessProgressMessage and the target IDs are set
            // there.
            LogTrace("Starting InitialiseData()");

            SetupDipCoreBase();
            // Called after SetupDipCoreBase so that the company context is opened once the base
            // class is set up.
            SetTargetCompanyContext();

            //Send the progress information
            ProcessProgressMessage.MessageText2 = "Initialise Data";
            // Reuses the progress object from Initialise and changes only its second text line.
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            LogTrace("Finished InitialiseData().");
        }

        /// <summary>
        /// Initial set up.
        /// </summary>
        private void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");

            // The first bar starts at 0 of 1, and the second bar is off (max 0) until later stages
            // change it.
            ProcessProgressMessage = new ProgressMessage();
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = 1;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = string.Empty;
            ProcessProgressMessage.MessageText2 = "Starting " + ProcessName;
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;
            //Send the first progress information
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // The run mode is set before parameters are read. SendFinalProgress relies on
            // DipCurrentRunMode to decide whether to send anything.
            SetDipRunMode();
            SetParameters();
            // TargetCompanyId is only known after SetParameters, so the audit line comes after it.
            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

            LogDebug("Finished Initialise " + ProcessName + ".");

            //Send the first progress information
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }

        /// <summary>
        /// Set all class level properties that have been sent.
        /// </summary>
        private void SetParameters()
        {
            // Every lookup lowercases both sides, so parameter names are matched without regard to
            // case. If a name appears twice, the first entry wins.
            var inputBy = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "InputBy".ToLower())
                            .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(inputBy))
            {
                // Missing required parameters raise a plain Exception, not DipValidationException.
                // The client therefore sees ClientExceptionText, not this message.
                throw new Exception("InputBy was not provided.");
            }
            InputBy = inputBy;

            var sequence = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "Sequence".ToLower())
                    .Select(x => x.ItemValue).FirstOrDefault(); 
            if (string.IsNullOrEmpty(sequence))
            {
                throw new Exception("Sequence was not provided.");
            }
            // int.Parse throws FormatException for non-numeric text such as "abc". That failure
            // goes to the general catch.
            Sequence = int.Parse(sequence);

            var sequenceDisplayText = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SequenceDisplayText".ToLower())
                    .Select(x => x.ItemValue).FirstOrDefault();
            // Optional text parameters that are missing or empty are stored as empty strings,
            // never null.
            if (string.IsNullOrEmpty(sequenceDisplayText))
            {
                SequenceDisplayText = string.Empty;
            }
            else
            {
                SequenceDisplayText = sequenceDisplayText;
            }

            var sequenceFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SequenceFrom".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(sequenceFrom))
            {
                SequenceFrom = string.Empty;
            }
            else
            {
                SequenceFrom = sequenceFrom;
            }
            
            var sequenceTo = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SequenceTo".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(sequenceTo))
            {
                SequenceTo = string.Empty;
            }
            else
            {
                SequenceTo = sequenceTo;
            }
            
            var optionsForDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "OptionsForDate".ToLower())
                    .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(optionsForDate))
            {
                throw new Exception("OptionsDate was not provided.");
            }
            // Parsed like Sequence. Missing text throws, and non-numeric text throws
            // FormatException.
            OptionsForDate = int.Parse(optionsForDate);

            /*
            * We receive dates [TransactionDateFrom] and [TransactionDateTo] as strings, so...
            * * We test for null and for valid datetime. We also only need Date, and no time, so we do this all wit 'd.Date'
            */
            var fromDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TransactionDatesFrom".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            // Text that is missing or can't be parsed becomes null instead of failing, so that
            // bound is treated as open in PrepareData.
            if (IsValidDateTime(fromDate))
            {
                // Parsed with the same current-culture rules that IsValidDateTime used, so this
                // call succeeds. The time part is dropped, leaving midnight.
                TransactionDatesFrom = DateTime.Parse(fromDate).Date;
            }
            else
            {
                TransactionDatesFrom = null;
            }

            var toDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TransactionDatesTo".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            if (IsValidDateTime(toDate))
            {
                TransactionDatesTo = DateTime.Parse(toDate).Date;
            }
            else
            {
                TransactionDatesTo = null;
            }

            var advancedTransactionsOnly = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "AdvancedTransactionsOnly".ToLower())
                    .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(advancedTransactionsOnly))
            {
                throw new Exception("AdvancedTransactionsOnly was not provided.");
            }
            // bool.Parse accepts "True" or "false" in any case. Text such as "1" or "yes" throws
            // FormatException.
            AdvancedTransactionsOnly = bool.Parse(advancedTransactionsOnly);

            var includeSettlementDiscount = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "IncludeSettlementDiscount".ToLower())
                           .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(includeSettlementDiscount))
            {
                throw new Exception("IncludeSettlementDiscount was not provided.");
            }
            IncludeSettlementDiscount = bool.Parse(includeSettlementDiscount);

            var nLPostingYear = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "NLPostingYear".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            // Missing NL year and periods default to 0. They are only used in the option 4 scope
            // text.
            if (string.IsNullOrEmpty(nLPostingYear))
            {
                NLPostingYear = 0;
            }
            else
            {
                NLPostingYear = int.Parse(nLPostingYear);
            }

            var nLPostingPeriodFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "NLPostingPeriodFrom".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(nLPostingPeriodFrom))
            {
                NLPostingPeriodFrom = 0;
            }
            else
            {
                NLPostingPeriodFrom = int.Parse(nLPostingPeriodFrom);
            }

            var nLPostingPeriodTo = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "NLPostingPeriodTo".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(nLPostingPeriodTo))
            {
                NLPostingPeriodTo = 0;
            }
            else
            {
                NLPostingPeriodTo = int.Parse(nLPostingPeriodTo);
            }

            var nLPostingDateFrom = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "NLPostingDateFrom".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            // Same rule as the transaction dates: text that can't be parsed becomes null and
            // leaves that side of the range open.
            if (IsValidDateTime(nLPostingDateFrom))
            {
                NLPostingDateFrom = DateTime.Parse(nLPostingDateFrom).Date;
            }
            else
            {
                NLPostingDateFrom = null;
            }

            var nLPostingDateTo = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "NLPostingDateTo".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            if (IsValidDateTime(nLPostingDateTo))
            {
                NLPostingDateTo = DateTime.Parse(nLPostingDateTo).Date;
            }
            else
            {
                NLPostingDateTo = null;
            }
            var outsideRange = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "OutsideRange".ToLower())
                    .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(outsideRange))
            {
                throw new Exception("OutsideRange was not provided.");
            }
            OutsideRange = bool.Parse(outsideRange);

            var fileSaveLocation = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileSaveLocation".ToLower())
                    .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileSaveLocation))
            {
                throw new Exception("FileSaveLocation was not provided.");
            }
            FileSaveLocation = fileSaveLocation;

            var fileType = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileType".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileType))
            {
                // Defaults to PDF when no file type is sent.
                FileType = "PDF";
            }
            else
            {
                FileType = fileType;
            }

            var fileName = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileName".ToLower())
                .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileName))
            {
                FileName = string.Empty;
            }
            else
            {
                FileName = fileName;
            }

            var clientFilePath = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ClientFilePath".ToLower())
                    .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(clientFilePath))
            {
                ClientFilePath = string.Empty;
            }
            else
            {
                ClientFilePath = clientFilePath;
            }

            var publisherDescription = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "PublisherDescription".ToLower())
                    .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(publisherDescription))
            {
                throw new Exception("PublisherDescription was not provided.");
            }
            PublisherDescription = publisherDescription;
            // Fixed design name. The report model and the PublishingManager both receive it.
            ReportDesignName = "SalesInvoicesAndCreditNotes_Graph";

            var targetCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower())
                            .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyId))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }
            // Sets the base-class property that SetTargetCompanyContext and the audit lines read.
            TargetCompanyId = targetCompanyId;

            var targetSystemId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower())
                            .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetSystemId))
            {
                throw new Exception("TargetSystemId was not provided.");
            }
            // Parsed as an integer. Non-numeric text throws FormatException.
            TargetSystemId = int.Parse(targetSystemId);


            // Logs every resolved value, including the defaults chosen above, so a run can be
            // reproduced from the log.
            LogInfo($"Initialised {ProcessName} with parameters InputBy = {InputBy}, Sequence = {Sequence}," +
                $" SequenceDisplayText = {SequenceDisplayText}, SequenceFrom = {SequenceFrom}, SequenceTo = {SequenceTo}," +
                $" OptionsForDate = {OptionsForDate}, TransactionDatesFrom = {TransactionDatesFrom}, TransactionDatesTo = {TransactionDatesTo}," +
                $" AdvancedTransactionsOnly = {AdvancedTransactionsOnly}, IncludeSettlementDiscount = {IncludeSettlementDiscount}," +
                $" NLPostingYear = {NLPostingYear}, NLPostingPeriodFrom = {NLPostingPeriodFrom} NLPostingPeriodTo = {NLPostingPeriodTo} NLPostingDateFrom = {NLPostingDateFrom} NLPostingDateTo = {NLPostingDateTo}," +
                $" OutsideRange = {OutsideRange}, FileSaveLocation = {FileSaveLocation}, FileType = {FileType}," +
                $" FileName = {FileName}, ClientFilePath = {ClientFilePath}, PublisherDescription = {PublisherDescription}, TargetCompanyId = {TargetCompanyId}, TargetSystemId= {TargetSystemId}.");
        }

        /// <summary>
        /// Hands the prepared rows to a PublishingManager and returns whether generation succeeded.
        /// Zpool record creation and sending to the client are only attempted after a successful
        /// generation.
        /// </summary>
        private bool GenerateReport()
        { 
            LogTrace("Starting GenerateReport().");

            PublishingManager pm = GetPublisherManager();
            // DoCreateZpool, DoSendToClient and the file name properties are read only after
            // SetupPublisher has run.
            pm.SetupPublisher();

            bool createZpoolRecord = pm.DoCreateZpool;
            bool sendToClient = pm.DoSendToClient;
            bool reportFileExists = false;

            var reportFileNameWithPath = pm.ReportFileNameWithPath;
            var reportFileName = pm.ReportFileName;


            //Call the report generation
            GenerateSalesInvoiceAndCreditNotesReportModel generateReportModel = new GenerateSalesInvoiceAndCreditNotesReportModel();
            #region set report values
            // The tax label is fixed to VAT in this report.
            TaxDescription = "VAT";
            string currencyCode = string.Empty;

            generateReportModel.UserName = InputBy;
            generateReportModel.SystemDate = SystemDate;
            generateReportModel.TaxDescription = TaxDescription;
            generateReportModel.Sequence = Sequence;
            generateReportModel.SequenceDisplayText = SequenceDisplayText;
            generateReportModel.RangeFrom = SequenceFrom;
            generateReportModel.RangeTo = SequenceTo;
            generateReportModel.AdvancedTransactionOnly = AdvancedTransactionsOnly;
            generateReportModel.IncludeSettlementDiscountAdjustment = IncludeSettlementDiscount;
            generateReportModel.ShowIfTransactionDateOutsideRange = OutsideRange;
            generateReportModel.ReportScope = _reportScope;
            generateReportModel.ReportHeader = _reportHeader;
            // Passes the list built by PrepareData. If Sequence was not 1 to 6, this list is
            // empty.
            generateReportModel.SalesInvoicesAndCreditNotesReportRecords = _salesTransactionListForReport;
            // The model receives the live contexts, so generation must finish before Clean
            // disposes them.
            generateReportModel.TargetCompanyContext = TargetCompanyContext;
            generateReportModel.SystemContext = SystemContext;
            generateReportModel.ReportDesignName = ReportDesignName;
            #endregion
            generateReportModel.FileName = pm.ReportFileNameWithPath;
            //check file not already exists
            reportFileExists = pm.ReportFileExists(generateReportModel.FileName);

            bool success = pm.GenerateSalesInvoiceAndCreditNotesReport(generateReportModel);
            // After a failed generation, both follow-up actions are cancelled: no Zpool record is
            // created and nothing is sent.
            if (!success)
            {
                createZpoolRecord = false;
                sendToClient = false;
            }
            else if (createZpoolRecord)
            {
                pm.CreateZpoolRecord(TargetCompanyContext, reportFileExists);
            }

            _reportNameForNotification = pm.ReportFileName;

            if (sendToClient)
            {
                pm.SendReportToClient();
            }

            pm = null;

            return success;
        }

        /// <summary>
        /// Copies this command's settings into a new publisher. FileName becomes ClientFileName.
        /// ProcessProgressMessage is the same instance, so the publisher and this class update one
        /// progress object.
        /// </summary>
        private PublishingManager GetPublisherManager()
        {
            return new PublishingManager
            {
                CalledByProcessName = this.CalledByProcessName,
                CoreObjects = this.CoreObjects,
                DipCurrentRunMode = this.DipCurrentRunMode,
                ProcessProgressMessage = this.ProcessProgressMessage,
                RequestHeader = this.RequestHeader,
                TargetCompanyId = this.TargetCompanyId,
                TargetSystemId = this.TargetSystemId,
                FileSaveLocation = this.FileSaveLocation,
                ClientFileName = this.FileName,
                ClientFilePath = this.ClientFilePath,
                FileType = this.FileType,
                InputBy = this.InputBy,
                PublisherDescription = this.PublisherDescription,
                ReportDesignName = this.ReportDesignName
            };
        }

        /// <summary>
        /// Uses the current culture, the same rules as the DateTime.Parse calls in SetParameters.
        /// Null or empty input returns false.
        /// </summary>
        private static bool IsValidDateTime(string dateField)
        {
            DateTime tempDate;

            if (!DateTime.TryParse(dateField, out tempDate))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the company context only if none is set yet. An empty TargetCompanyId raises
        /// DipValidationException, whose message reaches the client.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            //Only try to get this if it has not been set yet.
            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(this.TargetCompanyId))
                {
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }

                // Passes the session and correlation IDs from the request header, so the header
                // must not have been cleared yet.
                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, this.TargetSystemId, this.TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }
        #endregion private methods

        /// <summary>
        /// Send final progress back so the client knows the processing has ended
        /// </summary>
        /// <param name="success"></param>
        /// <param name="message"></param>
        private void SendFinalProgress(bool success, string message)
        {
            // The end time is recorded on every call, even when no update is sent.
            this.ProcessEndDateTime = DateTime.Now;

            LogTrace("Starting SendFinalProgress().");

            try
            {
                // Only runs in DipRunMode.Now mode send a closing update. In other modes this
                // method only sets the end time and writes trace lines.
                if (DipCurrentRunMode == DipRunMode.Now)
                {
                    LogTrace("Sending Final Progress update to client.");
                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    // Failed is always the opposite of Success, and Ongoing is cleared so that the
                    // client stops waiting.
                    ProcessProgressMessage.Failed = success != true;
                    ProcessProgressMessage.Ongoing = false;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
            }
            catch (Exception ex)
            {
                LogError("SendFinalProgress failed.", ex);
            }

            LogTrace("Finished SendFinalProgress().");
        }

    }
}
