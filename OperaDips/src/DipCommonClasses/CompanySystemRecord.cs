/*
 * Loads one company-and-system control row from the system database when the object is
 * constructed, then exposes that row's flags and link-company codes through read-only accessors.
 * The constructor checks its inputs and formats the system id to match the stored text. It queries
 * without tracking and throws when no row matches, so a constructed instance starts with a loaded
 * row. After construction no method touches the database again; each accessor reads a field of the
 * held row.
 */
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using System;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCommonClasses
{
    public class CompanySystemRecord
    {
        private string CurrentCompanyId { get; set; }
        private int CurrentSystemId { get; set; }
        private SystemDatabase SystemContext { get; set; }
        /// <summary>
        /// Holds the row loaded by the constructor; every accessor below dereferences it, so it
        /// must stay non-null.
        /// </summary>
        public SystemCompanyControl CurrentCompanySystemRecord { get; set; }

        /// <summary>
        /// Runs the company check before the context check, and each throws a plain Exception
        /// rather than DipValidationException; a null or empty companyId fails first even when the
        /// context is also null.
        /// </summary>
        public CompanySystemRecord(SystemDatabase systemContext, string companyId, int systemId)
        {
            {
                if (string.IsNullOrEmpty(companyId))
                {
                    throw new Exception(string.Format("Current Company must be set."));
                }
                if (systemContext == null)
                {
                    throw new Exception(string.Format("System Context must be set."));
                }

                this.SystemContext       = systemContext;
                this.CurrentCompanyId    = companyId;
                this.CurrentSystemId     = systemId;
                // System ids are matched as two-character text with a leading space below 10, so 5
                // becomes " 5" and 12 stays "12".
                string seqcoSafeSystemId = CurrentSystemId < 10 ? $" {CurrentSystemId}" : CurrentSystemId.ToString();

                // AsNoTracking makes the row a detached snapshot, so edits to it are not saved
                // through the context; FirstOrDefault takes the first match if several rows share
                // the key.
                this.CurrentCompanySystemRecord = this.SystemContext.SystemCompanyControls.AsNoTracking().Where(s => s.CompanyId == this.CurrentCompanyId && s.SystemId == seqcoSafeSystemId).FirstOrDefault();

                // The message carries both the company id and the padded system id used in the
                // query, so a padding mismatch shows up in the text.
                if (this.CurrentCompanySystemRecord == null)
                {
                    throw new Exception("CurrentCompanySystemRecord must not be null. Could not find company in seqco. CurrentCompanyId=" + CurrentCompanyId + " and seqcoSafeSystemId=" + seqcoSafeSystemId + ".");
                }

                return;
            }
        }

        public bool IsSalesLinkedToNominal()
        {
            return CurrentCompanySystemRecord.SalesLinkedNominalLedger;
        }
        public bool IsPurchaseLinkedToNominal()
        {
            return CurrentCompanySystemRecord.PurchaseLinkedNominalLedger;
        }
        public bool IsStockLinkedToNominal()
        {
            return CurrentCompanySystemRecord.LinkStockNominal;
        }
        public bool IsPayrollLinkedToNominal()
        {
            return CurrentCompanySystemRecord.PayrollLinkedNominalLedger;
        }
        public bool IsFixedAssetsLinkedToNominal()
        {
            return CurrentCompanySystemRecord.FaLinkedNominalLedger;
        }


        public bool IsCashbookEnabled()
        {
            return CurrentCompanySystemRecord.EnableCashbook;
        }


        public bool IsRealTimeUpdateEnabled()
        {
            return CurrentCompanySystemRecord.RealTimeUpdateOfNominal;
        }
        public bool IsOpenPeriodAccountingEnabled()
        {
            return CurrentCompanySystemRecord.OpenPeriodAccounting;
        }
        public bool IsCostCentreEnabled()
        {
            return CurrentCompanySystemRecord.CostCentres;
        }
        public bool IsStockTraceabilityEnabled()
        {
            return CurrentCompanySystemRecord.StockTraceability;
        }
        public bool IsStockWarehousesEnabled()
        {
            return CurrentCompanySystemRecord.StockWarehouses;
        }
        public bool IsAdvanceNominalProjectEnabled()
        {
            return CurrentCompanySystemRecord.AdvanceNominalProject;
        }
        public bool IsAdvanceNominalJobEnabled()
        {
            return CurrentCompanySystemRecord.AdvanceNominalJob;
        }

        public bool IsPayrollLinkedToCashbook()
        {
            return CurrentCompanySystemRecord.PayrollToCashbook;
        }

        /// <summary>
        /// The link-company getters return the stored string as it is, with no trimming or null
        /// check.
        /// </summary>
        public string GetSalesNominalLinkCompany()
        {
            return CurrentCompanySystemRecord.SalesNominalLink;
        }
        public string GetPurchaseNominalLinkCompany()
        {
            return CurrentCompanySystemRecord.PurchNominalLink;
        }
        public string GetFixedAssetsNominalLinkCompany()
        {
            return CurrentCompanySystemRecord.FaNominalLedgerCompany;
        }
        public string GetStockNominalLinkCompany()
        {
            return CurrentCompanySystemRecord.StockNominalLink;
        }
        public bool IsLandedCostInUse()
        {
            return CurrentCompanySystemRecord.UseLandedCosts;
        }

        public bool IsAPAutomationInUse()
        {
            return CurrentCompanySystemRecord.ApAutomationStatus;
        }
    }
}
