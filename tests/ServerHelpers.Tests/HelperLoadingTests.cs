using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Xunit;

namespace ServerHelpers.Tests
{
    public class HelperLoadingTests
    {
        /// <summary>
        /// The names the plug-in's helper classes declare: every class exported as IServerHelper.
        /// </summary>
        private static List<string> DeclaredHelperNames()
        {
            return typeof(OperaServiceHelpers.Opera_MakeDatabase).Assembly.GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(ExportAttribute), false).Cast<ExportAttribute>().Any(e => e.ContractType == typeof(IServerHelper)))
                .Select(t => ((ServerHelperAttribute)t.GetCustomAttributes(typeof(ServerHelperAttribute), false).Single()).Name)
                .ToList();
        }

        [Fact]
        public void LoadCommands_FindsEveryPluginHelperByName()
        {
            var server = typeof(Program).Assembly;
            server.GetType("Pegasus.Opera3SE.Logging.LoggingManager").GetMethod("SetConnectionString", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { null });
            var manager = server.GetType("Pegasus.Opera3SE.Commands.CommandsManager");

            manager.GetMethod("LoadCommands", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { false });

            // The server keeps the helpers it found (name and where it loaded each from) in _helperInfo.
            var helperInfo = (IEnumerable)manager.GetField("_helperInfo", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var loaded = helperInfo.Cast<object>().Select(h => (string)h.GetType().GetProperty("Name").GetValue(h)).ToList();
            var declared = DeclaredHelperNames();
            Assert.True(declared.Count > 30, $"only {declared.Count} helper classes");
            Assert.True(!declared.Except(loaded).Any(), "missing: " + string.Join(", ", declared.Except(loaded)) + " loaded: " + string.Join(", ", loaded));
        }
    }
}
