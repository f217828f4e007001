/*
 * A COM client fills one Command with named string parameters or email content and control XML,
 * then calls Send once with a run mode, and reads Success, MessageText and CorrelationId
 * afterwards. Send checks the run mode and passes the work to SendOrBufferCommand. That method
 * registers the command with its Connection and either handles SPT property calls locally through
 * the connection's SptBuffer or sends the request to the server with MessageTx.DoServerCommand.
 * Before an Authentication. or MtdVat. command is sent, details about the local machine, user and
 * screens are added as Override.AFH.* parameters. Each object can be sent only once.
 */
using Pegasus.OperaClientDLL.InternalMessaging;
using Pegasus.OperaClientDLL.Utilities;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.IMS.Messages;
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Text.RegularExpressions;

namespace Pegasus.OperaClientDLL
{
    /// <summary>
    /// Exposes IMS commands on the server.
    /// </summary>
    [ComVisible(true), GuidAttribute("CCBAC5B0-E1B2-4B17-BC45-6A53D4D82CB2")]
    public class Command : ICommandMethods, IDisposable
    {
        /// <summary>
        /// Created lazily by AddNamedParam; SqlSetProp, SqlExec and SqlDisconnect read it without a
        /// null check, so those commands need at least one named parameter.
        /// </summary>
        private NamedStringsMessage _namedStringsParams;
        private EMMessage           _emailParams;
        /// <summary>
        /// Stays null until Send runs; until then the result accessors return false and an empty
        /// string.
        /// </summary>
        private MessageBase         _result;
        /// <summary>
        /// Set from a server reply, or generated locally when an Async SqlSetProp is buffered.
        /// </summary>
        private string              _correlationId;
        private Connection          _owningConnection;
        /// <summary>
        /// Set before any work starts, so a second Send fails even when the first one failed.
        /// </summary>
        private bool                _alreadyUsed;
        private bool                _disposedValue;

        public Command(Connection connection)
        {
            _owningConnection = connection;
        }

        [ComVisible(true), DispId(1)]
        public bool Send(string commandName, string runMode)
        {
            // A reused object leaves the earlier call's correlation id as it is and replaces only
            // the result.
            if (_alreadyUsed)
            {
                _result = new SimpleMessage { Success     = false,
                                              MessageText = "Command object cannot be reused." };
            }
            else if (Opera3SE.Utils.InCSVList(Opera3SE.Utils.BeforeFirst(runMode, ':', DelimiterNotFoundOption.ReturnOriginal), "Sync,Async,GAsync,Planned"))
            {
                _alreadyUsed = true;
                SendOrBufferCommand(commandName, runMode);
            }
            else
            {
                _result = new SimpleMessage { Success     = false,
                                              MessageText = "Unknown runMode. Must be Sync, Async, GAsync or Planned." };
            }
            // Anything that is not a SimpleMessage counts as failure.
            return (_result as SimpleMessage)?.Success ?? false;
        }

