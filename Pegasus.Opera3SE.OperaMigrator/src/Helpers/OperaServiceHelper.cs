using Pegasus.OperaClientDLL.Managed;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using Pegasus.Opera3SE.OperaMigrator.InputParameters;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using static Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback.FeedbackHandler;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    /// <summary>
    /// Extender helper to interact with the Opera service.
    /// </summary>
    internal static class OperaServiceHelper
    {
        #region [Properties]

        /// <summary>
        /// The reference to the connection to the Opera service.
        /// </summary>
        private static IConnection OperaSEService { get; set; }

        /// <summary>
        /// Flags whether the local connection is used.
        /// </summary>
        private static bool IsLocalConnection { get; set; }

        #endregion [Properties]

        #region [Public Method(s)]

        /// <summary>
        /// Sets the Opera connection to one that has been specified outside
        /// of this unit.
        /// </summary>
        /// <param name="service">The connection.</param>
        public static void SetOperaServiceConnection(IConnection service)
        {
            OperaSEService = service;
        }

        /// <summary>
        /// Opens a connection to the Opera service.
        /// </summary>
        /// <returns>true when the service exists; false otherwise.</returns>
        public static bool OpenServiceConnection()
        {
            bool success = true;
            // An existing connection, either injected by SetOperaServiceConnection or opened
            // earlier, is reused as is, without another ping or join.
            if (OperaSEService == null)
            {
                // Connect to the service.
                try
                {
                    // The connection is dropped when ping or join fails, so later calls retry the
                    // connect step.
                    OperaSEService = new Connection();

                    // Check to ensure that we are connected to the service.
                    SimpleMessage pingResult = OperaSEService.PingServer();
                    if (!pingResult.Success)
                    {
                        success = false;
                        LogTaskMessage(SeverityTypes.Error, "No response from service during ping. " + (pingResult.MessageText ?? string.Empty));
                    }

                    if (success)
                    {
                        // We need to JOIN the service.
                        SimpleMessage joinResult = OperaSEService.JoinServer(OperaServiceUser.SecurityType, OperaServiceUser.Data1, OperaServiceUser.Data2, true);
                        if (!joinResult.Success)
                        {
                            success = false;
                            LogTaskMessage(SeverityTypes.Error, "Could not join service. " + (joinResult.MessageText ?? string.Empty));
                        }
                        else
                        {
                            // Only a connection this class joined itself is marked local;
                            // CloseServiceConnection leaves an injected connection open for its
                            // owner.
                            IsLocalConnection = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    success = false;
                    LogTaskMessage(SeverityTypes.Error, "Error whilst trying to connect to service. Reason: " + exception.Message);
                }
                if (!success)
                {
                    OperaSEService = null;
                }
            }
            return success;
        }

        /// <summary>
        /// Closes the connection to the service.
        /// </summary>
        public static void CloseServiceConnection()
        {
            // The reference is cleared only after a successful leave, so a failed leave keeps the
            // connection for reuse.
            if (OperaSEService != null && IsLocalConnection)
            {
                SimpleMessage leaveResult = OperaSEService.LeaveServer();
                if (leaveResult.Success)
                {
                    OperaSEService = null;
                }
                else
                {
                    LogTaskMessage(SeverityTypes.Warning, "Unable to close connection to service. Reason: " +  leaveResult.MessageText);
                }
            }
        }

        /// <summary>
        /// Checks the company code and system Id to see whether the company code
        /// is unused.
        /// </summary>
        /// <param name="companyId">The company code to check.</param>
        /// <param name="parameters">The parameters object.</param>
        /// <returns>true when the code is free; false otherwise.</returns>
        public static bool CompanyCodeIsUnused(char companyId, MigrateParameters parameters)
        {
            bool isUnused = false;

            if (OpenServiceConnection())
            {
                // Create up the message request.
                NamedStringsMessage processMessage = new NamedStringsMessage();
                // The system number and company code together identify the company on the service.
                processMessage.AddItem("SystemNumber", parameters.Source.OperaSystemId.ToString());
                processMessage.AddItem("CompanyCode", companyId.ToString());

                // Send the message.
                SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Opera.IsCompanyCodeUnused", "Sync", processMessage);
                // The service's success flag alone decides the answer; a failed call is treated as
                // "code in use" and logged as abandoning the migration.
                isUnused = result.Success;
                if (!result.Success)
                {
                    LogTaskMessage(SeverityTypes.Error, "Checking against existing companies. " + result.MessageText + ". Migration will be abandoned.");
                }
            }
            return isUnused;
        }

        /// <summary>
        /// Creates a company database on the service.
        /// </summary>
        /// <param name="companyId">The company code.</param>
        /// <param name = "parameters" > The parameters object.</param>
        /// <returns></returns>
        public static bool CreateCompanyDatabase(char companyId, MigrateParameters parameters)
        {
            bool companyDatabaseCreated = false;

            if (OpenServiceConnection())
            {
                // Create up the message request.
                NamedStringsMessage processMessage = new NamedStringsMessage();
                processMessage.AddItem("SystemNumber", parameters.Source.OperaSystemId.ToString());
                processMessage.AddItem("CompanyCode", companyId.ToString());
                processMessage.AddItem("ServerName", parameters.Destination.SqlServerName);
                // The new database is created without seed data and left in the Creating state, to
                // be filled by the migration and opened later.
                processMessage.AddItem("Seed", false.ToString());
                processMessage.AddItem("CustomDirectory", parameters.Destination.OperaRepositoryFilePath);
                processMessage.AddItem("CustomCommonDirectory", parameters.Destination.OperaCommonFilePath);
                processMessage.AddItem("DesiredState", "Creating");
                processMessage.AddItem("PartialUpdate", true.ToString());

                // Send the message.
                SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Opera.CreateCompany", "Sync", processMessage);
                companyDatabaseCreated = result.Success;
                if (!result.Success)
                {
                    LogTaskMessage(SeverityTypes.Error, "Cannot create company database. " + result.MessageText);
                }
            }
            return companyDatabaseCreated;
        }

        /// <summary>
        /// Removes a company from the management database with the specified invalid code.
        /// </summary>
        /// <param name="companyId">The uknown code</param>
        /// <param name="parameters">The parameters object.</param>
        /// <returns></returns>
        public static bool DeleteCompanyDatabase(char companyId, MigrateParameters parameters)
        {
            bool safeDeleted = false;

            if (OpenServiceConnection())
            {
                // Create up the message request.
                NamedStringsMessage processMessage = new NamedStringsMessage();
                processMessage.AddItem("SystemNumber", parameters.Source.OperaSystemId.ToString());
                processMessage.AddItem("CompanyCode", companyId.ToString());
                // A hard delete is requested so that a partly created company does not keep its
                // code reserved.
                processMessage.AddItem("HardDelete", true.ToString());

                // Send the message.
                SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Opera.DeleteCompany", "Sync", processMessage);
                safeDeleted = result.Success;
                if (!result.Success)
                {
                    LogTaskMessage(SeverityTypes.Warning, "Unable to fully delete the company created. " + result.MessageText);
                }
            }
            return safeDeleted;
        }

        /// <summary>
        /// Turns the company status to an open value.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static bool SetCompanyStatusOn(char companyId, MigrateParameters parameters)
        {
            bool setStatus = false;

            if (OpenServiceConnection())
            {
                // Create up the message request.
                NamedStringsMessage processMessage = new NamedStringsMessage();
                // The repository state command takes the combined service key, for example "C05A",
                // rather than separate system and company values.
                string companyCode = GetServiceCompanyCode(parameters.Source.OperaSystemId, companyId);
                processMessage.AddItem("Keys", companyCode);
                processMessage.AddItem("State", "Open");

                // Send the message.
                SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Config.SetDataRepositoryState", "Sync", processMessage);
                setStatus = result.Success;

                if (!result.Success)
                {
                    LogTaskMessage(SeverityTypes.Error, "Unable to unlock company. " + result.MessageText);
                }
            }
            return setStatus;
        }

        /// <summary>
        /// Gets the activation details from service.
        /// </summary>
        /// <returns></returns>
        public static ActivationDetailsMessage GetActivationDetails()
        {
            ActivationDetailsMessage companies = null;

            if (OpenServiceConnection())
            {
                try
                {
                    // Create up the message request.
                    NamedStringsMessage processMessage = new NamedStringsMessage();
                    processMessage.AddItem("OutputFormat", "FullStructured");

                    ActivationDetailsMessage result = (ActivationDetailsMessage)OperaSEService.DoServerCommand("Config.GetActivations", "Sync", processMessage);
                    if (result.Success)
                    {
                        companies = result;
                    }
                    else
                    {
                        LogTaskMessage(SeverityTypes.Error, "Unable to get company connection string. " + result.MessageText);
                    }

                }
                catch (Exception exception)
                {
                    LogTaskMessage(SeverityTypes.Error, "Unable to get company connection string. Reason: " + exception.Message);
                }
            }
            return companies;
        }

        /// <summary>
        /// Gets the database connection string to the specified company.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string GetCompanyCompanyConnectionString(char companyId, MigrateParameters parameters)
        {
            string connectionString = string.Empty;

            if (OpenServiceConnection())
            {
                try
                {
                    // Create up the message request.
                    NamedStringsMessage processMessage = new NamedStringsMessage();
                    processMessage.AddItem("Item", "sql");
                    processMessage.AddItem("SystemNumber", parameters.Source.OperaSystemId.ToString());
                    processMessage.AddItem("CompanyCode", companyId.ToString());

                    // Send the message.
                    SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Opera.GetCompanyInfo", "Sync", processMessage);
                    bool serviceConnection = true;
                    if (!result.Success)
                    {
                        LogTaskMessage(SeverityTypes.Error, "Unable to get company connection string. " + result.MessageText);
                        serviceConnection = false;
                    }

                    string server = string.Empty;
                    string dbName = string.Empty;
                    // If the call failed or the text has no '|', server and database stay empty,
                    // and an empty connection string is returned.
                    if (serviceConnection && result.MessageText.Contains("|"))
                    {
                        string[] values = result.MessageText.Split('|');
                        server = values[0];
                        dbName = values[1];
                    }
                    else
                    {
                        LogTaskMessage(SeverityTypes.Error, "Unexpected format to result '" + result.MessageText + "' from Opera.GetCompanyInfo");
                        serviceConnection = false;
                    }

                    // Set the result up from the sql server.
                    SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder
                    {
                        DataSource = server,
                        InitialCatalog = dbName,
                        IntegratedSecurity = true,
                    };

                    connectionString = serviceConnection ? sqlBuilder.ConnectionString : string.Empty;

                }
                catch (Exception exception)
                {
                    LogTaskMessage(SeverityTypes.Error, "Unable to get company connection string. Reason: " + exception.Message);
                }
            }
            return connectionString;
        }

        /// <summary>
        /// Assign the users/roles to the migrated system Id and company code
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="systemId"></param>
        /// <param name="companyCodes"></param>
        /// <returns></returns>
        public static bool AssignUserRolesToCompany(int userId, int systemId, string companyCodes)
        {
            bool assigned = false;

            if (OpenServiceConnection())
            {
                // Create up the message request.
                NamedStringsMessage processMessage = new NamedStringsMessage();
                processMessage.AddItem("CompanyCodes", companyCodes);
                processMessage.AddItem("UserId", userId.ToString());
                processMessage.AddItem("SystemNumber", systemId.ToString());

                // Send the message.
                SimpleMessage result  = (SimpleMessage)OperaSEService.DoServerCommand("Perm.AssignMigratedUserToCompany", "Sync", processMessage);
                assigned = result.Success;

                if (!result.Success)
                {
                    LogTaskMessage(SeverityTypes.Warning, "Unable to apply user security on migrated databases. " + result.MessageText);
                }
            }
            return assigned;
        }

        /// <summary>
        /// Gets the live model path to the different components.
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        public static string GetComponentPath(LiveModelPathAreas area)
        {
            string pathValue = string.Empty;
            if (OpenServiceConnection())
            {
                try
                {
                    // Set the path.
                    string path = string.Empty;
                    // An area without a case leaves the relative path empty, so the result is just
                    // the live model folder.
                    switch (area)
                    {
                        case LiveModelPathAreas.DataDictionaryAssistant:
                            {
                                path = "ServerSupportFiles\\DataDictionaryAssistant\\DataDictionaryAssistant.dll";
                                break;
                            }
                        case LiveModelPathAreas.OperaORM:
                            {
                                path = "OperaORM\\PegasusOperaORM.dll";
                                break;
                            }
                        case LiveModelPathAreas.SchemaUpdater:
                            {
                                path = "DatabaseSchemaUpdater\\PegasusDatabaseSchemaUpdater.dll";
                                break;
                            }
                        case LiveModelPathAreas.HealthChecker:
                            {
                                path = "DatabaseHealthChecker\\PegasusDatabaseHealthChecker.dll";
                                break;
                            }
                    }

                    // Create up the message request.
                    NamedStringsMessage processMessage = new NamedStringsMessage();
                    processMessage.AddItem("Item", "modellive");

                    // Get the result.
                    SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Config.GetServerPath", "Sync", processMessage);

                    // path
                    pathValue = Path.Combine(result.MessageText, path);

                }
                catch (Exception exception)
                {
                    LogTaskMessage(SeverityTypes.Error, "Unable to get the live model folder. Reason: " + exception.Message);
                }
            }
            return pathValue;
        }

        /// <summary>
        /// Gets the list of current companies from the service
        /// </summary>
        /// <returns></returns>
        public static GetAllExistingCompaniesResult GetAllExistingCompanies()
        {
            GetAllExistingCompaniesResult results = new GetAllExistingCompaniesResult();
            if (OpenServiceConnection())
            {
                try
                {
                    // Create up the message request.
                    NamedStringsMessage processMessage = new NamedStringsMessage();

                    // Get the result.
                    SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Opera.GetMyCompanies", "Sync", processMessage);
                    if (result.Success)
                    {
                        // One company per line; blank lines are skipped and each line is parsed by
                        // ServiceCompanyDetails.
                        string[] results1 = result.MessageText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        results.Companies = results1.Select(c => new ServiceCompanyDetails(c)).ToArray();
                    }
                    else
                    {
                        // Companies stays null on failure, so callers should check
                        // CommandRanSuccessfully before reading it.
                        results.CommandRanSuccessfully = false;
                        LogTaskMessage(SeverityTypes.Error, "Command 'Opera.GetMyCompanies' did not run successfully. Reason: " + result.MessageText);
                    }
                }
                catch (Exception exception)
                {
                    results.CommandRanSuccessfully = false;
                    LogTaskMessage(SeverityTypes.Error, "Unable to find list of existing companies. Reason: " + exception.Message);
                }
            }
            return results;
        }

        /// <summary>
        /// Prepares and updates the schema of a company database.
        /// </summary>
        /// <param name="companyId">The company code.</param>
        /// <param name = "parameters" > The parameters object.</param>
        /// <returns></returns>
        public static bool UpdateCompanyDatabaseSchema(char companyId, MigrateParameters parameters)
        {
            bool companyDatabaseSchemaUpdated = false;

            NamedStringsMessage processMessage = new NamedStringsMessage();

            // The schema update is queued as a planned task run as soon as possible, named after
            // the system and company so each run can be told apart.
            string configurationName = string.Format("Planned:name=\"MigrationSchemaCompletion-{0}-{1} \" description=\"Migration schema completion for system {2} company {3}\" mode=\"asap\"", 
                parameters.Source.OperaSystemId, companyId, parameters.Source.OperaSystemId, companyId);

            // Prepare the database for a silent update
            bool isUpdating = SetDataRepositoryState(companyId, parameters, "MigrationUpdate");
            if (isUpdating && OpenServiceConnection())
            {
                // Create up the message request.
                processMessage.AddItem("DatabaseCodes", GetServiceCompanyCode(parameters.Source.OperaSystemId, companyId));
                // Send the message.           
                SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Opera.PostMigrationUpdate", configurationName, processMessage);
                companyDatabaseSchemaUpdated = result.Success;
                if (!result.Success)
                {
                    LogTaskMessage(SeverityTypes.Error, "Cannot update company database schema. " + result.MessageText);
                }
            }
            return companyDatabaseSchemaUpdated;
        }

        #endregion [Public Method(s)]

        #region [Private Method(s)]

        /// <summary>
        /// Sets the data state of the repository.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="parameters"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        private static bool SetDataRepositoryState(char companyId, MigrateParameters parameters, string state)
        {
            bool setState = false;
            NamedStringsMessage processMessage = new NamedStringsMessage();
            if (OpenServiceConnection())
            {
                processMessage.AddItem("Keys", GetServiceCompanyCode(parameters.Source.OperaSystemId, companyId));
                processMessage.AddItem("State", state);

                // Send the message.
                SimpleMessage result = (SimpleMessage)OperaSEService.DoServerCommand("Config.SetDataRepositoryState", "Sync", processMessage);
                setState = result.Success;

                if (!result.Success)
                {
                    LogTaskMessage(SeverityTypes.Error, "Cannot set repository state. " + result.MessageText);
                }
            }
            return setState;
        }

        /// <summary>
        /// Gets the service company code back from the details provided.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="systemId"></param>
        /// <returns></returns>
        private static string GetServiceCompanyCode(int systemId, char companyId)
        {
            // The system id is padded to at least two digits: system 5, company 'A' gives "C05A",
            // and system 123 gives "C123A".
            return string.Format("C{0}{1}", systemId.ToString().PadLeft(2, char.Parse("0")), companyId);
        }

        #endregion [Private Method(s)]

        #region [Constant(s) & classes]

        /// <summary>
        /// The Opera Service component user constants.
        /// </summary>
        private static class OperaServiceUser
        {
            public const string SecurityType = "Core";
            public const string Data1 = "Migrator";
            public const string Data2 = "Migrator";
        }

        /// <summary>
        /// the live model areas
        /// </summary>
        public enum LiveModelPathAreas
        {
            DataDictionaryAssistant,
            OperaORM,
            SchemaUpdater,
            HealthChecker
        }

        public class ServiceCompanyDetails
        {
            public ServiceCompanyDetails(string companyDetails)
            {
                // Expected line layout: key|status|server|?|repository path|database name, with
                // section 3 ignored; fewer than six sections marks the record as faulty.
                var sections = companyDetails.Split(new[] { "|"}, StringSplitOptions.None);
                if (sections.Length >= 6)
                {
                    // The key must be four characters, "C" plus two digit system plus company
                    // letter, matching GetServiceCompanyCode; a longer key from a three digit
                    // system is rejected here.
                    if (sections[0].Length == 4)
                    {
                        int systemId;
                        if (int.TryParse(sections[0].Substring(1, 2), out systemId))
                        {
                            this.SystemId = systemId;
                        }
                        else
                        {
                            this.HasErrors = true;
                        }
                        // The company code is taken even when the system digits fail to parse, so
                        // a record with HasErrors may still hold a code.
                        this.CompanyCode = sections[0].Substring(3, 1);
                    }
                    else
                    {
                        this.HasErrors = true;
                    }
                    this.Status = sections[1];
                    this.SqlServer = sections[2];
                    this.RepositoryPath = sections[4];
                    this.DatabaseName = sections[5];
                }
                else
                {
                    this.HasErrors = true;
                }
            }

            public int SystemId { get; private set; }

            public string CompanyCode { get; private set; }

            public string Status { get; private set; }

            public string SqlServer { get; private set; }

            public string DatabaseName { get; private set; }

            public string RepositoryPath { get; private set; }

            public bool HasErrors { get; set; }
        }

        public class GetAllExistingCompaniesResult
        {
            public ServiceCompanyDetails[] Companies { get; set; }

            /// <summary>
            /// Defaults to true so that a result which never reaches the service call still counts
            /// as successful, with Companies null.
            /// </summary>
            public bool CommandRanSuccessfully { get; set; } = true;
        }

        #endregion [Constant(s) & classes]
    }
}
