/*
 * Builds the company and system EF6 contexts without a live server: the static constructor
 * installs OfflineConfiguration before any context is created. The tests read table names from
 * each context's store model and check the failed open with an empty connection string. They also
 * check the error on saving to a table that was never locked, and the nonpublic PreSave hook,
 * called by reflection, that passes newly assigned keys on to linked entities. One test starts a
 * SqlServerStandIn, creates a database with two stub procedures, then opens and locks tables
 * through OpenLockingCompany to check records copied through the context.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Xunit;

namespace OperaORM.Tests
{
    /// <summary>
    /// EF6 asks the server for its version before it builds a model, and then creates a missing
    /// database; with no server here the version is given and nothing is created, so the model
    /// of each context is built from the code alone.
    /// </summary>
    public class OfflineConfiguration : DbConfiguration
    {
        public OfflineConfiguration()
        {
            // Registers the SQL Server provider under its invariant name, so building the store
            // model needs no provider entry in the config file.
            SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
            // With a fixed resolver, EF never opens a connection to learn the server version.
            SetManifestTokenResolver(new FixedTokenResolver());
            // A null initializer stops EF from checking for or creating the database on first use.
            SetDatabaseInitializer<CompanyDatabase>(null);
            SetDatabaseInitializer<SystemDatabase>(null);
        }

        private sealed class FixedTokenResolver : IManifestTokenResolver
        {
            /// <summary>
            /// "2012" is EF's SQL Server 2012 manifest token, and it is returned for any
            /// connection, including null.
            /// </summary>
            public string ResolveManifestToken(System.Data.Common.DbConnection connection) => "2012";
        }
    }

    public class ModelTests
    {
        static ModelTests()
        {
            // EF allows SetConfiguration only once and only before EF is first used; the static
            // constructor runs before any test in this class touches a context.
            DbConfiguration.SetConfiguration(new OfflineConfiguration());
        }

        private static EntityContainer StoreContainer(DbContext context)
        {
            // Store-space (SSpace) metadata holds the mapped table names rather than the entity
            // names.
            var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
            // Single expects the store model to have exactly one entity container.
            return workspace.GetItems<EntityContainer>(DataSpace.SSpace).Single();
        }

        [Fact]
        public void CompanyDatabaseModelBuilds()
        {
            using (var db = new CompanyDatabase(null))
            {
                // EntitySet.Table is the mapped table name, so the check is against real table
                // names such as "sname".
                var tables = StoreContainer(db).BaseEntitySets.OfType<EntitySet>().Select(s => s.Table).ToList();
                Assert.Contains("habtrn", tables);
                Assert.Contains("sname", tables);
            }
        }

        [Fact]
        public void SystemDatabaseModelBuilds()
        {
            using (var db = new SystemDatabase(null))
            {
                var tables = StoreContainer(db).BaseEntitySets.OfType<EntitySet>().Select(s => s.Table).ToList();
                Assert.Contains("seqrepm", tables);
            }
        }

        [Fact]
        public void OpenWithoutConnectionStringFailsAndKeepsTheIds()
        {
            using (var db = new CompanyDatabase(null))
            {
                // An empty connection string makes the open return false and record
                // CannotFindDatabase, yet CompanyId still holds the "A" that was passed in.
                Assert.False(db.OpenDatabaseWithConnectionString(1, "A", ""));
                Assert.Equal(DatabaseContextExceptionTypes.CannotFindDatabase, db.LastException.ExceptionType);
                Assert.Equal("A", db.CompanyId);
            }
        }

        [Fact]
        public void SavingToAnUnlockedTableThrows()
        {
            using (var db = new CompanyDatabase(null))
            {
                db.PersonnelAbsenceReasons.Add(new PersonnelAbsenceReason());
                // No LockTables call was made, so SaveChanges throws, and its message names
                // hsreas, the table behind PersonnelAbsenceReason.
                var error = Assert.Throws<Exception>(() => db.SaveChanges());
                Assert.Contains("hsreas", error.Message);
            }
        }

        /// <summary>
        /// A company whose only procedures are the table lock and the record id, both granting.
        /// </summary>
        private static CompanyDatabase OpenLockingCompany(SqlServerStandIn server, params CompanyTables[] tables)
        {
            // The connection goes to master because C01A does not exist until the next command
            // creates it.
            using (var connection = new SqlConnection(server.ConnectionString("master")))
            {
                connection.Open();
                new SqlCommand("CREATE DATABASE C01A", connection).ExecuteNonQuery();
                connection.ChangeDatabase("C01A");
                // pgspUse always sets @tnResult to 0, whatever table is asked for.
                new SqlCommand("CREATE PROCEDURE pgspUse @tnResult int OUTPUT, @tcTable varchar(30) AS SET @tnResult = 0", connection).ExecuteNonQuery();
                // pgspTableIDGet always returns 0 and hands out record id 7 on every call.
                new SqlCommand("CREATE PROCEDURE pgspTableIDGet @tnReturn int OUTPUT, @tnTablename char(30), @tnNumberToGet int, @tnRecordID int OUTPUT AS BEGIN SET @tnReturn = 0; SET @tnRecordID = 7 END", connection).ExecuteNonQuery();
            }
            var db = new CompanyDatabase(null);
            // If the open fails, LastException?.Details becomes the assertion message.
            Assert.True(db.OpenDatabaseWithConnectionString(1, "A", server.ConnectionString("C01A")), db.LastException?.Details);
            // The caller names the tables to lock; the copy test needs all four of the record
            // types it creates.
            Assert.True(db.LockTables(TableLockingMode.Shared, tables));
            return db;
        }

        [Fact]
        public void ACopyMadeThroughTheContextHasTheRecordDatesStateAndEmptyExcludedText()
        {
            // The usings unwind innermost first, so the context is disposed before the server it
            // connects to.
            using (var server = SqlServerStandIn.Start())
            using (var db = OpenLockingCompany(server, CompanyTables.CostingEstimateDetails, CompanyTables.CostingFrameworks, CompanyTables.PayrollNiTables, CompanyTables.SystemContacts))
            {
                // ExceptFields leaves Description and RecordStatus out of the copy; the copy still
                // gets both record dates, RecordStatus 1 and an empty Description.
                var line = db.GetNewCostingEstimateDetail().CopyRecord().ExceptFields(CostingEstimateDetail.Fields.Description, CostingEstimateDetail.Fields.RecordStatus).AsCostingEstimateDetail();
                Assert.NotEqual(DateTime.MinValue, line.RecordCreationDate);
                Assert.NotEqual(DateTime.MinValue, line.RecordLastModifiedDate);
                Assert.Equal((short)1, line.RecordStatus);
                Assert.Equal("", line.Description);

                var framework = db.GetNewCostingFramework().CopyRecord().ExceptFields(CostingFramework.Fields.Memo, CostingFramework.Fields.RecordStatus).AsCostingFramework();
                Assert.NotEqual(DateTime.MinValue, framework.RecordCreationDate);
                Assert.Equal((short)1, framework.RecordStatus);
                Assert.Equal("", framework.Memo);

                // With no fields excluded, the copy still has both record dates set.
                var niTable = db.GetNewPayrollNiTable().CopyRecord().AsPayrollNiTable();
                Assert.NotEqual(DateTime.MinValue, niTable.RecordCreationDate);
                Assert.NotEqual(DateTime.MinValue, niTable.RecordLastModifiedDate);

                var contact = db.GetNewSystemContact().CopyRecord().AsSystemContact();
                Assert.NotEqual(DateTime.MinValue, contact.RecordCreationDate);
                Assert.NotEqual(DateTime.MinValue, contact.RecordLastModifiedDate);
            }
        }

        [Fact]
        public void SavingAnAccountGivesItsBudgetTheNewlyAssignedCostCentre()
        {
            using (var db = new CompanyDatabase(null))
            {
                // The budget's code is the account code plus the cost centre: "12345678" + "OLD1".
                var budget = new NominalBudget { NominalAccountCode = "12345678OLD1" };
                var account = new NominalAccount { NominalAccountCode = "12345678", CostCentreCode = "OLD1", NominalBudget = budget, CostCentre = new NominalCostCentre { CostCentreCode = "NEW1" } };
                db.NominalAccounts.Add(account);
                // PreSave is nonpublic, so it is called through reflection with the context as its
                // one argument.
                PreSave.Invoke(account, new object[] { db });
                Assert.Equal("NEW1", account.CostCentreCode);
                // The budget key is rebuilt from the account code and the new centre: "12345678" +
                // "NEW1".
                Assert.Equal("12345678NEW1", budget.NominalAccountCode);
            }
        }

        [Fact]
        public void SavingALineSerialOrBatchNumberGivesItsLinkedRecordTheNewlyAssignedReference()
        {
            using (var db = new CompanyDatabase(null))
            {
                var transaction = new StockTransaction();
                // The GRN line is not added to any set, yet PreSave still copies the header's
                // "NEW" reference to the linked transaction.
                var line = new StockGRNLine { GrnReference = "OLD", LineNumber = 1, StockTransaction = transaction, Grn = new StockGRNHeader { GrnReference = "NEW" } };
                PreSave.Invoke(line, new object[] { db });
                Assert.Equal("NEW", transaction.GrnReference);

                var traceable = new StockTraceableItem();
                var serial = new StockSerialNumber { StockReference = "OLD", SerialNumberValue = "S1", StockTraceableItem = traceable, StockItem = new StockItem { StockReference = "NEW" } };
                db.StockSerialNumbers.Add(serial);
                PreSave.Invoke(serial, new object[] { db });
                Assert.Equal("NEW", traceable.StockReference);

                var batchTraceable = new StockTraceableItem();
                var batch = new StockBatchNumber { StockReference = "OLD", BatchNumber = "B1", StockTraceableItem = batchTraceable, StockItem = new StockItem { StockReference = "NEW" } };
                db.StockBatchNumbers.Add(batch);
                PreSave.Invoke(batch, new object[] { db });
                Assert.Equal("NEW", batchTraceable.StockReference);
            }
        }

        [Fact]
        public void AssigningANominalDepartmentOrProjectKeepsTheEditsOfATrackedRow()
        {
            using (var db = new CompanyDatabase(null))
            {
                var row = new SalesAnalysis(db, true, false);
                // Attach starts the row as unchanged, so the edits that follow are tracked as
                // modifications.
                db.SalesAnalysisSet.Attach(row);
                row.Reference = "EDITED";
                row.NominalDepartment = new NominalDepartment();
                // The Reference edit is still marked modified after a department is assigned, so
                // the assignment must not reset tracked changes.
                Assert.True(db.Entry(row).Property(p => p.Reference).IsModified);
                row.AnalysisCode = "EDITED";
                row.NominalProject = new NominalProject();
                // The same holds for the AnalysisCode edit after a project is assigned.
                Assert.True(db.Entry(row).Property(p => p.AnalysisCode).IsModified);
            }
        }

        /// <summary>
        /// GetMethod returns null if no such instance method exists, and every PreSave.Invoke would
        /// then throw NullReferenceException.
        /// </summary>
        private static readonly MethodInfo PreSave = typeof(CoreModelClass).GetMethod("PreSave", BindingFlags.Instance | BindingFlags.NonPublic);
    }
}
