/*
 * One row of the stock transfer report, holding a single transfer's own fields plus details taken
 * from its nominal account.
 */
using System;

namespace Pegasus.Opera3SE.Reports.StockTransferServerReport.ReportModels
{
    public class ReportDetailItem
    {
        public string NominalAccountCode { get; set; }
        public string CostCentreCode { get; set; }
        public DateTime? StockTranDate { get; set; }
        public string Reference { get; set; }
        public string Comment { get; set; }
        public string NominalProjectCode { get; set; }
        public string NominalDepartmentCode { get; set; }
        public decimal Value { get; set; }
        public string StockType { get; set; }
        public string StockTypeDisplayText { get; set; }
        /// <summary>
        /// This and the two flags below come from the nominal account matched on account and cost
        /// centre codes; a row with no match gets an empty string and false.
        /// </summary>
        public string Description { get; set; }
        public bool SummaryTransfer { get; set; }
        public bool DistributionAccount { get; set; }
    }
}
