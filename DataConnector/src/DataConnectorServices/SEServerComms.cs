/*
 * Wraps a connection to a remote server and turns named commands into synchronous request/response
 * calls. Init must succeed before the other calls can reach the server: it pings, then joins, and
 * keeps the connection only on success. Every query goes through RunCommand and accepts a reply
 * only when its ShortType and Success flag match, otherwise returning null or false. IsActivated
 * keeps the activation date in memory between calls.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Pegasus.OperaClientDLL.Managed;
using Pegasus.Opera3SE.IMS.Messages;

namespace DataConnectorServices
{
    /// <summary>
    /// Provides methods to access the Pegasus SE Server.
    /// </summary>
    public class SEServerComms : ISEServerComms
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SEServerComms"/> class.
        /// </summary>
        public SEServerComms() {
        }

        /// <summary>
        /// The SE Server connection.
        /// </summary>
        private Connection cnx;

        /// <summary>
        /// Cache of activated date. =null means not yet read this session.
        /// </summary>
        private DateTime? activatedCachedDate = null;

        /// <summary>
        /// Returns true only when both the ping and the join succeed; the text of the last reply,
        /// or the exception message, is kept in seServerStatus for GetStatus.
        /// </summary>
        internal bool Init()
        {
            bool result;
            try
            {
                cnx = new Connection();
                SimpleMessage msg = cnx.PingServer();
                result = msg.Success;
                seServerStatus = msg.MessageText;
                // The join is attempted only after a successful ping, and its reply replaces both
                // the status and the outcome.
                if (result) {
                    msg = cnx.JoinServer("Data", "dcu_service", "<dc-password>", true);
                    seServerStatus = msg.MessageText;
                    result = msg.Success;
                }
                if (!result) {
                    // With the connection cleared, RunCommand returns its default failed reply
                    // instead of sending anything.
                    cnx = null;
                    DataConnector.OverviewData.AppendLine("ERROR: Unable to connect to SE Server");
                    DataConnector.OverviewData.AppendLine("> " + seServerStatus);
                }
            }
            catch (Exception e)
            {
                seServerStatus = e.Message;
                result = false;
            }
            return result;
        }
        private string seServerStatus;
        internal string GetStatus {
            get { return seServerStatus; }
        }

        private const string StandardDateFormat = "dd/MM/yyyy";

        internal byte[]? GetDLL() {
            const string commandName = "DC.GetComponents";
            MessageBase response = RunCommand(commandName);
            // Components are accepted only as a multi-file reply holding exactly one file; zero or
            // several files give null.
            if (response.ShortType == "MultiFileMessage") {
                if ((response as MultiFileMessage).FileContents.Count == 1) {
                    return (response as MultiFileMessage).FileContents[0].FileContent;
                }
            }
            return null;
        }

        public bool IsActivated(bool forceRefresh)
        {
            if (forceRefresh)
            {
                // If we are calling due to some uncertainty, but still have the
                // date in memory as a short cache, release the date so that we will
                // make a call to the server and refresh the date in the short cache.
                activatedCachedDate = null;
            }

            // A failed reply or an unparsable date leaves the cache null, so the next call asks
            // the server again.
            if (activatedCachedDate == null)
            {
                const string commandName = "DC.GetActivation";
                MessageBase response = RunCommand(commandName);

                if (response.ShortType == "SimpleMessage")
                {
                    if ((response as SimpleMessage).Success)
                    {
                        string? activatedStr = (response as SimpleMessage).MessageText;
                        DateTime exactContent = new DateTime();
                        // The reply text must match dd/MM/yyyy exactly under the invariant
                        // culture.
                        if (DateTime.TryParseExact(activatedStr,
                            StandardDateFormat,
                            CultureInfo.InvariantCulture,
                            DateTimeStyles.None,
                            out exactContent))
                        {
                            activatedCachedDate = exactContent; // Hold the record in memory as a short cache.
                        }
                    }
                }
            }

            // Only the date parts are compared: a cached date equal to today counts as activated,
            // yesterday's does not, and no date falls back to MinValue and gives false. The
            // comparison is redone on each call, so a cached date expires without a refresh.
            return (activatedCachedDate ?? DateTime.MinValue).Date >= DateTime.Now.Date;
        }

        public string[]? GetDBConnections() {
            const string commandName = "DC.GetDBConnections";
            MessageBase response = RunCommand(commandName);

            if (response.ShortType == "SimpleMessage") {
                if ((response as SimpleMessage).Success) {
                    // One connection entry per line of the reply text; Program keeps only the part
                    // before '|'.
                    return (response as SimpleMessage).MessageText.Split(Environment.NewLine);
                }
            }
            return null;
        }

        public string? GetUserPermissions(string user) {
            const string commandName = "DC.CheckUserLogin";
            Dictionary<string, string> msgArgs = new() {
                { "User", user },
            };
            MessageBase response = RunCommand(commandName, msgArgs);
            if (response.ShortType == "SimpleMessage")
            {
                if ((response as SimpleMessage).Success)
                {
                    return (response as SimpleMessage).MessageText;
                }
            }
            return null;
        }

        public string? GetDBAvailability(string key) {
            const string commandName = "DC.CheckDBAvailability";
            Dictionary<string, string> msgArgs = new()
            {
                { "Key", key },
            };

            MessageBase response = RunCommand(commandName, msgArgs);
            if (response.ShortType == "SimpleMessage")
            {
                if ((response as SimpleMessage).Success)
                {
                    return (response as SimpleMessage).MessageText;
                }
            }
            return null;
        }

        private MessageBase RunCommand(string commandName, Dictionary<string, string>? args = null)
        {
            // Every command runs synchronously, and any args become named string items on the
            // request.
            CommonRequestHeader header = new()
            {
                CommandName = commandName,
                RunMode = "Sync"
            };
            NamedStringsMessage msg = new();
            if (args != null) {
                foreach( KeyValuePair<string,string> kvp in args) {
                    msg.AddItem(kvp.Key, kvp.Value);
                }
            }

            // Default reply used when there is no connection, so callers see an unsuccessful
            // SimpleMessage rather than null.
            MessageBase response = new SimpleMessage { Success = false };
            try
            {
                if (cnx != null) {
                    response = cnx.DoServerCommand(header, msg);
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException) {
                // On a faulted channel the connection is rebuilt once and the command sent again;
                // if re-initialising fails, the default failed reply is returned.
                if (Init()) {
                    response = cnx.DoServerCommand(header, msg);
                }
            }
            return response;
        }
    }
}
