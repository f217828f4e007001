/*
 * Builds a two-layer metadata stack in a temporary folder, runs the component generator over it
 * with every output switched on, and checks what comes out. The outputs checked are the mapping
 * text, the client seeding file, and the compiled health-checker, schema-updater and assistant
 * assemblies, which are loaded back by reflection. Each test calls WriteMetadata first, which ends
 * with the static data dictionary state cleared, and then Run, whose Generate call reads the
 * layers from disk. Because that static state is shared across tests, both WriteMetadata and
 * Dispose clear it, and Dispose also deletes the temporary root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using System.Reflection;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator;
using Xunit;

namespace ComponentsGenerator.Tests
{
    /// <summary>
    /// The generator driven the way the server's AssemblyCreator drives it: the earlier metadata source
    /// as a layer, the last one live, the outputs switched on, then Generate.
    /// </summary>
    public class ComponentGeneratorTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives each test its own folder tree, since xUnit creates one
        /// instance of the class per test; Dispose removes the whole tree.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "cgen-" + Guid.NewGuid().ToString("N"));
        private string Parent => Path.Combine(_root, "parent");
        private string Live => Path.Combine(_root, "live");
        private string Cache => Path.Combine(_root, "cache");
        /// <summary>
        /// Every output path below sits under Model; the folders for the three compiled DLLs are
        /// created in Run before their options are set.
        /// </summary>
        private string Model => Path.Combine(Cache, "model");
        private string HealthCheckerDll => Path.Combine(Model, "DatabaseHealthChecker", "PegasusDatabaseHealthChecker.dll");
        private string SchemaUpdaterDll => Path.Combine(Model, "DatabaseSchemaUpdater", "PegasusDatabaseSchemaUpdater.dll");
        private string AssistantDll => Path.Combine(Model, "ServerSupportFiles", "DataDictionaryAssistant", "DataDictionaryAssistant.dll");

        public ComponentGeneratorTests()
        {
            // CreateDirectory also makes every missing parent, so this creates the root and Cache
            // along with Model.
            Directory.CreateDirectory(Model);
        }

        public void Dispose()
        {
            // Cleared before the delete so the dictionaries this test loaded through the static
            // helper do not carry over into the next test.
            DataDictHelper.ClearAllDataDictionaries();
            if (Directory.Exists(_root)) Directory.Delete(_root, true);
        }

        /// <summary>
        /// In the parent layer: customers (sname) and their transactions (stran) joined on the account,
        /// and a sales user role; the live layer changes the customers' caption.
        /// </summary>
        private void WriteMetadata(string accountFieldName = "sn_account")
        {
            // The parent folder is the live project at first, so every SaveToFile up to the second
            // ClearAllDataDictionaries writes into the parent layer.
            DataDictHelper.ClearAllDataDictionaries();
            DataDictHelper.SetLiveMetadataProject(Parent, "", false, true);

            var root = new DDDataDictionaryRootModel();
            // The root is loaded before the role is added, so the SaveToFile below writes the root
            // together with the new role.
            root.LoadFromFile();
            var role = new DDUserRoleModel(root);
            role[UserRoleElement.Name].SetValue("SalesProcessor");
            role[UserRoleElement.DisplayName].SetValue("Sales Processor");
            role[UserRoleElement.Modules].SetValue("Sales Ledger");
            root.UserRoles.Add(role);
            root.SaveToFile();

            var customers = new DDTableModel("Company", "sname");
            customers[TableElement.Caption].SetValue("Customers");
            customers[TableElement.Module].SetValue("Sales Ledger");
            // The update key, the first field and the join's parent value all take the parameter,
            // so the compile-error test's hyphenated name reaches every place the account field is
            // used.
            customers[TableElement.UpdateKeyField].SetValue(accountFieldName);
            AddField(customers, accountFieldName, "Text", "8", "Account");
            AddField(customers, "sn_crlim", "Numeric", "10", "Credit limit", "2");
            customers.SaveToFile();

            var transactions = new DDTableModel("Company", "stran");
            transactions[TableElement.Module].SetValue("Sales Ledger");
            AddField(transactions, "st_account", "Text", "8", "Account");
            transactions.SaveToFile();

            // The join belongs to the Company database model, not to either table, so it is saved
            // with the database.
            var database = DataDictHelper.LoadDatabaseModel("Company", root);
            var join = new DDTableJoinModel(database);
            join[TableJoinElement.Name].SetValue("CustomerTransactions");
            join[TableJoinElement.JoinType].SetValue("One to Many");
            join[TableJoinElement.ParentTable].SetValue("sname");
            join[TableJoinElement.ParentVerboseName].SetValue("Customer");
            join[TableJoinElement.ChildTable].SetValue("stran");
            join[TableJoinElement.ChildVerboseName].SetValue("Transactions");
            var joinField = new DDFieldJoinModel(join);
            joinField[FieldJoinElement.ParentJoinType].SetValue("Field");
            joinField[FieldJoinElement.ParentValue].SetValue(accountFieldName);
            joinField[FieldJoinElement.ChildJoinType].SetValue("Field");
            joinField[FieldJoinElement.ChildValue].SetValue("st_account");
            join.Fields.Add(joinField);
            database.TableJoins.Add(join);
            database.SaveToFile();

            // The parent is now added as layer 0 and the live folder becomes the write target, so
            // sname is loaded from the stack and its changed caption is saved to the live folder.
            // The tests then expect 'Sales accounts' rather than the parent's 'Customers'.
            DataDictHelper.ClearAllDataDictionaries();
            DataDictHelper.AddMetadataProject(Parent, 0);
            DataDictHelper.SetLiveMetadataProject(Live, "", false, true);
            customers = DataDictHelper.LoadTableDefinition("Company", "sname");
            customers[TableElement.Caption].SetValue("Sales accounts");
            customers.SaveToFile();
            // Cleared again so no loaded model is left in the static helper when Run gives the
            // generator its own layers.
            DataDictHelper.ClearAllDataDictionaries();
        }

        /// <summary>
        /// Every value goes in as a string; decimals default to "0", and only sn_crlim passes "2".
        /// </summary>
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

        /// <summary>
        /// The calls AssemblyCreator.Create makes, with this machine's path separators.
        /// </summary>
        private ComponentGenerator Run(List<string> feedback)
        {
            // Parent as layer 0 and the live folder set apart from it mirror the stack
            // WriteMetadata built, so the generator sees the live caption override.
            var cg = new ComponentGenerator();
            cg.AddDataDictionary(Parent, 0);
            cg.LiveDataDictionary = new MetadataFolders(Live, string.Empty, false, true);
            cg.OutputOptions.DoGenerateEntityFrameworkOrm(true, Path.Combine(Model, "OperaORM", "PegasusOperaORM.dll"), false, Path.Combine(Cache, "CodeGeneratorResult", "OperaORM", "OperaORM.sln"), true);
            // Each compiled-DLL output has its folder created before the option is set; the tests
            // load the DLLs from these same paths after Generate.
            Directory.CreateDirectory(Path.GetDirectoryName(SchemaUpdaterDll));
            cg.OutputOptions.DoGenerateSchemaUpdater(true, SchemaUpdaterDll, false, Path.Combine(Cache, "CodeGeneratorResult", "DatabaseSchemaUpdater", "DatabaseSchemaUpdater.sln"));
            cg.OutputOptions.DoGenerateDocumentation(Path.Combine(Model, "Documentation"));
            cg.OutputOptions.DoGenerateClientSupportFiles(Path.Combine(Model, "ClientSupportFiles"));
            Directory.CreateDirectory(Path.GetDirectoryName(HealthCheckerDll));
            cg.OutputOptions.DoGenerateDatabaseHealthChecker(true, HealthCheckerDll, false, Path.Combine(Cache, "CodeGeneratorResult", "DatabaseHealthChecker", "DatabaseHealthChecker.sln"));
            Directory.CreateDirectory(Path.GetDirectoryName(AssistantDll));
            cg.OutputOptions.DoGenerateDataDictionaryAssistant(true, AssistantDll, false, Path.Combine(Cache, "CodeGeneratorResult", "DataDictionaryAssistant", "DataDictionaryAssistant.sln"));
            // The cache folder is under this test's fresh root, so it starts empty even though no
            // reset is forced.
            cg.DestinationCacheFolder = Path.Combine(Cache, "CodeGeneratorResult", "CachedFiles");
            cg.ForceCacheFolderReset = false;
            // Every feedback line is collected so that a failed assertion can show the whole
            // generator log as its message.
            cg.Feedback += feedback.Add;
            cg.Generate();
            return cg;
        }

        [Fact]
        public void GenerateWritesTheMappingAndCompilesTheHealthCheckerAndTheAssistantFromTheMetadataStack()
        {
            WriteMetadata();
            var feedback = new List<string>();

            var cg = Run(feedback);

            string log = string.Join(Environment.NewLine, feedback);
            // The joined log is the assertion message, so a non-zero error count prints what the
            // generator reported.
            Assert.True(cg.ErrorCount == 0, log);
            string mapping = File.ReadAllText(Path.Combine(Model, "Documentation", "CompanyDatabaseMapping.txt"));
            // The sname row in the tab-separated mapping carries the live caption, which shows the
            // live layer won over the parent.
            Assert.Contains("sname\tsname\tSales accounts", mapping);
            Assert.Contains("sn_crlim", mapping);
            // The client support files seed the table under the company container.
            string tableSeeding = File.ReadAllText(Path.Combine(Model, "ClientSupportFiles", "DataDictionary", "table.seeding"));
            // The pattern accepts any leading number, then 1 and the quoted table name.
            Assert.Matches("Values \\(\\d+, 1, \"sname\"", tableSeeding);

            // The compiled checker exports IHealthChecker and checks the table in each storage variant.
            var checker = Assembly.Load(File.ReadAllBytes(HealthCheckerDll));
            Assert.Contains(checker.GetTypes(), t => typeof(IHealthChecker).IsAssignableFrom(t));
            foreach (string variant in new[] { "FoxproCompanyDatabaseHealthChecker", "SqlServerCompanyDatabaseHealthChecker" })
            {
                // With throwOnError set to true, a missing variant fails the test with an
                // exception rather than returning null.
                var type = checker.GetType("Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers." + variant, true);
                // The per-table check is a private instance method named after the table, so the
                // lookup needs the NonPublic and Instance flags.
                Assert.NotNull(type.GetMethod("ValidateTable_sname", BindingFlags.NonPublic | BindingFlags.Instance));
            }

            // The compiled assistant answers the tables, fields, join and role permissions of the stack.
            var assistantType = Assembly.Load(File.ReadAllBytes(AssistantDll)).GetTypes().Single(t => typeof(IDataDictionaryAssistant).IsAssignableFrom(t));
            var assistant = (IDataDictionaryAssistant)Activator.CreateInstance(assistantType);
            var customers = assistant.CompanyDatabase.Tables("sname");
            Assert.Equal("Sales accounts", customers.Caption);
            // "S" is the code expected for the 'Sales Ledger' module that the parent layer sets on
            // sname.
            Assert.Equal("S", customers.ModuleShortCode);
            // The field order follows the order in which AddField added the fields.
            Assert.Equal(new[] { "sn_account", "sn_crlim" }, customers.Fields.Select(f => f.FieldName));
            Assert.Equal(FieldDataTypes.Numeric, customers.Fields.Last().DataType);
            var join = Assert.Single(customers.ChildJoins);
            // Same checks reference identity: the join's child must be the very table object that
            // the assistant returns for stran.
            Assert.Same(assistant.CompanyDatabase.Tables("stran"), join.ChildTable);
            Assert.Equal("st_account", join.Fields.Single().ChildValue);
            // Table is compared by reference, so the permission must point at the same sname
            // object as customers.
            Assert.Contains(assistant.UserRoleTablePermissions, p => p.UserRole.Name == "SalesProcessor" && p.Table == customers);
        }

        [Fact]
        public void TheGeneratedSchemaUpdaterCreatesTheCompanyTablesAndRecordsTheVersion()
        {
            WriteMetadata();
            var feedback = new List<string>();
            var cg = Run(feedback);
            Assert.True(cg.ErrorCount == 0, string.Join(Environment.NewLine, feedback));

            // The manager comes from the generated DLL and is pointed at a new, empty C01A
            // database, so it must report out of date before the update and up to date after a
            // successful one.
            var managerType = Assembly.Load(File.ReadAllBytes(SchemaUpdaterDll)).GetTypes().Single(t => typeof(ICompanyDatabaseSchemaManager).IsAssignableFrom(t));
            var manager = (ICompanyDatabaseSchemaManager)Activator.CreateInstance(managerType);
            using (var server = SqlServerStandIn.Start())
            {
                using (var connection = new SqlConnection(server.ConnectionString("master")))
                {
                    connection.Open();
                    new SqlCommand("CREATE DATABASE C01A", connection).ExecuteNonQuery();
                }
                manager.ConnectionString = server.ConnectionString("C01A");
                Assert.True(manager.SchemaIsOutOfDate());

                var result = manager.UpdateDatabaseSchema();

                Assert.True(result.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success, result.DetailedLog);
                Assert.False(manager.SchemaIsOutOfDate());
                using (var connection = new SqlConnection(manager.ConnectionString))
                {
                    connection.Open();
                    // The query names every generated column of both tables, so it throws if any
                    // table or column was not created; the name check only confirms that the
                    // reader came back.
                    var columns = new SqlCommand("SELECT [sn_account], [sn_crlim] FROM [sname]; SELECT [st_account] FROM [stran]", connection).ExecuteReader();
                    Assert.Equal("sn_account", columns.GetName(0));
                }
            }
        }

        [Fact]
        public void OnlyATableWithDemoDataGetsADemoDataScript()
        {
            // The stack is loaded the same way WriteMetadata leaves it so that HasDemoData is set
            // on sname in the live layer, and it is cleared again so that Run starts from disk.
            WriteMetadata();
            DataDictHelper.AddMetadataProject(Parent, 0);
            DataDictHelper.SetLiveMetadataProject(Live, "", false, true);
            var customers = DataDictHelper.LoadTableDefinition("Company", "sname");
            customers[TableElement.HasDemoData].SetValue("Yes");
            customers.SaveToFile();
            DataDictHelper.ClearAllDataDictionaries();
            var feedback = new List<string>();

            var cg = Run(feedback);

            Assert.True(cg.ErrorCount == 0, string.Join(Environment.NewLine, feedback));
            var names = Assembly.Load(File.ReadAllBytes(SchemaUpdaterDll)).GetManifestResourceNames();
            // Exactly one demo-data script must exist, and it must be sname's; stran has no flag
            // and so gets none.
            var demodata = names.Where(n => n.EndsWith("_Demodata.sql")).ToArray();
            Assert.True(demodata.Length == 1 && demodata[0].Contains("sname_"), string.Join(", ", names));
        }

        /// <summary>
        /// The reporting mapper is internal and its ZalreZa output is not built here, so it is called by reflection.
        /// </summary>
        [Theory]
        [InlineData("Integer", "sn_count", "int")]
        [InlineData("Date", "sn_lastinv", "DateTime?")]
        [InlineData("Date", "datecreated", "DateTime")]
        public void AReportingServiceFieldIsNullableOnlyWhenItsColumnIs(string type, string name, string dotNetType)
        {
            // A bare field with only a name and a type is enough for the mapper; the cases show
            // two Date fields mapping differently, with datecreated non-nullable and sn_lastinv
            // nullable.
            var field = new DDFieldModel();
            field[FieldElement.FieldName].SetValue(name);
            field[FieldElement.FieldType].SetValue(type);
            // The mapper is internal, so it is looked up by full name in the generator's assembly,
            // and throwOnError makes a rename fail the test.
            var mapperType = typeof(ComponentGenerator).Assembly.GetType("Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService.ReportingServiceFieldModelMapper", true);

            // Passing true to Activator allows a non-public constructor; BuildModel returns a
            // list, and only the first model's DataType is compared.
            var models = (System.Collections.IList)mapperType.GetMethod("BuildModel", new[] { typeof(DDFieldModel) }).Invoke(Activator.CreateInstance(mapperType, true), new object[] { field });

            Assert.Equal(dotNetType, models[0].GetType().GetProperty("DataType").GetValue(models[0]));
        }

        [Fact]
        public void ACompileErrorInAGeneratedComponentIsReportedAndNoDllIsWritten()
        {
            // A field name that is no C# identifier makes the assistant's generated code fail to compile.
            WriteMetadata("sn-account");
            var feedback = new List<string>();

            var cg = Run(feedback);

            // A failed compile shows up three ways: the error count rises, a feedback line
            // starting with ERROR names the generated SnameTableModel, and no assistant DLL is
            // left at its output path.
            Assert.True(cg.ErrorCount > 0);
            Assert.Contains(feedback, f => f.StartsWith("ERROR") && f.Contains("SnameTableModel"));
            Assert.False(File.Exists(AssistantDll));
        }
    }
}