        private void SendOrBufferCommand(string commandName, string runMode)
        {
            // TrackCommand and ReleaseCommand wrap the send on the owning connection. An exception
            // thrown by HasBufferedCommand happens before the try block, so it reaches the caller
            // and skips the release.
            _owningConnection.TrackCommand(this);
            if (HasBufferedCommand(commandName))
            {
                // Only an exact "Async" takes this branch; "Async:…" and the other modes get the
                // plain "1" result below.
                if (runMode == "Async")
                {
                    _correlationId = Opera3SE.Utils.TaggedGuid("cci");
                    _result        = new SimpleMessage { Success       = true,
                                                         MessageText   = "Command buffered.",
                                                         CorrelationId = _correlationId };

                    var requestHeader = new CommonRequestHeader { CommandName   = "C.UpdateProgress",
                                                                  CorrelationId = _correlationId };
                    var request = new ProgressMessage { Success      = true,
                                                        MessageText1 = "1" };
                    // No request reaches the server, so a locally built C.UpdateProgress message
                    // for the new id goes into MessagingManager.ProcessPart. An Async caller
                    // waiting on that id still receives a progress part.
                    MessagingManager.ProcessPart(requestHeader, request);
                }
                else
                {
                    _result = new SimpleMessage { Success     = true,
                                                  MessageText = "1" };
                }
            }
            else
            {
                var requestHeader = new CommonRequestHeader { CommandName = commandName,
                                                              RunMode     = runMode };

                try
                {
                    // When email content and named parameters are both set, both are sent in turn
                    // and the named-strings reply overwrites _result.
                    if (_emailParams != null)
                    {
                        _result = MessageTx.DoServerCommand(requestHeader, _emailParams);
                    }
                    if (_namedStringsParams != null)
                    {
                        if (commandName.StartsWith("Authentication.") ||
                            commandName.StartsWith("MtdVat."))
                        {
                            // Must run before the send so that the added Override.AFH.* items
                            // travel in the same message.
                            AutoIncludeAFHParameters();
                        }
                        _result = MessageTx.DoServerCommand(requestHeader, _namedStringsParams);
                    }
                    if (_emailParams == null && _namedStringsParams == null)
                    {
                        // With no parameters at all, an empty message is still sent so the server
                        // receives the command.
                        _result = MessageTx.DoServerCommand(requestHeader, new NamedStringsMessage());
                    }

                    _correlationId = (_result as SimpleMessage)?.CorrelationId;
                }
                catch (Exception e)
                {
                    Log.WriteError("Problem in SendOrBufferCommand", e);
                    // Server or transport errors become a failed result carrying the exception
                    // text instead of reaching the COM caller.
                    _result = new SimpleMessage { Success     = false,
                                                  MessageText = e.Message };
                }
            }

            _owningConnection.ReleaseCommand(this);
        }

        /// <summary>
        /// Replace SqlExec messages with SqlSetProp message where possible.
        /// </summary>
        /// <returns>True if the message has been buffered</returns>
        private bool HasBufferedCommand(string commandName)
        {
            bool returnValue = false;

            switch (commandName)
            {
                case "SqlSetProp":
                    {
                        NamedStringsMessage send = _namedStringsParams;
                        string              handle = send.GetItem("Handle");   // Reference to SPT object
                        // Every parameter except Handle is recorded against that handle. A later
                        // value for the same property replaces the earlier one.
                        foreach (var item in send.NamedStrings.Where(item => item.ItemName != "Handle"))
                        {
                            _owningConnection.SptBuffer.AddItem(handle, item.ItemName, item.ItemValue);
                        }
                        returnValue = true;
                        break;
                    }

                case "SqlExec":
                    {
                        NamedStringsMessage send = _namedStringsParams;
                        string              handle = send.GetItem("Handle");
                        // Takes out all buffered properties for this handle, so each batch is
                        // attached to one SqlExec only.
                        string              contents = _owningConnection.SptBuffer.GetAndClear(handle);
                        if (contents != null)
                        {
                            string setProps = send.GetItem("SetProps");
                            if (setProps != null)
                            {
                                // Buffered pairs come first and any SetProps the caller supplied
                                // follow. For example, buffered A=1,B=2 and a caller value of C=3
                                // give "A=1,B=2,C=3".
                                contents += "," + setProps;
                            }
                            AddNamedParam("SetProps", contents);
                        }
                        break;
                    }

                case "SqlDisconnect":
                    {
                        string handle = _namedStringsParams.GetItem("Handle");
                        // Drops pending properties so they can never attach to a later statement
                        // on the same handle.
                        _owningConnection.SptBuffer.Clear(handle);
                        break;
                    }
            }
            return returnValue;
        }

        [ComVisible(true), DispId(2)]
        public bool Success()
        {
            return (_result as SimpleMessage)?.Success ?? false;
        }

        [ComVisible(true), DispId(3)]
        public string MessageText()
        {
            return (_result as SimpleMessage)?.MessageText ?? string.Empty;
        }

        [ComVisible(true), DispId(4)]
        public string CorrelationId()
        {
            return _correlationId;
        }

        [ComVisible(true), DispId(5)]
        public void AddNamedParam(string name, string value)
        {
            if (_namedStringsParams == null)
            {
                _namedStringsParams = new NamedStringsMessage();
            }
            _namedStringsParams.AddItem(name, value);
        }

        [ComVisible(true), DispId(6)]
        public void AddContentText(string id, string text)
        {
            if (_emailParams == null)
            {
                _emailParams = new EMMessage();
            }
            _emailParams.AddContentString(id, text);
        }

