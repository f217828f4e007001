/*
 * Holds the inputs for producing a purchase nominal transfer report: the records to transfer,
 * journal number, date range and period, output file settings, who entered it and the system date,
 * several flags, and the company and system database contexts. It carries no logic; every member
 * is a settable auto-property left at its type's default until assigned.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
{
    public class GeneratePurchaseReportModel
    {

        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<PurchaseNominalTransfer> PurchaseReportRecords { get; set; }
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
