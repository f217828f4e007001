/*
 * xUnit tests that drive the server's Bespoke commands through a ConfiguredServer fixture shared
 * by the "Configured server" collection. Each test first checks that the fixture's Opera system
 * and company setup, read through OperaSystemAndCompanyA.Value, succeeded. It then sends commands
 * by name with DoServerCommand in Sync mode and reads each reply as a SimpleMessage. The Combine
 * test compares ModelNext's table names with ModelLive's, and the delete test queries the core
 * database directly.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.IMS.Messages;
using Xunit;

namespace ConfiguredServer.Tests
{
    /// <summary>
    /// Bespoke.Combine through the client, as SAM's "build" sends it: ModelNext is generated from the server's standard
    /// metadata (Metadata/OperaStandard beside the exe), and again with an uploaded project's metadata layered on it.
    /// </summary>
    [Collection("Configured server")]
    public class BespokeCombineTests
    {
        private readonly ConfiguredServer _server;

        public BespokeCombineTests(ConfiguredServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Reads the dll into memory and loads it from bytes, so the file stays unlocked for the
        /// server to rebuild and each call gets a fresh assembly. Single throws unless exactly one
        /// type implements IDataDictionaryAssistant, and that type needs a public parameterless
        /// constructor.
        /// </summary>
        private static IDataDictionaryAssistant Load(string file)
        {
            var type = Assembly.Load(File.ReadAllBytes(file)).GetTypes().Single(t => typeof(IDataDictionaryAssistant).IsAssignableFrom(t));
            return (IDataDictionaryAssistant)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Company and system tables together, sorted by name, so two assistants compare equal
        /// whatever order they list their tables in.
        /// </summary>
        private static string[] TableNames(IDataDictionaryAssistant assistant)
        {
            return assistant.CompanyDatabase.Tables().Concat(assistant.SystemDatabase.Tables()).Select(t => t.TableName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void Combine_BuildsModelNextsDataDictionaryFromTheStandardMetadata_AndAgainWithAnUploadedProjectsTable()
        {
            // The Opera folders in the server's settings, where the upload puts the project.
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item1.Success);
            string exeDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string modelNextAssistant = Path.Combine(exeDirectory, "ModelNext", "ServerSupportFiles", "DataDictionaryAssistant", "DataDictionaryAssistant.dll");
            // ModelLive's table list is the expected result of combining the standard metadata
            // alone.
            string[] liveTables = TableNames(Load(Path.Combine(exeDirectory, "ModelLive", "ServerSupportFiles", "DataDictionaryAssistant", "DataDictionaryAssistant.dll")));

            var standard = (SimpleMessage)_server.Client.DoServerCommand("Bespoke.Combine", "Sync", new NamedStringsMessage());

            Assert.True(standard.Success, standard.MessageText);
            Assert.Equal(liveTables, TableNames(Load(modelNextAssistant)));

            var project = new MultiFileMessage();
            // Eight lines, one of them empty. The first is the project code, which the delete test
            // shows becomes the project's folder name and its ProjectCode row; here it is "-".
            project.AddItem("summary.txt", Encoding.UTF8.GetBytes("-\nTester\nWidgets\nx\n1.0\n\nnobody\nA table of its own\n"));
            // Empty entries whose names end in a slash, for the Data, Classes and Other folders of
            // the project.
            foreach (string folder in new[] { "Data/", "Classes/", "Other/" })
            {
                project.FileContents.Add(new MultiFileMessage.FileWithContent(folder, new byte[0]));
            }
            // One company table, zzwidget, with a single Text field zw_code of length 8. After the
            // second Combine it must be the only table added to the live list.
            project.AddItem("DataDictionary/Databases/Company/Tables/zzwidget.xml", Encoding.UTF8.GetBytes(
                "<Table id=\"zzwidget\">\n  <Caption>Widgets</Caption>\n  <Module>Sales Ledger</Module>\n  <TableName>zzwidget</TableName>\n  <Fields>\n"
                + "    <Field id=\"zw_code\">\n      <Caption>Widget code</Caption>\n      <FieldLength>8</FieldLength>\n      <FieldName>zw_code</FieldName>\n"
                + "      <FieldType>Text</FieldType>\n    </Field>\n  </Fields>\n</Table>"));
            var upload = (SimpleMessage)_server.Client.DoServerCommand("Bespoke.UploadProject", "Sync", project);
            var withProject = (SimpleMessage)_server.Client.DoServerCommand("Bespoke.Combine", "Sync", new NamedStringsMessage());

            Assert.True(upload.Success, upload.MessageText);
            Assert.True(withProject.Success, withProject.MessageText);
            // Loaded again from bytes, so the dll rebuilt by the second Combine is read rather
            // than the assembly loaded at the first check.
            var assistant = Load(modelNextAssistant);
            Assert.Equal(liveTables.Concat(new[] { "zzwidget" }).OrderBy(n => n), TableNames(assistant));
            Assert.Equal("zw_code", assistant.CompanyDatabase.Tables("zzwidget").Fields.Single().FieldName);
        }

        [Fact]
        public void UploadProject_WithAnIncompleteSummary_Fails()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item1.Success);
            var project = new MultiFileMessage();
            // Three lines, where the first test's summary has eight.
            project.AddItem("summary.txt", Encoding.UTF8.GetBytes("ZZSHORT\nTester\nShort\n"));

            var upload = (SimpleMessage)_server.Client.DoServerCommand("Bespoke.UploadProject", "Sync", project);

            Assert.False(upload.Success);
        }

        [Fact]
        public void DeleteProjects_AProjectWhoseFolderIsGone_IsDeleted()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item1.Success);
            var project = new MultiFileMessage();
            project.AddItem("summary.txt", Encoding.UTF8.GetBytes("ZZGONE\nTester\nGone\nx\n1.0\n\nnobody\nIts folder goes\n"));
            var upload = (SimpleMessage)_server.Client.DoServerCommand("Bespoke.UploadProject", "Sync", project);
            Assert.True(upload.Success, upload.MessageText);
            // Single also checks that exactly one folder named ZZGONE exists anywhere under the
            // data path after the upload.
            Directory.Delete(Directory.GetDirectories(_server.DataPath, "ZZGONE", SearchOption.AllDirectories).Single(), true);

            var delete = (SimpleMessage)_server.Client.DoServerCommand("Bespoke.DeleteProjects", "Sync", ConfiguredServer.Items("ZZGONE", ""));

            Assert.True(delete.Success, delete.MessageText);
            // The project's row must be gone from BespokeProjects in the core database, even
            // though its folder was removed first.
            using (var connection = new SqlConnection(_server.CoreConnectionString))
            using (var count = new SqlCommand("SELECT COUNT(*) FROM BespokeProjects WHERE ProjectCode = 'ZZGONE'", connection))
            {
                connection.Open();
                Assert.Equal(0, (int)count.ExecuteScalar());
            }
        }
    }
}
