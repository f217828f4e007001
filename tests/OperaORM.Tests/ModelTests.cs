using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Linq;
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
            // The SQL Server provider is registered in code, with no config file to name it.
            SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
            // Returning the token "2012" replaces the call to the server that would otherwise
            // fetch its version.
            SetManifestTokenResolver(new FixedTokenResolver());
            // Null initializers stop EF from checking for, or creating, either database.
            SetDatabaseInitializer<CompanyDatabase>(null);
            SetDatabaseInitializer<SystemDatabase>(null);
        }

        private sealed class FixedTokenResolver : IManifestTokenResolver
        {
            public string ResolveManifestToken(System.Data.Common.DbConnection connection) => "2012";
        }
    }

    public class ModelTests
    {
        static ModelTests()
        {
            DbConfiguration.SetConfiguration(new OfflineConfiguration());
        }

        private static EntityContainer StoreContainer(DbContext context)
        {
            var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
            // The store space (SSpace) has a single container, whose entity sets carry the table
            // names.
            return workspace.GetItems<EntityContainer>(DataSpace.SSpace).Single();
        }

        [Fact]
        public void CompanyDatabaseModelBuilds()
        {
            using (var db = new CompanyDatabase(null))
            {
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
                // An empty connection string fails with CannotFindDatabase, yet the company id
                // passed in is still kept.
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
                // Assert.Throws needs the exact type Exception, so a derived exception would fail
                // the test.
                var error = Assert.Throws<Exception>(() => db.SaveChanges());
                Assert.Contains("hsreas", error.Message);
            }
        }
    }
}
