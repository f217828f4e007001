/*
 * Applies Entity Framework code-first migrations to a SQL Server database through DbMigrator and
 * reports success as a bool. Each call builds a fresh Configuration that points at the migrations
 * in the ServiceCoreContext assembly and targets ConnectionString when it is set. A failure's
 * message goes to LastException instead of being thrown.
 */
namespace Pegasus.Opera3SE.Migrations {
  using System;
  using System.Data.Entity.Migrations;
  using System.Data.Entity.Infrastructure;

  using Pegasus.Opera3SE.EF;

  public static class MigrationManager {
    public static string LastException { get; set; } = string.Empty;
    public static string ConnectionString { get; set; } = string.Empty;


    public static bool PerformMigration() => PerformMigration(string.Empty);

    /// <summary>
    /// "$InitialDatabase" is Entity Framework's target for rolling back every applied migration.
    /// </summary>
    public static bool ResetToEmptyDatabase() => PerformMigration("$InitialDatabase");

    public static bool PerformMigration(string migrationId) {
      var ok = false;

      try {
        var configuration = new Configuration() {
          MigrationsNamespace = "Pegasus.Opera3SE.Migrations",
          MigrationsAssembly = typeof(ServiceCoreContext).Assembly
        };

        if (ConnectionString != string.Empty) {
          configuration.TargetDatabase = new DbConnectionInfo(ConnectionString, "System.Data.SqlClient");
        }

        var migrator = new DbMigrator(configuration);
        migrator.Configuration.AutomaticMigrationsEnabled = false;

        // An empty id updates to the latest migration; any other id migrates up or down to that
        // one.
        if (string.IsNullOrEmpty(migrationId)) {
          migrator.Update();
        } else {
          migrator.Update(migrationId);
        }

        ok = true;
      }
      catch (Exception ex) {
        ok = false;
        // LastException is not cleared on success, so it can still hold the message from an
        // earlier failure.
        LastException = ex.Message;
      }

      return ok;
    }
  }
}
