/*
 * Holds the run options for the stock transfer report; StockTransferReport.GetReportParameters
 * passes each property unchanged into a same-named report parameter, and nothing in this report
 * checks their values or ranges.
 */
using System;
using Pegasus.Opera3SE.Reports.CoreReport;

namespace Pegasus.Opera3SE.Reports.StockTransferServerReport
{
    public class InputParameters : CoreInputParameters
    {
        public bool OpaInUse { get; set; }
        public bool ReportOnly { get; set; }
        public bool TransferImageSummary { get; set; }
        public string LinkedCompanyName { get; set; }
        public string OpaDescription { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int JournalNumber { get; set; }
        public decimal PeriodNumber { get; set; }
        public decimal Year { get; set; }
    }
}
