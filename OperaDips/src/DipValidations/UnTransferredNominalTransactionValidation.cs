/*
 * Checks, before a period end, whether modules linked to the nominal ledger hold transactions
 * dated before NextPeriodStartDate that are not yet transferred. The caller sets CompanyContext,
 * the module flags, OpaInUse and NextPeriodStartDate, then calls
 * ValidateUntransferredNominalTransactions. That method asks the private helper once for each
 * linked module and collects the names of modules with pending rows into a single failure message.
 * Setting ContinueOnUntransferredNominals keeps the result passing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum;

namespace Pegasus.Opera3SE.OperaDips.DipValidations
{
    public class UnTransferredNominalTransactionValidation
    {
        public Data.OperaORM.Company.Context.CompanyDatabase CompanyContext { get; set; }
        /// <summary>
        /// Chooses which date column the helper compares: NominalLedgerPostingDate when true,
        /// otherwise the table's own transaction date.
        /// </summary>
        public bool OpaInUse { get; set; }
        /// <summary>
        /// Exclusive bound: only rows dated strictly before it count, so a row dated exactly on it
        /// is ignored.
        /// </summary>
        public DateTime NextPeriodStartDate { get; set; }

        public bool CashbookInUse { get; set; }
        public bool SalesLinkedToNominal { get; set; }
        public bool PurchaseLinkedToNominal { get; set; }
        public bool PayrollLinkedToNominal { get; set; }
        public bool StockLinkedToNominal { get; set; }
        /// <summary>
        /// When true, no module name is added, and the result stays true with an empty message
        /// whatever the tables contain.
        /// </summary>
        public bool ContinueOnUntransferredNominals { get; set; }
        public bool FixedAssetsLinkedToNominal { get; set; }

        public ValidationResultModel ValidateUntransferredNominalTransactions()
        {
            if (CompanyContext == null)
            {
                throw new Exception("Company Context must be set.");
            }

            List<string> lstUntransferredTables = new List<string>();
            var result = new ValidationResultModel();
            result.ValidationMessage = "";
            result.ValidationResult = true;

            // The linked flag is tested first, so an unlinked module's table is never queried. The
            // helper returns false when pending rows exist, which is why its result is negated
            // here.
            if (CashbookInUse && !DoUntransferedNominalTransactionsExists(NominalTransferTypes.Cashbook) && !ContinueOnUntransferredNominals)
            {
                lstUntransferredTables.Add("Cashbook");
            }

            if (SalesLinkedToNominal && !DoUntransferedNominalTransactionsExists(NominalTransferTypes.Sales) && !ContinueOnUntransferredNominals)
            {
                lstUntransferredTables.Add("Sales");
            }

            if (PurchaseLinkedToNominal && !DoUntransferedNominalTransactionsExists(NominalTransferTypes.Purchase) && !ContinueOnUntransferredNominals)
            {
                lstUntransferredTables.Add("Purchase");
            }

            if (PayrollLinkedToNominal && !DoUntransferedNominalTransactionsExists(NominalTransferTypes.Payroll) && !ContinueOnUntransferredNominals)
            {
                lstUntransferredTables.Add("Payroll");
            }

            if (StockLinkedToNominal && !DoUntransferedNominalTransactionsExists(NominalTransferTypes.Stock) && !ContinueOnUntransferredNominals)
            {
                lstUntransferredTables.Add("Stock");
            }

            if (FixedAssetsLinkedToNominal && !DoUntransferedNominalTransactionsExists(NominalTransferTypes.FixedAssets) && !ContinueOnUntransferredNominals)
            {
                lstUntransferredTables.Add("FixedAssets");
            }

            // Module names appear in the fixed order of the checks above, joined by commas with no
            // space. For example, pending Sales and Stock rows give "...modules: Sales,Stock".
            if (lstUntransferredTables.Count > 0 && !ContinueOnUntransferredNominals)
            {
                result.ValidationResult = false;
                result.ValidationMessage = string.Format("The Period End has found untransferred transactions with Nominal posting dates that are prior to the end of this period from these modules: {0}", string.Join(",", lstUntransferredTables.ToArray()));
            }

            return result;
        }

        /// <summary>
        /// Returns true when the module's transfer table has no row before NextPeriodStartDate
        /// whose Transferred value differs from "Y", and false when at least one such row exists.
        /// Any Transferred value other than "Y" counts as untransferred. Each call runs one
        /// existence query against the database.
        /// </summary>
        private bool DoUntransferedNominalTransactionsExists(NominalTransferTypes nominalTransferType)
        {
            switch (nominalTransferType)
            {
                case NominalTransferTypes.Cashbook:
                    if (OpaInUse)
                    {
                        return !CompanyContext.CashbookNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y");
                    }
                    else
                    {
                        return !CompanyContext.CashbookNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y");
                    }
                case NominalTransferTypes.Payroll:
                    if (OpaInUse)
                    {
                        return !CompanyContext.PayrollNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y");
                    }
                    else
                    {
                        return !CompanyContext.PayrollNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y");
                    }
                case NominalTransferTypes.Purchase:
                    if (OpaInUse)
                    {
                        return !CompanyContext.PurchaseNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y");
                    }
                    else
                    {
                        return !CompanyContext.PurchaseNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y");
                    }
                case NominalTransferTypes.Sales:
                    if (OpaInUse)
                    {
                        return !CompanyContext.SalesNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y");
                    }
                    else
                    {
                        return !CompanyContext.SalesNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y");
                    }
                case NominalTransferTypes.FixedAssets:
                    if (OpaInUse)
                    {
                        return !CompanyContext.FixedAssetsNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y");
                    }
                    else
                    {
                        return !CompanyContext.FixedAssetsNominalTransfers.Any(c => c.Date < NextPeriodStartDate && c.Transferred != "Y");
                    }
                // Stock, and any enum value not listed above, fall through to the stock transfer
                // table. Without OPA, that table is compared on StockTranDate rather than Date.
                default:
                    if (OpaInUse)
                    {
                        return !CompanyContext.StockNominalTransfers.Any(c => c.NominalLedgerPostingDate < NextPeriodStartDate && c.Transferred != "Y");
                    }
                    else
                    {
                        return !CompanyContext.StockNominalTransfers.Any(c => c.StockTranDate < NextPeriodStartDate && c.Transferred != "Y");
                    }
            }
        }
    }
}
