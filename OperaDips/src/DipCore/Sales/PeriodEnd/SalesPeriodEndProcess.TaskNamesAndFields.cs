/*
 * Supplies the display text for each step of the sales period-end run and the working state held
 * by one SalesPeriodEndProcess object. Each task name is a read-only static property returning a
 * fixed string. GetTotalTaskCount counts those properties by reflection, so the total follows
 * whatever properties are declared rather than a hand-kept number. Every field of
 * SalesPeriodEndProcess is set by an initializer, so all of them exist and are empty or defaulted
 * as soon as the object is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd;
using System.Text;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using OperaDips.DipCore.Sales.PeriodEnd.Models;
using System.Data.Entity.Infrastructure;
using Microsoft.SqlServer.Server;
using System.Data.Entity;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    /// <summary>
    /// Holds only static string properties. The reflection count in GetTotalTaskCount depends on
    /// that, so adding any public property here changes the total.
    /// </summary>
    public static class SalesLedgerPeriodEndTaskNames
    {
        public static string TidySalesLookups { get { return "Tidying Sales Maintenance"; } } //Inside tidyMaintenanceFiles
        public static string TidySalesViews { get { return "Tidying Sales Views"; } } //Inside tidyMaintenanceFiles
        public static string TidySalesReasons { get { return "Tidying Sales Reasons"; } } //Inside tidyMaintenanceFiles
        public static string TidySalesContactsStep1 { get { return "Tidying Sales Contacts"; } } //Inside tidyMaintenanceFiles
        /// <summary>
        /// Returns the same text as TidySalesContactsStep1 but is a separate property, so it still
        /// adds one to the task count.
        /// </summary>
        public static string TidySalesContactsStep2 { get { return "Tidying Sales Contacts"; } } //Inside tidyMaintenanceFiles
        public static string TidySalesCodes { get { return "Tidying Sales Codes"; } } //Inside tidyMaintenanceFiles
        public static string TidySalesAnalysisTransactions { get { return "Tidying Sales Analysis"; } } //Inside tidyMaintenanceFiles

        public static string TransferVatReturnStep1 { get { return "Transferring Sales Analysis to VAT Return"; } } //Inside transferVATReturn
        public static string TransferVatReturnStep2 { get { return "Transferring Sales Analysis to Sales History"; } } //Inside transferVATReturn
        public static string TransferVatReturnStep3 { get { return "Updating Advanced period lines in Sales Analysis"; } } //Inside transferVATReturn


        public static string TidyNominalTransferStep1 { get { return "Removing transferred records from Sales Nominal Transfer"; } } //Inside tidyNominalTransfer
        public static string TidyNominalTransferStep2 { get { return "Sales Transfer - updating Advanced postings"; } } //Inside tidyNominalTransfer
        public static string TidyNominalTransferStep3 { get { return "Cashbook Transfer - updating Advanced postings"; } } //Inside tidyNominalTransfer
        public static string TidyNominalTransferStep4 { get { return "Updating Financial Calendar"; } }

        public static string TidySalesAllocationsStep1 { get { return "Removing Sales Allocations older than retention period"; } } //Inside tidySalesAllocationFile

        public static string TidySalesAllocationsStep2 { get { return "Updating Sales Allocations to be prior to current period"; } } //Inside tidySalesAllocationFile

        public static string TidySalesAllocationsStep3 { get { return "Updating Advanced lines in Sales Allocations to Current"; } } //Inside tidySalesAllocationFile

        public static string TidySalesAllocationsStep4 { get { return "Removing Rect. Allocations older than retention period"; } } //Inside tidySalesAllocationFile
 

        public static string TidyCustomerAccount { get { return "Updating Customer Account information"; } } //Inside tidyCustomerAccountRecords
        public static string TidyCustomerProfiles { get { return "Tidying Customer Profiles"; } } //Inside tidyCustomerProfile
        public static string TidyTermsProfiles { get { return "Tidying Customer Terms"; } } //Inside tidyTermsProfile

        public static string TidySalesTransactionsStep1 { get { return "Removing Sales Transactions older than retention period"; } } //Inside tidySalesTransactionFile

        public static string TidySalesTransactionsStep2 { get { return "Tidying Sales Trans. - Rebuilding Sales Ageing History"; } } //Inside tidySalesTransactionFile - Deletion of last period record
        /// <summary>
        /// Shares its text with TidySalesTransactionsStep2 and is counted separately, like the two
        /// contacts steps.
        /// </summary>
        public static string TidySalesTransactionsStep3 { get { return "Tidying Sales Trans. - Rebuilding Sales Ageing History"; } } //Inside tidySalesTransactionFile - Insert record in last period for each account

        public static string TidySalesTransactionsStep4 { get { return "Tidying Sales Trans. - Rebuilding Debtor Account History"; } } //Inside tidySalesTransactionFile

        public static string TidySalesTransactionsStep5 { get { return "Tidying Sales Trans. - Calculating Average Debtor Days"; } } //Inside tidySalesTransactionFile



        public static string TidyCreditManagementDiaryActions { get { return "Tidying Credit Management Diary Actions"; } } //Inside tidySalesManagementDiaryActions

         
        public static string UpdateAdvancedSalesOptions { get { return "Setting Advanced Indicator to off"; } } //Inside updateAdvanced

        /// <summary>
        /// Counts the public properties of this static class through GetProperties, which returns
        /// 28 for the declarations above. Duplicate display texts do not reduce the count because
        /// each property is counted once. Methods such as this one are not properties, so they are
        /// not counted.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            int taskCount = 0;
            foreach (var field in typeof(SalesLedgerPeriodEndTaskNames).GetProperties())
            {
                taskCount++;
            }
            return taskCount;
        }
    }

    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// The initializer runs once when the object is constructed and reads the local clock. A
        /// run that starts at 23:59 and crosses midnight keeps the earlier date throughout.
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        protected string CompanyPDFInvoiceFolder { get; set; } = string.Empty;
        /// <summary>
        /// Starts empty for each new instance and holds AccountProfile rows, each pairing an
        /// account with its retention values and open-item flag.
        /// </summary>
        List<AccountProfile> _accountProfilesList = new List<AccountProfile>();
        //bulk insert we have to collect all information and once all its collected then will insert as a bulk to avoid too many db insert calls from inside of the For loops and we memory isnt a big concern and even in this number of records are getting processed, there isnt big memory footprint
        private List<SalesHistory> _bulkSalesHistoryList = new List<SalesHistory>();
        private List<SystemVatTransaction> _bulkZVtranList = new List<SystemVatTransaction>();
        private List<SalesDebtorsHistory> _bulkSalesDebtHistoryList = new List<SalesDebtorsHistory>();
        private List<SalesTransaction> _bulkStranList = new List<SalesTransaction>();
        /// <summary>
        /// Holds SalesDebtorsHistory rows, the same type as _bulkSalesDebtHistoryList, in a
        /// separate list.
        /// </summary>
        private List<SalesDebtorsHistory> _tempSalesHistoryList = new List<SalesDebtorsHistory>();
        /// <summary>
        /// Holds a single SalesDebtorsHistory object created with the instance, not a collection.
        /// </summary>
        private SalesDebtorsHistory _tempCompanyHistoryList = new SalesDebtorsHistory();

        /// <summary>
        /// Text is appended to this builder across calls on the same instance, because it is
        /// created once with the object.
        /// </summary>
        StringBuilder _resultBuilderList = new StringBuilder();
        /// <summary>
        /// The four dictionaries below are keyed by string, so each key holds one value. Assigning
        /// through the indexer replaces an existing entry, while Add with a key already present
        /// throws ArgumentException.
        /// </summary>
        private Dictionary<string, decimal> _cutomerProfileRetainTransaction = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _cutomerProfileRetainImage = new Dictionary<string, decimal>();
        private Dictionary<string, bool> _cutomerProfileOpenItemIndicator = new Dictionary<string, bool>();
        private Dictionary<string, decimal> _cutomerProfileRetainCredit = new Dictionary<string, decimal>();

        /// <summary>
        /// Holds SalesAccount rows, created empty with the instance.
        /// </summary>
        List<SalesAccount> _salesNamesList = new List<SalesAccount>();

        /// <summary>
        /// Holds int values, the same type as the RecordId members of the models.
        /// </summary>
        List<int> _deleteStranList = new List<int>();
        List<AccountsSumAverageDays> _debtAccountsDays = new List<AccountsSumAverageDays>();

        /// <summary>
        /// A const, so the value is fixed at compile time and is the same for every instance.
        /// </summary>
        private const decimal UpdateProgressPercent = 20m;

        /// <summary>
        /// Takes no arguments. All state comes from the field and property initializers, which run
        /// before this body.
        /// </summary>
        public SalesPeriodEndProcess(){}
    }
}
