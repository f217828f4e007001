/*
 * Loads the server assembly's internal command manager by reflection once, through the static
 * Loaded field, and then sends commands through its nonpublic Execute method. Each command is sent
 * with the "ClientDLL" role, a request header and a NamedStringsMessage built from name/value
 * pairs. The tests check the list of loaded command names and the failure replies that come back
 * for commands sent without activations or without validation information.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Pegasus.Opera3SE.IMS.Messages;
using Xunit;

namespace Renletix.Tests
{
    /// <summary>
    /// The server's own command loading and dispatch (024's internal CommandsManager, reached by
    /// reflection) with Additional1/Renletix.dll beside the exe, and Renletix commands sent as the
    /// Renletix connector sends them: a Renletix user, ClientDLL role, Sync, named strings carrying
    /// the validation information (a cache command and a plain one). This server has no activation,
    /// so each stops at the activation check of its base.
    /// </summary>
    public class RenletixCommandTests
    {
        private const string Validation = "4227E0B8-F373-4432-8477-656CC68CFB6B";
        private static readonly Assembly Server = typeof(Pegasus.Opera3SE.Program).Assembly;
        private static readonly Type Manager = Server.GetType("Pegasus.Opera3SE.Commands.CommandsManager");
        /// <summary>
        /// Static fields initialise in textual order, so Server and Manager are already set when
        /// Load runs.
        /// </summary>
        internal static readonly object Loaded = Load();

        private static object Load()
        {
            // Logging is given a null connection string before CoreManager.Init and LoadCommands
            // are called.
            Server.GetType("Pegasus.Opera3SE.Logging.LoggingManager").GetMethod("SetConnectionString", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null });
            Server.GetType("Pegasus.Opera3SE.Core.CoreManager").GetMethod("Init").Invoke(null, null);
            // The value LoadCommands returns is kept in Loaded, and the first test expects it to
            // be null.
            return Manager.GetMethod("LoadCommands", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { false });
        }

        private static SimpleMessage Send(string command, params string[] nameValues)
        {
            var details = new NamedStringsMessage();
            // Arguments are read as name/value pairs; an odd trailing name is ignored.
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                details.AddItem(nameValues[i], nameValues[i + 1]);
            }
            // Every request gets a new CorrelationId, so no two sends share one.
            var header = new CommonRequestHeader { CommandName = command, RunMode = "Sync", UserType = "Renletix", UserName = "comu_test", CorrelationId = Guid.NewGuid().ToString("N") };
            return (SimpleMessage)Manager.GetMethod("Execute", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { "ClientDLL", header, details });
        }

        [Fact]
        public void LoadCommands_ListsTheRenletixCommands()
        {
            Assert.Null(Loaded);
            var names = (List<string>)Manager.GetMethod("GetCommandNames", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null });

            Assert.Contains("Renletix_CacheVatCodes", names);
            Assert.Contains("Renletix_GetSupplierDiscounts", names);
            // Exactly 19 of the loaded names carry the "Renletix_" prefix.
            Assert.Equal(19, names.FindAll(n => n.StartsWith("Renletix_")).Count);
        }

        [Theory]
        [InlineData("Renletix_CacheVatCodes")]
        [InlineData("Renletix_GetNextOpenPeriod")]
        public void Command_ForACompany_StopsAtTheActivationCheck(string command)
        {
            // The validation string is sent as its own named value, the same way as the target
            // system, company and date.
            SimpleMessage reply = Send(command, "ValidationInformation", Validation, "TargetSystemId", "1", "TargetCompanyId", "A", "TransactionDate", "2026-12-13");

            Assert.False(reply.Success);
            Assert.Contains("Activations must not be empty.", reply.MessageText);
        }

        [Fact]
        public void Command_WithoutValidationInformation_IsRefusedBeforeAnyDatabase()
        {
            // Without ValidationInformation, the reply's text begins with the
            // ArgumentOutOfRangeException type name.
            SimpleMessage reply = Send("Renletix_IsSupplierRefUnique", "TargetSystemId", "1", "TargetCompanyId", "A", "Reference", "INV1");

            Assert.False(reply.Success);
            Assert.StartsWith("System.ArgumentOutOfRangeException", reply.MessageText);
        }
    }
}
