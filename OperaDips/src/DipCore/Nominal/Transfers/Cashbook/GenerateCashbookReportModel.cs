/*
 * Holds the inputs for a cashbook nominal transfer and its report: the transfer records, journal
 * number, date range, period details, output file options, several flags and two database
 * contexts. It has settable auto-properties only and no logic of its own.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Cashbook
{
    public class GenerateCashbookReportModel
    {
        /// <summary>
        /// Reference-type properties here, including this list and both contexts, start as null
        /// until a caller assigns them.
        /// </summary>
        public List<CashbookNominalTransfer> CashbookReportRecords { get; set; }
        public int JournalNumber { get; set; }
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
        public CompanyDatabase TargetCompanyContext { get; set; }
        public SystemDatabase SystemContext { get; set; }
    }
}
