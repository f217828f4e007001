/*
 * Configuration server commands, each exported through MEF as an IServerCommand whose Execute
 * takes the request header, a details message and the core objects, and returns a reply message.
 * Most commands read settings or log rows through a ServiceCoreContext from EFManager, or ask
 * ConfigurationManager for state. Commands that allow Async run mode also push their reply text
 * through InternalMessaging.SendProgress before returning it. Config.Initial writes connection
 * values to the registry, runs the migration, then seeds settings and folders.
 * Config.SaveActivations checks licence card details, builds a fixed-layout record, hex-encodes it
 * and stores it through ConfigurationManager.Opera.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Migrations;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// MEF finds this class through the Export attribute; the ServerCommand attribute gives the
    /// command name and the caller role, user type, run mode and detail type values it is
    /// registered with.
    /// </summary>
    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetOperaSystems",
                  Description = "Opera Systems",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "*",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "EmptyMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetOperaSystems : IServerCommand
    {
        /// <summary>
        /// Adds one reply item per setting in group "Opera.System", with the Item text converted to
        /// an int as the key. OrderBy sorts the Item strings as text, so items "1", "10", "2" are
        /// added in the order 1, 10, 2. An Item that is not numeric text makes Convert.ToInt32
        /// throw a FormatException.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var reply = new OperaSystemMessage();

            // The query is lazy and is enumerated inside the using block, so the context is still
            // open while rows are read; it is disposed once the loop ends.
            using (ServiceCoreContext Core = EFManager.GetServiceCoreContext())
            {
                foreach (Setting setting in Core.Settings.Where(x => x.Group == "Opera.System").OrderBy(x => x.Item))
                {
                    reply.AddItem(Convert.ToInt32(setting.Item), setting.Value);
                }
            }

            return reply;
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }

    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetCommands",
                  Description = "Get information on loaded commands",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync,Async",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetCommands : IServerCommand
    {
        /// <summary>
        /// Reads "Filter" and "Format" from the NamedStringsMessage details and returns a single
        /// text built from CommandsManager. "details" joins the per-command entries with
        /// "\n====\n", "info" joins them with commas, and any other format lists the names one per
        /// line.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // settings from the user come with details
            SimpleMessage reply = new SimpleMessage();
            reply.Success = true;
            NamedStringsMessage parameters = details as NamedStringsMessage;

            string filter = parameters.GetItem("Filter");
            // ToLower makes the format match regardless of case, so "Details" and "DETAILS" both
            // take the details branch.
            switch (parameters.GetItem("Format").ToLower())
            {
                case "details":
                    reply.MessageText = string.Join("\n====\n", CommandsManager.GetCommandDetails(filter));
                    break;
                case "info":
                    reply.MessageText = string.Join(",", CommandsManager.GetCommandInfoForDit(filter));
                    break;
                default:
                    reply.MessageText = string.Join("\n", CommandsManager.GetCommandNames(filter));
                    break;
            }

            // In Async mode the same text also goes out as a progress message. Failed is the
            // inverse of Success, and Success is always true here, so Failed is false. The reply
            // is returned in both modes.
            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header,
                    new ProgressMessage { Success = reply.Success, Failed = !reply.Success, MessageText1 = reply.MessageText }, false);

            return reply;
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }

    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetEventLogs",
                  Description = "Product event logs",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetEventLogs : IServerCommand
    {
        /// <summary>
        /// Returns log entries within a time window. Without parameters the window is the 24 hours
        /// ending now; "From" and "To" each replace one end when present and non-empty.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // settings from the user come with details
            DateTime fromDate = DateTime.Now.AddDays(-1);
            DateTime toDate = DateTime.Now;

            NamedStringsMessage parameters = details as NamedStringsMessage;
            string paramFromDate = parameters.GetItem("From");
            // The text must match "dd/MM/yyyy HH:mm:ss" exactly: day before month, 24-hour clock,
            // seconds included. Any other shape makes ParseExact throw a FormatException.
            // AssumeLocal reads the value as local time, the same kind of time as the DateTime.Now
            // defaults.
            if (!String.IsNullOrEmpty(paramFromDate))
                fromDate = DateTime.ParseExact(paramFromDate, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal);
            string paramToDate = parameters.GetItem("To");
            if (!String.IsNullOrEmpty(paramToDate))
                toDate = DateTime.ParseExact(paramToDate, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal);

            var reply = new EventLogMessage();

            using (ServiceCoreContext Core = EFManager.GetServiceCoreContext())
            {
                // Both bounds are inclusive, and rows come newest first by Id. Enumeration happens
                // inside the using block, so the context is still open while rows are read.
                foreach (LogEntry logEntry in Core.LogEntries.OrderByDescending(x => x.Id).Where(x => x.Datestamp >= fromDate && x.Datestamp <= toDate))
                {
                    // Copies each log row into a reply item field by field; SId on the row becomes
                    // SessionId in the reply.
                    var item = new EventLogMessage.EventLog();
                    item.Id = logEntry.Id;
                    item.Message = logEntry.Message;
                    item.SessionId = logEntry.SId;
                    item.Keys = logEntry.Keys;
                    item.Exception = logEntry.Exception;
                    item.Level = logEntry.LogLevel;
                    item.Logger = logEntry.Logger;
                    item.EventLoggedAt = logEntry.Datestamp;
                    reply.EventLogs.Add(item);
                }
            }

            return reply;
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }

    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetIsConfigured",
                  Description = "Determine if product has undergone initial configuration",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "EmptyMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetIsConfigured : IServerCommand
    {
        /// <summary>
        /// Reports ConfigurationManager.IsConfigured under the name "Configured" as "1" for true
        /// and "0" for false.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var reply = new NamedStringsMessage();
            string configured = ConfigurationManager.IsConfigured ? "1" : "0";
            reply.AddItem("Configured", configured);
            return reply;
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }

    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetPrinterInfo",
                  Description = "Get information about printers the server can access",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "*",
                  AllowRunModes = "Sync,Async",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetPrinterInfo : IServerCommand
    {
        /// <summary>
        /// Passes the "Filter" value to ConfigurationManager.GetPrinterInfo and returns the text it
        /// gives back. In Async mode the same text is also sent as a progress message before the
        /// reply is returned.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // settings from the user come with details

            NamedStringsMessage parameters = details as NamedStringsMessage;

            string reply = ConfigurationManager.GetPrinterInfo(parameters.GetItem("Filter"));

            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = true, MessageText1 = reply }, false);

            return new SimpleMessage { Success = true, MessageText = reply };
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }

    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetSettings",
                  Description = "Get one or more settings",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetSettings : IServerCommand
    {
        /// <summary>
        /// Each requested name is split into a group and an item. A name that does not yield both
        /// is skipped without any entry in the reply. An item of "*" expands to every setting in
        /// the group. Reply keys always use a dot, whatever delimiter the request used, so
        /// "Opera.Folders|Dynamic" comes back under "Opera.Folders.Dynamic".
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // settings from the user come with details

            NamedStringsMessage names = details as NamedStringsMessage;
            NamedStringsMessage reply = new NamedStringsMessage();

            foreach (NamedStringsMessage.NamedString namedString in names.NamedStrings)
            {
                string group = string.Empty;
                string item = string.Empty;

                SplitKeyIntoGroupAndItem(namedString.ItemName, out group, out item);

                if (!string.IsNullOrEmpty(group) && !string.IsNullOrEmpty(item))
                {
                    // The wildcard returns every pair ConfigurationManager.GetSettings gives for
                    // the group, each keyed as group + "." + its key.
                    if (item == "*")
                    {
                        foreach (KeyValuePair<string, string> data in ConfigurationManager.GetSettings(group))
                            reply.AddItem(group + "." + data.Key, data.Value);
                    }
                    else
                    {
                        string value = ConfigurationManager.GetSetting(group, item);
                        reply.AddItem(group + "." + item, value);
                    }
                }
            }

            return reply;
        }

        /// <summary>
        /// A pipe takes precedence over dots. When there is no pipe, the key splits at its last
        /// dot, so "Opera.Folders.Common" gives group "Opera.Folders" and item "Common". If neither
        /// split applies, both outputs stay empty, and the caller then skips the key.
        /// </summary>
        private void SplitKeyIntoGroupAndItem(string key, out string group, out string item)
        {
            group = string.Empty;
            item = string.Empty;

            if (!string.IsNullOrEmpty(key))
            {
                if (key.Contains("|"))
                {
                    // The key is known to contain '|' at this point, so the not-found option is
                    // never the path taken here.
                    group = key.BeforeFirst('|', DelimiterNotFoundOption.ReturnNull);
                    item = key.AfterFirst('|', DelimiterNotFoundOption.ReturnNull);
                }
                else if (key.Contains("."))   // handling new Opera 3 Style settings
                {
                    int lastDot = key.LastIndexOf('.');
                    int startIdx = lastDot + 1;
                    int keyLength = key.Length;
                    // A trailing dot, as in "Opera.", puts startIdx at the key length and leaves
                    // both parts empty. A leading dot, as in ".Common", gives an empty group, so
                    // the caller skips it as well.
                    if (startIdx != 0 && startIdx < keyLength)
                    {
                        group = key.Substring(0, lastDot);
                        item = key.Substring(startIdx);
                    }
                }
            }
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }


    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.Initial",
                  Description = "Perform initial configuration",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_Initial : IServerCommand
    {
        /// <summary>
        /// Writes the core SQL server, database and encrypted credentials to the registry, then
        /// fetches the connection string for MigrationManager and runs the migration. The registry
        /// writes happen whether or not the migration succeeds. Only after a successful migration
        /// are the four settings seeded and the data folders created. A failed migration returns
        /// Success false with MigrationManager.LastException as the text.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // settings from the user come with details
            var response = new SimpleMessage();
            response.Success = true;
            NamedStringsMessage parameters = details as NamedStringsMessage;

            string dbServer = parameters.GetItem("CoreSqlServer");
            string dbDatabase = parameters.GetItem("CoreSqlDatabase");
            string dbCredentials = parameters.GetItem("CoreSqlCredentials");
            string dataPath = parameters.GetItem("DataPath");

            Registry32.SetString("Core SQL Server", dbServer);
            Registry32.SetString("Core SQL Database", dbDatabase);
            // Only the output of Cryptography.Encrypt with "Core" is written for the credentials;
            // the plain value never reaches the registry.
            Registry32.SetString("Core SQL Credentials", Cryptography.Encrypt(dbCredentials, "Core"));

            MigrationManager.ConnectionString = EFManager.GetServiceCoreConnectionString();
            if (MigrationManager.PerformMigration())
            {
                using (ServiceCoreContext Core = EFManager.GetServiceCoreContext())
                {
                    var datapathSetting = new Setting { Group = "Opera.Folders", Item = "Dynamic", Value = dataPath };
                    // The Common folder setting is the data path joined with "Common", so a data
                    // path of "D:\Data" is stored as "D:\Data\Common".
                    var commonFolderSetting = new Setting { Group = "Opera.Folders", Item = "Common", Value = System.IO.Path.Combine(dataPath, "Common") };

                    // Setting values are strings, so the seven-day retention is stored as the text
                    // "7".
                    var inactiveMessagaeRetentionSetting = new Setting { Group = "Opera.TidySystem", Item = "InactiveMsgRetDays", Value = "7" };
                    var serverNameSetting = new Setting { Group = "Opera.SQLServer", Item = "ServerName", Value = dbServer };

                    // Add only tracks the new rows. They reach the database in the single
                    // SaveChanges call after the directories are created.
                    Core.Settings.Add(datapathSetting);
                    Core.Settings.Add(commonFolderSetting);
                    Core.Settings.Add(inactiveMessagaeRetentionSetting);
                    Core.Settings.Add(serverNameSetting);

                    Utils.SafeCreateDirectory(dataPath, "Backup");
                    // Each parent folder comes before its child, "Backup" before "Backup\Sys_0"
                    // and "Common" before "Common\BackupTemp".
                    Utils.SafeCreateDirectory(dataPath, "Backup\\Sys_0");
                    Utils.SafeCreateDirectory(dataPath, "Common");
                    Utils.SafeCreateDirectory(dataPath, "Common\\BackupTemp");
                    Utils.SafeCreateDirectory(dataPath, "ReportDefinitions");
                    Utils.SafeCreateDirectory(dataPath, "Repository");
                    Utils.SafeCreateDirectory(dataPath, "Temp");

                    Core.SaveChanges();
                }
            }
            else
            {
                response.Success = false;
                response.MessageText = MigrationManager.LastException;      // User interface needs to tell the user this
            }

            return response;
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }

    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.Restart",
                  Description = "Reload service state",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "EmptyMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_Restart : IServerCommand
    {
        /// <summary>
        /// Calls ConfigurationManager.FullInitialize(true) and reports success. Any exception from
        /// that call propagates out of Execute instead of producing a failed reply.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            ConfigurationManager.FullInitialize(true);
            return new SimpleMessage { Success = true };
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }

    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.SaveActivations",
                  Description = "Save a new activation (using the raw parameters)",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_SaveActivations : IServerCommand
    {
        /// <summary>
        /// Holds the raw activation fields. Each getter passes its field through Padr with a fixed
        /// width: 30 for the company name and each address line, 8 for post code, activation date
        /// and activation key, 5 for licence number, 20 for serial number and 7 for version.
        /// </summary>
        struct OperaSysInput
        {
            string _companyName;
            string _addressLine1;
            string _addressLine2;
            string _addressLine3;
            string _addressLine4;
            string _addressLine5;
            string _postCode;
            string _activationDate;
            string _licenceNumber;
            string _serialNumber;
            string _activationKey;
            string _version;

            internal string CompanyName
            {
                get { return _companyName.Padr(30); }
                set { _companyName = value; }
            }

            internal string AddressLine1
            {
                get { return _addressLine1.Padr(30); }
                set { _addressLine1 = value; }
            }

            internal string AddressLine2
            {
                get { return _addressLine2.Padr(30); }
                set { _addressLine2 = value; }
            }

            internal string AddressLine3
            {
                get { return _addressLine3.Padr(30); }
                set { _addressLine3 = value; }
            }

            internal string AddressLine4
            {
                get { return _addressLine4.Padr(30); }
                set { _addressLine4 = value; }
            }

            internal string AddressLine5
            {
                get { return _addressLine5.Padr(30); }
                set { _addressLine5 = value; }
            }

            internal string PostCode
            {
                get { return _postCode.Padr(8); }
                set { _postCode = value; }
            }

            internal string ActivationDate
            {
                get { return _activationDate.Padr(8); }
                set { _activationDate = value; }
            }

            internal string LicenceNumber
            {
                get { return _licenceNumber.Padr(5); }
                set { _licenceNumber = value; }
            }

            internal string SerialNumber
            {
                get { return _serialNumber.Padr(20); }
                set { _serialNumber = value; }
            }

            internal string ActivationKey
            {
                get { return _activationKey.Padr(8); }
                set { _activationKey = value; }
            }

            internal string Version
            {
                get { return _version.Padr(7); }
                set { _version = value; }
            }

        }

        /// <summary>
        /// Builds the activation record from an OperaSysInput. SerialNumber is expanded into a bit
        /// string, SerialBits, and every other derived value reads windows of those bits.
        /// SerialBits and SerialOld are computed on first use and cached in fields for the life of
        /// the instance. Execute creates a new instance per request, so nothing is shared between
        /// calls.
        /// </summary>
        class OperaSys
        {
            private const int ATTRIBUTESSTART = 71;
            private const int COMPANIESSTART = 60;
            private const int EMPLOYEESSTART = 62;
            private const string FEATURESSEQUENCE = "SPCHURTDEFGIJKLMNOQABVWXYZ";
            private const int FEATURESSTART = 28;
            private const string MODULESSEQUENCE = "YSPNICWOTRVMQJDELABFGHKUXZ";
            private const int MODULESSTART = 2;
            private const int USERSSTART = 54;

            private OperaSysInput operaSysInput;

            /// <summary>
            /// Takes characters 5 to 7 of the key padded to 8, so a key "ABCDEFGH" gives "FGH".
            /// </summary>
            private string ResellerCode
            {
                get { return ActivationKey.Padr(8).Substring(5, 3); }
            }

            private string CompanyName
            {
                get { return operaSysInput.CompanyName; }
            }

            private string AddressLine1
            {
                get { return operaSysInput.AddressLine1; }
            }

            private string AddressLine2
            {
                get { return operaSysInput.AddressLine2; }
            }

            private string AddressLine3
            {
                get { return operaSysInput.AddressLine3; }
            }

            private string AddressLine4
            {
                get { return operaSysInput.AddressLine4; }
            }

            private string AddressLine5
            {
                get { return operaSysInput.AddressLine5; }
            }

            private string PostCode
            {
                get { return operaSysInput.PostCode; }
            }

            private string ActivationDate
            {
                get { return operaSysInput.ActivationDate; }
            }

            private string LicenceNumber
            {
                get { return operaSysInput.LicenceNumber; }
            }

            private string SerialNumber
            {
                get { return operaSysInput.SerialNumber; }
            }

            private string ActivationKey
            {
                get { return operaSysInput.ActivationKey; }
            }

            private string Version
            {
                get { return operaSysInput.Version; }
            }

            /// <summary>
            /// String.Empty marks a cache as not yet computed; each property fills its field on
            /// first read.
            /// </summary>
            private string serialBits = String.Empty;
            private string serialOld = String.Empty;

            /// <summary>
            /// Concatenates an 8-character encoded list from the 26 bits at index 2 and another
            /// from the 26 bits at index 28, then GetUsersCode. One character follows from the
            /// 2-bit value at index 60, mapped with ChrTran, and one more from the 3-bit value at
            /// index 62. GetOperaSysAsString reads positions 0 to 19 of this string.
            /// </summary>
            private string SerialOld
            {
                get
                {
                    if (serialOld == String.Empty)
                        serialOld = GetEncodedPropertyList("YSPNICWOTRVMQJDELABFGHKUXZ", 2) +      // Modules Code
                                GetEncodedPropertyList("SPCHURTDEFGIJKLMNOQABVWXYZ", 28) +    // Features Code
                                GetUsersCode() + SerialBits.Substring(60, 2).BitStringValue().ToString().ChrTran("0123", "EJZ9") +
                                SerialBits.Substring(62, 3).BitStringValue().ToString().ChrTran("01234567", "ABCEK99999");
                    return serialOld;
                }
            }

            /// <summary>
            /// After ChrTran with "WXYZ" and "IO01", each character becomes a number: its code
            /// minus 48, minus 7 more for a letter, and minus 17*(i+1) except at position 0. The
            /// low 5 bits of that number are appended most significant first. 'A' at position 0
            /// gives 65-48-7=10, written "01010". 'K' at position 1 gives 75-48-7-34=-14, whose low
            /// 5 bits are 18, written "10010". A 20-character serial yields 100 bits.
            /// </summary>
            private string SerialBits
            {
                get
                {
                    if (serialBits == String.Empty)
                    {
                        var serialTemp = SerialNumber.ChrTran("WXYZ", "IO01");
                        for (int i = 0; i < serialTemp.Length; i++)
                        {
                            var serialVal = serialTemp[i] - 48 -
                                        (Char.IsLetter(serialTemp[i]) ? 7 : 0) -
                                        (i == 0 ? 0 : 17 * (i + 1));

                            for (int x = 1; x < 6; x++)
                                serialBits += ((serialVal >> (5 - x)) & 1) == 0 ? "0" : "1";
                        }
                    }
                    return serialBits;
                }
            }

            internal OperaSys(OperaSysInput operaSysInput)
            {
                this.operaSysInput = operaSysInput;
            }

            /// <summary>
            /// Recomputes the key from the entered serial number and compares it with the entered
            /// key. GetActivationKey ends with ResellerCode, which is itself the last three
            /// characters of the entered key, so the comparison turns on the computed part before
            /// it.
            /// </summary>
            internal bool IsOperaSysInputValid()
            {
                return (ActivationKey == GetActivationKey(SerialNumber));
            }

            /// <summary>
            /// The pieces are placed at fixed offsets that OperaSysPart later reads back. PadRight
            /// only lengthens the string to 512; EncryptAsOperaSys then writes one byte per
            /// character into a 512-byte array.
            /// </summary>
            internal string GetOperaSysAsString()
            {
                var operaSysString = LicenceNumber + ResellerCode + CompanyName + AddressLine1 +
                    AddressLine2 + AddressLine3 + AddressLine4 + AddressLine5 + PostCode + ActivationDate +
                    SerialOld.Substring(0, 18) + GetActivationKey(SerialOld) +
                    GetPropertyList(2) + GetPropertyList(28) + SerialOld.Substring(16, 2) + Version +
                    SerialOld.Substring(18, 1) + SerialOld.Substring(19, 1) + String.Empty.Padr(53) + SerialNumber +
                    SerialBits.Substring(71) + "Y";

                return operaSysString.PadRight(512);
            }

            /// <summary>
            /// Joins licence, company, post code, date, the given serial, reseller code and the
            /// first three version characters, uppercases the result and runs it through
            /// Sys2007AsString. ChrTran then maps digits to letters A to J, and ResellerCode is
            /// appended. The method is called once with the entered serial for validation and once
            /// with SerialOld for the record.
            /// </summary>
            private string GetActivationKey(string givenSerialNumber)
            {
                return (LicenceNumber + CompanyName + PostCode + ActivationDate + givenSerialNumber +
                    ResellerCode + Version.Substring(0, 3)).ToUpper().Sys2007AsString().ChrTran("0123456789", "ABCDEFGHIJ") + ResellerCode;
            }

            /// <summary>
            /// For each i from 0 to 25, sequence[i]-65 is that letter's place in the alphabet (A is
            /// 0). Adding offset gives the SerialBits index whose '1' adds 2^i, so the i-th letter
            /// of the sequence controls bit i. The sum is at most 2^26-1, which has 8 digits, so
            /// PadLeft(8) gives exactly 8 characters. After the digit-to-letter ChrTran, a sum of 5
            /// becomes "00000005" and then "AAAAAAAF".
            /// </summary>
            private string GetEncodedPropertyList(string sequence, int offset)
            {
                // Encode
                int bitVal = 0;
                for (int i = 0; i < 26; i++)
                    bitVal += SerialBits[(sequence[i] - 65) + offset] == '1' ? (int)Math.Pow(2, i) : 0;

                return bitVal.ToString().PadLeft(8, '0').ChrTran("0123456789", "ABCDEFGHIJ");
            }

            /// <summary>
            /// Lists letter A+i for each set bit in the 26 bits starting at offset. Bits offset and
            /// offset+2 set gives "AC", passed through Padr(26).
            /// </summary>
            private string GetPropertyList(int offset)
            {
                // Decode
                string modules = String.Empty;
                for (int i = 0; i < 26; i++)
                    modules += (SerialBits[offset + i] == '1') ? ((Char)(65 + i)).ToString() : String.Empty;

                return modules.Padr(26);
            }

            /// <summary>
            /// Reads a 6-bit value from 0 to 63. Values 46 to 50 become 10*(v-41), values above 50
            /// become 100*(v-50), and the rest stay as they are. Results of 100 or more are then
            /// compressed to (v-100)/10+100, and 569 is added. The total is split in base 36 into
            /// two ValueToCharacter calls. For example, 48 becomes 70, then 639, giving 17 and 27,
            /// so 18 and 28 are passed. 63 becomes 1300, then 220, then 789, giving 21 and 33, so
            /// 22 and 34 are passed.
            /// </summary>
            private string GetUsersCode()
            {
                int tempValue = SerialBits.Substring(56, 6).BitStringValue();
                tempValue = ((46 <= tempValue && tempValue <= 50) ? 10 * (tempValue - 41) : tempValue > 50 ? 100 * (tempValue - 50) : tempValue);
                tempValue = (tempValue < 100 ? tempValue : ((tempValue - 100) / 10) + 100) + 569;
                return ((tempValue / 36) + 1).ValueToCharacter() + ((tempValue % 36) + 1).ValueToCharacter();
            }
        }

        /// <summary>
        /// Reads the licence card fields, takes the first seven characters of the product version
        /// and builds an OperaSys. The record is produced and stored only if the entered key
        /// matches the recomputed one and the encoded record passes IsValidForSE. Both failure
        /// paths return the same message and save nothing.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // settings from the user come with details
            NamedStringsMessage parameters = details as NamedStringsMessage;

            string companyName = parameters.GetItem("CompanyName");
            string addressLine1 = parameters.GetItem("AddressLine1");
            string addressLine2 = parameters.GetItem("AddressLine2");
            string addressLine3 = parameters.GetItem("AddressLine3");
            string addressLine4 = parameters.GetItem("AddressLine4");
            string addressLine5 = parameters.GetItem("AddressLine5");
            string postCode = parameters.GetItem("PostCode");
            string licenceNumber = parameters.GetItem("LicenceNumber");
            string activationDate = parameters.GetItem("ActivationDate");
            string activationKey = parameters.GetItem("ActivationKey");
            string serialNumber = parameters.GetItem("SerialNumber");

            /* Only the first 7 characters of the version are needed */
            string version = Utils.GetProductVersion();
            // Substring(0, 7) throws ArgumentOutOfRangeException when the product version string
            // is shorter than seven characters.
            version = version.Substring(0, 7);

            // Only the address lines are turned from null to empty here; the other fields go into
            // OperaSysInput as GetItem returned them.
            OperaSys operaSys = new OperaSys(

                        new OperaSysInput
                        {
                            CompanyName = companyName,
                            AddressLine1 = string.IsNullOrEmpty(addressLine1) ? string.Empty : addressLine1,
                            AddressLine2 = string.IsNullOrEmpty(addressLine2) ? string.Empty : addressLine2,
                            AddressLine3 = string.IsNullOrEmpty(addressLine3) ? string.Empty : addressLine3,
                            AddressLine4 = string.IsNullOrEmpty(addressLine4) ? string.Empty : addressLine4,
                            AddressLine5 = string.IsNullOrEmpty(addressLine5) ? string.Empty : addressLine5,
                            PostCode = postCode,
                            ActivationDate = activationDate,
                            LicenceNumber = licenceNumber,
                            SerialNumber = serialNumber,
                            ActivationKey = activationKey,
                            Version = version
                        });

            if (operaSys.IsOperaSysInputValid())
            {
                string operaSysString = operaSys.GetOperaSysAsString();
                // Each character code c becomes the byte 256-c, so 'A' (65) becomes 191 and a
                // space (32) becomes 224. The cast back to byte turns a code of 0 into 0.
                byte[] operaSysBytes = EncryptAsOperaSys(operaSysString);
                // The 512 bytes become 1024 uppercase hex digits, two per byte.
                string base16Sys = ByteToHex(operaSysBytes);

                if (IsValidForSE(base16Sys))
                {
                    ConfigurationManager.Opera.SetOperaSysForClient(base16Sys);
                    return new SimpleMessage { Success = true, MessageText = "Activation saved." };
                }
                else
                {
                    return new SimpleMessage { Success = false, MessageText = "The activation details entered are incorrect.\nPlease enter the details exactly as shown on your licence card, as provided by Pegasus Software." };
                }
            }
            else
            {
                return new SimpleMessage { Success = false, MessageText = "The activation details entered are incorrect.\nPlease enter the details exactly as shown on your licence card, as provided by Pegasus Software." };
            }
        }

        /// <summary>
        /// Step 1 parses each pair of hex digits starting at even positions back into a byte. Step
        /// 2 applies 256-b again, which restores the original character for every non-zero byte:
        /// 191 gives 65 ('A'). Step 3 accepts the record only when the attribute codes from part 23
        /// contain 'a' in either case.
        /// </summary>
        private bool IsValidForSE(string operaSysString)
        {
            // Step 1
            byte[] operaSysBytes = Enumerable.Range(0, operaSysString.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(operaSysString.Substring(x, 2), 16))
                    .ToArray();

            // Step 2
            char[] operaSysContents = new char[512];
            for (int i = 0; i < 512; i++)
                operaSysContents[i] = (char)(256 - operaSysBytes[i]);

            // Step 3
            if (OperaSysAttributes(operaSysContents).ToLower().Contains("a"))
                return true;

            return false;
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }

        private string OperaSysAttributes(char[] operaSysContents)
        {
            // Part numbers are 1-based. Part 23 reads 29 characters from index 366, the place
            // where GetOperaSysAsString puts SerialBits.Substring(71), provided the pieces before
            // it have the widths the size table lists. A 100-bit string leaves exactly 29 bits
            // from index 71.
            string bits = OperaSysPart(operaSysContents, 23).Trim();

            const string bitMap = ":;<=?@              [\\^_*a{ )";

            string activeFunctionCodes = String.Empty;
            // Position i of the bit string selects bitMap[i]. Positions whose map character is a
            // space add nothing, because spaces are removed before returning.
            for (int i = 0; i < bits.Length; i++)
            {
                if (bits[i] == '1')
                    activeFunctionCodes += (((Char)bitMap[i]).ToString());
            }

            return (activeFunctionCodes.Replace(" ", String.Empty));
        }

        private string OperaSysPart(char[] operaSysContents, int partNumber)
        {
            // parts holds 1-based start positions and size the matching lengths; entry n-1 of each
            // describes part n.
            int[] parts = new int[] { 1, 6, 9, 39, 69, 99, 129, 159, 189, 197, 205, 223, 231, 257, 283, 285, 292, 293, 294, 295, 321, 347, 367, 396 };
            int[] size = new int[] { 5, 3, 30, 30, 30, 30, 30, 30, 8, 8, 18, 8, 26, 26, 2, 4, 1, 1, 1, 26, 26, 20, 29, 1 };

            return new string(operaSysContents, parts[partNumber - 1] - 1, size[partNumber - 1]);
        }

        private byte[] EncryptAsOperaSys(string input)
        {
            byte[] operaSysBytes = new byte[512];
            for (int i = 0; i < input.Length; i++)
                operaSysBytes[i] = (byte)(256 - (Byte)input[i]);

            return operaSysBytes;
        }

        private string ByteToHex(byte[] operaSysBytes)
        {
            // BitConverter.ToString gives "BF-E0-…", and removing the dashes leaves "BFE0…".
            return BitConverter.ToString(operaSysBytes).Replace("-", String.Empty);
        }
    }
}
