/*
 * Runs server commands and joins against the shared ConfiguredServer fixture through its client,
 * and checks each reply message. Some tests also check rows in the Core database or files on disk.
 * Run sends every command in Sync mode with a details message, usually built by Items from
 * alternating name/value arguments. Tests that need system 0 or company A first read
 * OperaSystemAndCompanyA.Value and assert its Item1 (system) or Item2 (company) result. Tests that
 * change the joined user restore the join as sam in a finally block, because every test in the
 * collection shares one client.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.IMS.Messages;
using Xunit;
using static ConfiguredServer.Tests.ConfiguredServer;

namespace ConfiguredServer.Tests
{
    /// <summary>
    /// Commands and joins of the configured server, through the client library, on Opera system 0 and company A.
    /// A test that joins as another user joins the fixture's client as Core sam again at its end.
    /// </summary>
    [Collection("Configured server")]
    public class ServerCommandTests
    {
        /// <summary>
        /// The collection fixture is shared by every test in the "Configured server" collection, so
        /// state such as the joined user and company locks carries from one test to the next.
        /// </summary>
        private readonly ConfiguredServer _server;

        /// <summary>
        /// xUnit passes in the single fixture instance created for the collection.
        /// </summary>
        public ServerCommandTests(ConfiguredServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Returns the reply as its base type. Each caller casts it to the reply type the command
        /// gives, and an unexpected reply type throws InvalidCastException there.
        /// </summary>
        private MessageBase Run(string command, MessageBase details) => _server.Client.DoServerCommand(command, "Sync", details);

        [Fact]
        public void AllCompanies_ListsEachCompanyByKeyWithItsName()
        {
            // Item2 is the company-creation result; without company A the C00A key looked up below
            // would be absent.
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item2.Success);

            // Items is called with no pairs, so the command gets no parameters.
            var reply = (CodeToNameMessage)Run("Opera.AllCompanies", Items());

            // Opera.CreateCompany names a new company "New Company".
            Assert.Equal("New Company", reply.CodeToNameMap["C00A"]);
        }

        [Fact]
        public void CompanyLocks_LockWithNoWait_LocksAFreeCompany()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item2.Success);

            // Lock and unlock run back to back, so the company is left free for later tests that
            // use it.
            var locked = (SimpleMessage)Run("Opera.CompanyLocks", Items("SystemNumber", "0", "CompanyCode", "A", "Action", "Lock"));
            var unlocked = (SimpleMessage)Run("Opera.CompanyLocks", Items("SystemNumber", "0", "CompanyCode", "A", "Action", "Unlock"));

            // The assertions come after both calls, so a failed lock assertion cannot stop the
            // unlock from running first.
            Assert.True(locked.Success, locked.MessageText);
            Assert.Null(unlocked.MessageText);
        }

        [Fact]
        public void ServerFileRename_OfACompanyFileToItsOwnName_KeepsTheFile()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item2.Success);
            string folder;
            // Reads company C00A's folder from Core's DataRepositories table. Backslashes become
            // '/' so the path also resolves where '/' is the only separator.
            using (var connection = new SqlConnection(_server.CoreConnectionString))
            using (var command = new SqlCommand("SELECT Path FROM DataRepositories WHERE Keys = 'C00A'", connection))
            {
                connection.Open();
                folder = ((string)command.ExecuteScalar()).Replace('\\', '/');
            }
            // The folder may not exist yet, and CreateDirectory does nothing when it already does.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "SAME.TXT"), "kept");

            // Server0 and NewServer0 name the same file, and Overwrite is 1. The test requires the
            // rename to succeed without the overwrite removing the file.
            var reply = (SimpleMessage)Run("ServerFile.Rename", Items("Area", "Company", "SystemNumber", "0", "CompanyCode", "A", "Overwrite", "1", "Server0", "SAME.TXT", "NewServer0", "SAME.TXT"));

            Assert.True(reply.Success, reply.MessageText);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(folder, "SAME.TXT")));
        }

        [Fact]
        public void TokenJoin_MappedToACoreUser_Joins()
        {
            // CreatePST for Core user sam returns '|'-separated text; its second and third fields
            // are the two data values of the token join.
            var token = (SimpleMessage)Run("UserSession.CreatePST", Items("UserType", "Core", "UserName", "sam"));
            string[] parts = token.MessageText.Split('|');
            try
            {
                // replaceExistingUser true replaces the fixture's current join with the token's
                // user.
                var joined = _server.Client.JoinServer("Token", parts[1], parts[2], true);

                Assert.True(joined.Success, joined.MessageText);
            }
            finally
            {
                // Restores the fixture's join as Core sam whether or not the token join succeeded.
                _server.JoinAsSam();
            }
        }

        [Fact]
        public void LeaveServer_AfterAnUnusedSecondaryToken_Leaves()
        {
            // Item1 is the system result; the join below uses system 0.
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item1.Success);
            try
            {
                // Joins as MANAGER on system 0, creates a secondary token that is never used, then
                // leaves. All three calls run before any assertion, so LeaveServer is always
                // exercised.
                var joined = _server.Client.JoinServer("Opera/ 0", "MANAGER", "0", true);
                var sst = (SimpleMessage)Run("UserSession.CreateSST", Items());
                var left = _server.Client.LeaveServer();

                Assert.True(joined.Success, joined.MessageText);
                Assert.True(sst.Success, sst.MessageText);
                Assert.True(left.Success, left.MessageText);
            }
            finally
            {
                _server.JoinAsSam();
            }
        }

        [Fact]
        public void CreateMessages_WithoutATransportOverride_CreatesTheBatch()
        {
            // A single recipient and no per-recipient transport element, so only the batch-level
            // transport E applies.
            var message = new EMMessage
            {
                ControlXML = "<Control><Transport>E</Transport><Priority>N</Priority><When>01/01/2099 00:00:00</When><Subject>Test</Subject>"
                    + "<Sender><Origin>Test</Origin><Add>from@localhost</Add><Display>From</Display></Sender>"
                    + "<Body type=\"text\" source=\"text\" merge=\"0\">Hello</Body><ToList><To><Add>to@localhost</Add></To></ToList></Control>",
            };

            // EM.CreateMessages takes the EMMessage itself as its details, not named items.
            var reply = (SimpleMessage)Run("EM.CreateMessages", message);

            Assert.True(reply.Success, reply.MessageText);
        }

        [Fact]
        public void CreateMessages_ARecipientWithoutAnAddress_FailsAlone_AndTheBatchIsSaved()
        {
            // Recipient "one" has an address; recipient "two" has an empty Add element.
            var message = new EMMessage
            {
                ControlXML = "<Control><Transport>E</Transport><Priority>N</Priority><When>01/01/2099 00:00:00</When><Subject>Test</Subject>"
                    + "<Sender><Origin>Test</Origin><Add>from@localhost</Add><Display>From</Display></Sender>"
                    + "<Body type=\"text\" source=\"text\" merge=\"0\">Hello</Body><ToList><To ref=\"one\"><Add>to@localhost</Add></To>"
                    + "<To ref=\"two\"><Add></Add></To></ToList></Control>",
            };

            var reply = (SimpleMessage)Run("EM.CreateMessages", message);

            // The batch's id, then one "reference,error" per recipient that failed.
            string[] parts = reply.MessageText.Split('|');
            // A positive batch id shows the batch was saved although one recipient failed. Exactly
            // one failure entry, for ref "two", must follow it.
            Assert.True(int.Parse(parts[0]) > 0, reply.MessageText);
            Assert.Equal(2, parts.Length);
            Assert.StartsWith("two,ToAdd must be specified", parts[1]);
        }

        [Fact]
        public void SimpleEmail_WithAnAttachmentOutsideTheTempFolder_FailsAndQueuesNoEmail()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item1.Success);
            // Default sender address and name are set, so the attachment is left as the only
            // reason for the command to fail.
            Run("Config.SetSettings", Items("SMTP|DefaultFromEmailAddress", "from@localhost", "SMTP|DefaultFromEmailName", "From"));
            // A GUID in the file name keeps repeated runs from reusing the same path.
            string secret = Path.Combine(Path.GetTempPath(), "o3se-secret-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(secret, "secret");
            try
            {
                var reply = (SimpleMessage)Run("Demo.SimpleEmail", Items("To", "outside@localhost", "Subject", "S", "Body", "B", "Attachment", secret));

                Assert.False(reply.Success);
                // Zero MessageItems rows for this recipient in Core means the failed command
                // queued nothing.
                using (var connection = new SqlConnection(_server.CoreConnectionString))
                using (var command = new SqlCommand("SELECT COUNT(*) FROM MessageItems WHERE RecipientsTo = 'outside@localhost'", connection))
                {
                    connection.Open();
                    Assert.Equal(0, (int)command.ExecuteScalar());
                }
            }
            finally
            {
                // The file is removed whatever the outcome.
                File.Delete(secret);
            }
        }

        [Fact]
        public void GetServerInfo_GivesTheBuildsDate()
        {
            var reply = (SimpleMessage)Run("Config.GetServerInfo", Items());

            // Splits the info text on CRLF. Single requires exactly one line starting with the
            // version label, and throws on none or several.
            string version = reply.MessageText.Split(new[] { "\r\n" }, StringSplitOptions.None).Single(l => l.StartsWith("Opera SE version:::"));
            // IndexOf finds the space before "Build", and adding 7, the length of " Build ", skips
            // to the stamp, which must parse as dd/MM/yyyy HH:mm.
            var built = DateTime.ParseExact(version.Substring(version.IndexOf(" Build ") + 7), "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
            // The server assembly's last write time bounds the build stamp.
            var exe = File.GetLastWriteTime(typeof(Pegasus.Opera3SE.Program).Assembly.Location);
            // The stamp may be up to one day earlier than the file's write time, but not later
            // than now.
            Assert.InRange(built, exe.AddDays(-1), DateTime.Now);
        }
    }
}
