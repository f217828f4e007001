/*
 * Checks that the server's command loader finds every command class in the server assembly. Names
 * are read by reflection from each class exported as IServerCommand, then compared with the names
 * CommandsManager reports after LoadCommands.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Logging;
using Xunit;

namespace Server.Tests
{
    public class CommandLoadingTests
    {
        /// <summary>
        /// The names the exe's own command classes declare: every class exported as IServerCommand.
        /// </summary>
        private static List<string> DeclaredCommandNames()
        {
            // Each exported type must carry exactly one ServerCommandAttribute. Otherwise Single
            // throws and the test fails.
            return typeof(Program).Assembly.GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(ExportAttribute), false).Cast<ExportAttribute>().Any(e => e.ContractType == typeof(IServerCommand)))
                .Select(t => ((ServerCommandAttribute)t.GetCustomAttributes(typeof(ServerCommandAttribute), false).Single()).Name)
                .ToList();
        }

        [Fact]
        public void LoadCommands_FindsEveryInternalCommandByName()
        {
            LoggingManager.SetConnectionString(null);

            string error = CommandsManager.LoadCommands();

            Assert.Null(error);
            var loaded = CommandsManager.GetCommandNames();
            var declared = DeclaredCommandNames();
            // The lower bound stops an empty or broken reflection scan from passing the subset
            // check below vacuously.
            Assert.True(declared.Count > 100, $"only {declared.Count} command classes");
            // Only names that are declared but not loaded fail the test. Loaded names with no
            // class here are allowed.
            Assert.Empty(declared.Except(loaded));
        }
    }
}
