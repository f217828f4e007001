/*
 * Exposes the display names of the nominal ledger period-end tasks as static read-only properties,
 * each returning fixed text, and counts those tasks by reflection over the class's public
 * properties.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.PeriodEnd
{
    public class NominalLedgerPeriodEndTaskNames
    {
        public static string VatTrawl => "Vat Trawl";
        public static string PostReversingJournals => "Post Reversing Journals";
        public static string TidyNominalPostingDeleteNonRetainedJournals => "Tidy Nominal Posting - Delete Non Retained Journals";
        public static string TidyNominalPostingResetTypeSubTypes => "Tidy Nominal Posting - Reset Type and SubTypes";
        public static string TidyNominalPostingNominalTransactionAndDetails => "Tidy Nominal Posting - Nominal Transaction and Details";
        public static string TidyNominalPostingUpdateCurrentPeriodToNextPeriod => "Tidy Nominal Posting - Nominal Transaction and Details";
        public static string RebuildHistory => "Rebuild History";
        public static string NominalAccountBalanceProcessing => "Nominal Account Balance Processing";
        public static string RunNominalTransfers => "Run Nominal Transfers";
        public static string UpdateOpaPeriodStatus => "Update Opa Period Status";
        public static string FinalSweepUp => "Final Sweep Up";

        /// <summary>
        /// Counts the public properties found by reflection, 11 as declared here, so adding or
        /// removing one changes the total; values are never read, so properties with identical text
        /// still count separately.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            var totalcount = 0;
            foreach (var p in typeof(NominalLedgerPeriodEndTaskNames).GetProperties())
            {
                totalcount++;
            }
            return totalcount;
        }
    }
}
