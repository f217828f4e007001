using Pegasus.Opera3SE.OperaMigrator.InputParameters;
using System.ComponentModel.Composition;


namespace Pegasus.Opera3SE.OperaMigrator.Migrators
{
    /// <summary>
    /// Defines the contract for a migrator that performs core company conversion within 
    /// Opera migration.
    /// </summary>
    /// <seealso cref="MigrateParameters"/>
    /// <seealso cref="SourceCompanyDetails"/>
    internal interface ICoreCompanyMigrator
    {
        /// <summary>
        /// Determines whether the specified source company can be migrated.
        /// </summary>
        /// <param name="sourceCompany">
        /// The <see cref="SourceCompanyDetails"/> object representing the company to be validated 
        /// before migration.
        /// </param>
        /// <param name="migratorParameters">
        /// The <see cref="MigrateParameters"/> containing the migration options and configuration 
        /// settings.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified source company is eligible for migration; 
        /// otherwise, <c>false</c>.
        /// </returns>
        bool CanRunMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters);

        /// <summary>
        /// Performs the migration of a specified source company using the provided migration parameters.
        /// </summary>
        /// <param name="sourceCompany">
        /// The <see cref="SourceCompanyDetails"/> object that contains information about the source company 
        /// to be migrated.
        /// </param>
        /// <param name="migratorParameters">
        /// The <see cref="MigrateParameters"/> object that specifies the configuration and settings for the migration process.
        /// </param>
        /// <returns>
        /// <c>true</c> if the migration process is successfully completed; otherwise, <c>false</c>.
        /// </returns>
        bool PerformMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters);

        /// <summary>
        /// Executes post-migration operations for a given company after the main migration process.
        /// </summary>
        /// <param name="sourceCompany">
        /// The <see cref="SourceCompanyDetails"/> object that contains details of the source company whose 
        /// post-migration operations are to be performed.
        /// </param>
        /// <param name="migratorParameters">
        /// The <see cref="MigrateParameters"/> object containing necessary parameters and configurations 
        /// for the migration process.
        /// </param>
        /// <returns>
        /// <c>true</c> if the post-migration operations completed successfully; otherwise, <c>false</c>.
        /// </returns>
        bool PerformPostMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters);

        /// <summary>
        /// Rolls back changes made during a migration process for the specified source company.
        /// </summary>
        /// <param name="sourceCompany">
        /// The <see cref="SourceCompanyDetails"/> object that specifies the source company for which 
        /// migration changes need to be undone.
        /// </param>
        /// <param name="migratorParameters">
        /// The <see cref="MigrateParameters"/> object that contains configurations and settings 
        /// to guide the migration rollback process.
        /// </param>
        /// <returns>
        /// <c>true</c> if the rollback process completes successfully; otherwise, <c>false</c>.
        /// </returns>
        bool RollbackChanges(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters);
    }
}
