// Written here from PublishingManager.GeneratePurchaseReport, its only caller (no file held it): the purchase ledger
// transfer report on 005's CoreServerReport, in the form of 029's stock transfer report; its design is embedded
// under ReportDesigns.
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Reports.CoreReport;
using Pegasus.Opera3SE.Reports.PurchaseLedgerTransferServerReport.ReportViewers;

namespace Pegasus.Opera3SE.Reports.PurchaseLedgerTransferServerReport
{
    public class InputParameters : CoreInputParameters
    {
        public bool OpaInUse { get; set; }
        public bool ReportOnly { get; set; }
        public bool TransferImageSummary { get; set; }
        public string OpaDescription { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int JournalNumber { get; set; }
        public decimal PeriodNumber { get; set; }
        public decimal Year { get; set; }
    }

    public class InputData : CoreInputData
    {
        /// <summary>
        /// One report row per posting, in this order.
        /// </summary>
        public List<PurchaseNominalTransfer> PurchaseNominalTransfers { get; set; }
    }

    /// <summary>
    /// Server report listing the purchase ledger postings transferred to the nominal ledger.
    /// </summary>
    public class PurchaseLedgerTransferReport : CoreServerReport<PurchaseNominalTransfer, ReportViewer, InputParameters, InputData>
    {
        protected override string GetDefaultDesignName()
        {
            return "NominalPurchaseTransferReport";
        }

        protected override List<PurchaseNominalTransfer> GetReportData()
        {
            return Data.PurchaseNominalTransfers;
        }

        /// <summary>
        /// Each name must match a parameter declared in the report design.
        /// </summary>
        protected override List<CoreReportParameter> GetReportParameters()
        {
            return new List<CoreReportParameter>
                {
                    new CoreReportParameter("SourceCompanyName", ReportHelper.GetCompanyName(Data.CompanyDatabaseContext, Data.SystemDatabaseContext)),
                    new CoreReportParameter("SystemUser", Parameters.UserName),
                    new CoreReportParameter("SystemDate", Parameters.SystemDate),
                    new CoreReportParameter("OpaInUse", Parameters.OpaInUse),
                    new CoreReportParameter("ReportOnly", Parameters.ReportOnly),
                    new CoreReportParameter("TransferImageSummary", Parameters.TransferImageSummary),
                    new CoreReportParameter("OpaDescription", Parameters.OpaDescription),
                    new CoreReportParameter("StartDate", Parameters.StartDate),
                    new CoreReportParameter("EndDate", Parameters.EndDate),
                    new CoreReportParameter("JournalNumber", Parameters.JournalNumber),
                    new CoreReportParameter("PeriodNumber", Parameters.PeriodNumber),
                    new CoreReportParameter("Year", Parameters.Year)
                };
        }

        /// <summary>
        /// Design-time rows only, never read from the database.
        /// </summary>
        protected override List<PurchaseNominalTransfer> GetSampleReportData()
        {
            return new List<PurchaseNominalTransfer>
            {
                new PurchaseNominalTransfer { NominalAccountCode = "Account1", CostCentreCode = "Cntr1", Date = DateTime.Now, Reference = "Reference1", Comment = "Comment1", Value = 1.02M },
                new PurchaseNominalTransfer { NominalAccountCode = "Account2", CostCentreCode = "Cntr2", Date = DateTime.Now, Reference = "Reference2", Comment = "Comment2", Value = -1.02M }
            };
        }
    }
}

namespace Pegasus.Opera3SE.Reports.PurchaseLedgerTransferServerReport.ReportViewers
{
    /// <summary>
    /// The purchase ledger transfer report's viewer: its designs are embedded under ReportDesigns.
    /// </summary>
    public class ReportViewer : CoreReportViewer
    {
        public override void SetDesignName(string designName)
        {
            this.ViewerControl.LocalReport.ReportEmbeddedResource = "Pegasus.Opera3SE.Reports.PurchaseLedgerTransferServerReport.ReportDesigns." + designName + ".rdlc";
        }
    }
}
