/*
 * Declares the data contract the SAM view models work against. It covers configuration and default
 * folders, Opera systems and companies, logs, mail and printers, activation and licences, bespoke
 * projects, tidy and backup tasks, session tokens, users and roles, and login. Results come back
 * as plain values (bool, string, lists) or as message objects such as SimpleMessage and
 * MessageBase. Company, log and SQL Server lookups come in synchronous and Task-returning pairs.
 * Progress is reported through an event rather than through return values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.OperaClientDLL.Managed;

namespace Pegasus.Opera3SE.SAM.Interface
{
    public interface IDataRepository
    {
        /// <summary>
        /// Handlers use the ProgressReceivedHandler delegate from OperaClientDLL.Managed;
        /// RemoveEventHandler is the separate member declared for detaching them.
        /// </summary>
        event ProgressReceivedHandler ProgressEventHandler;

        SimpleMessage ConfigureInitial(ConfigureSettingModel model);
        /// <summary>
        /// Unlike most operations here, creation returns the broader MessageBase rather than a
        /// SimpleMessage.
        /// </summary>
        MessageBase CreateCompany(CreateCompanyModel model);
        /// <summary>
        /// Companies are addressed by a system code plus company code pair, the same pair
        /// UndoSoftDelete and SetCompanyFolders take.
        /// </summary>
        SimpleMessage DeleteCompany(string systemCode, string companyCode);
        SimpleMessage CreateSystem(CreateSystemModel systemModel);
        IEnumerable<CompanyModel> GetCompanies();
        Task<IEnumerable<CompanyModel>> GetCompaniesAsync();
        string GetDefaultCommonFolder();
        string GetDefaultCoreSQLServerName();
        string GetDefaultDataFolder();
        bool GetIsConfigured();
        string GetLastOpenedCompany();
        SimpleMessage GetLiveModelFolderDetails();
        IEnumerable<ServiceLogModel> GetLogEntries(ServiceLogViewFilterModel filterModel);
        Task<IEnumerable<ServiceLogModel>> GetLogEntriesAsync(ServiceLogViewFilterModel filterModel);
        MessageBase GetOperaCompaniesName();
        OperaSystemMessage.OperaSystem GetOperaSystem(string systemCode);
        IEnumerable<OperaSystemMessage.OperaSystem> GetOperaSystems();
        MessageBase GetOperaSystemsName();
        string GetRepositoryPath();
        List<string> GetSQLServers();
        /// <summary>
        /// The synchronous form returns List&lt;string&gt;, but this awaitable form exposes only
        /// IEnumerable&lt;string&gt;.
        /// </summary>
        Task<IEnumerable<string>> GetSQLServersAsync();
        SimpleMessage GetSystemDatabaseDetails();
        MessageBase GetSystemToCompany();
        UserConnectionMessage GetUsers();
        bool HasLoggedIn();
        bool LeaveServer();
        bool PingServer();
        bool PingSQLServer(string sqlServerName);
        MessageBase RenameOperaSystem(OperaSystemModel newRecord);
        void RestartServer();
        bool SaveCompany(SystemCompanyDetailsMessage.CompanyDetailsModel company);
        void SaveLastOpenedCompany(string company);
        /// <summary>
        /// Returns an int, where SaveCompany returns a bool; this contract does not say what the
        /// number means.
        /// </summary>
        int SaveOperaSystem(OperaSystemModel newRecord);
        bool SetDefaultFolders(string dataFolder, string commonFolder);
        /// <summary>
        /// Exposes the underlying IConnection type from OperaClientDLL.Managed to callers.
        /// </summary>
        IConnection GetConnection();
        SimpleMessage SetCompanyFolders(string systemCode, string companyCode, string dataFolder, string commonFolder);
        MailServerSettingsModel GetMailServerSettings();
        bool SaveMailServerSettings(MailServerSettingsModel model);
        SimpleMessage TestMailServerSettings(MailServerSettingsModel model);
        List<DatabaseInfoModel> GetDatabaseInfo();
        DefaultEmailSettingsModel GetDefaultEmailSettings();
        bool SaveDefaultEmailSettings(DefaultEmailSettingsModel model);
        List<string> GetAvailablePrinters();
        List<string> GetSavedPrinters();
        bool SavePrinters(List<string> printerNameList);
        List<ServerInfoReportModel> GetServerInfoReport(string filter);
        ActivationModel GetActivation();
        SimpleMessage SaveActivation(ActivationModel model);
        /// <summary>
        /// The flag decides whether soft-deleted companies appear in the result; UndoSoftDelete
        /// reverses that state for one company.
        /// </summary>
        SystemCompanyDetailsMessage GetAllSystemsCompanies(bool includeSoftDeletedCompanies);
        string GetInactiveMsgRetDays();
        SimpleMessage SaveInactiveMsgRetDays(string retentionDays);
        /// <summary>
        /// TidySystem takes a raw string payload, while TidyCompany takes a typed
        /// TidyCompanyMessage. Both pass an isScheduled flag alongside a scheduledDate.
        /// </summary>
        SimpleMessage TidySystem(string tidySystemPayload, bool isScheduled, DateTime scheduledDate);
        SimpleMessage TidyCompany(TidyCompanyMessage tidyCompanyPayload, bool isScheduled, DateTime scheduledDate);
        SimpleMessage UndoSoftDelete(string systemCode, string companyCode);
        SimpleMessage UploadBespokeProject(string bespokeFilePath);
        BespokeProjectsMessage GetBespokeProjects(string source);
        /// <summary>
        /// Sequences are given as a map of names to integer positions.
        /// </summary>
        SimpleMessage SaveSequence(Dictionary<string, int> newSequences);
        SimpleMessage DeleteProject(string code);
        SimpleMessage BespokeProjectEnabled(string code, bool enabled);
        SimpleMessage BuildBespoke();
        SimpleMessage MakeLive();
        /// <summary>
        /// The two flags are independent, so param and results can each be encrypted or left as
        /// given.
        /// </summary>
        void SaveAdditionalLogEntry(string commandName, string keys, string param, string results, bool encryptParam, bool encryptResult);
        List<SystemUserDropDrownModel> GetSystemUsers();
        List<SessionTokenModel> GetSessionTokens();
        /// <summary>
        /// Create and update both return a string, while delete is keyed by the token id string.
        /// </summary>
        string CreateSessionToken(SessionTokenModel model);
        string UpdateSessionToken(SessionTokenModel model);
        bool DeleteSessionToken(string tokenId);
        bool IsFixedFolderSet();
        void RemoveEventHandler();
        SimpleMessage DemoCompanyUpload(string sourceFolder, string systemCode, bool isRestoredRequired);
        SimpleMessage GetBackupsList();
        Dictionary<string, string> GetFixedFolders();
        SimpleMessage GetTaskList(bool includeAll);
        /// <summary>
        /// Takes a from/to date range together with the includeAll flag that GetTaskList also uses.
        /// </summary>
        SimpleMessage GetTaskHistory(bool includeAll, DateTime from, DateTime to);
        SimpleMessage DeleteTask(int planId);
        bool CheckActivationIsValid();
        BespokeLicenceModel GetBespokeLicence();
        SimpleMessage SaveBespokeLicence(BespokeLicenceModel bespokeLicence);
        DataConnectorLicenceModel GetDataConnectorLicence();
        SimpleMessage SaveDataConnectorLicence(DataConnectorLicenceModel dataconnectorLicence);
        List<UserModel> GetOperaUsers();
        /// <summary>
        /// Filtering is given as a pair of strings: a filter and its value.
        /// </summary>
        UserRolesMessage GetUserAndRoles(string filter, string filterValue);
        AllRolesModel GetAllRoles();
        SimpleMessage SaveUsersAndRoles(UserRolesMessage message);
        string GetDomainGroup();
        SimpleMessage SaveDomainGroup(string domain,string group);

        //login
        string GetSAMUserRole();
        bool LoginDefaultUser();
        /// <summary>
        /// Login reports its result as a SimpleMessage, while LoginDefaultUser returns only a bool.
        /// </summary>
        SimpleMessage LoginSAMUser(string username, string password);
        SimpleMessage ChangePassword(string username, string password);
        string GetLoggedInUser();
        bool CheckSAMUserExists(string username);
        SimpleMessage SavePayrollAutoDeploySetting(bool autoDeploy);
        bool GetPayrollAutoDeploySetting();
        /// <summary>
        /// Takes a deployment file path plus extra named string parameters wrapped in a
        /// NamedStringsMessage.
        /// </summary>
        SimpleMessage RapidDeploy(string deploymentFile, NamedStringsMessage extraParameters);
    }
}
