using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.OperaComponentsGenerator;
using Xunit;

namespace ComponentsGenerator.Tests
{
    /// <summary>
    /// The generator driven the way the server's AssemblyCreator drives it: earlier metadata sources
    /// as layers, the last one live, every output switched on, then Generate.
    /// </summary>
    public class ComponentGeneratorTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "cgen-" + Guid.NewGuid().ToString("N"));
        private string Parent => Path.Combine(_root, "parent");
        private string Live => Path.Combine(_root, "live");
        private string Model => Path.Combine(_root, "cache", "model");
        private string Cache => Path.Combine(_root, "cache");

        public ComponentGeneratorTests()
        {
            Directory.CreateDirectory(Model);
        }

        public void Dispose()
        {
            DataDictHelper.ClearAllDataDictionaries();
            if (Directory.Exists(_root)) Directory.Delete(_root, true);
        }

        /// <summary>
        /// A company table with two fields in the parent layer, its caption changed in the live one.
        /// </summary>
        private void WriteMetadata()
        {
            DataDictHelper.ClearAllDataDictionaries();
            DataDictHelper.SetLiveMetadataProject(Parent, "", false, true);
            var table = new DDTableModel("Company", "sname");
            table[TableElement.Caption].SetValue("Customers");
            table[TableElement.UpdateKeyField].SetValue("sn_account");
            AddField(table, "sn_account", "Text", "8", "Account");
            AddField(table, "sn_crlim", "Numeric", "10", "Credit limit", "2");
            table.SaveToFile();

            DataDictHelper.ClearAllDataDictionaries();
            DataDictHelper.AddMetadataProject(Parent, 0);
            DataDictHelper.SetLiveMetadataProject(Live, "", false, true);
            table = DataDictHelper.LoadTableDefinition("Company", "sname");
            table[TableElement.Caption].SetValue("Sales accounts");
            table.SaveToFile();
            DataDictHelper.ClearAllDataDictionaries();
        }

        private static void AddField(DDTableModel table, string name, string type, string length, string caption, string decimals = "0")
        {
            var field = new DDFieldModel(table);
            field[FieldElement.FieldName].SetValue(name);
            field[FieldElement.FieldType].SetValue(type);
            field[FieldElement.FieldLength].SetValue(length);
            field[FieldElement.FieldDecimals].SetValue(decimals);
            field[FieldElement.Caption].SetValue(caption);
            table.Fields.Add(field);
        }

        private ComponentGenerator Run(List<string> feedback)
        {
            var cg = new ComponentGenerator();
            cg.AddDataDictionary(Parent, 0);
            cg.LiveDataDictionary = new MetadataFolders(Live, string.Empty, false, true);
            cg.OutputOptions.DoGenerateDocumentation(Path.Combine(Model, "Documentation"));
            cg.OutputOptions.DoGenerateClientSupportFiles(Path.Combine(Model, "ClientSupportFiles"));
            cg.OutputOptions.DoGenerateDatabaseHealthChecker(true, Path.Combine(Model, "DatabaseHealthChecker", "PegasusDatabaseHealthChecker.dll"), false,
                Path.Combine(Cache, "CodeGeneratorResult", "DatabaseHealthChecker", "DatabaseHealthChecker.sln"));
            Directory.CreateDirectory(Path.Combine(Model, "DatabaseHealthChecker"));
            cg.DestinationCacheFolder = Path.Combine(Cache, "CodeGeneratorResult", "CachedFiles");
            cg.ForceCacheFolderReset = false;
            cg.Feedback += feedback.Add;
            cg.Generate();
            return cg;
        }

        [Fact]
        public void GenerateWritesTheMappingFromTheMetadataStackAndCompilesTheHealthChecker()
        {
            WriteMetadata();
            var feedback = new List<string>();

            var cg = Run(feedback);

            string log = string.Join(Environment.NewLine, feedback);
            Assert.True(cg.ErrorCount == 0, log);
            string mapping = File.ReadAllText(Path.Combine(Model, "Documentation", "CompanyDatabaseMapping.txt"));
            Assert.Contains("sname", mapping);
            Assert.Contains("Sales accounts", mapping);
            Assert.Contains("sn_crlim", mapping);
            // The compiled checker exports IHealthChecker and checks the table in each storage variant.
            var checker = Assembly.Load(File.ReadAllBytes(Path.Combine(Model, "DatabaseHealthChecker", "PegasusDatabaseHealthChecker.dll")));
            Assert.Contains(checker.GetTypes(), t => typeof(IHealthChecker).IsAssignableFrom(t));
            foreach (string variant in new[] { "FoxproCompanyDatabaseHealthChecker", "SqlServerCompanyDatabaseHealthChecker" })
            {
                var type = checker.GetType("Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers." + variant, true);
                Assert.NotNull(type.GetMethod("ValidateTable_sname", BindingFlags.NonPublic | BindingFlags.Instance));
            }
        }
    }
}
