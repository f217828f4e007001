/*
 * Parameter bag for producing a sales nominal transfer report. It holds the records to report, the
 * journal number, and the period's dates, number, year and description. It also carries the output
 * and run options, plus the company and system database contexts to use.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Sales
{
    public class GenerateSalesReportModel
    {
        public List<SalesNominalTransfer> SalesReportRecords { get; set; }
        public int JournalNumber { get; set; }
        /// <summary>
        /// Unlike the nullable period dates in the transfer models, these are plain DateTime, so an
        /// unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public decimal PeriodNumber { get; set; }
        public decimal PeriodYear { get; set; }
        public string PeriodDescription { get; set; }
        public string FileName { get; set; }
        public bool Overwrite { get; set; }
        public bool IsPeriodBlocked { get; set; }
        public string ReportDesignName { get; set; }
        public string InputBy { get; set; }
        public DateTime SystemDate { get; set; }
        public bool TransferImageSummary { get; set; }
        public bool OpaInUse { get; set; }
        public bool ReportOnly { get; set; }
        /// <summary>
        /// Both contexts are held by reference only; this class neither creates nor disposes them.
        /// </summary>
        public CompanyDatabase TargetCompanyContext { get; set; }
        public SystemDatabase SystemContext { get; set; }
    }
}
