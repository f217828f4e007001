/*
 * Acts as the client-side gateway between the configuration screens and the server. Each public
 * method builds a request message, usually a NamedStringsMessage of key/value pairs. It sends the
 * request through the single connection held in _client with DoServerCommand, then returns the
 * reply or maps it into a view model. Nothing works until PingServer, LoginDefaultUser or
 * LoginSAMUser has created that connection, and each of them replaces any connection held before.
 * Many replies are plain text, which the methods split on CRLF, '|', ',' or ":::" to build models.
 * The instance also keeps state between calls: login details, a cached SQL Server list, a cached
 * activation check, and a progress handler that long-running commands attach to the connection.
 */
using Pegasus.OperaClientDLL.Managed;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.ExtensionMethods;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Pegasus.Opera3SE.SAM.Service
{
    /// <summary>
    /// Holds no locks. The async methods run server calls on tasks that read _client and write
    /// _results, while the caller may still be using the same instance, so overlapping calls share
    /// these fields. Replies are cast directly to the expected message type. A reply of another
    /// type throws InvalidCastException, and a null reply usually throws NullReferenceException at
    /// its first member access.
    /// </summary>
    class DataRepository : IDataRepository
    {
        // Setting wildcards
        private const string SettingWildcardForFte = "FailedTaskEmail.*";

        // Common Sam settings

        private const string SettingForFteEnable = "FailedTaskEmail.Enabled";

        /// <summary>
        /// Read back with string.Empty as its default, unlike the SMTP default addresses, which
        /// come back as null when missing. Because a blank recipient is written as a single space,
        /// a saved blank recipient reads back as " ", not as an empty string.
        /// </summary>
        private const string SettingForFteToAddress = "FailedTaskEmail.ToEmailAddress";

        /// <summary>
        /// Follows the same integer round trip as the enable flag: written with ToString, read with
        /// int.Parse, and "0" when the key is absent.
        /// </summary>
        private const string SettingForFteAttachLog = "FailedTaskEmail.AttachLogFile";

        /// <summary>
        /// The only FailedTaskEmail integer whose read default is not zero. A missing key reads as
        /// 10.
        /// </summary>
        private const string SettingForFteMaxLogSize = "FailedTaskEmail.AttachmentMaxMB";
        /// <summary>
        /// Integer flag written from MarkasHighPriority.ToString() and read with a default of "0".
        /// </summary>
        private const string SettingForFteHighPriority = "FailedTaskEmail.HighPriority";

        /// <summary>
        /// GetDefaultEmailSettings fetches these three SMTP.Default keys through the "SMTP.*"
        /// wildcard and reads them with no default, so a missing key gives null. They are separate
        /// keys from SMTP.FromEmailAddress and SMTP.ToEmailAddress, which the mail server test
        /// settings use.
        /// </summary>
        private const string SettingForSmtpDefaultFromAddress = "SMTP.DefaultFromEmailAddress";

        private const string SettingForSmtpDefaultFromName = "SMTP.DefaultFromEmailName";
        private const string SettingForSmtpDefaultToAddress = "SMTP.DefaultToEmailAddress";
        // Dot net engine commands

        private const string CommandForConfigGetSettings = "Config.GetSettings";

        /// <summary>
        /// Both commands carry a NamedStringsMessage. For reads, the keys are sent with empty
        /// values and the reply holds the stored values; for writes, the pairs carry the values to
        /// save. GetDefaultDataFolder and GetDefaultCoreSQLServerName pass the literal
        /// "Config.GetSettings" instead of this constant's sibling, so renaming the command also
        /// means changing those literals.
        /// </summary>
        private const string CommandForConfigSetSettings = "Config.SetSettings";

        /// <summary>
        /// Null until a ping or login creates a Connection, and null again after LeaveServer. Most
        /// methods use it without a null check, so they may only be called after one of those has
        /// run. When it is replaced, any ProgressEventHandler subscriptions made on the earlier
        /// connection stay on that earlier object.
        /// </summary>
        private IConnection _client;

        /// <summary>
        /// Only HasLoggedIn reads this flag, and no server call checks it. LoginSAMUser never sets
        /// it back to false. After one successful login, a later failed attempt still reports
        /// logged in, while _client already points at the new connection.
        /// </summary>
        private bool _joined;

        /// <summary>
        /// Written only by a successful LoginSAMUser and cleared by LeaveServer. LoginDefaultUser
        /// leaves it untouched, so after a default login it still holds any earlier user name.
        /// </summary>
        private string _loggedInUser;

        /// <summary>
        /// Holds the MessageText of the role lookup reply exactly as received, with no trimming or
        /// validation. GetSAMUserRole returns the last successful user's role until the next
        /// successful LoginSAMUser replaces it.
        /// </summary>
        private string _userRole;

        /// <summary>
        /// Starts with an empty lambda, so adding it to a connection's ProgressReceived never adds
        /// null. Delegates are immutable, so each += onto the connection copies the handler list as
        /// it is at that moment. Handlers added to ProgressEventHandler afterwards are not called
        /// by that subscription, and RemoveEventHandler can detach it only while the list is
        /// unchanged.
        /// </summary>
        public event ProgressReceivedHandler ProgressEventHandler = (c) => { /*do nothing*/ };


        /// <summary>
        /// Kept only in memory for the life of this instance. Nothing here sends it to the server,
        /// and it is null until SaveLastOpenedCompany is called.
        /// </summary>
        private string _lastOpenedCompany;

        /// <summary>
        /// Cache behind GetSQLServers and GetSQLServersAsync. It starts as an empty list so that
        /// the Count check works on the first call. The cached list object itself is returned, so a
        /// caller that adds to or sorts the returned list changes what later calls return.
        /// </summary>
        private List<string> _results = new List<string>();

        /// <summary>
        /// Null means the activation has not been checked yet. CheckActivationIsValid fills it in
        /// once, and SaveActivation replaces it. The public setter lets a caller assign null so
        /// that the next check asks the server again.
        /// </summary>
        public bool? IsActivationValid { get ; set ; }

  
        /// <summary>
        /// Answers from the local flag only and does not contact the server, so it can stay true
        /// after the connection has stopped working.
        /// </summary>
        public bool HasLoggedIn()
        {
            return _joined;
        }

        /// <summary>
        /// Passed as the run-mode argument of DoServerCommand. The scheduled branches of TidySystem
        /// and TidyCompany put a "Planned:..." string in this position instead.
        /// </summary>
        private const string RunModeSync = "Sync";

        /// <summary>
        /// Used only by BuildBespoke. Every other command here runs with RunModeSync or a planned
        /// mode.
        /// </summary>
        private const string RunModeAsync = "Async";

        /// <summary>
        /// Does no work, so _client stays null until PingServer or a login runs.
        /// </summary>
        public DataRepository()
        {
        }

        /// <summary>
        /// Returns the live field, which may be null and is replaced by each ping or login. A
        /// caller that keeps the returned object can end up holding a connection this class no
        /// longer uses.
        /// </summary>
        public IConnection GetConnection()
        {
            return _client;
        }

        /// <summary>
        /// Pings to server to check whether the 3E services is running
        /// </summary>
        /// <returns></returns>
        public bool PingServer()
        {
            bool isPinged = false;

            try
            {
                // Replaces any existing connection without leaving it first.
                _client = new Connection();
                var pingResult = _client.PingServer();
                // This reply text also counts as reachable, so an unconfigured service can still
                // be set up.
                if (pingResult.Success || pingResult.MessageText == "Service is not yet configured.")
                {
                    isPinged = true;
                }
            }
            catch
            {
            }
            // Every exception is swallowed and reported as false. If the Connection constructor
            // throws, _client keeps its previous value; if PingServer throws, _client is already
            // the new connection.
            return isPinged;
        }

        /// <summary>
        /// The server name is sent unchanged, so it can be a bare name or a "server\instance" pair
        /// as produced by GetSQLServers. Only the reply's Success flag is returned, and its
        /// MessageText is dropped.
        /// </summary>
        public bool PingSQLServer(string sqlServerName)
        {
            var details = new NamedStringsMessage();
            details.AddItem("SqlServerName", sqlServerName);
            return ((SimpleMessage)_client.DoServerCommand("Config.PingSQLServer", RunModeSync, details)).Success;
        }

        /// <summary>
        /// _joined is set even when the ping or join fails or throws. The return value is the only
        /// indication of whether the join actually succeeded.
        /// </summary>
        public bool LoginDefaultUser()
        {
            SimpleMessage ping = new SimpleMessage();
            try
            {
                _client = new Connection();

                ping = _client.PingServer();
                // Uses the same reachability rule as PingServer, so an unconfigured service is
                // still joined. When that test fails, the ping reply, with Success false, is what
                // gets returned.
                if (ping.Success || ping.MessageText == "Service is not yet configured.")
                {
                    ping = _client.JoinServer("Core", "SAM", "SAM", false);
                }
            }
            catch
            { }
            _joined = true;
            // If JoinServer throws, ping still holds the earlier ping reply, and that reply's
            // Success is returned. If the ping itself throws, the default SimpleMessage created at
            // the top supplies the result.
            return ping.Success;
        }

        /// <summary>
        /// The session counts as signed in only when both the join and the role lookup succeed. A
        /// join that succeeds but has no role leaves _joined false, although the connection is
        /// kept.
        /// </summary>
        public SimpleMessage LoginSAMUser(string username, string password)
        {
            SimpleMessage result = new SimpleMessage();
            try
            {
                _client = new Connection();
                result = _client.JoinServer("Core", username, password, false);
                // Three outcomes reach the caller. A failed join returns the join reply. A failed
                // role lookup returns that reply while _client stays joined. Success returns the
                // role reply, whose MessageText is the role.
                if (result.Success)
                {
                    //get role
                    result = ((SimpleMessage)_client.DoServerCommand("SAM.GetUserRole", RunModeSync, new EmptyMessage()));
                    if (result.Success)
                    {
                        _userRole = result.MessageText;
                        _loggedInUser = username;
                        _joined = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // If the Connection constructor or JoinServer throws, result is still the empty
                // message created above. If the role lookup throws, the successful join reply is
                // reused. In every case, its flag and text are overwritten with the exception
                // details.
                result.MessageText = ex.Message;
                result.Success = false;
            }
            return result;
        }

        public bool LeaveServer()
        {
            // With no connection the result is true. _userRole is not cleared here.
            bool success = _client?.LeaveServer().Success ?? true;

            // Local state is cleared even when the server reports that leaving failed. If
            // LeaveServer throws, the exception escapes before these lines and all fields keep
            // their values.
            _client = null;
            _joined = false;
            _loggedInUser = null;
            return success;
        }

        public bool GetIsConfigured()
        {
            EmptyMessage messageToSend = new EmptyMessage();
            NamedStringsMessage result = (NamedStringsMessage)_client.DoServerCommand("Config.GetIsConfigured", RunModeSync, messageToSend);

            // Only the exact string "1" counts as configured, so a missing key, "true" or "1 " all
            // give false. TryGetSetting accepts a null message, so a null reply also gives false,
            // but a reply of another message type throws on the cast.
            return TryGetSetting(result, "Configured") == "1";
        }

        public UserConnectionMessage GetUsers()
        {
            EmptyMessage details = new EmptyMessage();
            // Sends an EmptyMessage, so no filter values go with the request, and the reply is
            // returned unchanged.
            return (UserConnectionMessage)_client.DoServerCommand("Config.GetUserConnections", RunModeSync, details);
        }

        /// <summary>
        /// Returns null when the server sends no message. The exception branch assigns the same
        /// message as before, so Message is always entry.Message.
        /// </summary>
        public IEnumerable<ServiceLogModel> GetLogEntries(ServiceLogViewFilterModel filterModel)
        {
            NamedStringsMessage details = new NamedStringsMessage();
            // Both bounds are sent with their default ToString(), so the text the server must
            // parse follows whatever format that produces on this machine.
            details.AddItem("From", filterModel.LogFrom.ToString());
            details.AddItem("To", filterModel.LogTo.ToString());
            EventLogMessage result = (EventLogMessage)_client.DoServerCommand("Config.GetEventLogs", RunModeSync, details);

            // Fields are copied one by one, and GetLogEntriesAsync copies the same list. A field
            // added to ServiceLogModel must be copied in both places.
            List<ServiceLogModel> records = new List<ServiceLogModel>();
            if (result != null)
            {
                // A reply whose EventLogs collection is null throws here even though the reply
                // itself was checked.
                foreach (var entry in result.EventLogs)
                {
                    ServiceLogModel model = new ServiceLogModel();
                    model.EventLoggedAt = entry.EventLoggedAt;
                    model.Exception = entry.Exception;
                    model.Id = entry.Id;
                    model.Keys = entry.Keys;
                    model.Level = entry.Level;
                    model.Logger = entry.Logger;
                    model.Message = entry.Message;

                    if (!string.IsNullOrEmpty(model.Exception))
                    {
                        string[] record = entry.Exception.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
                        if (record != null && record[0].Length > 0)
                        {
                            model.Message = entry.Message;
                        }
                    }

                    records.Add(model);
                }
                return records;
            }

            return null;
        }

        /// <summary>
        /// Unlike GetLogEntries, a null reply here throws instead of returning null.
        /// </summary>
        public async Task<IEnumerable<ServiceLogModel>> GetLogEntriesAsync(ServiceLogViewFilterModel filterModel)
        {
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("From", filterModel.LogFrom.ToString());
            details.AddItem("To", filterModel.LogTo.ToString());
            // The blocking DoServerCommand call runs inside a task created with
            // Task.Factory.StartNew. The lambda reads _client when the task runs, so a login that
            // replaces the connection in the meantime changes which connection is used.
            EventLogMessage result = await Task.Factory.StartNew(() => (EventLogMessage)_client.DoServerCommand("Config.GetEventLogs", RunModeSync, details));

            List<ServiceLogModel> records = new List<ServiceLogModel>();
            // A null EventLogs collection throws here as well, and the exception surfaces when the
            // caller awaits the returned task.
            foreach (var entry in result.EventLogs)
            {
                ServiceLogModel model = new ServiceLogModel();
                model.EventLoggedAt = entry.EventLoggedAt;
                model.Exception = entry.Exception;
                model.Id = entry.Id;
                model.Keys = entry.Keys;
                model.Level = entry.Level;
                model.Logger = entry.Logger;
                model.Message = entry.Message;
                records.Add(model);
            }
            return records;
        }

        public IEnumerable<OperaSystemMessage.OperaSystem> GetOperaSystems()
        {
            EmptyMessage messageToSend = new EmptyMessage();
            // A null reply gives null rather than an empty sequence, so callers must check for it.
            OperaSystemMessage result = (OperaSystemMessage)_client.DoServerCommand("Config.GetOperaSystems", RunModeSync, messageToSend);

            if (result != null)
            {
                return result.OperaSystems;
            }
            return null;
        }

        public int SaveOperaSystem(OperaSystemModel newRecord)
        {
            Int32 operaStatus = 0;

            var os = new OperaSystemMessage();
            // Only Id and Description of the model are sent, added as one item of an
            // OperaSystemMessage rather than as named strings.
            os.AddItem(newRecord.Id, newRecord.Description);
            var returned = (OperaSystemMessage)_client.DoServerCommand("Config.SaveOperaSystem", RunModeSync, os);
            if (returned != null)
            {
                // Status comes from a non-null reply, otherwise 0, so a caller cannot tell a
                // missing reply from a reply whose Status is 0. A reply of another type throws on
                // the cast above.
                operaStatus = returned.Status;
            }
            return operaStatus;
        }

        public MessageBase RenameOperaSystem(OperaSystemModel newRecord)
        {
            var details = new NamedStringsMessage();
            // The system number is sent as Id.ToString(), without the space padding that
            // CreateCompany applies to system numbers. The raw reply is returned, so callers cast
            // it themselves.
            details.AddItem("SystemNumber", newRecord.Id.ToString());
            details.AddItem("SystemName", newRecord.Description);
            return _client.DoServerCommand("Opera.RenameSystem", RunModeSync, details);
        }

        public OperaSystemMessage.OperaSystem GetOperaSystem(string systemCode)
        {
            OperaSystemMessage.OperaSystem system = new OperaSystemMessage.OperaSystem();

            var namedstringsMessage = new NamedStringsMessage();
            namedstringsMessage.AddItem("SystemCode", systemCode);
            var returned = (SimpleMessage)_client.DoServerCommand("Opera.GetSystem", RunModeSync, namedstringsMessage);

            // Success is not checked, so a failed lookup puts the server's failure text into
            // Description. Other fields of the returned system keep their defaults, and a null
            // reply throws here.
            system.Description = returned.MessageText;

            return system;
        }

        public MessageBase GetOperaSystemsName()
        {
            NamedStringsMessage details = new NamedStringsMessage();

            // Sends an empty NamedStringsMessage. The cast to CodeToNameMessage makes a reply of
            // another type fail here rather than in the caller, even though the declared return
            // type is MessageBase.
            return (CodeToNameMessage)_client.DoServerCommand("Opera.AllSystems", RunModeSync, details);
        }

        /// <summary>
        /// Windows authentication is used, so no SQL credentials are sent. The default admin, user
        /// and reporter accounts are created in that order. Each one is attempted only if the
        /// previous step succeeded, and the first failure is returned.
        /// </summary>
        public SimpleMessage ConfigureInitial(ConfigureSettingModel model)
        {
            SimpleMessage result = new SimpleMessage();

            // These checks run before any server call, so an invalid model never reaches the
            // server. CustomDirectory is not validated and is sent as DataPath exactly as given.
            if (model == null)
            {
                throw new Exception("ConfigureSettingModel must not be null.");
            }

            if (string.IsNullOrEmpty(model.DatabaseName))
            {
                throw new Exception("DatabaseName must not be null or empty");
            }

            if (string.IsNullOrEmpty(model.ServerName))
            {
                throw new Exception("ServerName must not be null or empty");
            }

            // This requires _client, so PingServer or a login must have run first.
            if (PingSQLServer(model.ServerName))
            {
                NamedStringsMessage details = new NamedStringsMessage();
                details.AddItem("CoreSqlServer", model.ServerName);
                details.AddItem("CoreSqlDatabase", model.DatabaseName);
                details.AddItem("DataPath", model.CustomDirectory);
                details.AddItem("CoreSqlCredentials", string.Empty); //currently using Windows authentication

                // If this step fails, its reply is returned as it is and no accounts are created.
                // Exceptions from PingSQLServer or from any of these commands are not caught and
                // reach the caller.
                result = (SimpleMessage)_client.DoServerCommand("Config.Initial", RunModeSync, details);

                if (result.Success)
                {
                    details = new NamedStringsMessage();
                    details.AddItem("Username", "admin");
                    details.AddItem("Password", "admin");
                    details.AddItem("Rolename", "samadmin");
                    result = ((SimpleMessage)_client.DoServerCommand("SAM.CreateUser", RunModeSync, details));
                    if (result.Success)
                    {
                        details = new NamedStringsMessage();
                        details.AddItem("Username", "user");
                        details.AddItem("Password", "user");
                        details.AddItem("Rolename", "samuser");
                        result = ((SimpleMessage)_client.DoServerCommand("SAM.CreateUser", RunModeSync, details));
                        if (result.Success)
                        {
                            details = new NamedStringsMessage();
                            details.AddItem("Username", "reporter");
                            details.AddItem("Password", "reporter");
                            details.AddItem("Rolename", "samreporter");
                            result = ((SimpleMessage)_client.DoServerCommand("SAM.CreateUser", RunModeSync, details));
                        }
                    }
                }
            }
            else
            {
                // No server reply exists on this branch. The empty message created at the top is
                // filled in with a local failure text that names the server.
                result.Success = false;
                result.MessageText = "Connection failed to Sql Server " + model.ServerName;
            }

            return result;
        }

        public SimpleMessage CreateSystem(CreateSystemModel systemModel)
        {
            // The system number is sent exactly as given, without the leading-space form that
            // CreateCompany and SaveCompany apply.
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("ServerName", systemModel.ServerName);
            details.AddItem("SystemNumber", systemModel.SystemNumber);
            details.AddItem("SystemName", systemModel.SystemName);

            // This default is unused. The server's reply is always returned.
            SimpleMessage result = new SimpleMessage
            {
                Success = true, //Default if skip creation dialog
                MessageText = string.Empty
            };

            return (SimpleMessage)_client.DoServerCommand("Opera.CreateSystem", RunModeSync, details);
        }

        public MessageBase CreateCompany(CreateCompanyModel model)
        {
            NamedStringsMessage details = new NamedStringsMessage();
            string systemNumber = model.SystemNumber;
            // The system number is sent as two characters with a leading space instead of a
            // leading zero. "1" and "01" both become " 1", while "12" stays "12". An empty or
            // whitespace value becomes "00" and then " 0". The same rule is repeated in
            // SaveCompany, so the two must be changed together.
            systemNumber = systemNumber.Trim().PadLeft(2, '0');
            // Values longer than two characters are not shortened, so "123" is sent as "123". A
            // three-character value with a leading zero keeps only the character at index 1, so
            // "012" becomes " 1". A null SystemNumber throws at Trim.
            if (systemNumber[0] == '0')
            {
                systemNumber = systemNumber.Substring(1, 1);
                systemNumber = " " + systemNumber;
            }
            details.AddItem("SystemNumber", systemNumber);
            details.AddItem("CompanyCode", model.CompanyCode);
            details.AddItem("ServerName", model.ServerName);
            details.AddItem("Seed", model.Seed);

            details.AddItem("CustomDirectory", model.CustomDirectory);
            details.AddItem("CustomCommonDirectory", model.CustomCommonDirectory);

            // Subscribes before the synchronous call so that progress raised during company
            // creation reaches ProgressEventHandler.
            _client.ProgressReceived += ProgressEventHandler;

            // The handler stays subscribed after this returns. Callers detach it with
            // RemoveEventHandler; otherwise each CreateCompany adds another subscription, and
            // later progress events reach the handler more than once.
            return _client.DoServerCommand("Opera.CreateCompany", RunModeSync, details);
        }

        public void RestartServer()
        {
            try
            {
                // Any exception is swallowed, including the one raised when _client is null, and
                // the reply is discarded. The caller cannot tell whether the command was accepted.
                _client.DoServerCommand("Config.Restart", RunModeSync, new EmptyMessage());
            }
            catch
            { }
        }

        public string GetDefaultCommonFolder()
        {
            string result = string.Empty;
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            storedDetails.AddItem("Opera.Folders.Common", string.Empty);
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, storedDetails);
            // GetItem is called twice with the same key, and the result stays empty when the key
            // is missing or empty. The reply is not null-checked, so a null reply throws here,
            // whereas GetRepositoryPath checks for null before reading the same kind of reply.
            if (!string.IsNullOrEmpty(details.GetItem("Opera.Folders.Common")))
            {
                result = details.GetItem("Opera.Folders.Common");
            }
            return result;
        }

        public string GetDefaultDataFolder()
        {
            string result = string.Empty;
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            storedDetails.AddItem("Opera.Folders.Dynamic", string.Empty);
            // Uses the literal command name rather than CommandForConfigGetSettings.
            // GetRepositoryPath asks for the same Dynamic folder key but reads the reply by
            // position.
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand("Config.GetSettings", RunModeSync, storedDetails);
            if (!string.IsNullOrEmpty(details.GetItem("Opera.Folders.Dynamic")))
            {
                result = details.GetItem("Opera.Folders.Dynamic");
            }
            return result;
        }

        public string GetDefaultCoreSQLServerName()
        {
          
            string result = string.Empty;
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            storedDetails.AddItem("Opera.SQLServer.ServerName", string.Empty);
            // Same single-key read as the folder getters. A missing or empty server name comes
            // back as an empty string, never null.
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand("Config.GetSettings", RunModeSync, storedDetails);
            if (!string.IsNullOrEmpty(details.GetItem("Opera.SQLServer.ServerName")))
            {
                result = details.GetItem("Opera.SQLServer.ServerName");
            }
            return result;
        }

        public bool SetDefaultFolders(string dataFolder, string commonFolder)
        {
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("Opera.Folders.Dynamic", dataFolder);
            details.AddItem("Opera.Folders.Common", commonFolder);
            // Both folders are sent in one Config.SetSettings message, so there is no point at
            // which only one of them has been requested.
            var returned = (SimpleMessage)_client.DoServerCommand(CommandForConfigSetSettings, RunModeSync, details);
            // The demo company common path is saved only after the folder settings have been saved
            // successfully.
            if (returned.Success)
            {
                EmptyMessage empty = new EmptyMessage();
                //Save Demo Path to Repository
                return ((SimpleMessage)_client.DoServerCommand("Config.SaveDemoCompanyCommonPath", RunModeSync, empty)).Success;
            }
            else
            {
                return returned.Success;
            }
        }

        public string GetRepositoryPath()
        {
            string result = string.Empty;
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            storedDetails.AddItem("Opera.Folders.Dynamic", string.Empty);
            // NamedStrings is indexed by position below, so this relies on the reply being a
            // NamedStringsMessage. A null reply returns an empty path instead of throwing.
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, storedDetails);
            // Takes the first returned entry instead of looking it up by name, which assumes the
            // server returns only the requested key. "Repository" is appended only when a data
            // folder is set.
            if (details != null && details.NamedStrings.Count > 0)
            {
                if (!string.IsNullOrEmpty(details.NamedStrings[0].ItemValue))
                {
                    result = details.NamedStrings[0].ItemValue;
                }
            }
            if (!string.IsNullOrEmpty(result))
            {
                // For a data folder of X:\Data the result is X:\Data\Repository.
                result = Path.Combine(result, "Repository");
            }
            return result;
        }

        /// <summary>
        /// The first non-empty result is cached for the lifetime of this instance. An empty
        /// enumeration is not cached and will be retried next time. Instances with no instance name
        /// are listed as the bare server name, and named instances as "server\instance".
        /// </summary>
        public List<string> GetSQLServers()
        {
            if (_results.Count > 0)
            {
                return _results;
            }

            List<string> results = new List<string>();
            // SqlDataSourceEnumerator discovers instances over the network and blocks the calling
            // thread. Both passes below run synchronously on that thread.
            SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
            //for some reason GetDataSources doesn't always return an npc server in the
            // first call, but gets it on the second calll [if(i<2]
            for (int i = 0; i < 2; i++)
            {
                foreach (DataRow dataRow in instance.GetDataSources().Rows)
                {
                    // A DBNull InstanceName converts to an empty string through ToString, so it
                    // also takes this branch. For ServerName "DB1" and InstanceName "INST1", the
                    // entry is "DB1\INST1".
                    if (dataRow["InstanceName"].ToString() == string.Empty)
                    {
                        results.Add(dataRow["ServerName"].ToString());
                    }
                    else
                    {
                        results.Add(dataRow["ServerName"].ToString() + "\\" + dataRow["InstanceName"].ToString());
                    }
                }
            }
            // The two passes can list the same server twice. Distinct removes exact duplicates
            // only, so entries that differ in letter case both survive. Sort then uses the default
            // culture-sensitive string comparer.
            results = results.Distinct().ToList();
            results.Sort();
            _results = results;
            return results;
        }


        public async Task<IEnumerable<string>> GetSQLServersAsync()
        {
            // The cache check is repeated here so that a warm call returns without starting a
            // task. Two overlapping cold calls each run the blocking enumeration on a task from
            // Task.Factory.StartNew, and the last one to finish sets _results.
            if (_results.Count > 0)
            {
                return _results;
            }

            var result = await Task.Factory.StartNew(() => GetSQLServers());
            if (result != null)
            {
                return result;
            }

            return null;
        }

        public SimpleMessage GetSystemDatabaseDetails()
        {
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("Item", "sql");

            // Asks for the "sql" item of the system info and returns the reply unchanged.
            // GetLiveModelFolderDetails uses the same request shape with "modellive" against a
            // different command.
            return (SimpleMessage)_client.DoServerCommand("Opera.GetSystemInfo", RunModeSync, details);
        }

        public SimpleMessage GetLiveModelFolderDetails()
        {
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("Item", "modellive");

            // GetAllRoles combines this reply's MessageText with a relative file path without
            // checking Success, so the reply must carry the live model folder path.
            return (SimpleMessage)_client.DoServerCommand("Config.GetServerPath", RunModeSync, details);
        }

        public IEnumerable<CompanyModel> GetCompanies()
        {
            List<CompanyModel> companies = new List<CompanyModel>();
            NamedStringsMessage details = new NamedStringsMessage();

            // ParseCompanies needs a non-null MessageText, because Regex.Match throws
            // ArgumentNullException on null input. Success is not checked, so a failure text is
            // parsed as if it were a list.
            SimpleMessage result = (SimpleMessage)_client.DoServerCommand("Opera.GetMyCompanies", RunModeSync, details);

            // The ArrayList holds strings, and the foreach casts each element back to string.
            ArrayList entries = ParseCompanies(result.MessageText);
            foreach (string rec in entries)
            {
                // A company record is kept only if it starts with "C" and has '|' at index 4, for
                // example "C01A|...". Records shorter than five characters that start with "C"
                // throw IndexOutOfRangeException here.
                if (rec.StartsWith("C") && rec[4] == '|')
                {
                    // ParseCompany calls GetOperaSystem once per record, so N matching records
                    // cost N + 1 server calls in total, even when several companies share a
                    // system.
                    companies.Add(ParseCompany(rec));
                }
            }

            return companies;
        }

        public MessageBase GetOperaCompaniesName()
        {
            NamedStringsMessage details = new NamedStringsMessage();

            // Cast to CodeToNameMessage so that a reply of another type fails here. The request is
            // an empty NamedStringsMessage, the same as GetOperaSystemsName sends.
            return (CodeToNameMessage)_client.DoServerCommand("Opera.AllCompanies", RunModeSync, details);
        }

        public MessageBase GetSystemToCompany()
        {
            NamedStringsMessage details = new NamedStringsMessage();

            // Same pattern as GetOperaCompaniesName, with the reply cast to
            // SystemToCompanyMapMessage.
            return (SystemToCompanyMapMessage)_client.DoServerCommand("Opera.SystemToCompany", RunModeSync, details);
        }

        public async Task<IEnumerable<CompanyModel>> GetCompaniesAsync()
        {
            List<CompanyModel> companies = new List<CompanyModel>();
            EmptyMessage details = new EmptyMessage();

            // Runs the company-list command on a task from Task.Factory.StartNew. It sends an
            // EmptyMessage, where GetCompanies sends an empty NamedStringsMessage.
            await Task.Factory.StartNew(() => (SimpleMessage)_client.DoServerCommand("Opera.GetMyCompanies", RunModeSync, details));

            return companies;
        }

        public SimpleMessage SetCompanyFolders(string systemCode, string companyCode, string dataFolder, string commonFolder)
        {
            // With {0:D2} on a string argument, D2 applies only to numeric types, so systemCode is
            // inserted as it stands. With systemCode "01" and companyCode "A", keys is "C01A".
            string keys = string.Format("C{0:D2}{1}", systemCode, companyCode);
            SimpleMessage result = new SimpleMessage();

            NamedStringsMessage nsDetails = new NamedStringsMessage();
            nsDetails.AddItem("Keys", keys);
            // The count reply is kept in result, so on the refusal branch its Success and
            // MessageText are overwritten with the fixed text below.
            result = (SimpleMessage)_client.DoServerCommand("Opera.GetDataConnectionCount", RunModeSync, nsDetails);

            // Folders are changed only when the server reports exactly "0" data connections for
            // this company. Any other reply, including a failed call, is reported as connected
            // users.
            if (result.Success && result.MessageText == "0")
            {
                result.MessageText = string.Empty;
                NamedStringsMessage details = new NamedStringsMessage();
                details.AddItem("SystemNumber", systemCode);
                details.AddItem("CompanyCode", companyCode);
                details.AddItem("Path", dataFolder);
                details.AddItem("Common", commonFolder);

                // On this branch, the returned message is the reply to the set command. The codes
                // and folders are sent without padding or validation.
                result = (SimpleMessage)_client.DoServerCommand("Config.SetCompanyInfo", RunModeSync, details);
            }
            else
            {
                result.Success = false;
                result.MessageText = "User(s) are connected to this company.";
            }

            return result;
        }

        public bool SaveCompany(SystemCompanyDetailsMessage.CompanyDetailsModel company)
        {
            bool isSuccess = true;
            var ims = new NamedStringsMessage();
            // This four-element array is replaced by the Split result on the next statement, so
            // its length is whatever Split returns. Both CRLF and bare LF count as line breaks,
            // and a CRLF is used up as one break rather than leaving a stray '\r'.
            string[] companyAddressArray = new string[4];
            // Only the first four address lines are sent. Any line beyond the fourth is dropped,
            // and empty lines leave their slot unsent instead of shifting later lines up. A null
            // Address throws.
            companyAddressArray = company.Address.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

            //----Updating systemcode----
            string systemCode = company.SystemCode;
            // Same two-character, space-padded system code rule as CreateCompany. "5" becomes "
            // 5". A null SystemCode throws.
            systemCode = systemCode.Trim().PadLeft(2, '0');
            if (systemCode[0] == '0')
            {
                systemCode = systemCode.Substring(1, 1);
                systemCode = " " + systemCode;
            }
            ims.AddItem("SystemCode", systemCode);

            ims.AddItem("CompanyCode", company.CompanyCode);
            ims.AddItem("CompanyName", company.CompanyName);

            // Each line is trimmed before it is sent. A line holding only spaces is not empty, so
            // it is sent as an empty string rather than skipped, while a truly empty line leaves
            // its AddressN key out of the message.
            if (companyAddressArray.Length > 0 && !string.IsNullOrEmpty(companyAddressArray[0]))
            {
                ims.AddItem("Address1", companyAddressArray[0].Trim());
            }

            if (companyAddressArray.Length > 1 && !string.IsNullOrEmpty(companyAddressArray[1]))
            {
                ims.AddItem("Address2", companyAddressArray[1].Trim());
            }


            if (companyAddressArray.Length > 2 && !string.IsNullOrEmpty(companyAddressArray[2]))
            {
                ims.AddItem("Address3", companyAddressArray[2].Trim());
            }


            if (companyAddressArray.Length > 3 && !string.IsNullOrEmpty(companyAddressArray[3]))
            {
                ims.AddItem("Address4", companyAddressArray[3].Trim());
            }

            // The remaining fields are sent without trimming or null checks, unlike the address
            // lines. The property names HomeCurrentcy and TexDescription are used as the model
            // declares them.
            ims.AddItem("PostCode", company.PostCode);
            ims.AddItem("Telephone", company.Telephone);
            ims.AddItem("Facsimile", company.Facsimile);
            ims.AddItem("Contact", company.Contact);
            ims.AddItem("HomeCurrency", company.HomeCurrentcy);
            ims.AddItem("VATReg", company.VATRegNo);
            ims.AddItem("Tax", company.TexDescription);

            ims.AddItem("CompanyEMail", company.CompanyEmail);
            ims.AddItem("CompanyWebSite", company.CompanyWebSite);
            ims.AddItem("RegNo", company.CompanyRegNo);
            ims.AddItem("BIC", company.CompanyBIC);
            ims.AddItem("IBAN", company.CompanyIBAN);
            ims.AddItem("EORINumber", company.EORINumber);
            ims.AddItem("SecondEORINumber", company.SecondEORINumber);
            ims.AddItem("ThirdEORINumber", company.ThirdEORINumber);
            ims.AddItem("IossOssNumber", company.IossOssNumber);

            // The server's reply decides the result.
            isSuccess = ((SimpleMessage)_client.DoServerCommand("Opera.SaveCompanyDetailInfo", RunModeSync, ims)).Success;

            return isSuccess;
        }

        public SimpleMessage DeleteCompany(string systemCode, string companyCode)
        {
            NamedStringsMessage details = new NamedStringsMessage();
            // Codes are sent without the padding that CreateCompany applies to the system number,
            // so the caller supplies them in their final form.
            details.AddItem("SystemNumber", systemCode);
            details.AddItem("CompanyCode", companyCode);
            // Deletion defaults to a soft delete, which UndoSoftDelete can reverse.
            details.AddItem("HardDelete", "False");//as per requirement Client has requested to have default as soft delete
            return (SimpleMessage)_client.DoServerCommand("Opera.DeleteCompany", RunModeSync, details);
        }

        public void SaveLastOpenedCompany(string company)
        {
            _lastOpenedCompany = company;
        }

        public string GetLastOpenedCompany()
        {
            return _lastOpenedCompany;
        }

        public MailServerSettingsModel GetMailServerSettings()
        {
            MailServerSettingsModel model = new MailServerSettingsModel();
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            // One request carries three wildcard keys so that the SMTP, MSGraph and Email settings
            // come back together. A null reply, or one with no entries, returns the model as
            // constructed, with none of the defaults below applied.
            storedDetails.AddItem("SMTP.*", string.Empty);
            storedDetails.AddItem("MSGraph.*", string.Empty);
            storedDetails.AddItem("Email.*", string.Empty);
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, storedDetails);
            if (details != null && details.NamedStrings.Count > 0)
            {
                
                // A missing ServerType reads as "SMTP". TestMailServerSettings treats any value
                // other than the exact "MSGraph" the same way, so both methods agree on the SMTP
                // fallback.
                model.ServerType = TryGetSetting(details, "Email.ServerType", "SMTP");
                
                model.MSGraphTenantId = TryGetSetting(details, "MSGraph.TenantId");
                model.MSGraphAppId = TryGetSetting(details, "MSGraph.AppId");
                model.MSGraphClientSecret = TryGetSetting(details, "MSGraph.ClientSecret");
                model.SmtpServerName = TryGetSetting(details, "SMTP.ServerName");
                // A present but non-numeric port throws FormatException. A missing key gives 0.
                model.SmtpPortNumber = TryGetSetting(details, "SMTP.Port") == null ? 0 : int.Parse(TryGetSetting(details,"SMTP.Port"));
                model.SmtpUsername = TryGetSetting(details, "SMTP.UserName");
                model.SmtpPassword = TryGetSetting(details, "SMTP.Password");
                // A missing key gives false. Any value other than "True" or "False" (in any case)
                // throws.
                model.SmtpUseSSL = TryGetSetting(details, "SMTP.SSL") != null && bool.Parse(TryGetSetting(details, "SMTP.SSL"));
                // The test addresses use SMTP.FromEmailAddress and SMTP.ToEmailAddress. These are
                // separate keys from the SMTP.DefaultFromEmailAddress and
                // SMTP.DefaultToEmailAddress pair handled by the default email settings methods.
                model.TestFromEmailAddress = TryGetSetting(details, "SMTP.FromEmailAddress");
                model.TestToEmailAddress = TryGetSetting(details, "SMTP.ToEmailAddress");
            }
            return model;
        }

        public bool SaveMailServerSettings(MailServerSettingsModel model)
        {
            var ns = new NamedStringsMessage();
            ns.AddItem("SMTP.ServerName", model.SmtpServerName);
            // Port and SSL are written with ToString so that GetMailServerSettings can read them
            // back with int.Parse and bool.Parse. bool.ToString gives "True" or "False", which
            // bool.Parse accepts.
            ns.AddItem("SMTP.Port", model.SmtpPortNumber.ToString());
            ns.AddItem("SMTP.UserName", model.SmtpUsername);
            ns.AddItem("SMTP.Password", model.SmtpPassword);
            ns.AddItem("SMTP.SSL", model.SmtpUseSSL.ToString());
            ns.AddItem("SMTP.FromEmailAddress", model.TestFromEmailAddress);
            ns.AddItem("SMTP.ToEmailAddress", model.TestToEmailAddress);
            // The SMTP and MSGraph values are all saved whatever ServerType is selected, so
            // switching transport later keeps the other transport's stored settings.
            ns.AddItem("MSGraph.TenantId", model.MSGraphTenantId);
            ns.AddItem("MSGraph.AppId", model.MSGraphAppId);
            ns.AddItem("MSGraph.ClientSecret", model.MSGraphClientSecret);
            ns.AddItem("Email.ServerType", model.ServerType);


            var result = (SimpleMessage)_client.DoServerCommand(CommandForConfigSetSettings, RunModeSync, ns);

            return result.Success;
        }

        public SimpleMessage TestMailServerSettings(MailServerSettingsModel model)
        {
            var ims = new SimpleMessage();
            var details = new NamedStringsMessage();
            details.AddItem("SenderAddress", model.TestFromEmailAddress);
            details.AddItem("SenderDisplay", string.Empty);
            details.AddItem("Subject", "Test email");
            details.AddItem("Recipient", model.TestToEmailAddress);
            details.AddItem("Body", "This test email was sent from Opera 3 SQL SE");
            // Only the exact, case-sensitive value "MSGraph" selects the Graph credentials. Any
            // other ServerType, including null, sends the SMTP fields. Sender and recipient come
            // from the test addresses on the model, not from the default email settings.
            details.AddItem("Transport", model.ServerType);

            if (model.ServerType == "MSGraph")
            {
                details.AddItem("TenantId", model.MSGraphTenantId);
                details.AddItem("AppId", model.MSGraphAppId);
                details.AddItem("ClientSecret", model.MSGraphClientSecret);
            }
            else
            {
                details.AddItem("ServerName", model.SmtpServerName);
                details.AddItem("ServerPort", model.SmtpPortNumber.ToString());
                details.AddItem("ServerUserName", model.SmtpUsername);
                details.AddItem("ServerPassword", model.SmtpPassword);
                details.AddItem("ServerSSL", model.SmtpUseSSL.ToString());
            }

            return (SimpleMessage)_client.DoServerCommand("EM.TestEmailSettings", RunModeSync, details);
        }

        public List<DatabaseInfoModel> GetDatabaseInfo()
        {
            List<DatabaseInfoModel> models = new List<DatabaseInfoModel>();
            DatabaseInfoMessage result = new DatabaseInfoMessage();
            EmptyMessage details = new EmptyMessage();
            // The placeholder message above is replaced by the reply. A null reply or a null
            // DatabaseInfoList throws when the loop starts.
            result = (DatabaseInfoMessage)_client.DoServerCommand("Config.GetDatabaseInfo", RunModeSync, details);

            foreach (DatabaseInfoMessage.DatabaseInfo info in result.DatabaseInfoList)
            {
                DatabaseInfoModel model = new DatabaseInfoModel();
                model.DatabaseState = info.DatabaseState;
                model.SQLDatabaseName = info.SQLDatabaseName;
                model.SQLServerEdition = info.SQLServerEdition;
                model.SQLServerName = info.SQLServerName;
                model.SQLServerProduct = info.SQLServerVersionName;
                model.SQLServerVersion = info.SQLServerProductVersion;
                // Missing descriptions become empty strings. Company and system text is filled in
                // only for databases that belong to a company.
                model.DatabaseDescription = info.DatabaseDescription == null?string.Empty:info.DatabaseDescription;
                if (!string.IsNullOrEmpty(info.CompanyName))
                {
                    // CompanyCode, SystemCode and SystemName must be non-null whenever CompanyName
                    // is set, because each one is trimmed. For code "A " and name "Alpha", the
                    // text is "(A) - Alpha".
                    model.Company =$"({info.CompanyCode.Trim()}) - {info.CompanyName.Trim()}";
                    model.System = $"({Utility.SystemCodeForDisplay(info.SystemCode.Trim())}) - {info.SystemName.Trim()}";
                }
                models.Add(model);
            }

            return models;
        }

        public DefaultEmailSettingsModel GetDefaultEmailSettings()
        {
            DefaultEmailSettingsModel ret = new DefaultEmailSettingsModel();
            NamedStringsMessage regionMessageToSend = new NamedStringsMessage();
            // The SMTP wildcard supplies the three SMTP.Default keys, and the FailedTaskEmail
            // wildcard supplies the rest. A null or empty reply leaves the model as constructed.
            regionMessageToSend.AddItem("SMTP.*", string.Empty);
            regionMessageToSend.AddItem(SettingWildcardForFte, string.Empty);
            NamedStringsMessage result = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, regionMessageToSend);
            if (result != null && result.NamedStrings.Count > 0)
            {
                // These three keys have no default, so a missing key leaves the property null.
                ret.FromEmailAddress = TryGetSetting(result, SettingForSmtpDefaultFromAddress);
                ret.FromEmailName = TryGetSetting(result, SettingForSmtpDefaultFromName);
                ret.ToEmailAddress = TryGetSetting(result, SettingForSmtpDefaultToAddress);
                // Missing failure-email settings fall back to 0, except the maximum attachment
                // size, which falls back to 10. A non-integer stored value throws.
                ret.EnableEmail = int.Parse(TryGetSetting(result, SettingForFteEnable, "0"));
                ret.ToSendEmailAddress = TryGetSetting(result, SettingForFteToAddress, string.Empty);
                ret.AttachLogToEmail = int.Parse(TryGetSetting(result, SettingForFteAttachLog, "0"));
                ret.MaxLogSize = int.Parse(TryGetSetting(result, SettingForFteMaxLogSize, "10"));
                ret.MarkasHighPriority = int.Parse(TryGetSetting(result, SettingForFteHighPriority, "0"));
            }
            return ret;
        }


        public bool SaveDefaultEmailSettings(DefaultEmailSettingsModel model)
        {
            var ns = new NamedStringsMessage();
            ns.AddItem(SettingForSmtpDefaultFromAddress, model.FromEmailAddress);
            ns.AddItem(SettingForSmtpDefaultFromName, model.FromEmailName);
            ns.AddItem(SettingForSmtpDefaultToAddress, model.ToEmailAddress);
            // Integer flags are written with ToString so that GetDefaultEmailSettings can read
            // them back with int.Parse.
            ns.AddItem(SettingForFteEnable, model.EnableEmail.ToString());

            
            // An empty recipient is stored as a single space instead of an empty string.
            if(model.ToSendEmailAddress==null ||  model.ToSendEmailAddress=="")
            {
                ns.AddItem(SettingForFteToAddress, " ");
            }
            else
            {
                ns.AddItem(SettingForFteToAddress, model.ToSendEmailAddress);
            }

            ns.AddItem(SettingForFteAttachLog, model.AttachLogToEmail.ToString());
            ns.AddItem(SettingForFteMaxLogSize, model.MaxLogSize.ToString());
            ns.AddItem(SettingForFteHighPriority, model.MarkasHighPriority.ToString());

            var result = (SimpleMessage)_client.DoServerCommand(CommandForConfigSetSettings, RunModeSync, ns);

            return result.Success; ;
        }

        public List<string> GetAvailablePrinters()
        {
            List<string> printers = new List<string>();
            NamedStringsMessage detailsToSend = new NamedStringsMessage();
            detailsToSend.AddItem("Filter", string.Empty);
            SimpleMessage result = (SimpleMessage)_client.DoServerCommand("Config.GetPrinterInfo", RunModeSync, detailsToSend);
            if (result != null && !string.IsNullOrEmpty(result.MessageText))
            {
                // Both CRLF and LF split lines. StringSplitOptions.None keeps empty entries, so a
                // trailing line break adds an empty printer name at the end. A null or empty reply
                // returns an empty list.
                printers = result.MessageText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();
            }

            return printers;
            
        }

        public List<string> GetSavedPrinters()
        {
            List<string> printers = new List<string>();
            string savedList = string.Empty;

            NamedStringsMessage detailsToSend = new NamedStringsMessage();
            detailsToSend.AddItem("Printers.SavedPrinters", string.Empty);
            NamedStringsMessage result = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, detailsToSend);

            if (result != null && result.NamedStrings.Count > 0)
            {
                savedList = TryGetSetting(result, "Printers.SavedPrinters");

            }


            if (!string.IsNullOrEmpty(savedList))
            {
                // No trimming is applied, so "A, B" yields "A" and " B". A printer name that
                // itself contains a comma comes back as two entries, because SavePrinters joins
                // with a bare comma.
                printers = savedList.Split(',').ToList();
            }

            return printers;
        }

        public bool SavePrinters(List<string> printerNameList)
        {
            string newList = string.Empty;
            // An empty list is saved as an empty string, which GetSavedPrinters reads back as an
            // empty list. A null list throws at ToArray.
            newList = string.Join(",", printerNameList.ToArray());

            NamedStringsMessage ns  = new NamedStringsMessage();
            ns.AddItem("Printers.SavedPrinters", newList);

            var result = (SimpleMessage)_client.DoServerCommand(CommandForConfigSetSettings, RunModeSync, ns);

            return result.Success;
        }

        public List<ServerInfoReportModel> GetServerInfoReport(string filter)
        {
            List<ServerInfoReportModel> serverInfoList = new List<ServerInfoReportModel>();
            NamedStringsMessage detailsToSend = new NamedStringsMessage();
            detailsToSend.AddItem("Filter", filter);
            SimpleMessage result = (SimpleMessage)_client.DoServerCommand("Config.GetServerInfo", RunModeSync, detailsToSend);
            // For "ServerVersion", the whole MessageText becomes one entry without splitting on
            // ":::", and CheckActivationIsValid compares that raw text with the activation
            // version. Any other filter is parsed as Key:::Value lines.
            if (filter == "ServerVersion")
            {
                if (result != null && !string.IsNullOrEmpty(result.MessageText))
                {
                    ServerInfoReportModel model = new ServerInfoReportModel
                    {
                        Key = "ServerVersion",
                        Value = result.MessageText
                    };
                    serverInfoList.Add(model);
                }
            }
            else
            {
                if (result != null && !string.IsNullOrEmpty(result.MessageText))
                {
                    // Lines without ":::" are skipped, and keys and values are kept untrimmed. For
                    // "Edition:::Standard" the entry is Key "Edition" and Value "Standard".
                    foreach (string record in result.MessageText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                    {
                        if (!string.IsNullOrEmpty(record) && record.Contains(":::"))
                        {
                            ServerInfoReportModel model = new ServerInfoReportModel();
                            // Only the first ":::" split matters. Text after a second ":::" is
                            // dropped from Value.
                            string[] recordarray = record.Split(new string[] { ":::" }, StringSplitOptions.None);
                            model.Key = recordarray[0];
                            model.Value = recordarray[1];
                            serverInfoList.Add(model);
                        }
                    }
                }
            }
            return serverInfoList;
        }

        public ActivationModel GetActivation()
        {
            ActivationModel activation = new ActivationModel();
            EmptyMessage toSend = new EmptyMessage();
            // Success is not checked, so any non-empty MessageText is parsed. An empty one returns
            // a model with every field at its default.
            SimpleMessage result = (SimpleMessage)_client.DoServerCommand("Config.GetActivations", RunModeSync, toSend);
            // ActivationKey and SerialNumber, which SaveActivation sends, are not among the keys
            // handled below, so this method never fills them in.
            if (result != null && !string.IsNullOrEmpty(result.MessageText))
            {
                foreach (string record in result.MessageText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                {
                    if (!string.IsNullOrEmpty(record) && record.Contains(":::"))
                    {
                        // Unknown keys are skipped. A repeated key keeps its last value.
                        string[] sam = record.Split(new string[] { ":::" }, StringSplitOptions.None);
                        switch (sam[0])
                        {
                            case "CompanyName":
                                activation.CompanyName = sam[1];
                                break;
                            case "AddressLine1":
                                activation.AddressLine1 = sam[1];
                                break;
                            case "AddressLine2":
                                activation.AddressLine2 = sam[1];
                                break;
                            case "AddressLine3":
                                activation.AddressLine3 = sam[1];
                                break;
                            case "AddressLine4":
                                activation.AddressLine4 = sam[1];
                                break;
                            case "AddressLine5":
                                activation.AddressLine5 = sam[1];
                                break;
                            case "PostCode":
                                activation.PostCode = sam[1];
                                break;
                            case "LicenceNumber":
                                activation.LicenceNumber = sam[1];
                                break;
                            case "VersionNumber":
                                activation.VersionNumber = sam[1];
                                break;
                            case "NoOfUsers":
                                activation.NoOfUsers = sam[1];
                                break;
                            case "NoOfCompanies":
                                activation.NoOfCompanies = sam[1];
                                break;
                            case "NoOfEmployees":
                                activation.NoOfEmployees = sam[1];
                                break;
                            case "ActivationDate":
                                activation.ActivationDate = sam[1];
                                break;
                            case "ActiveModules":
                                activation.ActiveModules = sam[1];
                                break;
                            // continue moves to the next record, which here has the same effect as
                            // break.
                            default:
                                continue;
                        }
                    }
                }
            }
            return activation;
        }

        public SimpleMessage SaveActivation(ActivationModel model)
        {
            NamedStringsMessage details = new NamedStringsMessage();
            // VersionNumber, ActiveModules and the user, company and employee counts are not sent.
            // Those fields are filled only when the activation is read back.
            details.AddItem("CompanyName", model.CompanyName);
            details.AddItem("AddressLine1", model.AddressLine1);
            details.AddItem("AddressLine2", model.AddressLine2);
            details.AddItem("AddressLine3", model.AddressLine3);
            details.AddItem("AddressLine4", model.AddressLine4);
            details.AddItem("AddressLine5", model.AddressLine5);
            details.AddItem("PostCode", model.PostCode);
            details.AddItem("LicenceNumber", model.LicenceNumber);
            details.AddItem("ActivationDate", model.ActivationDate);
            details.AddItem("ActivationKey", model.ActivationKey);
            details.AddItem("SerialNumber", model.SerialNumber);

            SimpleMessage result = (SimpleMessage)_client.DoServerCommand("Config.SaveActivations", RunModeSync, details);
            // Replaces the cached activation check with the result of this save.
            IsActivationValid = result.Success;

            return result;
        }

        public SystemCompanyDetailsMessage GetAllSystemsCompanies(bool includeSoftDeletedCompanies)
        {
            var details = new NamedStringsMessage();
            // The flag is sent as "True" or "False", from bool.ToString().
            details.AddItem("IncludeSoftDeletedCompanies", includeSoftDeletedCompanies.ToString());
            return (SystemCompanyDetailsMessage)_client.DoServerCommand("Opera.AllSystemsCompanies", RunModeSync, details);
        }

        public string GetInactiveMsgRetDays()
        {
            string result = string.Empty;
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            storedDetails.AddItem("Opera.TidySystem.InactiveMsgRetDays", string.Empty);
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, storedDetails);
            if (details != null && details.NamedStrings.Count > 0)
            {
                // If the reply has entries but lacks this key, TryGetSetting returns null, so this
                // method can return null as well as an empty string.
                result = TryGetSetting(details, "Opera.TidySystem.InactiveMsgRetDays");
            }
            return result;
        }


        public SimpleMessage SaveInactiveMsgRetDays(string retentionDays)
        {
            var details = new NamedStringsMessage();
            // The retention value is sent as given, with no check that it is a number.
            details.AddItem("Opera.TidySystem.InactiveMsgRetDays", retentionDays);

            return (SimpleMessage)_client.DoServerCommand(CommandForConfigSetSettings, RunModeSync, details);
        }


        /// <summary>
        /// A scheduled run is sent as a "Planned:" run mode with the date as dd/MM/yyyy and the
        /// time as HH:mm in the current culture. An immediate run reports progress through
        /// ProgressReceived.
        /// </summary>
        public SimpleMessage TidySystem(string tidySystemPayload, bool isScheduled, DateTime scheduledDate)
        {
            // Both branches replace this message with the server reply, so its initial values are
            // never returned.
            var returned = new SimpleMessage { Success = true, MessageText = string.Empty };
            var details = new NamedStringsMessage();
            details.AddItem("TidySystemPayload", tidySystemPayload);
            if (isScheduled)
            {

                // In custom formats, "/" and ":" become the current culture's date and time
                // separators. On a culture whose date separator is ".", the days value arrives as
                // dd.MM.yyyy. The value is formatted as it stands, with no time-zone information.
                returned = (SimpleMessage)_client.DoServerCommand("Opera.TidySystem", "Planned:name=\"TidySystem\" description=\"Tidy System\" mode=\"single\" days=\"" + scheduledDate.ToString("dd/MM/yyyy") + "\" time=\"" + scheduledDate.ToString("HH:mm") + "\"", details);
                if (returned.Success)
                {
                    // Only a successful schedule gets the confirmation text. A failed one returns
                    // the server's own message unchanged.
                    returned.MessageText = "Tidy system has been scheduled to run on " + scheduledDate.ToString("dd MMM yyyy HH:mm") + ".";
                }
            }
            else
            {
                // Each call adds the handler again without removing it first. RemoveEventHandler
                // detaches only one subscription, so several immediate runs multiply progress
                // callbacks.
                _client.ProgressReceived += ProgressEventHandler;
                returned = (SimpleMessage)_client.DoServerCommand("Opera.TidySystem", RunModeSync, details);
                if (returned.Success)
                {
                    returned.MessageText = "Tidying system is now complete.";
                }
                else
                {
                    // The server's text follows a fixed first line, joined with "\n" rather than
                    // Environment.NewLine.
                    returned.MessageText = "Tidying system failed.\n" + returned.MessageText;
                }
            }
            return returned;
        }


        public SimpleMessage TidyCompany(TidyCompanyMessage tidyCompanyPayload, bool isScheduled, DateTime scheduledDate)
        {
            var returned = new SimpleMessage { Success = true, MessageText = string.Empty };
            if (isScheduled)
            {
                // Mirrors TidySystem, except that the TidyCompanyMessage is sent as the payload
                // itself, and the confirmation text below has no closing full stop.
                returned = (SimpleMessage)_client.DoServerCommand("Opera.TidyCompany", "Planned:name=\"TidyCompany\" description=\"Tidy Company\" mode=\"single\" days=\"" + scheduledDate.ToString("dd/MM/yyyy") + "\" time=\"" + scheduledDate.ToString("HH:mm") + "\"", tidyCompanyPayload);
                if (returned.Success)
                {
                    returned.MessageText = "Tidy company has been scheduled to run on " + scheduledDate.ToString("dd MMM yyyy HH:mm");
                }
            }
            else
            {
                _client.ProgressReceived += ProgressEventHandler;
                returned = (SimpleMessage)_client.DoServerCommand("Opera.TidyCompany", RunModeSync, tidyCompanyPayload);
                if (returned.Success)
                {
                    returned.MessageText = "Tidying company is now complete.";
                }
                else
                {
                    returned.MessageText = "Tidying company failed.\n" + returned.MessageText;
                }
            }
            return returned;
        }


        public SimpleMessage UndoSoftDelete(string systemCode, string companyCode)
        {
            var details = new NamedStringsMessage();
            // Reverses the soft delete that DeleteCompany requests. The codes are sent unpadded,
            // in the same form DeleteCompany sends them.
            details.AddItem("SystemNumber", systemCode);
            details.AddItem("CompanyCode", companyCode);

            return (SimpleMessage)_client.DoServerCommand("Opera.UndoSoftDeleteCompany", RunModeSync, details);
        }

        /// <summary>
        /// A .zip file is sent alone. A .txt file causes its whole folder to be sent, recursively.
        /// Any other extension sends nothing and returns the "valid file" error.
        /// </summary>
        public SimpleMessage UploadBespokeProject(string bespokeFilePath)
        {
            MultiFileMessage projectArchive = new MultiFileMessage();
            
            if (string.IsNullOrEmpty(bespokeFilePath))
            {
                return new SimpleMessage() {Success = false, MessageText = "Must select at least one file"};
            }

            FileInfo fileInfo = new FileInfo(bespokeFilePath);
            // The extension comparison lowercases, so ".ZIP" also qualifies. The .zip is read
            // fully into memory and sent under its file name, without the folder.
            if (fileInfo.Extension.ToLower() == ".zip")
            {
                var bytes = File.ReadAllBytes(bespokeFilePath);
                projectArchive.AddItem(fileInfo.Name, bytes);
            }
            else if (fileInfo.Extension.ToLower() == ".txt")
            {
                var folder = fileInfo.Directory.FullName;
                projectArchive.AddDirectoryContents(string.Empty, folder, true);
            }
            // A .txt file in an empty folder also ends up with no files, and it gets the same
            // error as an unsupported extension.
            if (projectArchive.FileContents.Count > 0)
            {
                return (SimpleMessage)_client.DoServerCommand("Bespoke.UploadProject", RunModeSync, projectArchive);
            }
            else
            {
                return new SimpleMessage() { Success = false, MessageText = "Must select at least one valid file" };
            }
        }

        public BespokeProjectsMessage GetBespokeProjects(string source)
        {
            var details = new NamedStringsMessage();
            // The source is sent as given, and the reply is cast to BespokeProjectsMessage, so a
            // reply of another type throws here.
            details.AddItem("Source", source);
            return (BespokeProjectsMessage)_client.DoServerCommand("Bespoke.GetProjects", RunModeSync, details);
        }

        public SimpleMessage SaveSequence(Dictionary<string, int> newSequences)
        {
            var details = new NamedStringsMessage();
            // Each project code is a key, and its value is the sequence number.
            foreach (var sequence in newSequences)
            {
                details.AddItem(sequence.Key, sequence.Value.ToString());
            }
            // An empty dictionary sends an empty message. Items are added in the dictionary's
            // enumeration order, not in order of their sequence values.
            return (SimpleMessage)_client.DoServerCommand("Bespoke.SequenceProjects", RunModeSync, details);
        }

        //return results via _client.ProgressReceived
        public SimpleMessage BuildBespoke()
        {
            var details = new NamedStringsMessage();

            _client.ProgressReceived += ProgressEventHandler;

            // This is the only command sent with RunModeAsync; MakeLive attaches the same handler
            // but runs synchronously. As in the other progress-reporting calls, the handler stays
            // attached afterwards.
            return (SimpleMessage)_client.DoServerCommand("Bespoke.Combine", RunModeAsync, details);
        }

        //return results via _client.ProgressReceived
        public SimpleMessage MakeLive()
        {
            var details = new NamedStringsMessage();

            // As with BuildBespoke, each call adds one more subscription until RemoveEventHandler
            // runs.
            _client.ProgressReceived += ProgressEventHandler;

            return (SimpleMessage)_client.DoServerCommand("Bespoke.MakeLive", RunModeSync, details);
        }
        //id: code, value: enabled
        public SimpleMessage BespokeProjectEnabled(string code, bool enabled)
        {
            var details = new NamedStringsMessage();
            // The project code itself is the key, and the flag is sent as "True" or "False", so
            // one call changes one project.
            details.AddItem(code, enabled.ToString());
            return (SimpleMessage)_client.DoServerCommand("Bespoke.EnableProjects", RunModeSync, details);
        }
        public SimpleMessage DeleteProject(string code)
        {
            var details = new NamedStringsMessage();
            // The code is the key, with an empty value.
            details.AddItem(code, string.Empty);
            return (SimpleMessage)_client.DoServerCommand("Bespoke.DeleteProjects", RunModeSync, details);
        }

        public void SaveAdditionalLogEntry(string commandName, string keys, string commandParam, string commandResults, bool encryptParam, bool encryptResult)
        {
            var details = new NamedStringsMessage();
            details.AddItem("DoEncryptParam", encryptParam.ToString());
            details.AddItem("DoEncryptResult", encryptResult.ToString());
            details.AddItem("Command", commandName);
            details.AddItem("Keys", keys);
            details.AddItem("CommandParam", commandParam);
            details.AddItem("CommandResults", commandResults);
           
            // The reply is discarded, so a failed write is not reported, but exceptions from the
            // call still reach the caller. Both encryption flags are sent as "True" or "False".
            _client.DoServerCommand("Config.SaveAdditionalLogEntry", RunModeSync, details);
        }

        public List<SystemUserDropDrownModel> GetSystemUsers()
        {
            var result = (SimpleMessage)_client.DoServerCommand("Opera.AllSystemUsers", RunModeSync, new EmptyMessage());
            List<SystemUserDropDrownModel> ret = new List<SystemUserDropDrownModel>();
            // MessageText must not be null. Unlike GetOperaUsers, Success is not checked here.
            foreach (var output in result.MessageText.Split(new[] { System.Environment.NewLine }, StringSplitOptions.None))
            {
                if (!string.IsNullOrEmpty(output))
                {
                    // A non-empty line without '|' throws at item[1]. For "1|USR1,Full Name" the
                    // model gets SystemId "1" and User "USR1". Lines are split on
                    // Environment.NewLine, so on Windows a reply that uses LF only is not split.
                    var item = output.Split('|');
                    // Only the text before the first comma is kept as the user. If there is no
                    // comma, the whole field is kept.
                    SystemUserDropDrownModel model = new SystemUserDropDrownModel { SystemId = item[0], User = item[1].BeforeFirst(',', DelimiterNotFoundOption.WholeString) };
                    ret.Add(model);
                }
            }
            return ret.ToList();
        }

        public List<SessionTokenModel> GetSessionTokens()
        {
            var returned = new NamedStringsMessage();

            var result = (PrimarySessionTokensMessage)_client.DoServerCommand("UserSession.GetPSTs", RunModeSync, returned);
            List<SessionTokenModel> models = new List<SessionTokenModel>();
            // TokenId maps to Data1 and Check maps to Data2. CreateSessionToken and
            // UpdateSessionToken map them back the same way, so the three methods must change
            // together. A null reply or null Tokens throws here.
            foreach (var token in result.Tokens)
            {
                SessionTokenModel model = new SessionTokenModel
                {
                    Data1 = token.TokenId,
                    Data2 = token.Check,
                    MapToUserName = token.UserName,
                    MapToUserType = token.UserType,
                    Notes = token.Notes,
                    IsConcurrentUse = token.Concurrent,
                    IsDataConnectorUse = token.DataConnector
                };
                models.Add(model);
            }
            return models;
        }

        public string CreateSessionToken(SessionTokenModel model)
        {
            var returned = new NamedStringsMessage();
            returned.AddItem("UserType", model.MapToUserType);
            returned.AddItem("UserName", model.MapToUserName);
            returned.AddItem("Notes", model.Notes);
            returned.AddItem("TokenId", model.Data1);
            returned.AddItem("Check", model.Data2);
            returned.AddItem("Concurrent", model.IsConcurrentUse.ToString());
            returned.AddItem("DataConnector", model.IsDataConnectorUse.ToString());

            var result = (SimpleMessage)_client.DoServerCommand("UserSession.CreatePST", RunModeSync, returned);

            // Only MessageText is returned and Success is dropped, so callers must tell success
            // from failure by the text.
            return result.MessageText;
        }

        public string UpdateSessionToken(SessionTokenModel model)
        {
            var returned = new NamedStringsMessage();
            returned.AddItem("UserType", model.MapToUserType);
            returned.AddItem("UserName", model.MapToUserName);
            returned.AddItem("Notes", model.Notes);
            returned.AddItem("TokenId", model.Data1);
            returned.AddItem("Check", model.Data2);
            returned.AddItem("Concurrent", model.IsConcurrentUse.ToString());
            returned.AddItem("DataConnector", model.IsDataConnectorUse.ToString());

            // Sends the same seven keys as CreateSessionToken and differs only in the command
            // name.
            var result = (SimpleMessage)_client.DoServerCommand("UserSession.UpdatePST", RunModeSync, returned);

            return result.MessageText;
        }

        public bool DeleteSessionToken(string tokenId)
        {
            var returned = new NamedStringsMessage();
            returned.AddItem("TokenId", tokenId);

            // Returns only Success, and the server's message text is dropped.
            var result = (SimpleMessage)_client.DoServerCommand("UserSession.DeletePST", RunModeSync, returned);

            return result.Success;
        }

        public bool IsFixedFolderSet()
        {
            bool result = false;
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            storedDetails.AddItem("Opera.Folders.FixedCommon", string.Empty);
            // A null reply throws at GetItem, because details is not null-checked.
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, storedDetails);
            // True only when FixedCommon holds a non-empty value. The inner check can never be
            // true.
            if (!string.IsNullOrEmpty(details.GetItem("Opera.Folders.FixedCommon")))
            {
                if (string.IsNullOrEmpty(details.GetItem("Opera.Folders.FixedCommon")))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        public void RemoveEventHandler()
        {
            // Removal matches the delegate's whole invocation list. It detaches one subscription
            // only if ProgressEventHandler has not gained or lost handlers since the += that added
            // it. A connection replaced by a ping or login keeps its subscriptions, because only
            // the current _client is touched.
            if (_client != null)
            {
                _client.ProgressReceived -= ProgressEventHandler;
            }
        }

        /// <summary>
        /// The upload returns the backup file name in MessageText, and that name is then used for
        /// the restore. The restore runs only when both the upload succeeded and a restore was
        /// requested.
        /// </summary>
        public SimpleMessage DemoCompanyUpload(string sourceFile, string systemCode, bool isRestoredRequired)
        {
            SimpleMessage result = new SimpleMessage();
            result.Success = false;
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("UploadType", "DemoCompanyOnly");
            // sourceFile is sent as a string value, not as file bytes the way UploadBespokeProject
            // sends a .zip.
            details.AddItem("ZipFileSource", sourceFile);
            result = (SimpleMessage)_client.DoServerCommand("Opera.CompanyUpload", RunModeSync, details);

            string backupFileName = result.MessageText;
            // The non-short-circuit & is safe here because both operands are plain booleans.
            if (result.Success & isRestoredRequired)
            {
                NamedStringsMessage nsDetails = new NamedStringsMessage();
                // "C00Z" is the keys value used for the demo company's connection count. A restore
                // into system "0" is refused while users are connected.
                nsDetails.AddItem("Keys", "C00" + "Z");
                result = (SimpleMessage)_client.DoServerCommand("Opera.GetDataConnectionCount", RunModeSync, nsDetails);

                if (result.Success && result.MessageText == "0")
                {                    
                    details = new NamedStringsMessage();
                    details.AddItem("TargetSystemId", "0");
                    details.AddItem("BackupFile", backupFileName);

                    // As in CreateCompany, the handler stays attached after the restore until
                    // RemoveEventHandler is called.
                    _client.ProgressReceived += ProgressEventHandler;
                    result = (SimpleMessage)_client.DoServerCommand("Opera.RestoreCompanies", RunModeSync, details);
                    return result;
                }
                else
                {
                    result.Success = false;
                    result.MessageText = "User(s) are connected to demo company.";
                }
            }
            // When no restore was requested, or the upload failed, the upload reply is returned;
            // on success its MessageText holds the backup file name.
            return result;
        }

        public SimpleMessage GetBackupsList()
        {
            SimpleMessage result = new SimpleMessage();
            result.Success = false;
            NamedStringsMessage details = new NamedStringsMessage();
            // Lists backups for target system "0", the same target that DemoCompanyUpload restores
            // into.
            details.AddItem("TargetSystemId", "0");
            return (SimpleMessage)_client.DoServerCommand("Opera.ListBackups", RunModeSync, details);
        }

        public Dictionary<string, string> GetFixedFolders()
        {
            Dictionary<string, string> folders = new Dictionary<string, string>();
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            // One wildcard key requests the folder settings, and only the two fixed folders are
            // read from the reply. A null reply throws at GetItem.
            storedDetails.AddItem("Opera.Folders.*", string.Empty);
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, storedDetails);
            // Missing or empty fixed folders are left out of the dictionary instead of being
            // stored as empty.
            string fixedDataFolder = details.GetItem("Opera.Folders.FixedDynamic");
            string fixedCommonFolder = details.GetItem("Opera.Folders.FixedCommon");
            // The dictionary keys are "FixedCommonFolder" and "FixedDataFolder", not the setting
            // names, so callers look the folders up by these names.
            if (!string.IsNullOrEmpty(fixedCommonFolder))
            {
                folders.Add("FixedCommonFolder", fixedCommonFolder);
            }

            if (!string.IsNullOrEmpty(fixedDataFolder))
            {
                folders.Add("FixedDataFolder", fixedDataFolder);
            }

            return folders;
        }

        public SimpleMessage GetTaskList1(bool includeAll)
        {
            SimpleMessage result = new SimpleMessage();
            result.Success = false;
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("IncludeAllTasks", includeAll.ToString());
            // Sends the same command and message as GetTaskList, with includeAll sent as "True" or
            // "False".
            return (SimpleMessage)_client.DoServerCommand("Scheduler.GetTaskList", RunModeSync, details);
        }

        public SimpleMessage GetTaskList(bool includeAll)
        {
            SimpleMessage result = new SimpleMessage();
            result.Success = false;
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("IncludeAllTasks", includeAll.ToString());
            return (SimpleMessage)_client.DoServerCommand("Scheduler.GetTaskList", RunModeSync, details);
        }

        public SimpleMessage GetTaskHistory(bool includeAll, DateTime from, DateTime to)
        {
            SimpleMessage result = new SimpleMessage();
            result.Success = false;
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("IncludeAllTasks", includeAll.ToString());
            // Both bounds use DateTime.ToString() with no format, so the text depends on the
            // current culture, including whether the day or the month comes first.
            details.AddItem("DateFrom", from.ToString());
            details.AddItem("DateTo", to.ToString());
            return (SimpleMessage)_client.DoServerCommand("Scheduler.GetTaskHistoryList", RunModeSync, details);
        }

        /// <summary>
        /// A planId of 0 deletes every task. Any other value deletes only that plan.
        /// </summary>
        public SimpleMessage DeleteTask(int planId)
        {
            bool all = planId == 0;
            NamedStringsMessage details = new NamedStringsMessage();
            SimpleMessage result = new SimpleMessage();
            result.Success = false;
            if (all)
            {
                details.AddItem("DeleteAllTasks", "True");
            }
            else
            {
                details.AddItem("DeleteAllTasks", "False");
                // Any non-zero planId, including a negative one, is sent as a single Id with
                // DeleteAllTasks set to "False".
                details.AddItem("Id", planId.ToString());
            }
            return (SimpleMessage)_client.DoServerCommand("Scheduler.DeleteTask", RunModeSync, details);
        }

        /// <summary>
        /// The result is cached in IsActivationValid after the first check, and SaveActivation
        /// overwrites it. The activation is valid when the versions match exactly, or when the
        /// first dot-separated part matches and the first character of the second part matches.
        /// Server "3.12.1" with activation "3.1" is valid. "4.1" against "3.1" is not.
        /// </summary>
        public bool CheckActivationIsValid()
        {
            //set up cached value if it does not exsit
            if(!IsActivationValid.HasValue)
            {
                // GetActivation is a server call, so the first check costs up to two round trips:
                // the activation, then the server version. An exception from either call
                // propagates and leaves IsActivationValid null, so the next call tries again.
                ActivationModel userActiviation = GetActivation();
                if (string.IsNullOrEmpty(userActiviation.VersionNumber))
                {
                    this.IsActivationValid = false;
                    return this.IsActivationValid.Value ;
                }

                List<ServerInfoReportModel> serverInfo = GetServerInfoReport("ServerVersion");
                if (serverInfo == null || serverInfo.Count == 0)
                {
                    this.IsActivationValid = false;
                    return this.IsActivationValid.Value;
                }

                // GetServerInfoReport("ServerVersion") returns at most one entry, holding the raw
                // server reply text.
                string ver = serverInfo.FirstOrDefault().Value;
                if (ver == userActiviation.VersionNumber)
                {
                    this.IsActivationValid = true;
                    return this.IsActivationValid.Value;
                }

                // Both versions must contain at least one '.', and the second part must be
                // non-empty. Otherwise indexing s[1] or s[1][0] throws.
                string[] s = ver.Split('.'), c = userActiviation.VersionNumber.Split('.');
                if (s[0] != c[0])
                {
                    this.IsActivationValid = false;
                    return this.IsActivationValid.Value;
                }
                // Only the first character of the second part is compared. Server "3.19" with
                // activation "3.1" is valid, while "3.2" against "3.1" is not. Parts after the
                // second are ignored.
                if (s[1][0] != c[1][0])
                {
                    this.IsActivationValid = false;
                    return this.IsActivationValid.Value;
                }
                this.IsActivationValid = true;
                return this.IsActivationValid.Value;
            }
            else
            {
                return this.IsActivationValid.Value;
            }

        }

        public BespokeLicenceModel GetBespokeLicence()
        {
            BespokeLicenceModel licence = new BespokeLicenceModel();
            EmptyMessage toSend = new EmptyMessage();
            SimpleMessage result = (SimpleMessage)_client.DoServerCommand("Bespoke.GetLicence", RunModeSync, toSend);
            if (result.Success && !string.IsNullOrEmpty(result.MessageText))
            {
                // The licence text is comma-separated. Field 0 is "licence-date-checksum" and
                // field 2 is "key=dd/MM/yyyy" or "key=dd-MM-yyyy". Any other layout throws,
                // including a date in neither format, where the second ParseExact throws
                // FormatException.
                string[] record = result.MessageText.Split(',');
                // record[1] is never read. date[1] is the text after the first '=' and before any
                // second '='. A field 2 with no '=' throws IndexOutOfRangeException.
                string[] date = record[2].Split('=');
                try
                {
                    licence.ExpiryDate = DateTime.ParseExact(date[1], "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    licence.ExpiryDate = DateTime.ParseExact(date[1], "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                // Only the first three '-' parts are used. Extra parts are ignored, and fewer than
                // three throw.
                string[] parts = record[0].Split('-');
                licence.PartLicence = parts[0];
                licence.PartDate = parts[1];
                licence.PartChecksum = parts[2];
            }
            return licence;
        }

        public SimpleMessage SaveBespokeLicence(BespokeLicenceModel bespokeLicence)
        {
            var ims = new NamedStringsMessage();
            SimpleMessage returned = new SimpleMessage();
            returned.Success = false;
            // Rebuilds the "licence-date-checksum" form that GetBespokeLicence splits on '-', so
            // none of the parts may contain '-'.
            string licence = bespokeLicence.PartLicence + "-" + bespokeLicence.PartDate + "-" + bespokeLicence.PartChecksum;
            // Only the joined licence string is sent. ExpiryDate on the model is not part of the
            // request.
            ims.AddItem("Licence", licence);

            return (SimpleMessage)_client.DoServerCommand("Bespoke.SaveLicence", RunModeSync, ims);
        }

        public DataConnectorLicenceModel GetDataConnectorLicence()
        {
            DataConnectorLicenceModel licence = new DataConnectorLicenceModel();
            EmptyMessage toSend = new EmptyMessage();
            // Success is checked first, so a failed reply returns a model with all fields at their
            // defaults.
            SimpleMessage result = (SimpleMessage)_client.DoServerCommand("DataConnector.GetLicence", RunModeSync, toSend);
            if (result.Success && !string.IsNullOrEmpty(result.MessageText))
            {
                // Same layout and failure rules as the bespoke licence parser above.
                string[] record = result.MessageText.Split(',');
                string[] date = record[2].Split('=');
                try
                {
                    licence.ExpiryDate = DateTime.ParseExact(date[1], "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    licence.ExpiryDate = DateTime.ParseExact(date[1], "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                string[] parts = record[0].Split('-');
                licence.PartLicence = parts[0];
                licence.PartDate = parts[1];
                licence.PartChecksum = parts[2];
            }
            return licence;
        }

        public SimpleMessage SaveDataConnectorLicence(DataConnectorLicenceModel dataconnectorLicence)
        {
            var ims = new NamedStringsMessage();
            SimpleMessage returned = new SimpleMessage();
            returned.Success = false;
            // Same "licence-date-checksum" join as the bespoke licence. The parts must not contain
            // '-'.
            string licence = dataconnectorLicence.PartLicence + "-" + dataconnectorLicence.PartDate + "-" + dataconnectorLicence.PartChecksum;
            ims.AddItem("Licence", licence);

            return (SimpleMessage)_client.DoServerCommand("DataConnector.SaveLicence", RunModeSync, ims);
        }

        public List<UserModel> GetOperaUsers()
        {
            EmptyMessage requiredy = new EmptyMessage();
            List<UserModel> models = new List<UserModel>();
            SimpleMessage result =  (SimpleMessage)_client.DoServerCommand("Opera.AllSystemUsers", RunModeSync, requiredy);
            // Unlike GetSystemUsers, a failed reply returns an empty list instead of being parsed.
            // Only records[0] is trimmed; the comma fields keep any padding, and a line without
            // '|' throws.
            if (result.Success && !string.IsNullOrEmpty(result.MessageText))
            {
                foreach (string record in result.MessageText.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None))
                {
                    if (!string.IsNullOrEmpty(record))
                    {
                        // Each line has the form "systemId|user,username,windowsLogon,userId,cos".
                        // SystemId and userId must be integers, and fewer than five comma fields
                        // throws.
                        string[] records = record.Split('|');
                        string[] data = records[1].Split(',');
                        UserModel model = new UserModel
                        {
                            SystemId = int.Parse(records[0].Trim()),
                            SystemUser = data[0],
                            SystemUsername = data[1],
                            WindowsLogon = data[2],
                            SystemUserId = int.Parse(data[3]),
                            Cos = data[4]
                        };

                        models.Add(model);
                    }
                }
            }
            return models;
        }

        public UserRolesMessage GetUserAndRoles(string filter, string filterValue = "")
        {
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("filter", filter);
            // An empty or null filterValue is left out of the message entirely rather than sent as
            // an empty string. GetAllRoles calls this with "all" and no value.
            if (!string.IsNullOrEmpty(filterValue))
            {
                details.AddItem("filterValue", filterValue);
            }

            return (UserRolesMessage)_client.DoServerCommand("Perm.GetUsersAndRoles", RunModeSync, details);
        }

        /// <summary>
        /// Loads the data dictionary assistant assembly from the live model folder on every call,
        /// reading it as bytes so the file itself is not held open. Only roles that have at least
        /// one table with permission Yes and usable through XRL or reporting services are added.
        /// Data queries alone do not qualify a role.
        /// </summary>
        public AllRolesModel GetAllRoles()
        {
            AllRolesModel model = new AllRolesModel();
            model.RoleModelItemList = new List<AllRolesModel.RoleModelItem>();

            //Get Roles from the dynamic assembly
            IDataDictionaryAssistant assistant = (Assembly.Load( File.ReadAllBytes(Path.Combine(GetLiveModelFolderDetails().MessageText, @"ServerSupportFiles\DataDictionaryAssistant\DataDictionaryAssistant.dll"))))
                .CreateInstance("Pegasus.Opera3SE.Data.DataDictionaryAssistant.DataDictionaryAssistant") as IDataDictionaryAssistant;
            
            // A missing DLL makes File.ReadAllBytes throw. If CreateInstance returns an object
            // that is not an IDataDictionaryAssistant, the as-cast yields null and the first use
            // of assistant throws. Each call loads another copy of the assembly into the process.
            List<RoleModel> roles = new List<RoleModel>();
            
            //Activated Modules
            List<string> activeModuleCodeList = GetActivatedModuleCodeList();
            foreach (var role in assistant.UserRoles.Values)
            {
                RoleModel mod = new RoleModel();
                mod.CanAccessAllItems = role.CanAccessAllItems;
                mod.DisplayName = role.DisplayName;
                mod.IsSQLServerRole = role.IsSQLServerRole;
                mod.Name = role.Name;
                mod.SQLServerRoleName = role.SQLServerRoleName;
                // IsActivated is recorded on the model but does not filter roles, so inactive
                // roles are still processed and can appear in the result.
                mod.IsActivated = IsRoleActivated(role, activeModuleCodeList);
                roles.Add(mod);
            }

            if (roles.Count > 0)
            {
                string filter = "all";
                string filterValue = string.Empty;
                //Get Roles and users
                UserRolesMessage result = this.GetUserAndRoles(filter, filterValue);

                foreach (var r in roles)
                {
                    // Table permissions are compared on the role name exactly as the assistant
                    // holds it. The user filter below trims both sides, while the query filter
                    // trims only this role's name.
                    var tables = assistant.UserRoleTablePermissions.Where(x => x.UserRole.Name == r.Name).ToList();
                    // Role names are compared trimmed on both sides, because role names returned
                    // by the server may carry padding.
                    var users = result.UserRolesMaps.Where(x => x.Rolename.Trim() == r.Name.Trim()).ToList();
                    int countOfUsers = users.Count();
                    // A role with no table permission rows at all is skipped before any lists are
                    // built, so it is left out even if it has data queries or users.
                    if (tables.Count > 0)
                    {
                        AllRolesModel.RoleModelItem roleModelItem = new AllRolesModel.RoleModelItem();
                        roleModelItem.RoleModel = r;
                        roleModelItem.RoleHasCompanyTables = new List<AllRolesModel.RoleHasCompanyTables>();
                        roleModelItem.RoleHasSystemTables = new List<AllRolesModel.RoleHasSystemTables>();
                        roleModelItem.CountOfUsers = countOfUsers;
                        roleModelItem.RoleHasCompanyDataQueries = new List<AllRolesModel.RoleHasCompanyDataQueries>();
                        roleModelItem.RoleHasSystemDataQueries = new List<AllRolesModel.RoleHasSystemDataQueries>();

                        int tableCount = 0;
                        foreach (var table in tables)
                        {
                            // Only ReadOnlyAccess rows count. The database name is lowercased
                            // before it is compared with "company", so "Company" and "COMPANY"
                            // both go to the company list and any other name goes to the system
                            // list.
                            if (table.Permission == UserRolePermissionTypes.ReadOnlyAccess)
                            {
                                if (table.Table.Database.Name.ToLower() == "company")
                                {
                                    // A company table is listed when the role is a SQL Server role
                                    // and the table is available in XRL, or when the table is
                                    // available in reporting services. IsXRLAvailable records only
                                    // the first part of that test.
                                    if ((r.IsSQLServerRole && table.Table.IsAvailableInXRL) || table.Table.IsAvailableInReportingServices)
                                    {
                                        AllRolesModel.RoleHasCompanyTables roleHasCompanyTables = new AllRolesModel.RoleHasCompanyTables();
                                        roleHasCompanyTables.Caption = table.Table.Caption;
                                        roleHasCompanyTables.IsXRLAvailable = r.IsSQLServerRole && table.Table.IsAvailableInXRL;
                                        roleHasCompanyTables.IsReportingServicesAvailable = table.Table.IsAvailableInReportingServices;
                                        roleHasCompanyTables.Module = table.Table.Module;
                                        roleHasCompanyTables.TableName = table.Table.TableName;

                                        roleModelItem.RoleHasCompanyTables.Add(roleHasCompanyTables);
                                        tableCount++;
                                    }
                                }
                                else
                                {
                                    if ((r.IsSQLServerRole && table.Table.IsAvailableInXRL) || table.Table.IsAvailableInReportingServices)
                                    {
                                        AllRolesModel.RoleHasSystemTables roleHasSystemTables = new AllRolesModel.RoleHasSystemTables();
                                        roleHasSystemTables.Caption = table.Table.Caption;
                                        roleHasSystemTables.IsXRLAvailable = r.IsSQLServerRole && table.Table.IsAvailableInXRL;
                                        roleHasSystemTables.IsReportingServicesAvailable = table.Table.IsAvailableInReportingServices;
                                        roleHasSystemTables.TableName = table.Table.TableName;

                                        roleModelItem.RoleHasSystemTables.Add(roleHasSystemTables);
                                        tableCount++;
                                    }
                                }
                            }
                        }

                        // Queries are filtered by module activation, but tables are not. A query
                        // with no module code is always included.
                        var queries = assistant.UserRoleDataQueryPermissions.Where(x => {
                            return (string.IsNullOrEmpty(x.DataQuery.ModuleShortCode) || activeModuleCodeList.Contains(x.DataQuery.ModuleShortCode))
                            && (x.UserRole.Name == r.Name.Trim())
                            && x.Permission == UserRolePermissionTypes.ReadOnlyAccess
                            ;
                       
                        }).ToList() ;
                        foreach (var query in queries)
                        {
                            // The comparison here is case-sensitive against "Company", whereas
                            // tables above compare lowercased names.
                            if (query.DataQuery.Database.Name == "Company")
                            {
                                AllRolesModel.RoleHasCompanyDataQueries roleHasCompanyDataQueries = new AllRolesModel.RoleHasCompanyDataQueries();
                                roleHasCompanyDataQueries.IsReportingServicesAvailable = true;
                                roleHasCompanyDataQueries.IsXRLAvailable = false;
                                roleHasCompanyDataQueries.Module = query.DataQuery.Module;
                                roleHasCompanyDataQueries.QueryName = query.DataQuery.Name;

                                roleModelItem.RoleHasCompanyDataQueries.Add(roleHasCompanyDataQueries);
                            }
                            else
                            {
                                AllRolesModel.RoleHasSystemDataQueries roleHasSystemDataQueries = new AllRolesModel.RoleHasSystemDataQueries();
                                roleHasSystemDataQueries.IsReportingServicesAvailable = true;
                                roleHasSystemDataQueries.IsXRLAvailable = false;
                                roleHasSystemDataQueries.Module = query.DataQuery.Module;
                                roleHasSystemDataQueries.QueryName = query.DataQuery.Name;

                                roleModelItem.RoleHasSystemDataQueries.Add(roleHasSystemDataQueries);
                            }
                        }

                        // CountOfUsers was set from the same users list, so it equals
                        // RoleHasUserModel.Count for every role that is kept. SystemName is set to
                        // an empty string for each user.
                        if (tableCount > 0)
                        {
                            roleModelItem.RoleHasUserModel = new List<UserModel>();
                            foreach (var user in users)
                            {
                                UserModel userModel = new UserModel();
                                userModel.SystemId = user.SystemId;
                                userModel.SystemName = string.Empty;
                                userModel.SystemUser = user.User;
                                userModel.SystemUserId = user.UserId;
                                userModel.SystemUsername = user.Username;
                                userModel.WindowsLogon = user.WindowsDomainUser;
                                userModel.Cos = user.Cos;

                                roleModelItem.RoleHasUserModel.Add(userModel);
                            }

                            model.RoleModelItemList.Add(roleModelItem);
                        }
                    }
                }
            }


            return model;
        }

        /// <summary>
        /// A role tied to no modules is always treated as activated. Otherwise at least one of its
        /// modules must be active. Module "I" also counts as active when "O" is active.
        /// </summary>
        private bool IsRoleActivated(IDataDictionaryUserRole userRole, List<string> activeModuleCodes)
        {
            bool ret = true;
            if(userRole.Modules.Length > 0)
            {
                ret = userRole.Modules.Any(m => activeModuleCodes.Contains(m.ShortCode) || ( m.ShortCode == "I" && activeModuleCodes.Contains("O")));
            }

            return ret;
        }

        public SimpleMessage SaveUsersAndRoles(UserRolesMessage message)
        {
            // The caller's UserRolesMessage is sent unchanged as the payload, with no local
            // validation.
            return (SimpleMessage)_client.DoServerCommand("Perm.SaveUsersAndRoles", RunModeSync, message);
        }


        public string GetDomainGroup()
        {
            string result = string.Empty;
            NamedStringsMessage storedDetails = new NamedStringsMessage();
            storedDetails.AddItem("Opera.Security.DomainGroupSetting", string.Empty);
            NamedStringsMessage details = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, storedDetails);
            // Reads one combined setting, whereas SaveDomainGroup sends Domain and Group as
            // separate values through a Perm command rather than Config.SetSettings. A null reply
            // throws at GetItem.
            if (!string.IsNullOrEmpty(details.GetItem("Opera.Security.DomainGroupSetting")))
            {
                result = details.GetItem("Opera.Security.DomainGroupSetting");
            }
            return result;
        }

        public SimpleMessage SaveDomainGroup(string domain,string group)
        {
            SimpleMessage result = new SimpleMessage();
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("Domain", domain);
            details.AddItem("Group", group);
            
            return (SimpleMessage)_client.DoServerCommand("Perm.SaveDomainGroupSetting", RunModeSync, details);
        }
        public string GetSAMUserRole()
        {
            // Returns the cached role text without contacting the server. It is null until a
            // successful LoginSAMUser.
            return _userRole;
        }

        public string GetLoggedInUser()
        {
            // Null until LoginSAMUser succeeds, and null again after LeaveServer.
            return _loggedInUser;
        }

        public SimpleMessage ChangePassword(string username, string password)
        {
            SimpleMessage result = new SimpleMessage();
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("Username", username);
            details.AddItem("Password", password);

            // Any username can be passed, because nothing here checks that it matches the
            // logged-in user. The server reply decides the outcome.
            return (SimpleMessage)_client.DoServerCommand("SAM.ChangePassword", RunModeSync, details);
        }

        public bool CheckSAMUserExists(string username)
        {
            SimpleMessage result = new SimpleMessage();
            NamedStringsMessage details = new NamedStringsMessage();
            details.AddItem("Username", username);

            // The reply's Success is the answer, so a failed command cannot be told apart from a
            // user that does not exist.
            return ((SimpleMessage)_client.DoServerCommand("SAM.CheckUserExists", RunModeSync, details)).Success;
        }

        public SimpleMessage SavePayrollAutoDeploySetting(bool autoDeploySetting)
        {
            NamedStringsMessage detailsToSend = new NamedStringsMessage();
            // Written as "True" or "False", the form that GetPayrollAutoDeploySetting reads back
            // with bool.Parse.
            detailsToSend.AddItem("Opera.Payroll.AutoDeployRates", autoDeploySetting.ToString());
            return (SimpleMessage)_client.DoServerCommand(CommandForConfigSetSettings, RunModeSync, detailsToSend);
        }


        public bool GetPayrollAutoDeploySetting()
        {
            NamedStringsMessage detailsFromService = new NamedStringsMessage();
            // A missing or empty setting leaves this false.
            bool autoDeploySetting = false;
            NamedStringsMessage detailsToSend = new NamedStringsMessage();
            detailsToSend.AddItem("Opera.Payroll.AutoDeployRates", string.Empty);
            detailsFromService = (NamedStringsMessage)_client.DoServerCommand(CommandForConfigGetSettings, RunModeSync, detailsToSend);
            // A stored value that is not "True" or "False" throws FormatException.
            if (!string.IsNullOrEmpty(detailsFromService.GetItem("Opera.Payroll.AutoDeployRates")))
            {
                autoDeploySetting = bool.Parse(detailsFromService.GetItem("Opera.Payroll.AutoDeployRates"));
            }

            return autoDeploySetting;
        }

        /// <summary>
        /// The file is attached by path under its file name, followed by the extra parameters as a
        /// second part. Exceptions are turned into a failed message instead of being thrown.
        /// </summary>
        public SimpleMessage RapidDeploy(string deploymentFile, NamedStringsMessage extraParameters)
        {
            SimpleMessage result = new SimpleMessage();
            try
            {
                // The handler is subscribed inside the try, before the message is built, so it
                // stays attached even when building or sending fails.
                _client.ProgressReceived += ProgressEventHandler;

                MultiPartMessage multiPartMessage = new MultiPartMessage();
                MultiFileMessage fileContent = new MultiFileMessage();
                // The file part is given the path string rather than bytes read here. Part order
                // is the file first, then extraParameters.
                fileContent.AddItem(Path.GetFileName(deploymentFile), deploymentFile);
                multiPartMessage.AddPart(string.Empty, fileContent);
                multiPartMessage.AddPart(string.Empty, extraParameters);


                result = (SimpleMessage)_client.DoServerCommand("RapidDeploy.Run", RunModeSync, multiPartMessage);
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.MessageText = "Could not run command. Reason: " + ex.Message;
            }

            return result;
          
        }

        /// <summary>
        /// ActiveModules is a comma-separated list of "x|Mcode" pairs. Only pairs whose second part
        /// starts with "M" count, and the "M" is stripped. "1|MSL,2|XPL" yields ["SL"]. An entry
        /// with no '|' throws, and a null ActiveModules throws.
        /// </summary>
        private List<string> GetActivatedModuleCodeList()
        {
            List<string> activeModuleCodeList = new List<string>();
            ActivationModel activation = GetActivation();  
            // GetActivation never returns null, so this check always passes. What can fail is a
            // null ActiveModules when the server did not send that key.
            if(activation != null)
            { 
                // An empty ActiveModules splits into one empty entry, which the IsNullOrEmpty
                // check skips, so the result is an empty list.
                List<string> activeModules = activation.ActiveModules.Split(',').ToList();
                if(activeModules.Count > 0)
                {
                    foreach (string module in activeModules)
                    {
                        if (!string.IsNullOrEmpty(module))
                        {
                            string[] moduleSet = module.Split('|');
                            if (moduleSet[1].StartsWith("M"))
                            {
                                // A bare "M" after the '|' adds an empty code. Codes are not
                                // trimmed, so "1| MSL" does not start with "M" and is skipped.
                                activeModuleCodeList.Add(moduleSet[1].Substring(1));
                            }
                        }
                    }
                }
            }

            return activeModuleCodeList;
        }

        /// <summary>
        /// Returns the default only when the message is null or GetItem returns null. A stored
        /// empty string is returned as it is.
        /// </summary>
        private string TryGetSetting(NamedStringsMessage currentSettings, string setting, string defaultIfMissing=null)
        {
            // The default therefore depends on GetItem returning null for a missing key.
            return currentSettings?.GetItem(setting) ?? defaultIfMissing ;
        }
        /// <summary>
        /// Fields are positional and '|'-separated: key, state, SQL server, state description,
        /// repository path, database. Fields after the sixth are ignored. Field 0 has the form "C"
        /// + two-character system code + one-character company code. For "C01A", SystemCode is "01"
        /// and CompanyCode is "A". Each record also makes one "Opera.GetSystem" server round trip.
        /// </summary>
        private CompanyModel ParseCompany(string rec)
        {
            string companyCode = string.Empty;
            int field = 0;
            // Fewer than six fields leave the later properties at their defaults, and field values
            // are not trimmed.
            string[] parts = rec.Split('|');
            CompanyModel company = new CompanyModel();
            foreach (string part in parts)
            {
                switch (field++)
                {
                    case 0:
                        companyCode = part;
                        // GetCompanies passes only records with '|' at index 4, so field 0 here is
                        // exactly four characters and both Substring calls stay in range.
                        company.CompanyCode = companyCode.Substring(3, 1);
                        company.SystemCode = companyCode.Substring(1, 2);
                        company.SystemName = GetOperaSystem(company.SystemCode).Description;
                        break;
                    case 1:
                        company.State = part;
                        break;
                    case 2:
                        company.SqlServerName = part;
                        break;
                    case 3:
                        company.StateDescription = part;
                        break;
                    case 4:
                        company.RepositoryPath = part;
                        break;
                    case 5:
                        company.SqlDatabaseName = part;
                        break;
                }
            }

            return company;
        }

        /// <summary>
        /// Splits the company list on CRLF. Only records that are followed by a CRLF are returned,
        /// so a final record with no trailing line break is dropped. After the first record, the
        /// start index moves past the two-character separator. For "A\r\nBB\r\n" the matches are at
        /// 1 and 4, giving "A" (start 0, length 1) and then "BB" (start 3, length 1). That second
        /// record is one character short because the length is taken from m.Index minus the
        /// unadjusted start.
        /// </summary>
        private ArrayList ParseCompanies(string companies)
        {
            ArrayList entries = new ArrayList();

            // Tracing "A\r\nBB\r\n": the matches are at 1 and 5. The first pass takes Substring(0,
            // 1) = "A" and sets start to 1. The second pass moves start to 3 and takes
            // Substring(3, 2) = "BB". Text after the last CRLF is never read, and a null input
            // makes Regex.Match throw.
            Match m = Regex.Match(companies, @"\r\n");
            int start = 0;

            while (m.Success)
            {
                // start is 0 only before the first record, unless the input begins with CRLF. For
                // "\r\nX\r\n", the first match at 0 yields "" and leaves start at 0, so the next
                // pass does not skip the break and returns "\r\nX".
                if (start != 0)
                {
                    start = start + 2;
                }
                // The length is measured from the separator's own index, and start is only
                // adjusted for records after the first. Records after the first therefore come out
                // two characters shorter than the gap would suggest, so adjust the index and the
                // length together if either changes.
                string record = companies.Substring(start, m.Index - start);
                entries.Add(record);
                // start is left pointing at the separator itself, which is why the next pass adds
                // 2 before cutting.
                start = m.Index;
                m = m.NextMatch();
            }

            return entries;
        }
    }
}
