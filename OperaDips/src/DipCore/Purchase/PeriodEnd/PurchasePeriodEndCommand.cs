/*
 * Holds the instance state of the partial purchase period-end process and the fixed set of task
 * names it reports. Every collection is created when the object is constructed, so the fields
 * start empty rather than null and keep whatever is added to them for the life of that instance.
 * The task-name class also supplies the total task count, which it gets by counting its own
 * properties through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using System.Security.Cryptography;
using Pegasus.Opera3SE.IMS.Messages;
using System.Reflection;
using System.Text;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models;
namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Captured once from the local clock when the instance is constructed, not on each read;
        /// derived code can overwrite it to run against another date.
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;
        private List<SupplierProfileModel> _supplierProfiles = new List<SupplierProfileModel>();
        private StringBuilder _resultBuilder = new StringBuilder();
        /// <summary>
        /// The bulk lists gather records in memory; they start empty on each new instance, and
        /// anything added stays until it is removed.
        /// </summary>
        private List<PurchaseHistory> _bulkPurchaseHistory = new List<PurchaseHistory>();
        private List<SystemVatTransaction> _bulkZVtran = new List<SystemVatTransaction>();
        private List<PurchaseTransaction> _bulkPtran = new List<PurchaseTransaction>();
        private List<PurchaseCreditorsHistory> _bulkPurchaseCreditorHistory = new List<PurchaseCreditorsHistory>();
        private List<PurchaseCreditorsHistory> _tempPurchaseHistory = new List<PurchaseCreditorsHistory>();
        /// <summary>
        /// A single instance created up front, so it is non-null from construction, even before any
        /// history has been loaded into it.
        /// </summary>
        private PurchaseCreditorsHistory _tempPurchaseCompanyHistory = new PurchaseCreditorsHistory();
        private List<PurchaseCreditorsHistory> _bulkPurchaseCreditHistory = new List<PurchaseCreditorsHistory>();
        private List<PurchaseTransaction> _zeroiseTransaction = new List<PurchaseTransaction>();
        private List<PurchaseTermsProfile> _listTerms = new List<PurchaseTermsProfile>();
        private List<PurchaseAccount> _listPurchaseAccountsPl = new List<PurchaseAccount>();
        private List<PurchaseLookup> _listDeletedLookups = new List<PurchaseLookup>();
        private List<PurchaseView> _listDeletedViews = new List<PurchaseView>();

        /// <summary>
        /// Keyed by string with the default comparer, so lookups are case-sensitive; Add on an
        /// existing key throws, while the indexer overwrites the value.
        /// </summary>
        private Dictionary<string, decimal> _retainTransactionProfiles = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _retainImageProfiles = new Dictionary<string, decimal>();
        private Dictionary<string, bool> _openItemIndicator = new Dictionary<string, bool>();
        private Dictionary<string, string> _foreignCurrency = new Dictionary<string, string>();
        private const decimal UpdateProgressPercent = 10M;


    }

    /// <summary>
    /// Display names for each period-end step. Each one must stay a public static property, because
    /// GetTotalTaskCount counts properties rather than the strings.
    /// </summary>
    public static class PurchaseLedgerPeriodEndTaskNames
    {
        public static string TidyLookups => "Tidy Lookups";
        public static string TidyViews => "Tidy Views";
        public static string TidyReasons => "Tidy Reasons";
        public static string TidyContacts => "Tidy Contacts";
        public static string TidyZContacts => "Tidy ZContacts";
        public static string TidySupplyCodes => "Tidy Supply Codes";
        public static string CreateHistoryofAnalysis => "Create Analysis History";
        public static string TidyAnalysis => "Tidy Analysis Transactions";
        public static string TransferToZVTRAN => "Transfering VAT Return";
        public static string TidyNominalTransfer => "Tidy Nominal Transfers";
        public static string TidyAllocations => "Tidy Allocations";
        public static string TidyRectifyAllocations => "Tidy Rectify Allocations";
        public static string TidySupplierAccounts => "Tidy Supplier Accounts";
        public static string TidySupplierProfiles => "Tidy Supplier Profiles";
        public static string TidySupplierTerms => "TidyAllocations Terms Profiles";
        public static string TidyTransactions => "Tidy Purchase Transactions";
        public static string TidyPurchaseTransactions_CalculateCreditorDays => "Tidy Purchase Transactions - Calculate Creditor Days";
        public static string TidyPIR => "Tidy PIR";


        /// <summary>
        /// Counts the public properties of this class by reflection; with the 18 shown it returns
        /// 18. Adding a task property raises the count, while adding a field, a method or a
        /// non-public property would not.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            int totalTasks = 0;
            foreach(var TaskName in typeof(PurchaseLedgerPeriodEndTaskNames).GetProperties())
            {
                totalTasks++;
            }
            return totalTasks;
        }
    }
}
