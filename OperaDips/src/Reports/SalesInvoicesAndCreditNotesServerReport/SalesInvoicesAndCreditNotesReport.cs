// Written here from PublishingManager.GenerateSalesInvoiceAndCreditNotesReport, its only caller (no file held it):
// the sales invoices and credit notes report (SLInvoicesAndCreditNotesReport's output) on 005's CoreServerReport, in
// the form of 029's stock transfer report; its design is embedded under ReportDesigns.
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Reports.CoreReport;
using Pegasus.Opera3SE.Reports.SalesInvoicesAndCreditNotesServerReport.ReportViewers;

namespace Pegasus.Opera3SE.Reports.SalesInvoicesAndCreditNotesServerReport
{
    /// <summary>
    /// Every property declared here is passed unchanged to the design as a parameter of the same
    /// name in GetReportParameters. Adding a property therefore also needs an entry there and a
    /// matching parameter in the design. UserName and SystemDate come from CoreInputParameters.
    /// </summary>
    public class InputParameters : CoreInputParameters
    {
        public string TaxDescription { get; set; }
        public string Sequence { get; set; }
        public string RangeFrom { get; set; }
        public string RangeTo { get; set; }
        /// <summary>
        /// The bool and int properties default to false and 0 when the caller leaves them unset,
        /// and the design receives those values rather than an empty one.
        /// </summary>
        public bool AdvancedTransactionOnly { get; set; }
        public bool IncludeSettlementDiscountAdjustment { get; set; }
        public bool ShowIfTransactionDateOutsideRange { get; set; }
        public string ReportScope { get; set; }
        public string ReportHeader { get; set; }
        public int ReportOptions { get; set; }
        public int NLPostingYear { get; set; }
        public int NLPostingPeriodFrom { get; set; }
        public int NLPostingPeriodTo { get; set; }
        /// <summary>
        /// The four date properties are nullable. If the caller leaves one unset,
        /// GetReportParameters passes null for it, which the design must accept.
        /// </summary>
        public DateTime? NLPostingPeriodDateFrom { get; set; }
        public DateTime? NLPostingPeriodDateTo { get; set; }
        public DateTime? TransactionDateFrom { get; set; }
        public DateTime? TransactionDateTo { get; set; }
        public bool PrintSummary { get; set; }
    }

    /// <summary>
    /// Besides the row list, GetReportParameters reads the inherited CompanyDatabaseContext and
    /// SystemDatabaseContext from this object and hands them to ReportHelper.GetCompanyName.
    /// </summary>
    public class InputData : CoreInputData
    {
        /// <summary>
        /// One report row per transaction, in the order the command selected and sorted them.
        /// </summary>
        public List<SalesTransaction> SalesTransactions { get; set; }
    }

    /// <summary>
    /// Server report listing sales invoices and credit notes.
    /// </summary>
    public class SalesInvoicesAndCreditNotesReport : CoreServerReport<SalesTransaction, ReportViewer, InputParameters, InputData>
    {
        /// <summary>
        /// This is a bare name with no folder or extension. SetDesignName turns it into an embedded
        /// resource path, so renaming the design file means changing this string.
        /// </summary>
        protected override string GetDefaultDesignName()
        {
            return "SalesInvoicesAndCreditNotes_Graph";
        }

        protected override List<SalesTransaction> GetReportData()
        {
            // The caller's list is handed over as it stands, with no copy, filtering, sorting or
            // null check, so the rows print in the order the caller built them.
            return Data.SalesTransactions;
        }

