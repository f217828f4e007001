// Written here from PublishingManager.GenerateReversingJournalReport, its only caller (no file held it): the
// reversing journal report on 005's CoreServerReport, in the form of 029's stock transfer report; its design is
// embedded under ReportDesigns.
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Reports.CoreReport;
using Pegasus.Opera3SE.Reports.ReversingJournalServerReport.ReportViewers;

namespace Pegasus.Opera3SE.Reports.ReversingJournalServerReport
{
    public class InputParameters : CoreInputParameters
    {
        public int JournalNumber { get; set; }
        public string NominalYearAndPeriod { get; set; }
    }

    public class InputData : CoreInputData
    {
        /// <summary>
        /// One report row per journal line, in this order.
        /// </summary>
        public List<NominalTransaction> NominalTransactions { get; set; }
    }

    /// <summary>
    /// Server report listing the lines of the reversing journal a period end posts.
    /// </summary>
    public class ReversingJournalReport : CoreServerReport<NominalTransaction, ReportViewer, InputParameters, InputData>
    {
        protected override string GetDefaultDesignName()
        {
            return "NominalReversingJournalReport";
        }

        protected override List<NominalTransaction> GetReportData()
        {
            return Data.NominalTransactions;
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
                    new CoreReportParameter("JournalNumber", Parameters.JournalNumber),
                    new CoreReportParameter("NominalYearAndPeriod", Parameters.NominalYearAndPeriod)
                };
        }

        /// <summary>
        /// Design-time rows only, never read from the database.
        /// </summary>
        protected override List<NominalTransaction> GetSampleReportData()
        {
            return new List<NominalTransaction>
            {
                new NominalTransaction { NominalAccountCode = "Account1", CostCentreCode = "Cntr1", EntryDate = DateTime.Now, Reference = "Reference1", Comment = "Comment1", Value = 1.02M },
                new NominalTransaction { NominalAccountCode = "Account2", CostCentreCode = "Cntr2", EntryDate = DateTime.Now, Reference = "Reference2", Comment = "Comment2", Value = -1.02M }
            };
        }
    }
}

namespace Pegasus.Opera3SE.Reports.ReversingJournalServerReport.ReportViewers
{
    /// <summary>
    /// The reversing journal report's viewer: its designs are embedded under ReportDesigns.
    /// </summary>
    public class ReportViewer : CoreReportViewer
    {
        public override void SetDesignName(string designName)
        {
            this.ViewerControl.LocalReport.ReportEmbeddedResource = "Pegasus.Opera3SE.Reports.ReversingJournalServerReport.ReportDesigns." + designName + ".rdlc";
        }
    }
}
