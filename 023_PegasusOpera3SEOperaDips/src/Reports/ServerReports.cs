// Written here from PublishingManager, their caller (no file held them): the transfer, reversing
// journal and invoice reports it publishes, each listing its rows through CoreServerReport.Publish.
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Reports.CoreReport;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Reports.CashbookTransferServerReport
{
    public class CashbookTransferReportParameters : CoreInputParameters
    {
        public DateTime EndDate { get; set; }
        public int JournalNumber { get; set; }
        public string OpaDescription { get; set; }
        public bool OpaInUse { get; set; }
        public decimal PeriodNumber { get; set; }
        public bool ReportOnly { get; set; }
        public DateTime StartDate { get; set; }
        public bool TransferImageSummary { get; set; }
        public decimal Year { get; set; }
    }

    public class CashbookTransferReportData : CoreInputData
    {
        public List<CashbookNominalTransfer> CashbookNominalTransfers { get; set; }
    }

    public class CashbookTransferReport : CoreServerReport<CashbookTransferReportParameters, CashbookTransferReportData>
    {
        protected override IEnumerable GetReportData() => Data.CashbookNominalTransfers;
    }
}

namespace Pegasus.Opera3SE.Reports.SalesLedgerTransferServerReport
{
    public class SalesLedgerTransferReportParameters : CoreInputParameters
    {
        public DateTime EndDate { get; set; }
        public int JournalNumber { get; set; }
        public string OpaDescription { get; set; }
        public bool OpaInUse { get; set; }
        public decimal PeriodNumber { get; set; }
        public bool ReportOnly { get; set; }
        public DateTime StartDate { get; set; }
        public bool TransferImageSummary { get; set; }
        public decimal Year { get; set; }
    }

    public class SalesLedgerTransferReportData : CoreInputData
    {
        public List<SalesNominalTransfer> SalesNominalTransfers { get; set; }
    }

    public class SalesLedgerTransferReport : CoreServerReport<SalesLedgerTransferReportParameters, SalesLedgerTransferReportData>
    {
        protected override IEnumerable GetReportData() => Data.SalesNominalTransfers;
    }
}

namespace Pegasus.Opera3SE.Reports.PurchaseLedgerTransferServerReport
{
    public class PurchaseLedgerTransferReportParameters : CoreInputParameters
    {
        public DateTime EndDate { get; set; }
        public int JournalNumber { get; set; }
        public string OpaDescription { get; set; }
        public bool OpaInUse { get; set; }
        public decimal PeriodNumber { get; set; }
        public bool ReportOnly { get; set; }
        public DateTime StartDate { get; set; }
        public bool TransferImageSummary { get; set; }
        public decimal Year { get; set; }
    }

    public class PurchaseLedgerTransferReportData : CoreInputData
    {
        public List<PurchaseNominalTransfer> PurchaseNominalTransfers { get; set; }
    }

    public class PurchaseLedgerTransferReport : CoreServerReport<PurchaseLedgerTransferReportParameters, PurchaseLedgerTransferReportData>
    {
        protected override IEnumerable GetReportData() => Data.PurchaseNominalTransfers;
    }
}

namespace Pegasus.Opera3SE.Reports.ReversingJournalServerReport
{
    public class ReversingJournalReportParameters : CoreInputParameters
    {
        public int JournalNumber { get; set; }
        public string NominalYearAndPeriod { get; set; }
    }

    public class ReversingJournalReportData : CoreInputData
    {
        public List<NominalTransaction> NominalTransactions { get; set; }
    }

    public class ReversingJournalReport : CoreServerReport<ReversingJournalReportParameters, ReversingJournalReportData>
    {
        protected override IEnumerable GetReportData() => Data.NominalTransactions;
    }
}

namespace Pegasus.Opera3SE.Reports.StockTransferServerReport
{
    public class StockTransferReportParameters : CoreInputParameters
    {
        public DateTime EndDate { get; set; }
        public int JournalNumber { get; set; }
        public string OpaDescription { get; set; }
        public bool OpaInUse { get; set; }
        public decimal PeriodNumber { get; set; }
        public bool ReportOnly { get; set; }
        public DateTime StartDate { get; set; }
        public bool TransferImageSummary { get; set; }
        public decimal Year { get; set; }
    }

    public class StockTransferReportData : CoreInputData
    {
        public List<StockNominalTransfer> StockNominalTransfers { get; set; }
    }

    public class StockTransferReport : CoreServerReport<StockTransferReportParameters, StockTransferReportData>
    {
        protected override IEnumerable GetReportData() => Data.StockNominalTransfers;
    }
}

namespace Pegasus.Opera3SE.Reports.SalesInvoicesAndCreditNotesServerReport
{
    public class SalesInvoicesAndCreditNotesReportParameters : CoreInputParameters
    {
        public bool AdvancedTransactionOnly { get; set; }
        public bool IncludeSettlementDiscountAdjustment { get; set; }
        public DateTime? NLPostingPeriodDateFrom { get; set; }
        public DateTime? NLPostingPeriodDateTo { get; set; }
        public int NLPostingPeriodFrom { get; set; }
        public int NLPostingPeriodTo { get; set; }
        public int NLPostingYear { get; set; }
        public bool PrintSummary { get; set; }
        public string RangeFrom { get; set; }
        public string RangeTo { get; set; }
        public string ReportHeader { get; set; }
        public int ReportOptions { get; set; }
        public string ReportScope { get; set; }
        public string Sequence { get; set; }
        public bool ShowIfTransactionDateOutsideRange { get; set; }
        public string TaxDescription { get; set; }
        public DateTime? TransactionDateFrom { get; set; }
        public DateTime? TransactionDateTo { get; set; }
    }

    public class SalesInvoicesAndCreditNotesReportData : CoreInputData
    {
        public List<SalesTransaction> SalesTransactions { get; set; }
    }

    public class SalesInvoicesAndCreditNotesReport : CoreServerReport<SalesInvoicesAndCreditNotesReportParameters, SalesInvoicesAndCreditNotesReportData>
    {
        protected override IEnumerable GetReportData() => Data.SalesTransactions;
    }
}
