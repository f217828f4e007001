/*
 * Supports the nominal purchase transfer with shared state, account-code predicates and a progress
 * interval, and counts transfer tasks by reflection. The process keeps a report name and a list of
 * journal numbers, a system date fixed at construction, and a helper that overwrites a private
 * static TransactionManager field when the runtime has one. PurchaseTransferTaskNames exposes task
 * labels as static properties, and its counter takes the task total from them.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data.Common;
    using System.Data.Entity;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.System.Context;
    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.IMS.Messages;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.Data.OperaORM.System.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Stock;
    using System.Transactions;
    public partial class NominalPurchaseTransferProcess : NominalProcessBase, IServerCommand
    {
        /// <summary>
        /// Null is the target because the field is static; a value of the wrong type makes SetValue
        /// throw.
        /// </summary>
        private void SetTransactionManagerField(string fieldName, object value)
        {
            // Writes a private static field of TransactionManager through reflection; GetField
            // returns null when no such non-public static field exists (Mono), and the cap is then
            // left as it is.
            typeof(TransactionManager).GetField(fieldName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.SetValue(null, value);
        }
        /// <summary>
        /// Local clock date with the time cleared, taken when the instance is built, so 14:30
        /// becomes 00:00 of that day; callers may replace it.
        /// </summary>
        public DateTime SystemDate { get; set; } = DateTime.Now.Date;
        private string _reportNameForNotification = string.Empty;
        private List<int> _reportJournalsList = new List<int>();

        /// <summary>
        /// Ordinal, case-sensitive string equality with the configured creditor control code; this
        /// and the Code variant always agree.
        /// </summary>
        private bool IsCreditorControlAccount(NominalAccountModel a) => a.AccountCode == this.NominalOptions.CreditorControlAccountCode;

        private bool IsCreditorControlAccountCode(NominalAccountModel a) => a.AccountCode == this.NominalOptions.CreditorControlAccountCode;

        /// <summary>
        /// Same test as the creditor check but against the debtor control code, and it likewise
        /// matches its Code twin.
        /// </summary>
        private bool IsDebtorControlAccount(NominalAccountModel a) => a.AccountCode == this.NominalOptions.DebtorControlAccountCode;

        private bool IsDebtorControlAccountCode(NominalAccountModel a) => a.AccountCode == this.NominalOptions.DebtorControlAccountCode;

        private const decimal UpdateProgressAfter = 500;
    }

    public class PurchaseTransferTaskNames
    {
        public static string PurchaseTransfer => "Purchase Transfer";

        /// <summary>
        /// GetProperties without flags returns every public property, instance or static, so each
        /// counts; with only PurchaseTransfer declared the result is 1.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            int totalCount = 0;
            // get all propertyInformations in PurchaseTransferTaskNames
            var allpropertyInfoArray = (typeof(PurchaseTransferTaskNames).GetProperties());

            // iterate thru them
            foreach (var propertyInfo in allpropertyInfoArray)
            {
                totalCount = totalCount + 1;
            }

            return totalCount;
        }
    }
}
