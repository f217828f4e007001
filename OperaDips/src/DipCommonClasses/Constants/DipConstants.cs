/*
 * Holds fixed strings shared by the background processes: failure messages for start-up checks,
 * single-letter module codes with their display names, process names, notification titles and a
 * few image-type identifiers. Every value is a compile-time const, so it is copied into each
 * assembly that uses it, and a change needs those assemblies rebuilt. Nothing here is computed or
 * holds state; the two classes only group related literals.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCommonClasses.Constants
{
    /// <summary>
    /// Message texts for checks that stop a process before it starts, grouped below by the process
    /// they block: consolidation, nominal period end, rebuild periods, ledger transfers, cashbook
    /// reorganise and payroll update.
    /// </summary>
    public class DipValidationExceptionText
    {
        /// <summary>
        /// Consolidation checks on the consolidation company: set to itself, not set, different
        /// from the nominal ledger options, or not defined at all.
        /// </summary>
        public const string SameCompanyConsolidationText = "The Consolidation cannot start as the consolidation company is defined as itself in Nominal Ledger Set Options.";
        public const string ConsolidationCompanyNotDefinedText = "The Consolidation cannot start as a consolidation company has not been defined in Nominal Ledger Set Options.";
        public const string ConsolidationCompanyDifferentText = "The Consolidation cannot start as the consolidation company is not the same as in Nominal Ledger Set Options.";
        public const string ConsolidationCompanyNotExistsText = "The Consolidation cannot start as a consolidation company has not been defined.";

        /// <summary>
        /// Source and target company checks, including the journal number table entry each side
        /// needs before consolidating.
        /// </summary>
        public const string SourceCompanyNotExistsText = "The Consolidation cannot start as the source company does not exist.";
        public const string SourceCompanyNoIDTableEntryText = "The Consolidation cannot start as there is no entry in the source company journals number table.";

        public const string TargetCompanyNoIDTableEntryText = "The Consolidation cannot start as there is no entry in the target company journals number table.";

        /// <summary>
        /// Consolidation also needs the consolidation company's nominal ledger set up, a rounding
        /// discrepancies account that is both specified and present, and a calendar header.
        /// </summary>
        public const string NominalLedgerNotSetupText = "The Consolidation cannot start as the consolidation company's Nominal Ledger is not set up.";

        public const string RoundingDiscrepancyNotSpecifiedText = "The Consolidation cannot start as the Rounding Discrepancies NL Account is not specified.";
        public const string RoundingDiscrepancyNotExistsText = "The Consolidation cannot start as the Rounding Discrepancies NL Account does not exist.";

        public const string CalendarHeaderNotFoundText = "The Consolidation cannot start as the Nominal Ledger calendar header does not exist.";

        /// <summary>
        /// A generic options message with no process name, unlike most texts here.
        /// </summary>
        public const string OptionsMustNotBeEmptyText = "Set Options cannot be empty.";
        /// <summary>
        /// Period end texts: a zero next journal number, a calendar problem, pending balance
        /// forward consolidation or recurring journals each block the run.
        /// </summary>
        public const string JournalNumberCanNotBeZeroText = "The Nominal Ledger Period End cannot start as the next journal number is zero.";


        public const string UnableToRunPeriodEndDueToCalendarText = "The Nominal Ledger Period End cannot start because there is a problem with the Financial Calendar.";
        public const string BalanceForwardNeedConsolidatingText = "The Nominal Ledger Period End cannot start because Balance Forward transactions that must be consolidated.";
        public const string RecurringJournalNeedPostingText = "The Nominal Ledger Period End cannot start because there are recurring journals to post.";

        /// <summary>
        /// Rebuild periods needs a defined calendar and at least one transaction.
        /// </summary>
        public const string RebuildPeriodCalendarNotDefinedText = "The Nominal Ledger Rebuild Periods cannot start because the Nominal Ledger calendar is not defined.";
        public const string RebuildPeriodTransactionsNotFoundText = "The Nominal Ledger Rebuild Periods cannot start because no transactions were found.";

        /// <summary>
        /// Transfer texts: an analysis company must be chosen, and each ledger transfer requires
        /// that ledger to be linked to the nominal ledger.
        /// </summary>
        public const string AnalysisCompanyNotSelectedText = "The Transfer cannot start because an analysis company has been not selected.";
        public const string PLNotLinkedToNLText = "The Purchase Transfer cannot start as the Purchase Ledger is not linked to the Nominal Ledger.";
        public const string SLNotLinkedToNLText = "The Sales Transfer cannot start as the Sales Ledger is not linked to the Nominal ledger.";
        public const string PeriodInOptionsMustNotBeEmptyText = "The Period End cannot start because the period in Set Options is empty.";
        public const string StockNotLinkedToNLText = "The Stock Transfer cannot start as Stock Control is not linked to the Nominal Ledger.";
        /// <summary>
        /// Cashbook reorganise needs the cashbook switched on for the company and its options set
        /// up.
        /// </summary>
        public const string CashbookCompanyNotSwitchOnText = "The Cashbook Reorganise cannot start as the Cashbook is not used for this company.";
        public const string CashbookCompanyOptionsNotSetText = "The Cashbook Reorganise cannot start as the Set Options have not been set up.";

        /// <summary>
        /// Payroll update start-up texts, one for each required input that must not be empty, from
        /// the options and scheduler settings through to user, pay period, group and tax year.
        /// </summary>
        public const string PayrollOptionsMustNotBeEmptyText = "Payroll Update cannot start as Payroll Options are empty.";
        public const string SchedulerSettingsEmptyText = "Payroll Update cannot start as Scheduler settings are empty.";
        public const string OperaSystemIdEmptyText = "ID of the Opera System of the company the PU is being run within cannot be empty.";
        public const string OperaCompanyIdEmptyText = "Company of the Source Payroll Data cannot be empty.";
        public const string TargetCompanyIdEmptyText = "Payroll Update cannot start as Target Company ID is empty.";
        public const string PayPeriodEmptyText = "Payroll Update cannot start as Pay Period to be updated is empty.";
        public const string OperaUserIdEmptyText = "Payroll Update cannot start as Opera User ID is empty.";
        public const string SelectedPayrollGroupEmptyText = "Selected Payroll Group cannot be empty";
        public const string CurrentTaxYearEmptyText = "Current Tax Year cannot be empty";
    }


    /// <summary>
    /// Codes, display names and titles shared across processes.
    /// </summary>
    public class DipConstants
    {
        /// <summary>
        /// Single-letter module codes; not all of them match the module's first letter, since Stock
        /// is C, Payroll is W and Cashbook is A.
        /// </summary>
        public const string SalesModuleCode = "S";
        public const string PurchaseModuleCode = "P";
        public const string StockModuleCode = "C";
        public const string PayrollModuleCode = "W";
        public const string CashbookModuleCode = "A";
        public const string FixedAssetsModuleCode = "F";
        public const string NominalModuleCode = "N";
        /// <summary>
        /// The brought-forward code for year end is kept apart from the module codes, though it has
        /// the same single-letter form.
        /// </summary>
        public const string YearEndBroughtForwardCode = "B";

        /// <summary>
        /// Display names paired with the module codes above; fixed assets is written as one word.
        /// </summary>
        public const string SalesModuleText = "Sales";
        public const string PurchaseModuleText = "Purchase";
        public const string StockModuleText = "Stock";
        public const string PayrollModuleText = "Payroll";
        public const string CashbookModuleText = "Cashbook";
        public const string FixedAssetsModuleText = "FixedAssets";
        public const string NominalModuleText = "Nominal";


        /// <summary>
        /// Status text for a finished validation step.
        /// </summary>
        public const string ValidationCompleteText = "Validation Complete";

        /// <summary>
        /// Process names; several of the notification titles below are shorter than these, such as
        /// P/L Transfer for the purchase transfer.
        /// </summary>
        public const string NominalConsolidationProcessText = "Nominal Consolidation";
        public const string NominalLedgerPeriodEndProcessText = "Nominal Ledger Period End";
        public const string NominalRebuildHistoryProcessText = "Nominal Rebuild History";
        public const string NominalRebuildPeriodsProcessText = "Nominal Rebuild Periods";
        public const string NominalLedgerCashbookTransferProcessText = "Nominal Ledger Cashbook Transfer";
        public const string NominalLedgerPurchaseTransferProcessText = "Nominal Ledger Purchase Transfer";
        public const string NominalLedgerSalesTransferProcessText = "Nominal Ledger Sales Transfer";
        public const string NominalLedgerStockTransferProcessText = "Nominal Ledger Stock Transfer";
        public const string NominalLedgerPayrollTransferProcessText = "Nominal Ledger Payroll Transfer";
        public const string NominalYearEndProcessText = "Nominal Year End";
        public const string PurchaseLedgerPeriodEndProcessText = "Purchase Ledger Period End";
        public const string SalesLedgerPeriodEndProcessText = "Sales Ledger Period End";
        public const string TidyVATProcessText = "Tidy VAT";
        public const string CashbookReorganiseProcessText = "Cashbook Reorganise";
        public const string ReorganiseProcessText = "Reorganise";
        public const string POPReorganiseProcessText = "POP Reorganise";
        public const string PayrollUpdateProcessText = "Payroll Update";

        /// <summary>
        /// Titles use ledger abbreviations and End of Period wording, for example S/L Transfer and
        /// Sales End of Period.
        /// </summary>
        public const string NominalConsolidationNotificationTitleText = "Nominal Consolidation";
        public const string NominalLedgerPeriodEndNotificationTitleText = "Nominal Period End";
        public const string NominalRebuildHistoryNotificationTitleText = "Nominal Rebuild History";
        public const string NominalRebuildPeriodsNotificationTitleText = "Nominal Rebuild Periods";
        public const string NominalLedgerCashbookTransferNotificationTitleText = "Cashbook Transfer";
        public const string NominalLedgerPurchaseTransferNotificationTitleText = "P/L Transfer";
        public const string NominalLedgerSalesTransferNotificationTitleText = "S/L Transfer";
        public const string NominalLedgerStockTransferNotificationTitleText = "Stock Transfer";
        public const string NominalLedgerPayrollTransferNotificationTitleText = "Payroll Transfer";
        public const string NominalYearEndNotificationTitleText = "Nominal Year End";
        public const string PurchaseLedgerPeriodEndNotificationTitleText = "Purchase End of Period";
        public const string SalesLedgerPeriodEndNotificationTitleText = "Sales End of Period";
        public const string StockPeriodEndNotificationTitleText = "Stock End of Period";
        public const string VATTidyNotificationTitleText = "Tidy VAT";
        public const string CashbookReorganiseNotificationTitleText = "Cashbook Reorganise";
        public const string ReorganiseNotificationTitleText = "Reorganise";
        public const string PayrollUpdateNotificationTitleText = "Payroll Update";

        /// <summary>
        /// Identifiers for the payslip, emailed payslip and P60 image types; the value strings
        /// differ from the constant names.
        /// </summary>
        public const string Payslip               = "PayImage";
        public const string EmailPayslip          = "PssImage";
        public const string PurgeP60              = "P60Image";
        /// <summary>
        /// Name used for a sample test process.
        /// </summary>
        public const string DipSampleTestText     = "Dip Sample Test";
    }
}
