/*
 * Builds the stock transfer report from in-memory contexts and publishes it to a PDF path that
 * already holds a file. Two CompanyDatabase contexts and a SystemDatabase context are made with a
 * null argument and given rows through ListSet, a DbSet whose queries run over an array. The main
 * company context reaches the second one through StockToNominalCompany. The report's parameters,
 * data and file destination are all set before Publish. The result is then judged on disk: the old
 * file untouched, a new file written, and that file holding one PDF page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Reports.CoreReport;
using Pegasus.Opera3SE.Reports.StockTransferServerReport;
using SystemCompanyControl = Pegasus.Opera3SE.Data.OperaORM.System.Models.SystemCompanyControl;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Renletix.Tests
{
    /// <summary>
    /// The stock transfer report as OperaDips' publisher runs it (PublishingManager.GenerateStockReport):
    /// rows from the company's nominal accounts and the postings, rendered to a PDF file. The
    /// contexts hold their rows in memory; the viewer is a WinForms form, so an X display is needed.
    /// </summary>
    public class StockTransferReportTests
    {
        [Fact]
        public void Publish_WritesThePdfFile_AndRenamesWhenTheFileExists()
        {
            // Fails at once, with the reason, when DISPLAY is unset or empty, instead of failing
            // later inside the report's form.
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")), "needs an X display (Xvfb)");
            // A new GUID in the name keeps repeated or parallel runs from meeting each other's
            // files.
            string file = Path.Combine(Path.GetTempPath(), "stocktransfer-" + Guid.NewGuid().ToString("N") + ".pdf");
            // Writing the file first means the name is taken, so Publish has to follow the
            // RenameNew behaviour set below. The text "kept" is read back afterwards to show the
            // file was not overwritten.
            File.WriteAllText(file, "kept");

            using (var company = new CompanyDatabase(null))
            using (var linked = new CompanyDatabase(null))
            using (var system = new SystemDatabase(null))
            {
                // The only nominal account matches the first transfer's S100 and C1. The second
                // transfer's S999 has no account in the set.
                linked.NominalAccounts = new ListSet<NominalAccount>(new NominalAccount { NominalAccountCode = "S100", CostCentreCode = "C1", Description = "Stock control", SummaryTransfer = true });
                // The nominal accounts sit on the second context, which the main context reaches
                // through this property.
                company.StockToNominalCompany = linked;
                system.SystemCompanyControls = new ListSet<SystemCompanyControl>(new SystemCompanyControl { SystemId = "0", CompanyId = null, CompanyName = "Stock Co" });

                var report = new StockTransferReport();
                report.Parameters.UserName = "TST";
                report.Parameters.SystemDate = new DateTime(2026, 12, 13);
                report.Data.CompanyDatabaseContext = company;
                report.Data.SystemDatabaseContext = system;
                report.Data.StockNominalTransfers = new List<StockNominalTransfer>
                {
                    new StockNominalTransfer { NominalAccountCode = "S100", CostCentreCode = "C1", Reference = "GRN0001", StockType = "R", Value = 12.5M, StockTranDate = new DateTime(2026, 12, 1) },
                    new StockNominalTransfer { NominalAccountCode = "S999", CostCentreCode = "", Reference = "ISS0002", StockType = "I", Value = -3M, StockTranDate = new DateTime(2026, 12, 2) }
                };
                report.Destination.File.Filename = file;
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.RenameNew;
                report.Destination.OutputType = ReportDestinationTypes.FileOnly;

                ServerReportPublishResult result = report.Publish();

                // On failure, the assertion message carries both the short and the full exception
                // text from the result.
                Assert.True(result.Success, result.ExceptionMessage + " " + result.FullExceptionDetails);
                Assert.Equal("kept", File.ReadAllText(file));
                // Because the requested name was taken, the result's output path must differ from
                // it.
                Assert.NotEqual(file, result.OutputFile);
                // Opening the file in Import mode parses what was written. One page is expected
                // for the two transfers.
                Assert.Equal(1, PdfReader.Open(result.OutputFile, PdfDocumentOpenMode.Import).PageCount);
                // The renamed output is removed inside the using block. The original temp file is
                // removed after it.
                File.Delete(result.OutputFile);
            }
            File.Delete(file);
        }

        /// <summary>
        /// An in-memory set standing for a table, in the usual EF6 test-double form.
        /// </summary>
        private sealed class ListSet<T> : DbSet<T>, IQueryable<T> where T : class
        {
            /// <summary>
            /// Holds the rows as a LINQ-to-objects queryable, so every query built on the set runs
            /// in memory over the array.
            /// </summary>
            private readonly IQueryable<T> _rows;

            /// <summary>
            /// With params, a set can be written inline from any number of rows. Passing none gives
            /// an empty table.
            /// </summary>
            public ListSet(params T[] rows)
            {
                _rows = rows.AsQueryable();
            }

            /// <summary>
            /// These explicit interface members forward to _rows. Enumeration and LINQ query
            /// building therefore use the in-memory rows instead of DbSet's own behaviour.
            /// </summary>
            IEnumerator<T> IEnumerable<T>.GetEnumerator() => _rows.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => _rows.GetEnumerator();

            Type IQueryable.ElementType => _rows.ElementType;

            Expression IQueryable.Expression => _rows.Expression;

            /// <summary>
            /// Operators composed on the set are executed by this provider, which runs them against
            /// the array.
            /// </summary>
            IQueryProvider IQueryable.Provider => _rows.Provider;
        }
    }
}
