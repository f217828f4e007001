/*
 * Closes the period being ended and, if asked, opens the next one, both in the company's nominal
 * calendar detail rows. The caller sets the Block switches, UpdateNextPeriodStatus, Year, both
 * period numbers, CompanyContext and CoreObjects for logging, then calls RunUpdateOpaPeriodStatus.
 * Both rows are changed in the same context and written together by the one SaveChanges at the
 * end.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.PeriodEnd
{
    /// <summary>
    /// Written here from NominalPeriodEndProcess, its caller (no file held it). With period control
    /// in use, the period being ended is blocked (read only) for each ledger whose Block flag is
    /// set, and, with UpdateNextPeriodStatus, the next period is opened for posting in every ledger.
    /// </summary>
    public class UpdateOpaPeriodStatus
    {
        /// <summary>
        /// Each switch covers one ledger's status column on the ended period. A switch left false
        /// leaves that column as it was; it does not reopen it.
        /// </summary>
        public bool BlockFixedAssetsPostings { get; set; }
        public bool BlockNominalPostings { get; set; }
        public bool BlockPayrollPostings { get; set; }
        public bool BlockPurchasePostings { get; set; }
        public bool BlockSalesPostings { get; set; }
        public bool BlockStockPostings { get; set; }
        /// <summary>
        /// When true, all six ledger columns of the next period are set open, whatever the Block
        /// switches say.
        /// </summary>
        public bool UpdateNextPeriodStatus { get; set; }

        public ICoreObjects CoreObjects { get; set; }
        public CompanyDatabase CompanyContext { get; set; }
        public CommonRequestHeader RequestHeader { get; set; }

        public decimal PeriodNumberBeingEnded { get; set; }
        public decimal PeriodNumberNext { get; set; }
        public decimal Year { get; set; }

        public void RunUpdateOpaPeriodStatus()
        {
            CoreObjects.Logging.WriteTrace($"Starting RunUpdateOpaPeriodStatus(). Year = {Year}, PeriodNumberBeingEnded = {PeriodNumberBeingEnded}, PeriodNumberNext = {PeriodNumberNext}.");

            // The status columns are decimal, so the enum values are cast once here: blocked is 1
            // and open is 0.
            decimal blocked = (decimal)LedgerPeriodStatusType.LedgerRead;
            decimal open = (decimal)LedgerPeriodStatusType.LedgerWrite;

            // The row must match both Year and PeriodNumber. If no row matches, the ended period
            // is left unchanged and no error is raised.
            var endedPeriod = CompanyContext.NominalCalendarDetails.FirstOrDefault(p => p.Year == Year && p.PeriodNumber == PeriodNumberBeingEnded);
            if (endedPeriod != null)
            {
                if (BlockNominalPostings) endedPeriod.NominalLedgerPeriodStatus = blocked;
                if (BlockSalesPostings) endedPeriod.SalesLedgerPeriodStatus = blocked;
                if (BlockPurchasePostings) endedPeriod.PurchaseLedgerPeriodStatus = blocked;
                if (BlockStockPostings) endedPeriod.StockPeriodStatus = blocked;
                if (BlockPayrollPostings) endedPeriod.PayrollPeriodStatus = blocked;
                if (BlockFixedAssetsPostings) endedPeriod.FaPeriodStatus = blocked;
                endedPeriod.RecordLastModifiedDate = DateTime.Now;
            }

            if (UpdateNextPeriodStatus)
            {
                // The next period is looked up under the same Year as the ended one, so
                // PeriodNumberNext must name a period of that year. Otherwise no row matches and
                // nothing is opened.
                var nextPeriod = CompanyContext.NominalCalendarDetails.FirstOrDefault(p => p.Year == Year && p.PeriodNumber == PeriodNumberNext);
                if (nextPeriod != null)
                {
                    nextPeriod.NominalLedgerPeriodStatus = open;
                    nextPeriod.SalesLedgerPeriodStatus = open;
                    nextPeriod.PurchaseLedgerPeriodStatus = open;
                    nextPeriod.StockPeriodStatus = open;
                    nextPeriod.PayrollPeriodStatus = open;
                    nextPeriod.FaPeriodStatus = open;
                    nextPeriod.RecordLastModifiedDate = DateTime.Now;
                }
            }

            // This runs even when neither row was found or changed.
            CompanyContext.SaveChanges();
            CoreObjects.Logging.WriteTrace("Finished RunUpdateOpaPeriodStatus().");
        }
    }
}