        [ComVisible(true), DispId(7)]
        public void AddContentFile(string id, string fileName)
        {
            if (_emailParams == null)
            {
                _emailParams = new EMMessage();
            }
            _emailParams.AddContentBinary(id, fileName);
        }

        [ComVisible(true), DispId(8)]
        public void SetControlXML(string xml)
        {
            if (_emailParams == null)
            {
                _emailParams = new EMMessage();
            }
            _emailParams.ControlXML = xml;
        }

        private void AutoIncludeAFHParameters()
        {
            #region Gov-Client-MAC-Addresses

            string macAddresses = string.Empty;

            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up &&
                    !string.IsNullOrEmpty(networkInterface.GetPhysicalAddress().ToString()))
                {
                    // Only interfaces that are up and have a non-empty physical address are
                    // listed. Each address is encoded separately and joined with commas.
                    macAddresses += (macAddresses == string.Empty ? string.Empty: ",") + PercentEncode(networkInterface.GetPhysicalAddress().ToString());
                }
            }

            AddNamedParam("Override.AFH.Gov-Client-MAC-Addresses", macAddresses);

            #endregion

            #region Gov-Client-Local-IPs

            var hostname = Dns.GetHostName();
            var local = String.Empty;
            var allIPs = Dns.GetHostAddresses(hostname);

            foreach (var ipAddress in allIPs)
            {
                // Keeps IPv4 10.x, 172.16–31.x and 192.168.x addresses and IPv6 link-local or
                // site-local addresses.
                if (IsPrivateAddress(ipAddress))
                    local += (local == String.Empty ? String.Empty : ",") + PercentEncode(ipAddress.ToString());
            }

            // If no private address is found, the first resolved address is sent alone. If DNS
            // returns none, the value stays empty.
            if (local == String.Empty && allIPs.Length > 0)
                local = PercentEncode(allIPs[0].ToString());

            AddNamedParam("Override.AFH.Gov-Client-Local-IPs", local);

            // UTC with milliseconds and a Z suffix, for example 2000-01-31T09:05:07.123Z.
            var ipTimestamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");  // ISO-8601
            AddNamedParam("Override.AFH.Gov-Client-Local-IPs-Timestamp", ipTimestamp);

            #endregion

            #region Gov-Client-Timezone

            // Rounding to the nearest minute keeps a difference just under a whole hour from truncating,
            // e.g. 0:59:59.999 becomes 1:00:00 and reads as 01:00.
            TimeSpan localUtc = TimeSpan.FromMinutes(Math.Round((DateTime.Now - DateTime.UtcNow).TotalMinutes));  // Rounding compensation
            // Sign and parts are built separately so negative offsets keep two-digit fields. An
            // offset of -330 minutes gives "UTC-05:30".
            string timezone = "UTC" + (localUtc.TotalMinutes >= 0 ? "+" : "-") + String.Format((Math.Abs(localUtc.Hours)).ToString("D2")) + ":" + String.Format((Math.Abs(localUtc.Minutes)).ToString("D2"));
            // Any string that does not match the strict UTC±hh:mm shape is replaced by UTC+00:00.
            if (!Regex.IsMatch(timezone, @"^UTC[+-]\d{2}:\d{2}$"))
                timezone = "UTC+00:00";

            AddNamedParam("Override.AFH.Gov-Client-Timezone", timezone);

            #endregion

            #region Gov-Client-User-Agent

