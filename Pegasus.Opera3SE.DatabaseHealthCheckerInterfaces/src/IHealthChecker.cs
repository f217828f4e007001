namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    using System;
    /// <summary>
    /// Interface describing the overall health checker type
    /// </summary>
    public interface IHealthChecker
    {
        /// <summary>
        /// Occurs when the Health checker progresses.
        /// </summary>
        event HealthCheckerFeedbackDelegate HealthCheckerProgress; 

        /// <summary>
        /// Sets the information required to connect to the SQL database.
        /// </summary>
        /// <param name="server">The name of the server.</param>
        /// <param name="database">The name of the database.</param>
        /// <param name="useSqlServerAuthentication">if set to <c>true</c> use SQL Server standard authentication.</param>
        /// <param name="userName">The name of the user (optional).</param>
        /// <param name="password">The password of the user (optional).</param>
        void SetDatabaseDetails(string server, string database, bool useSqlServerAuthentication,
            string userName = "", string password = "");

        /// <summary>
        /// Sets the information required to connect to the Flat files database.
        /// </summary>
        /// <param name="folder">The folder where the database table's reside.</param>
        /// <param name="companyLetter">The company letter (if Opera 2 - optional).</param>
        void SetDatabaseDetails(string folder, string companyLetter = "");

        /// <summary>
        /// Sets the type of the database to be connected to (company or system).
        /// </summary>
        /// <param name="databaseType">Type of the database.</param>
        void SetDatabaseType(OperaDatabaseTypes databaseType);

        /// <summary>
        /// Gets or sets a value indicating whether this health check is for a pre-migration of 
        /// the Opera 2 database to Opera 3.
        /// </summary>
        bool IsPreMigrationHealthCheck { get; set; }

        /// <summary>
        /// Set the module area to check.
        /// </summary>
        /// <param name="modules">The applicable modules.</param>
        void SetModuleList(params string[] modules);

        /// <summary>
        /// Sets the types of rules to check.
        /// </summary>
        /// <param name="ruleTypes">The rule types to check.</param>
        void SetRuleList(params HealthCheckerRuleTypes[] ruleTypes);

        /// <summary>
        /// Checks the database.
        /// </summary>
        /// <returns>The results as stored within the Results property.</returns>
        HealthCheckerResult CheckDatabase();

        /// <summary>
        /// Saves the results to file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        HealthCheckerSaveToFileResult SaveResultsToFile(string filename);

        /// <summary>
        /// Opens the results file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        HealthCheckerOpenFileResult OpenResultsFile(string filename);
    }
}
