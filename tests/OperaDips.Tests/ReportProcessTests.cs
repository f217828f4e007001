/*
 * Runs the sales invoices and credit notes process end to end on a restored company A. The test
 * inserts two customers and three sales transactions, runs the process with the MN flag and a date
 * range that covers two of the transactions, then takes the one PDF spooled under the company's
 * folder and reads its first content stream to see which references were drawn.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Pegasus.Opera3SE.OperaDips.Sales.Reports.InvoicesAndCreditNotes;
using Xunit;

namespace OperaDips.Tests
{
    /// <summary>
    /// The sales invoices and credit notes report of company A, published on the server (drawn through WinForms,
    /// so an X display is needed).
    /// </summary>
    [Collection("Activations")]
    public class ReportProcessTests : ProcessTests
    {
        /// <summary>
        /// The base constructor restores system 0 and company A, so each test starts from the same
        /// rows.
        /// </summary>
        public ReportProcessTests(OperaCompany opera) : base(opera)
        {
        }

        [Fact]
        public void InvoicesAndCreditNotesReport_PublishesThePeriodsDocumentsAsPdf()
        {
            Insert("sname", new { sn_account = "C001", sn_name = "First" });
            Insert("sname", new { sn_account = "C002", sn_name = "Second" });
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 11, 3), st_trref = "INV0001", st_trtype = "I", st_trvalue = 120m, st_vatval = 20m, st_advance = "N" });
            Insert("stran", new { st_account = "C002", st_trdate = new DateTime(2026, 11, 4), st_trref = "CRN0001", st_trtype = "C", st_trvalue = -12m, st_vatval = -2m, st_advance = "N" });
            // Dated before the range asked for: left out.
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 10, 30), st_trref = "INV0000", st_trtype = "I", st_trvalue = 60m, st_vatval = 10m, st_advance = "N" });

            // MN is the flag the process reads; "server" as the save location spools the output
            // under the company path the fresh core objects carry.
            var result = Run(new SalesInvoicesAndCreditNotes(), "MN", "SystemDate=2026-12-13", "Sequence=1", "SequenceDisplayText=Account", "SequenceFrom=A",
                "SequenceTo=ZZZZZZZZ", "OptionsForDate=3", "TransactionDatesFrom=2026-11-01", "TransactionDatesTo=2026-11-30", "AdvancedTransactionsOnly=false",
                "IncludeSettlementDiscount=false", "OutsideRange=false", "FileSaveLocation=server", "FileType=PDF", "PublisherDescription=SL Invoices");

            Assert.True(result.Success, result.MessageText + Log);
            Assert.Equal("Finished SalesInvoicesAndCreditNotesReport", FinalProgress.MessageText1);
            // Exactly one PDF must be spooled; a missing one or a second one both fail here.
            string pdf = Assert.Single(Directory.GetFiles(Path.Combine(Core.CompanyPath, "PDF", "Spool"), "*.PDF"));
            string page = PageText(File.ReadAllBytes(pdf));
            // Text strings in a PDF content stream are written inside parentheses, so each
            // reference is matched as a drawn literal.
            Assert.Contains("(INV0001)", page);
            Assert.Contains("(CRN0001)", page);
            Assert.DoesNotContain("(INV0000)", page);
        }

        /// <summary>The drawing instructions of the PDF's first (deflated) stream, where the page's text is.</summary>
        private static string PageText(byte[] pdf)
        {
            // Finds the first "stream" keyword followed by a line feed and skips two more bytes,
            // the zlib header, because DeflateStream reads raw deflate data without it.
            int start = Encoding.ASCII.GetString(pdf).IndexOf("stream\n", StringComparison.Ordinal) + "stream\n".Length + 2;
            using (var page = new DeflateStream(new MemoryStream(pdf, start, pdf.Length - start), CompressionMode.Decompress))
            using (var reader = new StreamReader(page, Encoding.ASCII))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