            // Used as is when WMI returns no row, or only rows where both manufacturer and model
            // are blank.
            string devDetails = "device-manufacturer=&device-model=";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(new SelectQuery("Select * from Win32_ComputerSystem")))
            {
                // If several rows have details, the last one wins.
                foreach (var item in searcher.Get().OfType<ManagementObject>())
                {
                    item.Get();
                    var manufacturer = item["Manufacturer"].ToString().Trim();
                    var model = item["Model"].ToString().Trim();
                    if (!String.IsNullOrWhiteSpace(manufacturer) || !String.IsNullOrWhiteSpace(model))
                        devDetails = "device-manufacturer=" + PercentEncode(manufacturer) + "&device-model=" + PercentEncode(model);
                }
            }

            // Produces os-family=Windows&os-version=…&device-manufacturer=…&device-model=…, with
            // each value percent-encoded.
            var userAgent = "os-family=Windows&os-version=" + PercentEncode(FriendlyOSName().Trim()) + "&" + devDetails;
            AddNamedParam("Override.AFH.Gov-Client-User-Agent", userAgent);

            #endregion

            #region Gov-Client-Screens

            string screenDetails = String.Empty;
            foreach (var screen in Screen.AllScreens)
            {
                // One entry per screen, joined with commas, for example
                // width=1920&height=1080&scaling-factor=1.25&colour-depth=32.
                screenDetails += (screenDetails == String.Empty ? String.Empty : ",") +
                    "width=" + PercentEncode(screen.Bounds.Size.Width.ToString()) +
                    "&height=" + PercentEncode(screen.Bounds.Size.Height.ToString()) +
                    "&scaling-factor=" + PercentEncode(screen.GetFactor().ToString()) +
                    "&colour-depth=" + PercentEncode(screen.BitsPerPixel.ToString());
            }

            AddNamedParam("Override.AFH.Gov-Client-Screens", screenDetails);

            #endregion

            #region Gov-Client-User-IDs

            var osName = System.Environment.UserName.Trim();
            // A blank user name is replaced with "administrator" so the value is never empty.
            if (String.IsNullOrWhiteSpace(osName))
                osName = "administrator";

            var osDetails = "os=" + PercentEncode(osName);

            AddNamedParam("Override.AFH.Gov-Client-User-IDs", osDetails);

            #endregion
        }

        /// <summary>
        /// Any other address family, and any exception while reading the address, counts as not
        /// private.
        /// </summary>
        private bool IsPrivateAddress(IPAddress ipAddress)
        {
            try
            {
                bool isPrivate = false;

                if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    byte[] bytes = ipAddress.GetAddressBytes();
                    isPrivate = bytes[0] == 10 || (bytes[0] == 172 && bytes[1] >= 16 && bytes[1] <= 31) || (bytes[0] == 192 && bytes[1] == 168);
                }
                if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    isPrivate = ipAddress.IsIPv6LinkLocal || ipAddress.IsIPv6SiteLocal;

                return isPrivate;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "" when the key cannot be opened or an exception occurs. When the key exists but
        /// has no such value, the result is whatever GetValue returns.
        /// </summary>
        private static string HKLM_GetString(string path, string key)
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(path);
                if (rk == null)
                {
                    return "";
                }
                return (string)rk.GetValue(key);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Adds "Microsoft " unless the product name already starts with it, and adds the
        /// service-pack text after a space. For example, "Windows 10 Pro" becomes "Microsoft
        /// Windows 10 Pro".
        /// </summary>
        private static string FriendlyOSName()
        {
            string ProductName = HKLM_GetString("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ProductName");
            string CSDVersion = HKLM_GetString("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "CSDVersion");
            if (ProductName != "")
            {
                return (ProductName.StartsWith("Microsoft") ? "" : "Microsoft ") + ProductName +
                    (CSDVersion != "" ? " " + CSDVersion : "");
            }

            return "Microsoft Windows";
        }

        /// <summary>
        /// Escapes data first, then replaces these five characters, which EscapeDataString can
        /// leave as they are. The '%' that HexEscape adds is not escaped again, so "(" ends up as
        /// "%28".
        /// </summary>
        private static string PercentEncode(string value)
        {
            string escaped = Uri.EscapeDataString(value);
            string reservedChars = "!*'()";

            for (int i = 0; i < reservedChars.Length; i++)
            {
                char c = reservedChars[i];
                escaped = escaped.Replace(c.ToString(), Uri.HexEscape(c));
            }

            return escaped;
        }

        #region IDisposable Support
        /// <summary>
        /// Only the first call does any work. Without disposing, only the correlation id is
        /// cleared, because the other fields may point to managed objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _namedStringsParams = null;
                    _emailParams        = null;
                    _result             = null;
                    // Releases the command from the connection even when Send already did, and
                    // then drops the connection reference.
                    _owningConnection.ReleaseCommand(this);
                    _owningConnection = null;
                }

                _correlationId = null;

                _disposedValue = true;
            }
        }

        [DispId(100001)]
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
    }
}
