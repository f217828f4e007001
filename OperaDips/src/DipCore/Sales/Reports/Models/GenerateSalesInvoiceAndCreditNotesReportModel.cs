using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.Reports.Models
{
    /// <summary>
    /// A sales invoices and credit notes report.
    /// </summary>
    public class GenerateSalesInvoiceAndCreditNotesReportModel
    {
        /// <summary>
        /// Gets or sets the boolean if adavance transaction only.
        /// </summary>
        /// <value>
        /// The advanced transaction only
        /// </value>
        public bool AdvancedTransactionOnly { get; set; }

        /// <summary>
        /// Gets or sets the boolean if settlement discount adjustment is included.
        /// </summary>
        /// <value>
        /// The include settlement discount adjustment
        /// </value>
        public bool IncludeSettlementDiscountAdjustment { get; set; }

        /// <summary>
        /// Gets or sets the boolean if query displays or show if transaction date outside range.
        /// </summary>
        /// <value>
        /// The show if transaction date outside range.
        /// </value>
        public bool ShowIfTransactionDateOutsideRange { get; set; }

        /// <summary>
        /// Gets or sets the report scope.
        /// </summary>
        /// <value>
        /// The report scope.
        /// </value>
        public string ReportScope { get; set; }

        /// <summary>
        /// Gets or sets report header.
        /// </summary>
        /// <value>
        /// The report header.
        /// </value>
        public string ReportHeader { get; set; }

        /// <summary>
        /// Gets or sets the report options.
        /// </summary>
        /// <value>
        /// The report options.
        /// </value>
        public int ReportOptions { get; set; }

        /// <summary>
        /// Gets or sets NL Posting Year.
        /// </summary>
        /// <value>
        /// NL Posting Year.
        /// </value>
        public int NLPostingYear { get; set; }

        /// <summary>
        /// Gets or sets NL Posting Period From.
        /// </summary>
        /// <value>
        /// NL Posting Period From.
        /// </value>
        public int NLPostingPeriodFrom { get; set; }

        /// <summary>
        /// Gets or sets NL Posting Period To.
        /// </summary>
        /// <value>
        /// NL Posting Period To.
        /// </value>
        public int NLPostingPeriodTo { get; set; }
        
        /// <summary>
        /// Gets or sets NL Posting Period Date From.
        /// </summary>
        /// <value>
        /// NL Posting Period Date From.
        /// </value>
        public DateTime? NLPostingPeriodDateFrom { get; set; }

        /// <summary>
        /// Gets or sets NL Posting Period Date To.
        /// </summary>
        /// <value>
        /// NL Posting Period Date To.
        /// </value>
        public DateTime? NLPostingPeriodDateTo { get; set; }

        /// <summary>
        /// Gets or sets the transaction date from.
        /// </summary>
        /// <value>
        /// The transaction date from.
        /// </value>
        public DateTime? TransactionDateFrom { get; set; }

        /// <summary>
        /// Gets or sets the transaction date to.
        /// </summary>
        /// <value>
        /// The transaction date to.
        /// </value>
        public DateTime? TransactionDateTo { get; set; }

        /// <summary>
        /// Gets or sets the report should be summary.
        /// </summary>
        /// <value>
        /// The report should be summary.
        /// </value>
        public bool PrintSummary { get; set; }

        /// <summary>
        /// Gets or sets the target company context.
        /// </summary>
        /// <value>
        /// The target company context.
        /// </value>
        public CompanyDatabase TargetCompanyContext { get; set; }

        /// <summary>
        /// Gets or sets the system context.
        /// </summary>
        /// <value>
        /// The system context.
        /// </value>
        public SystemDatabase SystemContext { get; set; }

        /// <summary>
        /// Gets or sets the report design name.
        /// </summary>
        /// <value>
        /// The report design name.
        /// </value>
        public string ReportDesignName { get; set; }
        /// <summary>
        /// Defaulted output file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Sales transactions selected for the report, held in a list that starts as null until it
        /// is assigned.
        /// </summary>
        public List<SalesTransaction> SalesInvoicesAndCreditNotesReportRecords { get; set; }

        /// <summary>
        /// Name of the user the report is produced for.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Description text for the tax shown on the report.
        /// </summary>
        public string TaxDescription { get; set; }

        /// <summary>
        /// Text that describes the chosen sequence on the report.
        /// </summary>
        public string SequenceDisplayText { get; set; }

        /// <summary>
        /// System date for the report. It is nullable, so it can be left unset.
        /// </summary>
        public DateTime? SystemDate { get; set; }

        /// <summary>
        /// Number of the chosen sequence, which goes with SequenceDisplayText.
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// Start of the selected range, held as text, so how it compares depends on the sequence
        /// chosen.
        /// </summary>
        public string RangeFrom { get; set; }

        /// <summary>
        /// End of the selected range, held as text in the same way as RangeFrom.
        /// </summary>
        public string RangeTo { get; set; }
    }
}
