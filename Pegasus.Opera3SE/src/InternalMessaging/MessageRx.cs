/*
 * Handles the server side of a duplex WCF contract. Clients can join, run commands, leave, ping,
 * read or write information items, fetch a data dictionary before logon, and queue scheduled
 * tasks. JoinServer names the caller by its resolved address and port and by a compacted WCF
 * session id. It turns token logins into real users through the RemapUser chain, applies checks
 * per login type, then registers the session with SessionManager and hooks the callback channel's
 * Faulted and Closed events. Later calls on the same WCF session find their user through the
 * compacted id, so every method must compact it the same way.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.Core;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalMessaging;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Sessions;
using Pegasus.Opera3SE.Utilities;

namespace Pegasus.Opera3SE.InternalMessaging
{
    /// <summary>
    /// Implements IToServerCall. The only state shared across instances is the server's own
    /// resolved name in a static field; every per-client fact lives in SessionManager under the
    /// compacted session id.
    /// </summary>
    internal sealed class MessageRx : IToServerCall
    {
        // ................................................................. Instance construction ...
        static string _serverAddressAsName;

        public MessageRx()
        {
            // The server's name is resolved on the first construction by passing a null address,
            // which GetAddressName treats as this machine. Later instances reuse it, and
            // ClientIsRemote compares every caller's name against it.
            if (_serverAddressAsName == null)
                _serverAddressAsName = GetAddressName(null, null);
        }

        // ................................................................. IToServerCall members ...
        SimpleMessage IToServerCall.JoinServer(string securityType, string userName, string password, bool replaceExistingUser)
        {
            OperationContext context = OperationContext.Current;
            // The trimmed copies are what get checked and remapped. The licence skip and the
            // custom-user check further down still read the raw userName and securityType
            // arguments.
            string useSecurityType = securityType.Trim(), useUserName = userName.Trim(), usePassword = password.Trim();
            // Stays null unless a Token login is remapped. It then keeps the user name as sent
            // (for example a "pst:" value) and is handed to CreateUserSession.
            string originalSecurityType = null;
            bool isConcurrent = false, isDataconnector = false;
            bool bypassPassword = false;

            // If the security context or its Windows identity cannot be read, the exception is
            // swallowed and "unknown" is used. That value still goes to logging, to ValidateLogon
            // and to token Windows-user locks.
            string winUser = "unknown";
            try
            {
                winUser = ServiceSecurityContext.Current.WindowsIdentity.Name;
            }
            catch
            {
            }

            // Get client machine details to use as session identifier
            RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            string address = endpointProperty.Address;
            string addressType = GetAddressType(address);
            string addressAsName = GetAddressName(address, addressType);
            string machine = $"{addressAsName}/{endpointProperty.Port}";

            // Get callback channel (we need to do it now *and OUTSIDE* this operation to maintain session)
            IToClientCall callbackChannel = context.GetCallbackChannel<IToClientCall>();
            
            // Compact session identifier
            string sessionId = CompactSessionId(context.SessionId);

            // Support secondary session token users
            bool wasSst = useUserName.StartsWith("sst:");

            LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Client joining as {useSecurityType}.{useUserName} from {machine} ({winUser}).");

            // Check callback isn't null
            if (callbackChannel == null)
            {
                LoggingManager.Log().WriteError(sessionId, sessionId, $"Client join rejected (Unable to get callback channel).");
                return StandardMessages.GetMessage("LoginFailedBadCallback");
            }

            // Does this user token need to be turned into another - and is it good enough to do that?
            if (useSecurityType.StartsWith("Token"))
            {
                // Only security types starting with "Token" are remapped. After a successful
                // RemapUser the ref variables hold the mapped type and name, the password is null
                // and bypassPassword is true, so the checks below accept the mapped user without a
                // password.
                originalSecurityType = useUserName;
                SimpleMessage remapCheck = RemapUser(ref useSecurityType, ref useUserName, ref usePassword, ref bypassPassword, ref isConcurrent, ref isDataconnector, machine, winUser, sessionId);
                // A Token login that no remap step recognises leaves Success false and MessageText
                // unset, so it is rejected here too.
                if (!remapCheck.Success)
                {
                    LoggingManager.Log().WriteError(sessionId, sessionId, $"Client join rejected ({remapCheck.MessageText}).");
                    return remapCheck;
                }
            }

            // Intercept Opera and Core login requests
            if (useSecurityType.BeforeFirst('/', DelimiterNotFoundOption.ReturnOriginal) == "Opera")
            {
                // Check configured
                if (!ConfigurationManager.IsConfigured)
                {
                    // This is the first of the Opera gates, which run in this order: configured,
                    // logins allowed, system database reachable, UNC common folder for remote
                    // callers, licence, then ValidateLogon. The first failure returns its reason.
                    // "Opera" and "Opera/<suffix>" both qualify because only the text before the
                    // first '/' is compared.
                    LoggingManager.Log().WriteError(sessionId, sessionId, $"Client join rejected (Server is not configured).");
                    return new SimpleMessage { Success = false, MessageText = "Server is not configured" };
                }

                // Check Opera logins are allowed at all
                if (!ConfigurationManager.AreOperaLoginsAllowed)
                {
                    string reason = ConfigurationManager.WhyAreOperaLoginsDisallowed;
                    LoggingManager.Log().WriteError(sessionId, sessionId, $"Client join rejected ({reason}).");
                    return new SimpleMessage { Success = false, MessageText = reason };
                }

                // Check system location is configured
                if (!SystemDatabaseIsAvailable())
                {
                    // A new connection string is built and tested on every Opera join, so an
                    // unreachable system database blocks new Opera joins at this point.
                    LoggingManager.Log().WriteError(sessionId, sessionId, $"Client join rejected (System database is not available).");
                    return new SimpleMessage { Success = false, MessageText = "System database is not available" };
                }

                // Check common folder as UNC if needed
                if (!ConfigurationManager.Opera.IsCommonPathUNC() && ClientIsRemote(addressAsName))
                {
                    // A loopback caller resolves to the server's own name, so it is not remote and
                    // is not held to the UNC rule.
                    LoggingManager.Log().WriteError(sessionId, sessionId, $"Client join rejected (Common folder must be set to a UNC before remote Opera users can connect).");
                    return new SimpleMessage { Success = false, MessageText = "Common folder must be set to a UNC before remote Opera users can connect" };
                }

                // Licence checks are skipped for SST, CIS and COM users
                if (!wasSst && !userName.StartsWith("cis:") && !userName.StartsWith("com:"))
                {
                    // Check licence
                    int used;
                    // The cis: and com: tests read the raw userName, so those logins skip the
                    // licence count even though remapping has already renamed them to the fixed
                    // Opera users. SST logins are skipped by wasSst, which was taken from the name
                    // before remapping. replaceExistingUser picks the OperaSessionsUsed overload
                    // that is given this user's type and name.
                    if (replaceExistingUser)
                        used = SessionManager.OperaSessionsUsed(useSecurityType, useUserName);
                    else
                        used = SessionManager.OperaSessionsUsed();
                    // The gate above already required configuration, so granted comes from
                    // MaxUsers here and is then floored at 1. With MaxUsers 5 and 5 sessions
                    // counted, used >= granted rejects the sixth join. With MaxUsers 0 the floor
                    // still admits one user.
                    int granted = (ConfigurationManager.IsConfigured ? ConfigurationManager.GetActivationCountable("MaxUsers") : 1);

                    granted = Math.Max(granted, 1);

                    if (used >= granted)
                    {
                        LoggingManager.Log().WriteError(sessionId, sessionId, $"Client join rejected (Too many users).");
                        return new SimpleMessage { Success = false, MessageText = $"User licence limit reached" };
                    }

                    // Pre-check security if Opera 3
                    CommonRequestHeader header = new CommonRequestHeader();
                    // The logon check goes through CommandsManager.CallHelper under a "jns"-tagged
                    // correlation id. bypassPassword is sent as ignorePassword "Y", so remapped
                    // token users reach this check without a password. The caller's resolved name
                    // and Windows user travel with it.
                    header.UserType = useSecurityType;
                    header.UserName = useUserName;
                    header.CorrelationId = Utils.TaggedGuid("jns");
                    header.CommandName = "Opera.ValidateLogon";

                    NamedStringsMessage body = new NamedStringsMessage();
                    body.AddItem("password", usePassword);
                    body.AddItem("ignorePassword", bypassPassword ? "Y" : "N");
                    body.AddItem("addressAsName", addressAsName);
                    body.AddItem("windowsUser", winUser);

                    // The cast assumes this command answers with a SimpleMessage. A failure result
                    // goes back to the client unchanged, after logging.
                    SimpleMessage result = (SimpleMessage)CommandsManager.CallHelper(header, body, null);

                    if (!result.Success)
                    {
                        LoggingManager.Log().WriteError(sessionId, sessionId, $"Client join rejected ({result.MessageText}).");
                        return result;
                    }
                }
            }
            // Intercept SAM4 Core logins in a similar way
            else if (!String.IsNullOrEmpty(useSecurityType) && String.Equals(useSecurityType, "core", StringComparison.OrdinalIgnoreCase) && !String.IsNullOrEmpty(useUserName))
            {
                if (!bypassPassword && !((useUserName.ToLower() == "sam" && usePassword.ToLower() == "sam") ||
                      (useUserName.ToLower() == "dit" && usePassword.ToLower() == "dit") ||
                      ConfigurationManager.CheckSAMUserValid(useUserName, usePassword)))
                {
                    // Unlike the Opera gates, the Core and later per-type rejections return
                    // without writing to the log.
                    return new SimpleMessage { Success = false, MessageText = $"SAM username or password is invalid." };
                }
            }
            else if (!String.IsNullOrEmpty(useSecurityType) && String.Equals(useSecurityType, "cis", StringComparison.OrdinalIgnoreCase) && !String.IsNullOrEmpty(useUserName))
            {
                // A CIS login needs a name starting "cisu_" and a password starting "cisp_", with
                // the prefixes tested case-insensitively. The text from index 4 on must then match
                // exactly, including case: "cisu_Ab1" and "cisp_Ab1" both give "_Ab1". Valid
                // credentials are still refused while the server is unconfigured.
                if (!bypassPassword && (!useUserName.ToLower().StartsWith("cisu_") || !usePassword.ToLower().StartsWith("cisp_") || useUserName.Substring(4) != usePassword.Substring(4)))
                {
                    return new SimpleMessage { Success = false, MessageText = $"CIS username or password is invalid." };
                }
                else if (!ConfigurationManager.IsConfigured)
                {
                    return new SimpleMessage { Success = false, MessageText = "SE Server is not yet configured." };
                }
            }
            else if (!string.IsNullOrEmpty(useSecurityType) && string.Equals(useSecurityType, "renletix", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(useUserName))
            {
                // This follows the same rule as CIS, with the prefixes "comu_" and "comp_".
                if (!bypassPassword && (!useUserName.ToLower().StartsWith("comu_") || !usePassword.ToLower().StartsWith("comp_") || useUserName.Substring(4) != usePassword.Substring(4)))
                {
                    return new SimpleMessage { Success = false, MessageText = $"Renletix username or password is invalid." };
                }
                else if (!ConfigurationManager.IsConfigured)
                {
                    return new SimpleMessage { Success = false, MessageText = "SE Server is not yet configured." };
                }
            }
            else if (!string.IsNullOrEmpty(useSecurityType) && string.Equals(useSecurityType, "data", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(useUserName))
            {
                // The DataConnector prefixes are one character shorter, so the comparison starts
                // at index 3: "dcu_X7" and "dcp_X7" both give "_X7".
                if (!bypassPassword && (!useUserName.ToLower().StartsWith("dcu_") 
                                        || !usePassword.ToLower().StartsWith("dcp_") 
                                        || useUserName.Substring(3) != usePassword.Substring(3)))
                {
                    return new SimpleMessage { Success = false, MessageText = $"DataConnector username or password is invalid." };
                }
                else if (!ConfigurationManager.IsConfigured)
                {
                    return new SimpleMessage { Success = false, MessageText = "SE Server is not yet configured." };
                }

            }
            // Intercept "Custom users" (use the username as both username & password to connect)
            else if (securityType != "Token" && useUserName != usePassword)
            {
                // This branch catches every other type. Unless the raw securityType is exactly
                // "Token", the name must equal the password. A raw type such as "Token/ABC" gets
                // no exemption: if its mapped type fell through to here, the null password would
                // never match.
                LoggingManager.Log().WriteError(sessionId, sessionId, "Client join rejected (Invalid username/password).");
                return StandardMessages.GetMessage("LoginFailedBadCredentials");
            }

            // Only ArgumentException and InvalidOperationException from CreateUserSession are
            // turned into failure replies. Any other exception leaves this method uncaught.
            try
            {
                // Create session - this checks whether a duplicate session id can be dropped
                SessionManager.CreateUserSession(useSecurityType, useUserName, callbackChannel, sessionId, machine, replaceExistingUser, originalSecurityType, isConcurrent);

                // Session has been received OK
                if (!wasSst)
                    NotifySAM.Notify(sessionId, "C.UserAdded");
            }
            catch (ArgumentException argExc)
            {
                LoggingManager.Log().WriteError(sessionId, $"Client join rejected (Unable to create user session).", argExc);
                // The exception text is what the client sees as the failure reason.
                return new SimpleMessage { Success = false, MessageText = argExc.Message };
            }
            catch (InvalidOperationException invOpExc)
            {
                LoggingManager.Log().WriteError(sessionId, $"Client join rejected (Unable to create user session).", invOpExc);
                return new SimpleMessage { Success = false, MessageText = invOpExc.Message };
            }

            // Detect if the client session ended unexpecteadly
            ((ICommunicationObject)callbackChannel).Faulted += (sender, args) => UnexpectedLeaveServer(sender, sessionId);
            ((ICommunicationObject)callbackChannel).Closed += (sender, args) => UnexpectedLeaveServer(sender, sessionId);

            // The handlers above are attached only after the session exists. Faulted and Closed
            // can both fire for one channel, but UnexpectedLeaveServer acts only while the session
            // is still registered, so a second event just logs.
            LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Client joined.");

            SimpleMessage loginSuccess = StandardMessages.GetMessage("LoginSuccess");

            // Allow messages to this session now that the computer is configured for sending to.
            SessionManager.BeginSendingToUserSession(sessionId);

            // Sending to the session is switched on as the last step, after the session and its
            // channel handlers are in place.
            return loginSuccess;
        }

        /// <summary>
        /// The comparison ignores case. When a caller's lookup fails, its "V4:" or "V6:" fallback
        /// name can never equal the server's name, so such a caller always counts as remote.
        /// </summary>
        private bool ClientIsRemote(string clientAddressAsName)
        {
            return clientAddressAsName.ToLower() != _serverAddressAsName.ToLower();
        }

        /// <summary>
        /// A null connection string means configuration could not build one, and the join is
        /// refused without trying to connect. Otherwise SqlTools tests a live connection.
        /// </summary>
        private bool SystemDatabaseIsAvailable()
        {
            string resolvedLocation = string.Empty;
            string testConString = ConfigurationManager.GetConnectionString("OperaSystem", "S", "x|x", false, out resolvedLocation);

            if (testConString == null)
                return false;

            return SqlTools.TestConnectionString(testConString, false);
        }

        /// <summary>
        /// Returns "N:" plus the DNS host name. A null or loopback address is looked up as this
        /// machine's name, so local callers get the same name as the server. Any lookup exception
        /// falls back to "&lt;type&gt;:&lt;address&gt;", for example "V6:fe80::1", or ":" when both
        /// arguments are null.
        /// </summary>
        private string GetAddressName(string address, string addressType)
        {
            try
            {
                // A loopback caller is named as this machine, as Windows' reverse lookup names it.
                bool loopback = address == null || (IPAddress.TryParse(address, out IPAddress ip) && IPAddress.IsLoopback(ip));
                return "N:" + Dns.GetHostEntry(loopback ? Environment.MachineName : address).HostName;
            }
            catch
            {
                return addressType + ":" + address;
            }
        }

        /// <summary>
        /// Gives "V4" for IPv4, "V6" for any other parsed family, and "?" for text that does not
        /// parse as an IP address, such as a host name.
        /// </summary>
        private string GetAddressType(string address)
        {
            try
            {
                IPAddress ipAddress;
                if (IPAddress.TryParse(address, out ipAddress))
                {
                    return ipAddress.AddressFamily == AddressFamily.InterNetwork ? "V4" : "V6";
                }
            }
            catch
            {
            }

            return "?";
        }

        /// <summary>
        /// Runs the four steps in order against the same ref variables and one result. Each step
        /// acts only when its prefix matches the name and the password starts "chk:". Once a step
        /// has remapped, the new name (such as "CIS-IMP") matches no later prefix. Success stays
        /// false unless some step sets it, and MessageText holds whatever the last step to write it
        /// left.
        /// </summary>
        private SimpleMessage RemapUser(ref string testUserType, ref string testUserName, ref string testPassword, ref bool bypassPassword, ref bool isConcurrent, ref bool isDataconnector, string address, string windowsUser, string sessionId)
        {
            SimpleMessage results = new SimpleMessage { Success = false };
            // 1a. check for CIS: tokens
            ConsiderRemapForCIS(ref testUserType, ref testUserName, ref testPassword, ref bypassPassword, ref isConcurrent, sessionId, results);

            // 1b. check for COM: tokens
            ConsiderRemapForCOM(ref testUserType, ref testUserName, ref testPassword, ref bypassPassword, ref isConcurrent, sessionId, results);

            // 2. check for PST: tokens
            ConsiderRemapForPST(ref testUserType, ref testUserName, ref testPassword, ref bypassPassword, ref isConcurrent, ref isDataconnector, address, windowsUser, sessionId, results);

            // 3. check for SST: tokens
            ConsiderRemapForSST(ref testUserType, ref testUserName, ref testPassword, ref bypassPassword, sessionId, results);

            return results;
        }

        /// <summary>
        /// ClaimSST yields the parent session id, or null when the claim fails. On success the
        /// parent's type and name are copied, so the secondary session joins as the same user. If
        /// no registered session has that id, the null parent throws. The exception is logged and
        /// the result stays a failure.
        /// </summary>
        private static void ConsiderRemapForSST(ref string testUserType, ref string testUserName, ref string testPassword, ref bool bypassPassword, string sessionId, SimpleMessage results)
        {
            if (testUserName.StartsWith("sst:") && testPassword.StartsWith("chk:"))
            {
                try
                {
                    string parentSessionId = SessionManager.ClaimSST(testUserName, testPassword, sessionId);

                    if (parentSessionId != null)
                    {
                        UserSession parentSession = SessionManager.UserSessions.FirstOrDefault(us => us.SessionId == parentSessionId);

                        testUserType = parentSession.UserType.Trim();
                        testUserName = parentSession.UserName.Trim();
                        testPassword = null;
                        bypassPassword = true;

                        results.Success = true;

                        LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Remapping to secondary user {testUserType}.{testUserName}");
                    }
                }
                catch (Exception e)
                {
                    LoggingManager.Log().WriteError($"Problem while remapping session tokens.", e);
                }
            }
        }

        /// <summary>
        /// Candidates are tokens whose Data1 equals the whole user name and which are not for
        /// DataConnector use. A '/' in the type, as in "Token/ABC", selects by the suffix "ABC".
        /// Without a '/', exactly one candidate must exist. In every case the password must equal
        /// the token's Data2 exactly.
        /// </summary>
        private static void ConsiderRemapForPST(ref string testUserType, ref string testUserName, ref string testPassword, ref bool bypassPassword, ref bool isConcurrent, ref bool isDataconnector, string address, string windowsUser, string sessionId, SimpleMessage results)
        {
            bool useTokenError = false;

            if (testUserName.StartsWith("pst:") && testPassword.StartsWith("chk:"))
            {
                try
                {

                    using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                    {
                        string data1 = testUserName;
                        string data2 = testPassword;

                        // Load candidate tokens
                        List<PrimarySessionToken> tokens = context.PrimarySessionTokens.Where(pst => pst.Data1 == data1 && pst.DataConnectorUse == false).ToList();
                        PrimarySessionToken matchingToken = null;

                        // Has the dsestination user been specified?
                        if (testUserType.Contains("/"))
                        {
                            // Determine the system we will map to
                            string suffix = testUserType.AfterFirst('/', DelimiterNotFoundOption.ReturnEmptyString);

                            // Check for a system-specific token
                            if (tokens.Exists(t => t.MapToUserType.EndsWith($"/{suffix}")))
                            {
                                // A token specific to the system beats a wildcard one. When
                                // several candidates share the suffix, the first one returned is
                                // used.
                                matchingToken = tokens.FirstOrDefault(t => t.MapToUserType.EndsWith($"/{suffix}"));
                                if (matchingToken.Data2 != data2)
                                {
                                    matchingToken = null;
                                    results.MessageText = "Password invalid for system-specific token";
                                    useTokenError = true;
                                }
                            }
                            // Check for a wildcard token
                            else if (tokens.Exists(t => t.MapToUserType.EndsWith("/*")))
                            {
                                matchingToken = tokens.FirstOrDefault(t => t.MapToUserType.EndsWith("/*"));
                                if (matchingToken.Data2 != data2)
                                {
                                    matchingToken = null;
                                    results.MessageText = "Password invalid for wildcard token";
                                    useTokenError = true;
                                }
                                else
                                    matchingToken.MapToUserType = matchingToken.MapToUserType.Replace("/*", $"/{suffix}");
                            }
                        }
                        // Token is only supposed to match one user
                        else if (tokens.Count == 1)
                        {
                            // The single candidate is used only after its Data2 matches the
                            // password.
                            matchingToken = tokens.First();
                            if (matchingToken.Data2 != data2)
                            {
                                matchingToken = null;
                                results.MessageText = "Password invalid for token";
                                useTokenError = true;
                            }
                        }
                        else
                        {
                            // Zero candidates, or more than one when no system suffix was given,
                            // both end up here.
                            results.MessageText = "No token found";
                            useTokenError = true;
                        }

                        // Token belongs to another user
                        if (!useTokenError)
                        {
                            // Only a token that passed selection and its password test is
                            // validated. The validity result then becomes the remap result.
                            SimpleMessage tokenValid = PrimaryTokenIsValid(testUserType, testUserName, sessionId, matchingToken, address, windowsUser);
                            results.Success = tokenValid.Success;
                            results.MessageText = tokenValid.MessageText;

                            if (results.Success)
                            {
                                testUserType = matchingToken.MapToUserType.Trim();
                                testUserName = matchingToken.MapToUserName.Trim();
                                testPassword = null;
                                bypassPassword = true;
                                // isDataconnector always ends up false here, because the
                                // candidates were filtered on DataConnectorUse being false.
                                isConcurrent = matchingToken.ConcurrentUse;
                                isDataconnector = matchingToken.DataConnectorUse;

                                LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Remapping to primary user {testUserType}.{testUserName}");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A database or query failure is logged. The result keeps whatever state it
                    // had before this step.
                    LoggingManager.Log().WriteError($"Problem while remapping session tokens.", e);
                }
            }
        }

        /// <summary>
        /// For example, "cis:abc" with "chk:abc" compares "abc" with "abc" from index 4 on. A match
        /// maps to the fixed concurrent Opera user CIS-IMP with no password. A mismatch sets a
        /// message but leaves Success false.
        /// </summary>
        private static void ConsiderRemapForCIS(ref string testUserType, ref string testUserName, ref string testPassword, ref bool bypassPassword, ref bool isConcurrent, string sessionId, SimpleMessage results)
        {
            if (testUserName.StartsWith("cis:") && testPassword.StartsWith("chk:"))
            {
                if (testUserName.Substring(4) == testPassword.Substring(4))
                {
                    // See CommandsManager.CreateHeaderFor
                    testUserType = "Opera";
                    testUserName = "CIS-IMP";
                    testPassword = null;
                    bypassPassword = true;
                    isConcurrent = true;

                    results.Success = true;

                    LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Remapping cis: token to primary user {testUserType}.{testUserName}");
                }
                else
                {
                    results.MessageText = "Password invalid for cis: token";
                }
            }
        }

        /// <summary>
        /// This follows the CIS rule, mapping to the fixed concurrent Opera user COM-IMP.
        /// </summary>
        private static void ConsiderRemapForCOM(ref string testUserType, ref string testUserName, ref string testPassword, ref bool bypassPassword, ref bool isConcurrent, string sessionId, SimpleMessage results)
        {
            if (testUserName.StartsWith("com:") && testPassword.StartsWith("chk:"))
            {
                if (testUserName.Substring(4) == testPassword.Substring(4))
                {
                    // See CommandsManager.CreateHeaderFor
                    testUserType = "Opera";
                    testUserName = "COM-IMP";
                    testPassword = null;
                    bypassPassword = true;
                    isConcurrent = true;

                    results.Success = true;

                    LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Remapping com: token to primary user {testUserType}.{testUserName}");
                }
                else
                {
                    results.MessageText = "Password invalid for com: token";
                }
            }
        }

        /// <summary>
        /// The checks run in order, and the first failure returns its message: exists, enabled, not
        /// expired, address lock, Windows-user lock, then hash.
        /// </summary>
        private static SimpleMessage PrimaryTokenIsValid(string useSecurityType, string useUserName, string sessionId, PrimarySessionToken token, string address, string windowsUser)
        {
            SimpleMessage results = new SimpleMessage { Success = false };
            if (token == null)
            {
                results.MessageText = "The specified token does not exist";
                return results;
            }

            if (!token.Enabled)
            {
                results.MessageText = "The specified token is not enabled";
                return results;
            }

            // A null ExpiryDate makes this lifted comparison false, so such a token never counts
            // as expired.
            if (token.ExpiryDate < DateTime.Now)
            {
                results.MessageText = "The specified token has expired";
                return results;
            }

            // address is the caller's "name/port" string. BeforeLast('/') strips the port, so a
            // lock such as "N:host" matches from any port, ignoring case.
            if (token.AddressLock != null && token.AddressLock.ToLower() != address.BeforeLast('/', DelimiterNotFoundOption.ReturnOriginal).ToLower())
            {
                results.MessageText = "The token cannot be used from this client machine";
                return results;
            }

            // When the Windows identity could not be read, windowsUser is "unknown", and only a
            // lock set to that text would match.
            if (token.WindowsUserLock != null && token.WindowsUserLock.ToLower() != windowsUser.ToLower())
            {
                results.MessageText = "The token cannot be used by this Windows user";
                return results;
            }

            // Verify hash
            string expiry = string.Empty;
            // The hashed text joins Data1, mapped type, mapped name, both locks (empty when null),
            // the expiry in invariant "dd/MM/yyyy HH:mm:ss" form and Enabled ("True") with '|'.
            if (token.ExpiryDate != null)
            {
                expiry = ((DateTime)token.ExpiryDate).ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                string toHash = $"{token.Data1}|{token.MapToUserType}|{token.MapToUserName}|{token.AddressLock}|{token.WindowsUserLock}|{expiry}|{token.Enabled}";
                string hash = (toHash).MakeHash(32).ToLower();

                // Data2 must be "chk:" followed by the lowercased hash. Because JoinServer also
                // requires the password to equal Data2, the client must send that same value.
                if (token.Data2 != $"chk:{hash}")
                {
                    results.MessageText = "The specified token is not authentic";
                    return results;
                }
            }

            // All tests passed
            results.Success = true;
            return results;
        }

        /// <summary>
        /// This is raised from the channel's Faulted and Closed events. While the session is still
        /// registered, it logs a warning, notifies SAM and drops the session with true. Otherwise
        /// the session was already dropped, by LeaveServer or an earlier event, and only a debug
        /// line is written. All exceptions are swallowed, so nothing propagates back to the
        /// channel's event raiser.
        /// </summary>
        private void UnexpectedLeaveServer(object sender, string sessionId)
        {
            try
            {
                if (SessionManager.UserSessionExists(sessionId))
                {
                    LoggingManager.Log().WriteWarn(sessionId, sessionId, $"Client left unexpectedly.");

                    // Release the user licence for the session
                    NotifySAM.Notify(sessionId, "C.UserRemoved");

                    SessionManager.DropUserSession(sessionId, true);
                }
                else
                    LoggingManager.Log().WriteDebug(sessionId, sessionId, $"Delayed disconnect for client.");
            }
            catch
            {
            }
        }

        /// <summary>
        /// This is the orderly exit, and it drops the session with false. It returns LogoutSuccess
        /// even when no session is registered, so repeated calls get the same reply.
        /// </summary>
        SimpleMessage IToServerCall.LeaveServer()
        {
            OperationContext.Current.GetCallbackChannel<IToClientCall>();

            // Compact session identifier
            string sessionId = CompactSessionId(OperationContext.Current.SessionId);

            if (SessionManager.UserSessionExists(sessionId))
            {
                LoggingManager.Log().WriteInfo(sessionId, sessionId, $"Client leaving.");

                // Release the user licence for the session
                NotifySAM.Notify(sessionId, "C.UserRemoved");

                SessionManager.DropUserSession(sessionId, false);
            }

            return StandardMessages.GetMessage("LogoutSuccess");
        }

        /// <summary>
        /// The header's identity fields are overwritten from server state. Whatever the client sent
        /// as UserSessionId, GuaranteeId, UserName or UserType never reaches the command.
        /// </summary>
        MessageBase IToServerCall.DoServerCommand(CommonRequestHeader header, MessageBase details)
        {
            OperationContext context = OperationContext.Current;

            // Compact session identifier
            string sessionId = CompactSessionId(context.SessionId);

            // Add the UserSessionId to the request header
            header.UserSessionId = sessionId;

            // Clear the guarantee id (client can't directly affect calls made to the server)
            header.GuaranteeId = null;

            // Lookup the UserName
            header.UserName = SessionManager.GetUserNameForSession(sessionId);
            // A null user name means this WCF session never joined. The caller's address is
            // resolved only for this log line, and the command is refused.
            if (header.UserName == null)
            {
                // Log as attempt to access commands before joining server
                RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                string address = endpointProperty.Address;
                string addressType = GetAddressType(address);
                string addressAsName = GetAddressName(address, addressType);
                string machine = $"{addressAsName}/{endpointProperty.Port}";
                LoggingManager.Log().WriteError($"Client attempted to run a command before joining ({header.CommandName} from {machine}).");

                return StandardMessages.GetMessage("CommandFailedNotConnected");
            }

            // Lookup the UserType
            header.UserType = SessionManager.GetUserTypeForSession(sessionId);

            // Run the command
            return CommandsManager.Execute("ClientDLL", header, details);
        }

        /// <summary>
        /// Success reflects nothing except whether the service is configured.
        /// </summary>
        SimpleMessage IToServerCall.PingServer()
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            if (!ConfigurationManager.IsConfigured)
            {
                result.Success = false;
                result.MessageText = "Service is not yet configured.";
            }
            return result;
        }

        /// <summary>
        /// This queues the task and returns at once, so the client learns nothing of the task's
        /// outcome.
        /// </summary>
        void IToServerCall.RunScheduledTask(string planId)
        {
            // Run command on worker thread
            CommandsManager.QueueScheduledTask(planId);
        }



        /// <summary>
        /// For example, "urn:uuid:1a2b-3c4d" becomes "sid:1a2b3c4d". SessionManager lookups rely on
        /// every method producing this same form.
        /// </summary>
        private string CompactSessionId(string sessionId)
        {
            return sessionId.Replace("urn:uuid:", "sid:").Replace("-", string.Empty);
        }

        /// <summary>
        /// Both a null result and any exception come back as an empty string.
        /// </summary>
        string IToServerCall.GetInformation(string itemName)
        {
            try
            {
                return InformationManager.GetInformation(itemName) ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// This follows the same rule as GetInformation: a null result or any exception yields an
        /// empty string.
        /// </summary>
        string IToServerCall.SetInformation(string itemName, string itemValue)
        {
            try
            {
                return InformationManager.SetInformation(itemName, itemValue) ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// This is usable before logon. An unconfigured service returns a single "C.NoOp" part that
        /// carries a failure message. A configured one fetches the DataDict area for the given
        /// folder through CallHelper.
        /// </summary>
        MultiPartMessage IToServerCall.GetDataDict(string folderName)
        {
            MultiPartMessage result = new MultiPartMessage();

            // Do essential get
            if (ConfigurationManager.IsConfigured)
            {
                OperationContext context = OperationContext.Current;

                // Get client machine details for logging
                RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                string address = endpointProperty.Address;
                string addressType = GetAddressType(address);
                string addressAsName = GetAddressName(address, addressType);
                string machine = $"{addressAsName}/{endpointProperty.Port}";

                CommonRequestHeader reqHeader = new CommonRequestHeader();
                NamedStringsMessage reqBody = new NamedStringsMessage();

                // The request runs synchronously as the Core user "PreLogon", because the caller
                // has no session yet.
                reqHeader.CommandName = "ServerFile.Get";
                reqHeader.CorrelationId = Utils.TaggedGuid("cid");
                reqHeader.UserType = "Core";
                reqHeader.UserName = "PreLogon";
                reqHeader.RunMode = "Sync";

                reqBody.AddItem("Area", "DataDict");
                reqBody.AddItem("Client0", folderName);

                // GetCoreObjects is called with the request header's values before the helper
                // runs.
                CoreManager.GetCoreObjects(reqHeader.UserSessionId, reqHeader.CorrelationId, reqHeader.CommandName, reqHeader.UserType, reqHeader.UserName);

                LoggingManager.Log().WriteInfo($"Getting DataDict for Client (before logon) from {machine}.");
                // The cast assumes ServerFile.Get answers with a MultiPartMessage.
                result = (MultiPartMessage)CommandsManager.CallHelper(reqHeader, reqBody, null);
            }
            else
            {
                // Parts are keyed by name, so clients can spot the not-configured case by the
                // "C.NoOp" part.
                SimpleMessage notConfigured = new SimpleMessage { Success = false };
                notConfigured.MessageText = "Service is not yet configured.";
                result.AddPart("C.NoOp", notConfigured);
            }

            return result;
        }
    }
}
