/*
 * Tests the shared base behaviour of the ORM core, some of it against a SQL Server process started
 * by SqlServerStandIn. The behaviours covered are the fixed-width text insertion in
 * CoreModelClass, the pattern check on a sort code, which context an entity reports as its parent
 * after a second context on the same database is opened and disposed, and the error text of a
 * failed open. Tests that need data call CreateCompany first. It builds the company database and
 * its hsreas table with raw SQL before any CompanyDatabase opens it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Xunit;

namespace OperaORM.Tests
{
    /// <summary>
    /// The shared core of the contexts and models: key text written into a fixed-width field, a
    /// text pattern check, the context an entity finds through the process-wide list, and the
    /// message of a failed open.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// DbConfiguration.SetConfiguration has to be called before Entity Framework first uses its
        /// configuration. The static constructor runs before any test in the class, so the call
        /// lands in time.
        /// </summary>
        static CoreTests()
        {
            DbConfiguration.SetConfiguration(new OfflineConfiguration());
        }

        /// <summary>
        /// Row is the smallest concrete CoreModelClass needed to reach the protected ___InsertText
        /// through Insert. Its table name is never queried in these tests.
        /// </summary>
        private sealed class Row : CoreModelClass
        {
            public override string GetTableName() { return "row"; }

            public string Insert(string source, string destination, int start, int length)
            {
                return ___InsertText(source, destination, start, length);
            }
        }

        [Fact]
        public void InsertedKeyTextTakesExactlyItsLength()
        {
            // In the first assertion the short source is padded. "AB" fills the four positions 8
            // to 11 as "AB  ", so the old "CC01" is overwritten rather than kept.
            var row = new Row();
            // A cost centre written after an 8-character account code, as a budget key is built.
            Assert.Equal("12345678AB  ", row.Insert("AB", "12345678CC01", 8, 4));
            // In the second assertion the ten-character source is cut to its first 8 characters,
            // "ABCDEFGH". These replace positions 0 to 7 and leave the rest of the destination,
            // "CC01", in place.
            Assert.Equal("ABCDEFGHCC01", row.Insert("ABCDEFGHIJ", "12345678CC01", 0, 8));
        }

        [Fact]
        public void ASortCodeMustBeTheWholeText()
        {
            var payee = new CashbookPayeeName();
            // MemberName limits validation to the attributes of SortCode. The value passed to
            // TryValidateProperty is what gets checked, not the property's current value.
            var context = new ValidationContext(payee) { MemberName = nameof(CashbookPayeeName.SortCode) };
            Assert.True(Validator.TryValidateProperty("12-34-56", context, new List<ValidationResult>()));
            // A valid sort code with extra characters around it fails. So the pattern has to match
            // the whole text, not merely occur within it.
            Assert.False(Validator.TryValidateProperty("x12-34-56y", context, new List<ValidationResult>()));
        }

        /// <summary>
        /// Connects to master, creates the named database, switches the same connection to it and
        /// adds one hsreas row with code SICK. The database name is written directly into the
        /// CREATE DATABASE text.
        /// </summary>
        private static void CreateCompany(SqlServerStandIn server, string database)
        {
            using (var connection = new SqlConnection(server.ConnectionString("master")))
            {
                connection.Open();
                new SqlCommand("CREATE DATABASE " + database, connection).ExecuteNonQuery();
                connection.ChangeDatabase(database);
                new SqlCommand("CREATE TABLE hsreas (id int PRIMARY KEY, hs_code char(4), hs_desc char(40), hs_memo text, sq_crdate datetime, sq_crtime char(8), sq_cruser char(4), sq_amdate datetime, sq_amtime char(8), sq_amuser char(4), datecreated datetime, datemodified datetime, state smallint)", connection).ExecuteNonQuery();
                // The insert leaves hs_memo and all the sq_ audit columns null. It fills only the
                // key, code, description, the two dates and state.
                var insert = new SqlCommand("INSERT INTO hsreas (id, hs_code, hs_desc, datecreated, datemodified, state) VALUES (@id, @code, @desc, @now, @now, @state)", connection);
                insert.Parameters.AddWithValue("@id", 1);
                insert.Parameters.AddWithValue("@code", "SICK");
                insert.Parameters.AddWithValue("@desc", "Sickness");
                // @now is used for both datecreated and datemodified, so the two columns get the
                // same value.
                insert.Parameters.AddWithValue("@now", DateTime.Now);
                insert.Parameters.AddWithValue("@state", (short)1);
                insert.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ClosingALaterContextOnTheSameCompanyLeavesTheFirstOneToItsRecords()
        {
            using (var server = SqlServerStandIn.Start())
            {
                CreateCompany(server, "C01A");
                using (var first = new CompanyDatabase(null))
                {
                    // The second argument is the failure message. LastException may be null after
                    // a successful open, hence the ?. operator.
                    Assert.True(first.OpenDatabaseWithConnectionString(1, "A", server.ConnectionString("C01A")), first.LastException?.Details);
                    var reason = first.PersonnelAbsenceReasons.Single(r => r.ReasonCode == "SICK");
                    using (var second = new CompanyDatabase(null))
                    {
                        // The second context opens the same database with the same system, company
                        // and connection string while the first is still open. It is then disposed
                        // before the check below.
                        Assert.True(second.OpenDatabaseWithConnectionString(1, "A", server.ConnectionString("C01A")), second.LastException?.Details);
                    }
                    // Assert.Same compares references, so the entity must still point at the very
                    // context that loaded it, not merely an equal one.
                    Assert.Same(first, reason.ParentContext);
                }
            }
        }

        [Fact]
        public void AFailedOpenDoesNotShowThePassword()
        {
            using (var server = SqlServerStandIn.Start())
            using (var db = new CompanyDatabase(null))
            {
                // No C09Z database was created, so the open fails. The test then checks the
                // failure type, and checks that Details does not carry the password part of the
                // connection string.
                Assert.False(db.OpenDatabaseWithConnectionString(1, "A", server.ConnectionString("C09Z")));
                Assert.Equal(DatabaseContextExceptionTypes.CannotOpenDatabase, db.LastException.ExceptionType);
                Assert.DoesNotContain("Password", db.LastException.Details);
            }
        }
    }
}
