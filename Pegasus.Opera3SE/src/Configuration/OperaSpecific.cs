/*
 * Holds the Opera settings for the service: folder locations, the numbered Opera systems and the
 * licence text. It also takes Opera databases offline and uplifts their schemas. The constructor
 * reads the folder, system and licence settings from ConfigurationManager, fills in default
 * folders and then subscribes to SettingChanged so that later edits update the cached fields. An
 * uplift runs in two phases. First a synchronous pass marks the matching DataRepository rows as
 * "PreUpdate" and records in DbToUplift values what must be restored. Then a per-database pass
 * calls the "Opera.UpdateDatabase" helper and a post-update helper sequence, and afterwards
 * reopens each repository or marks it Suspect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Sessions;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// RenameSystem runs its checks through ConfigurationManager.Opera rather than this, so it sees
    /// whatever systems that property's instance holds.
    /// </summary>
    class OperaSpecific
    {
        /// <summary>
        /// Raw licence text from Opera.Licence/OperaSys. The constructor, SettingChanged and
        /// SetOperaSysForClient all keep it current, and GetOperaSysForClient returns it unchanged.
        /// </summary>
        string _operaSysContent = null;

        /// <summary>
        /// These group and item names are used both to read settings and to filter SettingChanged
        /// events, so changing a string changes which stored settings are recognised. The Bespoke
        /// item name is also the folder name used by GetBespokePath.
        /// </summary>
        const string SettingsGroupForSystems      = "Opera.System";
        const string SettingsGroupForLicence      = "Opera.Licence";
        const string SettingsItemForOperaSys      = "OperaSys";
        const string SettingsItemForBespokeLicence = "Bespoke";

        /// <summary>
        /// Dynamic and Common hold the company base folders. FixedDynamic and FixedCommon hold the
        /// fixed folders, which fall back to the company folders when unset. "Common" is also the
        /// default subfolder name in the constructor.
        /// </summary>
        const string SettingsGroupForFolders = "Opera.Folders";
        const string SettingsItemForCompanyDynamic = "Dynamic";
        const string SettingsItemForCompanyCommon  = "Common";
        const string SettingsItemForFixedDynamic   = "FixedDynamic";
        const string SettingsItemForFixedCommon    = "FixedCommon";

        /// <summary>
        /// Maps system number to system name. Keys are parsed from the setting item names in the
        /// Opera.System group.
        /// </summary>
        Dictionary<int, string> _operaSystems = new Dictionary<int, string>();

        string _baseCompanyDataLocation   = null;   // .../ProgramData/Pegasus/O3 Server SE
        string _baseCompanyCommonLocation = null;   // .../ProgramData/Pegasus/O3 Server SE/Common
        string _baseFixedDataLocation     = null;   // may be overridden for desktop workstation
        string _baseFixedCommonLocation   = null;   // may be overridden for development/test/live
        string _baseProgramLocation       = null;

        /// <summary>
        /// True when the matching fixed setting was null or empty at construction. The first later
        /// change to the matching company folder copies its value into the fixed setting and clears
        /// the flag, so that copy happens at most once per instance.
        /// </summary>
        bool _fixedDataIsBlank   = false;
        bool _fixedCommonIsBlank = false;

        public OperaSpecific()
        {
            #region Determine path information

            // Settings are read before any defaults are applied, so the blank flags below reflect
            // what is stored rather than the derived defaults.
            _baseCompanyDataLocation    = ConfigurationManager.GetSetting(SettingsGroupForFolders, SettingsItemForCompanyDynamic);
            _baseCompanyCommonLocation  = ConfigurationManager.GetSetting(SettingsGroupForFolders, SettingsItemForCompanyCommon);
            _baseFixedDataLocation      = ConfigurationManager.GetSetting(SettingsGroupForFolders, SettingsItemForFixedDynamic);
            _baseFixedCommonLocation    = ConfigurationManager.GetSetting(SettingsGroupForFolders, SettingsItemForFixedCommon);

            _fixedDataIsBlank           = string.IsNullOrEmpty(_baseFixedDataLocation);
            _fixedCommonIsBlank         = string.IsNullOrEmpty(_baseFixedCommonLocation);

            if (string.IsNullOrEmpty(_baseCompanyDataLocation))
            {   //.../ProgramData/Pegasus/O3 Server SE
                // With no stored setting, the company data folder becomes Pegasus\O3 Server SE
                // under the machine-wide application data folder.
                _baseCompanyDataLocation   = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Pegasus", "O3 Server SE");
            }

            if (string.IsNullOrEmpty(_baseCompanyCommonLocation))
            {   //.../ProgramData/Pegasus/O3 Server SE/Common
                _baseCompanyCommonLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Pegasus", "O3 Server SE", SettingsItemForCompanyCommon);
            }

            // Only a null fixed setting falls back to the company folder. An empty string is kept,
            // and IsCommonPathDefined then reports the common path as undefined.
            _baseFixedDataLocation   = _baseFixedDataLocation   ?? _baseCompanyDataLocation;
            _baseFixedCommonLocation = _baseFixedCommonLocation ?? _baseCompanyCommonLocation;

            _baseProgramLocation = Utils.GetEXEDirectory();
            #endregion

            // Load the systems now
            foreach (var setting in ConfigurationManager.GetSettings(SettingsGroupForSystems))
                _operaSystems.Add(int.Parse(setting.Key), setting.Value);

            // Load Opera.sys and parse for flags
            _operaSysContent = ConfigurationManager.GetSetting(SettingsGroupForLicence, SettingsItemForOperaSys);
            // The licence text is passed to UpdateActivation before the demo and bespoke flags are
            // recomputed, the same order SettingChanged uses.
            ConfigurationManager.UpdateActivation(_operaSysContent);
            ConfigurationManager.UpdateDemoFlags();
            ConfigurationManager.UpdateBespokeFlags();

            // Subscribing after the initial load means the handler always works on populated
            // fields.
            ConfigurationManager.SettingChanged += SettingChanged;
        }


        /// <summary>
        /// Handles one changed setting. The group tests are independent, but the three groups
        /// differ, so one event acts on licence, system or folder state only. An OperaSys change
        /// refreshes activation and demo flags but not bespoke flags, and a Bespoke change
        /// refreshes only the bespoke flags.
        /// </summary>
        private void SettingChanged(SettingEventArgs setting)
        {
            if (setting.Group == SettingsGroupForLicence && setting.Item == SettingsItemForOperaSys)
            {
                _operaSysContent = setting.Value;
                ConfigurationManager.UpdateActivation(setting.Value);
                ConfigurationManager.UpdateDemoFlags();
            }

            if (setting.Group == SettingsGroupForLicence && setting.Item == SettingsItemForBespokeLicence)
            {
                ConfigurationManager.UpdateBespokeFlags();
            }

            int id;
            // Items in the systems group that do not parse as an integer are ignored. Removing a
            // number that is not present does nothing.
            if (setting.Group == SettingsGroupForSystems && int.TryParse(setting.Item, out id))
            {
                // A deleted setting comes with a null value and removes the system.
                if (setting.Value == null)
                    _operaSystems.Remove(id);
                else if (_operaSystems.ContainsKey(id))
                    _operaSystems[id] = setting.Value;
                else
                    _operaSystems.Add(id, setting.Value);
            }

            // The new folder value is stored exactly as given, without the CommonApplicationData
            // default that the constructor applies. An event for FixedCommon or FixedDynamic
            // matches neither test, so it changes nothing here.
            if (setting.Group == SettingsGroupForFolders)
            {
                if (setting.Item == SettingsItemForCompanyCommon)
                {
                    _baseCompanyCommonLocation = setting.Value;
                    if (_fixedCommonIsBlank)
                    {
                        // The flag is cleared before SetSetting so that any re-entrant change
                        // event cannot repeat the copy.
                        _fixedCommonIsBlank = false;
                        // Persists the new company common folder as the fixed common folder, so
                        // later runs no longer see it as blank. The cached fixed path follows on
                        // the next line.
                        ConfigurationManager.SetSetting(SettingsGroupForFolders, SettingsItemForFixedCommon, ConfigurationManager.SecureSetting.Auto, setting.Value);
                        _baseFixedCommonLocation = _baseCompanyCommonLocation;
                    }
                }

                if (setting.Item == SettingsItemForCompanyDynamic)
                {
                    _baseCompanyDataLocation = setting.Value;
                    if (_fixedDataIsBlank)
                    {
                        _fixedDataIsBlank = false;
                        // Same one-time copy as for Common, applied to the data folder.
                        ConfigurationManager.SetSetting(SettingsGroupForFolders, SettingsItemForFixedDynamic, ConfigurationManager.SecureSetting.Auto, setting.Value);
                        _baseFixedDataLocation = _baseCompanyDataLocation;
                    }
                }
            }
        }

        internal bool HasSystem(int systemNumber)
        {
            // Exact lookup by number, with no check on the name.
            return _operaSystems.ContainsKey(systemNumber);
        }

        /// <summary>
        /// Returns false only when the name is already used by a different number. Names are
        /// compared after ToLower. With {1:"Main", 2:"Test"}, HasSystem(2, "main") finds key 1 and
        /// returns false, HasSystem(1, "MAIN") returns true, and HasSystem(3, "New") returns true.
        /// A null systemName throws, which is why RenameSystem rejects blank names first.
        /// </summary>
        internal bool HasSystem(int systemNumber, string systemName)
        {
            // Always return true unless we find a match with another reference number
            if (_operaSystems.Any(s => (s.Value.ToLower() == systemName.ToLower())))
            {
                // First takes the first match in dictionary enumeration order, so if two systems
                // already share a name, only that one is compared with systemNumber.
                if (_operaSystems.First(s => (s.Value.ToLower() == systemName.ToLower())).Key != systemNumber)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the setting unencrypted and does not touch _operaSystems itself. Unlike
        /// RenameSystem, it applies no existence, blank or uniqueness checks.
        /// </summary>
        internal void AddSystem(int systemNumber, string systemName)
        {
            ConfigurationManager.SetSetting(SettingsGroupForSystems, systemNumber.ToString(), ConfigurationManager.SecureSetting.No, systemName);
        }

        /// <summary>
        /// Checks run in order: the system must exist, the name must not be blank, and no other
        /// number may use the name. Only then is the setting written. Each failure returns Success
        /// false with an explanatory MessageText.
        /// </summary>
        internal SimpleMessage RenameSystem(int systemNumber, string systemName)
        {
            if (!ConfigurationManager.Opera.HasSystem(systemNumber))
                return FailResult($"Opera system ({systemNumber}) does not exist");

            if (String.IsNullOrEmpty(systemName))
                return FailResult("Opera system name cannot be blank");

            if (!ConfigurationManager.Opera.HasSystem(systemNumber, systemName))
                return FailResult($"Opera system ({systemName}) must be unique. Unable to rename system ({systemNumber})");

            ConfigurationManager.SetSetting(SettingsGroupForSystems, systemNumber.ToString(), ConfigurationManager.SecureSetting.No, systemName);

            return new SimpleMessage {Success = true};
        }

        internal Dictionary<int, string> GetOperaSystems()
        {
            // Returns the live dictionary, not a copy, so a caller that changes it changes the
            // cached registry.
            return _operaSystems;
        }

        /// <summary>
        /// Maps a user type such as one starting with "Opera" and carrying a number after '/' to
        /// that system's name. When no number follows, "0" is used instead.
        /// </summary>
        internal string GetSystemNameFromUserType(string userType)
        {
            string result = userType;

            try
            {
                // Any other type is returned unchanged. The test is case-sensitive.
                if (userType.StartsWith("Opera"))
                {
                    int userSys = int.Parse(Utils.AfterFirst(userType, '/', DelimiterNotFoundOption.ReturnNull) ?? "0");

                    // First throws when no system has that number. That exception, a non-numeric
                    // number or a null userType is swallowed by the empty catch, and the original
                    // userType is returned.
                    result = _operaSystems.First(sys => sys.Key == userSys).Value;
                }
            }
            catch { }

            return result;
        }

        internal string GetSystemsForClient()
        {
            List<string> items = new List<string>();

            // Produces flat "name,number" pairs joined by commas. For example, {1:"Main",
            // 2:"Test"} gives "Main,1,Test,2", and no systems give an empty string.
            items.AddRange(_operaSystems.Select(sys => string.Format("{0},{1}", sys.Value, sys.Key)));

            return string.Join(",", items);
        }

        internal string GetOperaSysForClient()
        {
            return _operaSysContent;
        }

        /// <summary>
        /// Updates the cache and stores the text as a secure setting. It does not call
        /// UpdateActivation itself; that happens in SettingChanged when an OperaSys change is
        /// handled. It always returns an empty string.
        /// </summary>
        internal string SetOperaSysForClient(string contents)
        {
            _operaSysContent = contents;
            ConfigurationManager.SetSetting(SettingsGroupForLicence, SettingsItemForOperaSys, ConfigurationManager.SecureSetting.Yes, contents);

            return string.Empty;
        }

        /// <summary>
        /// Carries a repository Id through an uplift. For repositories that were in "Manual" state,
        /// it also carries their prior state, description and locker so that SetRepositoryOpen can
        /// restore them afterwards.
        /// </summary>
        struct DbToUplift
        {
            internal int    Id                     { get; set; }
            internal string InitialState           { get; set; }
            internal string InitialStateLockedBy   { get; set; }
            internal string InitialStateDescription{ get; set; }

            /// <summary>
            /// Leaves the saved state null, so SetRepositoryOpen will set the repository to "Open".
            /// </summary>
            public DbToUplift(int id)
            {
                Id                     = id;
                InitialState           = null;
                InitialStateDescription= null;
                InitialStateLockedBy   = null;
            }

            public DbToUplift(int id, string state, string stateDescription, string stateLockedBy)
            {
                Id                     = id;
                InitialState           = state;
                InitialStateDescription= stateDescription;
                InitialStateLockedBy   = stateLockedBy;
            }
        }

        /// <summary>
        /// Marks the repositories offline synchronously, so every included row is PreUpdate before
        /// this returns. The uplift then runs on a background task, systems first and then
        /// companies. The task is not awaited, so the caller gets no result or error from the
        /// uplift itself.
        /// </summary>
        protected internal void UpliftAllDatabases()
        {
            LoggingObjectDefault log = LoggingManager.Log();

            log.WriteInfo("Checking all Opera database versions");

            TakeAllDatabasesOffline(log, out List<DbToUplift> systemDbIds, out List<DbToUplift> companyDbIds);

            Task.Run(() =>
                {
                    UpliftSystems(log, systemDbIds);
                    UpliftCompanies(log, companyDbIds);
                }
            );
        }

        /// <summary>
        /// Take all databases offline
        /// </summary>
        void TakeAllDatabasesOffline(LoggingObjectDefault log, out List<DbToUplift> systemDbIds, out List<DbToUplift> companyDbIds)
        {
            // Created before the query so that both out lists are always assigned, even when no
            // repository matches.
            systemDbIds = new List<DbToUplift>();
            companyDbIds = new List<DbToUplift>();

            log.WriteDebug("Taking all Opera databases offline");

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                // Negating UpgradePriority sorts in descending order: priorities 5, 1, 3 are
                // processed as 5, 3, 1, and the lists keep that order for the uplift.
                // "ManualNoUplift" rows are skipped and left untouched.
                foreach (DataRepository dr in context.DataRepositories.Where(dr => (dr.Purpose == "OperaSystem") || (dr.Purpose == "OperaCompany")).OrderBy(dr => -dr.UpgradePriority))
                {
                    if (dr.State != "ManualNoUplift")
                    {
                        // Only "Manual" repositories keep their prior state for restoring. Every
                        // other included state is reopened as "Open" after the uplift.
                        if (dr.State == "Manual")
                        {
                            if (dr.Purpose == "OperaSystem")
                                systemDbIds.Add(new DbToUplift(dr.Id, dr.State, dr.StateDescription, dr.StateLockedBy));

                            if (dr.Purpose == "OperaCompany")
                                companyDbIds.Add(new DbToUplift(dr.Id, dr.State, dr.StateDescription, dr.StateLockedBy));
                        }
                        else
                        {
                            if (dr.Purpose == "OperaSystem")
                                systemDbIds.Add(new DbToUplift(dr.Id));

                            if (dr.Purpose == "OperaCompany")
                                companyDbIds.Add(new DbToUplift(dr.Id));
                        }

                        // Every included row, Manual ones too, is locked as PreUpdate by the
                        // service. A single SaveChanges after the loop commits all of them
                        // together.
                        dr.State = "PreUpdate";
                        dr.StateLockedBy = "Service|Service";
                        dr.StateDescription = "Awaiting database version check";
                    }
                }

                context.SaveChanges();
            }

        }

        /// <summary>
        /// Uses a fresh context per database, so each one's state changes are saved independently.
        /// First throws if the row has disappeared since the offline pass, which ends the loop for
        /// the remaining databases.
        /// </summary>
        void UpliftSystems(LoggingObjectDefault log, List<DbToUplift> systemDbIds)
        {
            foreach (DbToUplift dbId in systemDbIds)
            {
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    DataRepository repository = context.DataRepositories.First(dr => (dr.Id == dbId.Id));

                    log.WriteDebug("Checking and uplifting System database (" + repository.SqlDatabaseName + ")");

                    // Saved before the helper call so that the row reads "Updating" while the
                    // update runs.
                    repository.State = "Updating";
                    repository.StateLockedBy = "Service|Service";
                    context.SaveChanges();

                    CommonRequestHeader header = new CommonRequestHeader();
                    NamedStringsMessage details = new NamedStringsMessage();

                    header.CommandName = "Opera.UpdateDatabase";
                    header.UserType = "Service";
                    header.UserName = "Service";
                    header.CorrelationId = Utils.TaggedGuid("srv");   // This is a hidden header and will invoke no response back to the calling proxy
                    details.AddItem("DatabaseKeys", repository.Keys);
                    details.AddItem("DatabaseType", "System");
                    details.AddItem("AssemblyLocation", ConfigurationManager.GetServerPath("ModelLive", "DatabaseSchemaUpdater", "PegasusDatabaseSchemaUpdater.dll"));

                    // The result of the PostSystemUpdate sequence is not examined. A system
                    // repository is reopened whether or not its update succeeded, unlike company
                    // repositories.
                    if ((CommandsManager.CallHelper(header, details) as SimpleMessage).Success)
                    {
                        CommandsManager.CallHelperSequence("PostSystemUpdate", header, details);
                    }

                    SetRepositoryOpen(repository, dbId);
                    // SetRepositoryOpen changes only the entity, so this save is what persists the
                    // final state.
                    context.SaveChanges();

                    SessionManager.ForgetCommand(header.CorrelationId);

                    log.WriteDebug("Completed System database (" + repository.SqlDatabaseName + ")");
                }
            }
        }

        /// <summary>
        /// Same flow as UpliftSystems, but success requires both the update helper and the
        /// PostCompanyUpdate sequence.
        /// </summary>
        void UpliftCompanies(LoggingObjectDefault log, List<DbToUplift> companyDbIds)
        {
            foreach (DbToUplift dbId in companyDbIds)
            {
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    DataRepository repository = context.DataRepositories.First(dr => (dr.Id == dbId.Id));

                    log.WriteDebug("Checking and uplifting Company database (" + repository.SqlDatabaseName + ")");

                    repository.State = "Updating";
                    repository.StateLockedBy = "Service|Service";
                    context.SaveChanges();

                    CommonRequestHeader header = new CommonRequestHeader();
                    NamedStringsMessage details = new NamedStringsMessage();

                    header.CommandName = "Opera.UpdateDatabase";
                    header.UserType = "Service";
                    header.UserName = "Service";
                    header.CorrelationId = Utils.TaggedGuid("srv");   // This is a hidden header and will invoke no response back to the calling proxy
                    details.AddItem("DatabaseKeys", repository.Keys);
                    details.AddItem("DatabaseType", "Company");
                    details.AddItem("AssemblyLocation", ConfigurationManager.GetServerPath("ModelLive", "DatabaseSchemaUpdater", "PegasusDatabaseSchemaUpdater.dll"));

                    // Holding the response in one variable means the second check tests the
                    // sequence result when the update succeeded, or repeats the update's failure
                    // when it did not.
                    MessageBase response = CommandsManager.CallHelper(header, details);

                    if ((response as SimpleMessage).Success)
                    {
                        response = CommandsManager.CallHelperSequence("PostCompanyUpdate", header, details);
                    }

                    if ((response as SimpleMessage).Success)
                    {
                        SetRepositoryOpen(repository, dbId);
                    }
                    else
                    {
                        // A failed company is marked Suspect with its lock cleared and the failure
                        // text as its description, even if it was originally Manual.
                        repository.State = "Suspect";
                        repository.StateLockedBy = null;
                        repository.StateDescription = (response as SimpleMessage).MessageText;
                        log.WriteError("Failed to update company database (" + repository.SqlDatabaseName + ") " + (response as SimpleMessage).MessageText);
                    }

                    context.SaveChanges();

                    SessionManager.ForgetCommand(header.CorrelationId);

                    log.WriteDebug("Completed Company database (" + repository.SqlDatabaseName + ")");
                }
            }
        }

        /// <summary>
        /// Builds repository keys from the system number and one character per company. System 3
        /// with codes "AB" gives prefix "C03" and keys "C03A,C03B". Numbers of 100 or more give
        /// three digits.
        /// </summary>
        protected internal void UpliftRestoredDatabases(int systemNumber, string companyCodes, CommonRequestHeader header, ICoreObjects coreObjects)
        {
            string prefix = $"C{systemNumber:D2}";
            List<string> ids = companyCodes.ToCharArray().Select(c => $"{prefix}{c}").ToList();
            string dbCodes = string.Join(",", ids);

            List<DbToUplift> systemDbIds;
            List<DbToUplift> companyDbIds;

            LoggingObjectDefault log = LoggingManager.Log();

            log.WriteInfo("Checking Opera database versions");

            TakeDatabasesOffline(dbCodes, out systemDbIds, out companyDbIds);

            // Only company lists are processed here. Security is restored for every listed company
            // after the uplift, whether or not the uplift succeeded.
            Task.Run(() =>
                {
                    UpliftCompanies(log, companyDbIds);

                    UpdateCompaniesDatabaseSecurity(companyDbIds, header, coreObjects);
                }
            );
        }

        /// <summary>
        /// Called from the extended attribute of a dataview option and checks/uplifts to the latest
        /// Called from Backup/Restore to check/uplift selected to the latest
        /// </summary>
        protected internal SimpleMessage UpliftDatabases(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Runs synchronously in the caller's context. The returned response is always Success
            // true; individual failures show up only as Suspect repository states and logged
            // errors.
            SimpleMessage response = new SimpleMessage();

            response.Success = true;

            List<DbToUplift> systemDbIds;
            List<DbToUplift> companyDbIds;

            // DatabaseCodes is a comma-separated list of repository keys.
            string databaseCodes = (details as NamedStringsMessage).GetItem("DatabaseCodes");

            TakeDatabasesOffline(databaseCodes, out systemDbIds, out companyDbIds);
            
            if (systemDbIds.Count > 0)
            {
                UpliftSystems(header, details, coreObjects, systemDbIds);
            }

            if (companyDbIds.Count > 0)
            {
                UpliftCompanies(header, details, coreObjects, companyDbIds);
            }

            return response;
        }

        /// <summary>
        /// Same offline pass as TakeAllDatabasesOffline, but rows are selected by key rather than
        /// by purpose.
        /// </summary>
        void TakeDatabasesOffline(string dbCodes, out List<DbToUplift> systemDbIds, out List<DbToUplift> companyDbIds)
        {
            // Codes must equal Keys exactly. In "C01A, C01B" the second code is " C01B" and will
            // not match "C01B".
            List<string> codes = dbCodes.Split(new char[] { ',' }).ToList();

            systemDbIds = new List<DbToUplift>();
            companyDbIds = new List<DbToUplift>();

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                foreach (DataRepository dr in context.DataRepositories.Where(dr => codes.Contains(dr.Keys)).OrderBy(dr => -dr.UpgradePriority))
                {
                    // Always uplift as we cannot guarantee the schema has the latest version
                    if (dr.State != "ManualNoUplift")
                    {
                        if (dr.State == "Manual")
                        {
                            if (dr.Purpose == "OperaSystem")
                                systemDbIds.Add(new DbToUplift(dr.Id, dr.State, dr.StateDescription, dr.StateLockedBy));

                            if (dr.Purpose == "OperaCompany")
                                companyDbIds.Add(new DbToUplift(dr.Id, dr.State, dr.StateDescription, dr.StateLockedBy));
                        }
                        else
                        {
                            if (dr.Purpose == "OperaSystem")
                                systemDbIds.Add(new DbToUplift(dr.Id));

                            if (dr.Purpose == "OperaCompany")
                                companyDbIds.Add(new DbToUplift(dr.Id));
                        }

                        dr.State = "PreUpdate";
                        dr.StateLockedBy = "Service|Service";
                        // This description differs from the one used by the all-database pass.
                        dr.StateDescription = "Preparing for update";
                    }
                }

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Request-driven uplift of system databases. The header and details are copied once, so
        /// the caller's objects are not changed. The same copies are reused for every database,
        /// with the key, type and assembly items added for each one.
        /// </summary>
        void UpliftSystems(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects, List<DbToUplift> systemDbIds)
        {
            ICoreLogging log = coreObjects.Logging;
            CommonRequestHeader subHeader = header.MakeCopy();
            NamedStringsMessage subDetails = ((NamedStringsMessage)details.MakeCopy());

            foreach (DbToUplift dbId in systemDbIds)
            {
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    DataRepository repository = context.DataRepositories.First(dr => (dr.Id == dbId.Id));

                    log.WriteDebug("Checking and uplifting System database (" + repository.SqlDatabaseName + ")");

                    repository.State = "Updating";
                    // The lock names the requesting user as "UserType|UserName" instead of the
                    // service.
                    repository.StateLockedBy = header.UserType + "|" + header.UserName;
                    context.SaveChanges();

                    subHeader.CommandName = "Opera.UpdateDatabase";
                    subDetails.AddItem("DatabaseKeys", repository.Keys);
                    subDetails.AddItem("DatabaseType", "System");
                    subDetails.AddItem("AssemblyLocation", ConfigurationManager.GetServerPath("ModelLive", "DatabaseSchemaUpdater", "PegasusDatabaseSchemaUpdater.dll"));

                    MessageBase response = new SimpleMessage { Success = true };

                    // When the caller sets SkipStructural, the structural update is not run. The
                    // preset Success true then lets the post-update sequence run anyway.
                    if (!Utils.IsTrue(subDetails.GetItem("SkipStructural")))
                        response = CommandsManager.CallHelper(subHeader, subDetails, coreObjects);

                    if ((response as SimpleMessage).Success)
                    {
                        response = CommandsManager.CallHelperSequence("PostSystemUpdate", subHeader, subDetails, coreObjects);
                    }

                    // As in the service version, the repository is reopened regardless of either
                    // result.
                    SetRepositoryOpen(repository, dbId);
                    context.SaveChanges();

                    log.WriteDebug("Completed System database (" + repository.SqlDatabaseName + ")");
                }
            }

        }

        /// <summary>
        /// Request-driven company uplift. A failure of the update or of PostCompanyUpdate marks the
        /// repository Suspect instead of reopening it.
        /// </summary>
        void UpliftCompanies(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects, List<DbToUplift> companyDbIds)
        {
            ICoreLogging log = coreObjects.Logging;
            CommonRequestHeader subHeader = header.MakeCopy();
            NamedStringsMessage subDetails = ((NamedStringsMessage)details.MakeCopy());

            foreach (DbToUplift dbId in companyDbIds)
            {
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    DataRepository repository = context.DataRepositories.First(dr => (dr.Id == dbId.Id));

                    log.WriteDebug("Checking and uplifting Company database (" + repository.SqlDatabaseName + ")");

                    repository.State = "Updating";
                    repository.StateLockedBy = header.UserType + "|" + header.UserName;
                    context.SaveChanges();

                    subHeader.CommandName = "Opera.UpdateDatabase";
                    subDetails.AddItem("DatabaseKeys", repository.Keys);
                    subDetails.AddItem("DatabaseType", "Company");
                    subDetails.AddItem("AssemblyLocation", ConfigurationManager.GetServerPath("ModelLive", "DatabaseSchemaUpdater", "PegasusDatabaseSchemaUpdater.dll"));

                    MessageBase response = new SimpleMessage { Success = true };

                    if (!Utils.IsTrue(subDetails.GetItem("SkipStructural")))
                        response = CommandsManager.CallHelper(subHeader, subDetails, coreObjects);

                    if ((response as SimpleMessage).Success)
                    {
                        response = CommandsManager.CallHelperSequence("PostCompanyUpdate", subHeader, subDetails, coreObjects);
                    }

                    if ((response as SimpleMessage).Success)
                    { 
                        SetRepositoryOpen(repository, dbId);
                    }
                    else
                    {
                        repository.State = "Suspect";
                        repository.StateLockedBy = null;
                        repository.StateDescription = (response as SimpleMessage).MessageText;
                        log.WriteError("Failed to update company database (" + repository.SqlDatabaseName + ") " + (response as SimpleMessage).MessageText);
                    }

                    context.SaveChanges();

                    log.WriteDebug("Completed Company database (" + repository.SqlDatabaseName + ")");
                }
            }

        }

        /// <summary>
        /// Sends "Perm.RestoreCompanySecurity" for each company, reading the codes back from the
        /// key's position. For key "C03A", the company code is "A" and the system number is "03". A
        /// key shorter than four characters throws. The helper results are ignored.
        /// </summary>
        void UpdateCompaniesDatabaseSecurity(List<DbToUplift> companyDbIds, CommonRequestHeader header, ICoreObjects coreObjects)
        {
            ICoreLogging log = coreObjects.Logging;

            CommonRequestHeader subHeader = header.MakeCopy();
            // One details message is reused across the loop. Each iteration adds its CompanyCode,
            // SystemNumber and DomainGroupSetting items again.
            NamedStringsMessage details = new NamedStringsMessage();

            // Read once before the loop and sent unchanged for every company.
            string domainGroupSetting = ConfigurationManager.GetSetting("Opera.Security", "DomainGroupSetting");

            foreach (DbToUplift dbId in companyDbIds)
            {
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    DataRepository repository = context.DataRepositories.First(dr => (dr.Id == dbId.Id));

                    subHeader.CommandName = "Perm.RestoreCompanySecurity";
                    details.AddItem("CompanyCode", repository.Keys[3].ToString());
                    details.AddItem("SystemNumber", repository.Keys.Substring(1, 2));
                    details.AddItem("DomainGroupSetting", domainGroupSetting);

                    CommandsManager.CallHelper(subHeader, details, coreObjects);
                }
            }
        }

        internal string GetFixedDataPath()
        {
            return _baseFixedDataLocation;
        }

        /// <summary>
        /// Places bespoke folders under the fixed data folder, replacing ':' with '-' in the
        /// project code. With base D:\Data and project "AB:12", the result is
        /// D:\Data\Bespoke\AB-12.
        /// </summary>
        internal string GetBespokePath(string projectCode = null)
        {
            return projectCode == null ? 
                Path.Combine(_baseFixedDataLocation, SettingsItemForBespokeLicence) : 
                Path.Combine(_baseFixedDataLocation, SettingsItemForBespokeLicence, projectCode.Replace(":", "-"));
        }

        /// <summary>
        /// The system number is not zero-padded here, unlike in repository keys. System 3 with
        /// company "A" gives &lt;base&gt;\Repository\Sys_3\Co_A.
        /// </summary>
        internal string GetCompanyDefaultPath(int systemNumber, string companyCode)
        {
            return Path.Combine(_baseCompanyDataLocation, "Repository", string.Format("Sys_{0}", systemNumber), "Co_" + companyCode);
        }

        /// <summary>
        /// Same Sys_/Co_ layout as the default path, but without the Repository segment.
        /// </summary>
        internal string GetCompanyDefaultCommonPath(int systemNumber, string companyCode)
        {
            return Path.Combine(_baseCompanyCommonLocation, string.Format("Sys_{0}", systemNumber), "Co_" + companyCode);
        }

        /// <summary>
        /// Path.Combine throws when _baseFixedCommonLocation is null.
        /// </summary>
        internal string GetFixedCommonPath(string subdirectory)
        {
            return Path.Combine(_baseFixedCommonLocation, subdirectory);
        }

        /// <summary>
        /// Applies the same Sys_/Co_ layout under a caller-supplied base folder.
        /// </summary>
        internal string GetCustomPathForCompany(string customBase, int systemNumber, string companyCode)
        {
            return Path.Combine(customBase, string.Format("Sys_{0}", systemNumber), "Co_" + companyCode);
        }

        internal bool IsCommonPathDefined()
        {
            return !string.IsNullOrEmpty(_baseFixedCommonLocation);
        }

        internal bool IsCommonPathUNC()
        {
            // A UNC path is recognised only by its leading double backslash.
            return IsCommonPathDefined() && _baseFixedCommonLocation.StartsWith(@"\\");
        }


        /// <summary>
        /// Restores the recorded state only when both InitialState and InitialStateLockedBy were
        /// captured. A Manual repository with a null locker therefore becomes "Open". This changes
        /// the entity only; callers must call SaveChanges.
        /// </summary>
        static void SetRepositoryOpen(DataRepository repository, DbToUplift dbId)
        {
            if ((dbId.InitialState == null) || (dbId.InitialStateLockedBy == null))
            {
                repository.State = "Open";
                repository.StateLockedBy = null;
                repository.StateDescription = null;
            }
            else
            {
                repository.State = dbId.InitialState;
                repository.StateLockedBy = dbId.InitialStateLockedBy;
                repository.StateDescription = dbId.InitialStateDescription;
            }
        }

        private SimpleMessage FailResult(string text)
        {
            return new SimpleMessage { Success = false, MessageText = text };
        }

        /// <summary>
        /// Reports the number of company repositories and lists every repository of any purpose
        /// whose state is not "Open", numbered from 1. Any exception is swallowed, and whatever
        /// text was built so far is returned.
        /// </summary>
        internal string SummaryForLog()
        {
            System.Text.StringBuilder summary = new System.Text.StringBuilder();

            try
            {
                using (var context = EFManager.GetServiceCoreContext())
                {
                    int numberOfCompanies = context.DataRepositories.Count(x => (x.Purpose == "OperaCompany"));
                    List<DataRepository> files = context.DataRepositories.Where(x => (x.State != "Open")).ToList();

                    summary.AppendLine(string.Format("Company count: {0}", numberOfCompanies));

                    if (files.Count != 0)
                    {
                        summary.AppendLine(string.Empty);
                        summary.AppendLine("The following databases are not available to clients: ");

                        int index = 1;
                        foreach (DataRepository file in files)
                        {
                            // Each entry reads, for example, "1. Db on Srv (OperaCompany/C01A) is
                            // Suspect by ..." and is followed by its description and a blank line.
                            summary.AppendLine(string.Format("{0}. {1} on {2} ({3}/{4}) is {5} by {6}. See description below.", 
                                index++, 
                                file.SqlDatabaseName, 
                                file.SqlServerName,
                                file.Purpose,
                                file.Keys,
                                file.State,
                                file.StateLockedBy));
                            summary.AppendLine(file.StateDescription ?? "");
                            summary.AppendLine(string.Empty);
                        }
                    }
                }
            }
            catch 
            {

            }
            // TrimEnd drops the trailing blank line left after the last entry.
            return summary.ToString().TrimEnd();
        }

        /// <summary>
        /// Runs the statement against the system database and returns the first column of the first
        /// row as a string. Every failure returns an empty string, which cannot be told apart from
        /// an empty result.
        /// </summary>
        internal string SelectStringFromSystemDatabase(string sqlStatement)
        {
            try
            {
                string errorMessages;

                using (var conn = new System.Data.SqlClient.SqlConnection(ConfigurationManager.GetConnectionString("OperaSystem", "S", "x|x", false, out errorMessages)))
                {
                    conn.Open();

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlStatement, conn);
                    // Limits the query to 10 seconds.
                    cmd.CommandTimeout = 10;

                    object result = cmd.ExecuteScalar();

                    // No rows gives null and hence an empty string. A DBNull or non-string value
                    // makes the cast throw, and the catch below turns that into an empty string.
                    return result != null ? (string)result : String.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }

        }
    }
}
