/*
 * Checks the OperaDips commands through the shared ServerHost fixture. One test finds each command
 * the OperaDips assembly exports and requires the server to have loaded it by name. Most other
 * tests run a process with complete parameters and expect the empty-activations failure, which
 * proves the parameter check passed; one leaves out a parameter and expects the earlier parameter
 * failure. Each test builds its request from the shared company parameters plus its own, and Run
 * hands them to ServerHost.Run. The class joins the Activations collection, so no test that fills
 * the activations cache runs alongside it while it expects the cache empty.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using ServerHelpers.Tests;
using Xunit;

namespace OperaDips.Tests
{
    /// <summary>
    /// The OperaDips commands as the server loads and runs them. The server here has no core
    /// database and no activations, so a command that gets past its parameters stops at the
    /// activation check every process makes first.
    /// </summary>
    [Collection("Activations")]
    public class OperaDipsCommandTests : IClassFixture<ServerHost>
    {
        /// <summary>
        /// The exact text a process answers when the activations cache holds nothing; each test
        /// that gets past its parameters compares against it.
        /// </summary>
        private const string NoActivations = "Activations must not be empty.";
        /// <summary>
        /// Parameters every process reads before its own. A test that omits one of these, as the
        /// OPAInUse test does, stops at the parameter check before the activation check.
        /// </summary>
        private static readonly string[] Company = { "TargetCompanyId=A", "TargetSystemId=1", "InputBy=TEST", "OPAInUse=false", "SystemDate=2026-12-13" };

        private readonly ServerHost _server;

        public OperaDipsCommandTests(ServerHost server)
        {
            _server = server;
        }

        /// <summary>
        /// The company parameters come first, then the test's own, in the order given.
        /// </summary>
        private static string[] With(params string[] parameters)
        {
            return Company.Concat(parameters).ToArray();
        }

        /// <summary>
        /// Assert.IsType fails the test if the command answers any other message type, and
        /// otherwise hands back the typed result.
        /// </summary>
        private SimpleMessage Run(string commandName, params string[] parameters)
        {
            return Assert.IsType<SimpleMessage>(_server.Run(commandName, parameters));
        }

        [Fact]
        public void LoadCommands_FindsEveryOperaDipsCommandByName()
        {
            // Every type in the OperaDips assembly exported as an IServerCommand; Single makes the
            // test throw if one of them lacks a ServerCommandAttribute or carries more than one.
            var declared = typeof(Pegasus.Opera3SE.OperaDips.DipCore.DipCoreBase).Assembly.GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(ExportAttribute), false).Cast<ExportAttribute>().Any(e => e.ContractType == typeof(IServerCommand)))
                .Select(t => t.GetCustomAttributes(typeof(ServerCommandAttribute), false).Cast<ServerCommandAttribute>().Single().Name)
                .ToList();

            Assert.Null(_server.LoadError);
            // A lower bound, so that a scan finding almost nothing cannot pass the Except check
            // below trivially.
            Assert.True(declared.Count >= 20, $"only {declared.Count} OperaDips commands");
            Assert.Contains("StockPeriodEndProcess", declared);
            // The server may list more commands than OperaDips declares; only a declared command
            // the server did not load fails here.
            Assert.Empty(declared.Except(_server.CommandNames()));
        }

        [Fact]
        public void NominalPeriodEnd_StopsAtActivationCheck()
        {
            var result = Run("NominalPeriodEndProcess", With("CompressTransactions=false", "BlockSalesPostings=false", "BlockStockPostings=false",
                "BlockPurchasePostings=false", "BlockPayrollPostings=false", "BlockNominalPostings=false", "BlockFixedAssetsPostings=false",
                "RebuildNominalHistory=false", "ContinueOnUntransferredNominals=false"));

            Assert.False(result.Success);
            Assert.Equal(NoActivations, result.MessageText);
        }

        /// <summary>
        /// With OPAInUse left out, the failure is the parameter message and not the activation
        /// message, so this process checks its parameters first.
        /// </summary>
        [Fact]
        public void NominalPeriodEnd_WithoutOpaSwitch_StopsAtItsParameterCheck()
        {
            var result = Run("NominalPeriodEndProcess", "TargetCompanyId=A", "TargetSystemId=1", "InputBy=TEST");

            Assert.False(result.Success);
            Assert.Equal("OPAInUse was not provided.", result.MessageText);
        }

        [Fact]
        public void CashbookTransfer_StopsAtActivationCheck()
        {
            var result = Run("NominalCashbookTransferProcess", With("SourceCompanyId=A", "IgnoreAdvanced=false", "FileSaveLocation=/tmp/operadips",
                "PublisherDescription=Test", "ReportDesignName=Test", "ReportOnly=false"));

            Assert.False(result.Success);
            Assert.Equal(NoActivations, result.MessageText);
        }

        [Fact]
        public void SalesPeriodEnd_StopsAtActivationCheck()
        {
            var result = Run("SalesPeriodEndProcess", With("PeriodEndDate=2026-11-30", "PeriodNoOfDays=30", "ZeroiseTurnOver=false",
                "BlockSalesPostings=false", "RemoveCompleted=false", "RemoveLapsed=false"));

            Assert.False(result.Success);
            Assert.Equal(NoActivations, result.MessageText);
        }

        [Fact]
        public void PayrollUpdate_StopsAtActivationCheck()
        {
            var result = Run("PayrollUpdateProcess", With("SelectedPayrollGroup=A", "PayPeriod=1", "CurrentTaxYear=2027", "PensionSchemeCodeList=P1",
                "CancelIfPayPeriodNotProcessed=false", "SunSystemsPayroll=false"));

            Assert.False(result.Success);
            Assert.Equal(NoActivations, result.MessageText);
        }

        [Fact]
        public void CashbookReorganise_StopsAtActivationCheck()
        {
            var result = Run("CashbookReorganiseProcess", With("RemoveCompletedEntries=false"));

            Assert.False(result.Success);
            Assert.Equal(NoActivations, result.MessageText);
        }

        [Fact]
        public void VatTidy_StopsAtActivationCheck()
        {
            var result = Run("VATTidyProcess", With("VATEndDate=2026-11-30"));

            Assert.False(result.Success);
            Assert.Equal(NoActivations, result.MessageText);
        }

        [Fact]
        public void InvoicesAndCreditNotesReport_StopsAtActivationCheck()
        {
            var result = Run("SLInvoicesAndCreditNotesReport", With("Sequence=1", "SequenceDisplayText=Account", "SequenceFrom=A", "SequenceTo=Z",
                "OptionsForDate=1", "TransactionDatesFrom=2026-11-01", "TransactionDatesTo=2026-11-30", "AdvancedTransactionsOnly=false",
                "IncludeSettlementDiscount=false", "OutsideRange=false", "FileSaveLocation=/tmp/operadips", "FileType=CSV", "PublisherDescription=Test"));

            Assert.False(result.Success);
            Assert.Equal(NoActivations, result.MessageText);
        }

        /// <summary>
        /// Only the expected exception type is checked, not its message.
        /// </summary>
        [Fact]
        public void ExternalAccessTool_RunDirectly_IsRefused()
        {
            Assert.Throws<NotImplementedException>(() => _server.Run("ExternalAccessTool", Company));
        }

        [Fact]
        public void ResetActivationsCache_SentAsync_EndsWithAFinalProgress()
        {
            // Built with no connection string, so this passes only if the command needs no
            // database.
            var core = new TestCoreObjects(null);
            var header = new CommonRequestHeader { CommandName = "ResetActivationsCache", RunMode = "Async", UserType = "Opera", UserName = "TEST", UserSessionId = "sid-test", CorrelationId = "cid" + Guid.NewGuid().ToString("N") };

            var result = Assert.IsType<SimpleMessage>(new ResetActivationsCache().Execute(header, new NamedStringsMessage(), core));

            // The server takes a progress with Success or Failed set as the final one of an Async run.
            Assert.True(result.Success);
            // Single also fails if the command sent more than one progress, not only if it sent
            // none.
            Assert.True(core.Progress.Single().Success);
        }
    }
}
