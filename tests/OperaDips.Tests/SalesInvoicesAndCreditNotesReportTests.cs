/*
 * Calls the publisher's sales invoices and credit notes report step directly, with the server's
 * core objects from ServerHost, in-memory company and system contexts and two prepared
 * transactions, then inspects the file it writes. The target file is filled with text first, so
 * the test can tell it was replaced: afterwards it must start with the PDF signature, open with
 * PdfSharp as a single page, and have no sibling named after it with an underscore suffix. ListSet
 * stands in for the system's company-control table, answering queries from an array through LINQ
 * to Objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.Reports.Models;
using PdfSharp.Pdf.IO;
using Xunit;
using SystemCompanyControl = Pegasus.Opera3SE.Data.OperaORM.System.Models.SystemCompanyControl;

namespace OperaDips.Tests
{
    /// <summary>
    /// SLInvoicesAndCreditNotesReport's report step (its GenerateReport): the publisher, with the
    /// server's core objects, publishes the selected transactions through the sales invoices and
    /// credit notes report to the file the publisher named. The company's rows are held in memory,
    /// as the command's own data step needs a company database. The viewer is a WinForms form, so an
    /// X display is needed.
    /// </summary>
    public class SalesInvoicesAndCreditNotesReportTests : IClassFixture<ServerHost>
    {
        private readonly ServerHost _server;

        public SalesInvoicesAndCreditNotesReportTests(ServerHost server)
        {
            _server = server;
        }

        [Fact]
        public void GenerateReport_OverwritesTheExistingFile_WithTheRenderedReport()
        {
            // Fails at once with a clear message when no display is set, instead of failing later
            // inside the WinForms viewer.
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")), "needs an X display (Xvfb)");
            // A new name each run, so the underscore check below can only match files this test
            // could have caused.
            string file = Path.Combine(Path.GetTempPath(), "slinvoices-" + Guid.NewGuid().ToString("N") + ".PDF");
            // Content that is not a PDF, so the signature check below shows the report overwrote
            // it.
            File.WriteAllText(file, "old");
            var header = new CommonRequestHeader { CommandName = "SLInvoicesAndCreditNotesReport", RunMode = "Planned", UserType = "Opera", UserName = "TEST", UserSessionId = "sid-test", CorrelationId = "bkg" + Guid.NewGuid().ToString("N") };

            // Both contexts are disposed before the file is checked, so nothing they hold stays
            // open over the assertions.
            using (var company = new CompanyDatabase(null))
            using (var system = new SystemDatabase(null))
            {
                // One company-control row for system 0 and no company id; it is the only row the
                // report can read from this table.
                system.SystemCompanyControls = new ListSet<SystemCompanyControl>(new SystemCompanyControl { SystemId = "0", CompanyId = null, CompanyName = "Sales Co" });
                // The core objects come from the server's CoreManager for this header's session,
                // correlation id, command and user, as ServerHost.CoreObjects fetches them.
                var publisher = new PublishingManager { CoreObjects = _server.CoreObjects(header), RequestHeader = header, ProcessProgressMessage = new ProgressMessage(), InputBy = "TEST" };
                var model = new GenerateSalesInvoiceAndCreditNotesReportModel
                {
                    UserName = "TEST",
                    SystemDate = new DateTime(2026, 12, 13),
                    TaxDescription = "VAT",
                    SequenceDisplayText = "Account",
                    RangeFrom = "A",
                    RangeTo = "Z",
                    ReportDesignName = "SalesInvoicesAndCreditNotes_Graph",
                    TargetCompanyContext = company,
                    SystemContext = system,
                    FileName = file,
                    SalesInvoicesAndCreditNotesReportRecords = new List<SalesTransaction>
                    {
                        new SalesTransaction { SalesAccountCode = "C001", Date = new DateTime(2026, 11, 3), Type = "I", Reference = "INV0001", Value = 120M, VatValue = 20M },
                        new SalesTransaction { SalesAccountCode = "C002", Date = new DateTime(2026, 11, 4), Type = "C", Reference = "CRN0001", Value = -12M, VatValue = -2M }
                    }
                };

                // The report step answers true when it has published.
                Assert.True(publisher.GenerateSalesInvoiceAndCreditNotesReport(model));
            }

            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(file), 0, 4));
            // Import mode only opens the document to count pages; the two transactions must fit on
            // one page.
            Assert.Equal(1, PdfReader.Open(file, PdfDocumentOpenMode.Import).PageCount);
            // Fails if the report wrote a file beside the target named with an underscore suffix
            // rather than replacing the target itself.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_*"));
            File.Delete(file);
        }

        /// <summary>
        /// An in-memory set standing for a table, in the usual EF6 test-double form.
        /// </summary>
        private sealed class ListSet<T> : DbSet<T>, IQueryable<T> where T : class
        {
            private readonly IQueryable<T> _rows;

            /// <summary>
            /// The rows are fixed at construction; the set holds only what is passed here.
            /// </summary>
            public ListSet(params T[] rows)
            {
                // AsQueryable wraps the array, so queries run through LINQ to Objects and not
                // through a database provider.
                _rows = rows.AsQueryable();
            }

            /// <summary>
            /// Both enumerators and the three IQueryable members below are implemented explicitly
            /// and forward to the wrapped array, so a query over this set is composed and run in
            /// memory.
            /// </summary>
            IEnumerator<T> IEnumerable<T>.GetEnumerator() => _rows.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => _rows.GetEnumerator();

            /// <summary>
            /// ElementType, Expression and Provider all come from the array's queryable, so
            /// operators applied to the set build on that same in-memory query.
            /// </summary>
            Type IQueryable.ElementType => _rows.ElementType;

            Expression IQueryable.Expression => _rows.Expression;

            IQueryProvider IQueryable.Provider => _rows.Provider;
        }
    }
}
