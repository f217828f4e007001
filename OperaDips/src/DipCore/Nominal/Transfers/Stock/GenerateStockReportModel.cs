/*
 * Carries the inputs for producing a stock nominal transfer report: the records, journal number,
 * period range and labels, output file settings, flags and the two database contexts to work
 * against.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Stock
{
    using System;
    using System.Collections.Generic;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.System.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.Data.OperaORM.System.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
    public class GenerateStockReportModel
    {
        /// <summary>
        /// Starts null, so it must be assigned before anything iterates it.
        /// </summary>
        public List<StockNominalTransfer> StockReportRecords { get; set; }
        public int JournalNumber { get; set; } = 0;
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
        /// <summary>
        /// Unlike the process's SystemDate it has no initializer, so it stays DateTime.MinValue
        /// until set.
        /// </summary>
        public DateTime SystemDate { get; set; }

        public bool TransferImageSummary { get; set; }
        public bool OpaInUse { get; set; }
        public bool ReportOnly { get; set; }
        /// <summary>
        /// Holds the contexts as given; the model neither opens nor disposes them.
        /// </summary>
        public CompanyDatabase TargetCompanyContext { get; set; }
        public SystemDatabase SystemContext { get; set; }
    }
}