        /// <summary>
        /// Each name must match a parameter declared in the report design.
        /// </summary>
        protected override List<CoreReportParameter> GetReportParameters()
        {
            // A new list is built on each call, and the company name is looked up again each time.
            // Each string here must match a parameter name in the design, and the values are
            // passed as stored, nulls included.
            return new List<CoreReportParameter>
                {
                    new CoreReportParameter("SourceCompanyName", ReportHelper.GetCompanyName(Data.CompanyDatabaseContext, Data.SystemDatabaseContext)),
                    new CoreReportParameter("SystemUser", Parameters.UserName),
                    new CoreReportParameter("SystemDate", Parameters.SystemDate),
                    new CoreReportParameter("TaxDescription", Parameters.TaxDescription),
                    new CoreReportParameter("Sequence", Parameters.Sequence),
                    new CoreReportParameter("RangeFrom", Parameters.RangeFrom),
                    new CoreReportParameter("RangeTo", Parameters.RangeTo),
                    new CoreReportParameter("AdvancedTransactionOnly", Parameters.AdvancedTransactionOnly),
                    new CoreReportParameter("IncludeSettlementDiscountAdjustment", Parameters.IncludeSettlementDiscountAdjustment),
                    new CoreReportParameter("ShowIfTransactionDateOutsideRange", Parameters.ShowIfTransactionDateOutsideRange),
                    new CoreReportParameter("ReportScope", Parameters.ReportScope),
                    new CoreReportParameter("ReportHeader", Parameters.ReportHeader),
                    new CoreReportParameter("ReportOptions", Parameters.ReportOptions),
                    new CoreReportParameter("NLPostingYear", Parameters.NLPostingYear),
                    new CoreReportParameter("NLPostingPeriodFrom", Parameters.NLPostingPeriodFrom),
                    new CoreReportParameter("NLPostingPeriodTo", Parameters.NLPostingPeriodTo),
                    new CoreReportParameter("NLPostingPeriodDateFrom", Parameters.NLPostingPeriodDateFrom),
                    new CoreReportParameter("NLPostingPeriodDateTo", Parameters.NLPostingPeriodDateTo),
                    new CoreReportParameter("TransactionDateFrom", Parameters.TransactionDateFrom),
                    new CoreReportParameter("TransactionDateTo", Parameters.TransactionDateTo),
                    new CoreReportParameter("PrintSummary", Parameters.PrintSummary)
                };
        }

        /// <summary>
        /// Design-time rows only, never read from the database.
        /// </summary>
        protected override List<SalesTransaction> GetSampleReportData()
        {
            // The second row mirrors the first with Value and VatValue negated, so a design can be
            // previewed with both a positive and a negative row. DateTime.Now makes the sample
            // dates differ from run to run.
            return new List<SalesTransaction>
            {
                new SalesTransaction { SalesAccountCode = "Account1", Date = DateTime.Now, Type = "I", Reference = "Reference1", CustomerReference = "Custref1", Value = 1.20M, VatValue = 0.20M },
                new SalesTransaction { SalesAccountCode = "Account2", Date = DateTime.Now, Type = "C", Reference = "Reference2", CustomerReference = "Custref2", Value = -1.20M, VatValue = -0.20M }
            };
        }
    }
}

namespace Pegasus.Opera3SE.Reports.SalesInvoicesAndCreditNotesServerReport.ReportViewers
{
    /// <summary>
    /// The sales invoices and credit notes report's viewer: its designs are embedded under ReportDesigns.
    /// </summary>
    public class ReportViewer : CoreReportViewer
    {
        /// <summary>
        /// Builds the manifest resource name from the namespace-based folder and the .rdlc
        /// extension. For example, "SalesInvoicesAndCreditNotes_Graph" becomes
        /// Pegasus.Opera3SE.Reports.SalesInvoicesAndCreditNotesServerReport.ReportDesigns.SalesInvoicesAndCreditNotes_Graph.rdlc.
        /// This must match the embedded file's resource name exactly, so moving the design folder
        /// or changing the namespace also means changing this prefix.
        /// </summary>
        public override void SetDesignName(string designName)
        {
            this.ViewerControl.LocalReport.ReportEmbeddedResource = "Pegasus.Opera3SE.Reports.SalesInvoicesAndCreditNotesServerReport.ReportDesigns." + designName + ".rdlc";
        }
    }
}
