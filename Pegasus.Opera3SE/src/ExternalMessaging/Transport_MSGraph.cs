using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Mail;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;
using Newtonsoft.Json;

namespace Pegasus.Opera3SE.ExternalMessaging
{
    /// <summary>
    /// Sends mail through Microsoft Graph with app-only client credentials. The token and the
    /// sender-id cache are static, so all instances share them.
    /// </summary>
    public class Transport_MSGraph : ITransport, IDisposable
    {
        private const string SettingGroup = "MSGraph";
        private const string SettingItemTenantId = "TenantId";
        private const string SettingItemAppId = "AppId";
        private const string SettingItemClientSecret = "ClientSecret";

        // Token will be valid until it expires or the application restarts
        private const string TokenURLTemplate = "https://login.microsoftonline.com/{tenant}/oauth2/v2.0/token";
        // To check if email address exists in tenant
        private const string GraphEmailToUserURLTemplate = "https://graph.microsoft.com/v1.0/users?$filter=mail eq '{fromAddress}' or proxyAddresses/any(c:c eq 'smtp:{fromAddress}')";
        // To send as a different email address specified within the tenant
        private const string GraphSendMailAsOtherURLTemplate = "https://graph.microsoft.com/v1.0/users/{graphUserId}/sendMail";

        // Application permission
        private const string Scopes = "https://graph.microsoft.com/.default";

        /// <summary>
        /// The shared token stays valid until it expires or Reset clears it.
        /// </summary>
        private static string token;
        private static DateTime? token_expiry;

        /// <summary>
        /// Update the access token and ensure it is valid for as long as it will be needed.
        /// </summary>
        /// <returns></returns>
        public bool ObtainTokenIfRequired()
        {
            // With no expiry recorded, expiringSecs stays 0, which forces a fetch.
            double expiringSecs = 0;

            if (token_expiry.HasValue)
                expiringSecs = token_expiry.Value.Subtract(DateTime.UtcNow).TotalSeconds;

            // A token is refreshed once it has 60 seconds or less left, so a send does not start
            // with a token about to lapse.
            if (token == null || expiringSecs <= 60)
            {
                var settingsTenantId = ConfigurationManager.GetSetting(SettingGroup, SettingItemTenantId);
                if (string.IsNullOrEmpty(settingsTenantId))
                    throw new System.Exception("No email tenant defined.");

                var settingsAppId = ConfigurationManager.GetSetting(SettingGroup, SettingItemAppId);
                if (string.IsNullOrEmpty(settingsAppId))
                    throw new System.Exception("No email App Id defined.");

                var settingsClientSecret = ConfigurationManager.GetSetting(SettingGroup, SettingItemClientSecret);
                if (string.IsNullOrEmpty(settingsClientSecret))
                    throw new System.Exception("No email client secret defined.");

                // A failed token request leaves Access_token null, and then this returns false. If
                // the body is not JSON, Deserialize may return null or throw.
                var response = GetTokenFromEntra(settingsTenantId, settingsAppId, settingsClientSecret);
                token = response.Access_token;
                // Expires_in of 3599 gives an expiry about an hour from now, in UTC.
                token_expiry = DateTime.UtcNow.AddSeconds(response.Expires_in);
            }
            return token != null;
        }

        /// <summary>
        /// Retrieve the user Id via the Graph API
        /// </summary>
        /// <param name="fromAddress">Email address to convert</param>
        /// <param name="tempToken">[Optional] Access token to use if token not available yet.</param>
        /// <returns></returns>
        public string ConvertToUserId(string fromAddress, string tempToken = null)
        {
            // On a cache miss, TryGetValue sets userId to null. It stays null, which callers read
            // as an unknown sender, when the lookup finds no user.
            var userId = fromAddress;
            // The cache key is the lower-cased address, so lookups ignore case.
            if (!senderToUserIdLookup.TryGetValue(fromAddress.ToLowerInvariant(), out userId))
            {
                // Single quotes are doubled to escape them inside the OData filter literal. The
                // filter matches the primary mail address or any smtp: proxy address.
                var result = RestHelpers.GetFromHttp(GraphEmailToUserURLTemplate.Replace("{fromAddress}", fromAddress.Replace("'", "''")), tempToken ?? token).GetAwaiter().GetResult();
                if (!string.IsNullOrWhiteSpace(result))
                {
                    // An error body deserializes with Users left null, so nothing is cached and
                    // the lookup is retried on the next send.
                    var queryResponse = JsonConvert.DeserializeObject<GraphUsersResponse>(result);
                    if (queryResponse != null && queryResponse.Users != null && queryResponse.Users.Length >= 1)
                    {
                        // When more than one user matches, the first one returned is used.
                        userId = queryResponse.Users[0].id;
                        senderToUserIdLookup.TryAdd(fromAddress.ToLowerInvariant(), userId);
                    }
                }
            }
            return userId;
        }

        #region Private Methods

        /// <summary>
        /// Authenticate the given details, if fails, return null.
        /// </summary>
        /// <returns></returns>
        static OAuth2TokenResponse GetTokenFromEntra(string settingsTenantId, string settingsAppId, string settingsClientSecret)
        {
            var url = TokenURLTemplate.Replace("{tenant}", settingsTenantId);
            var content = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("client_id", settingsAppId),
                new KeyValuePair<string, string>("scope", Scopes),
                new KeyValuePair<string, string>("client_secret", settingsClientSecret),
                new KeyValuePair<string, string>("grant_type", "client_credentials")
            });
            var json = RestHelpers.PostToHttp(url, content).GetAwaiter().GetResult();
            return JsonConvert.DeserializeObject<OAuth2TokenResponse>(json);
        }

        #endregion

        /// <summary>
        /// Maps a lower-cased sender address to a Graph user id; only successful lookups are
        /// stored.
        /// </summary>
        private static ConcurrentDictionary<string, string> senderToUserIdLookup = new ConcurrentDictionary<string, string>();


        /// <summary>
        /// Use the Microsoft Graph API to send email.
        /// </summary>
        /// <param name="senderAddress">This is the address that will appear as sender</param>
        /// <param name="senderDisplay">This is the name that will appear as the sender display name</param>
        /// <param name="recipientsTo">A string of recipients names (and if) with semicolon delimiter</param>
        /// <param name="recipientsCC">A string of recipients names (and if) with semicolon delimiter</param>
        /// <param name="subject">Message subject string</param>
        /// <param name="body">Message body string, HTML formatted if fancy</param>
        /// <param name="priority">Message priority defined as simple character flags</param>
        /// <param name="attachments">Message attachments defined as SMTPAttach struct</param>
        public SimpleMessage SendMessage(string senderAddress, string senderDisplay, string recipientsTo, string recipientsCC,
                                    string subject, string body, string priority, List<SMTPAttach> attachments)
        {
            // The result starts as a failure, and every early return keeps Success false with a
            // reason in MessageText.
            var result = new SimpleMessage() { Success = false };

            using (MailMessage message = new MailMessage())
            {
                // The message is prepared outside the try, so errors such as an invalid address or
                // a missing inline image escape to the caller.
                MessageUtilities.PrepareMessage(senderAddress, senderDisplay, recipientsTo, recipientsCC, subject, body,
                     priority, attachments, message);

                try
                {
                    if (ObtainTokenIfRequired())
                    {
                        // Encode the message payload and prepare for POST
                        StringContent contents = MessageUtilities.ConvertMessageToBase64(message);

                        // We can only send as a user that we know about by user id.
                        var id = ConvertToUserId(senderAddress);
                        if (id == null)
                        {
                            result.MessageText = "Unknown From Email Address";
                            return result;
                        }

                        // POST to Microsoft Graph API
                        string postResult = RestHelpers.PostToHttp(GraphSendMailAsOtherURLTemplate.Replace("{graphUserId}", id),
                                                                   contents, token).Result;

                        // Any response containing "error" in quotes counts as a failure. A
                        // successful sendMail returns an empty body.
                        if (postResult.Contains("\"error\""))
                            result.MessageText = GetErrorFromPostResult(postResult);
                        else
                            result.Success = true;
                    }
                    else
                    {
                        result.MessageText = "Unable to authenticate. Are the settings correct?";
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    result.MessageText = string.Empty;
                    // The messages of the whole exception chain are joined, each ending in a full
                    // stop.
                    while (ex != null)
                    {
                        result.MessageText += ex.Message +
                                              (ex.Message.EndsWith(".") ? " " : ". ");
                        ex = ex.InnerException;
                    }
                }
            }
            // The trace line is written for every outcome except exceptions thrown before the try.
            LoggingManager.Log().WriteTrace(string.Format("Transport MSGraph. Sent ({0},{1})", result.Success, result.MessageText));
            return result;
        }

        /// <summary>
        /// Attempt to send a one line test message.
        /// </summary>
        /// <param name="senderAddress">The From: email address</param>
        /// <param name="senderDisplay">The From: email adress alias</param>
        /// <param name="subject">The email subject</param>
        /// <param name="recipient">The recipient email address</param>
        /// <param name="body">The email body text</param>
        public SimpleMessage Test(string correlationId, string senderAddress, string senderDisplay, string subject, string recipient,
                                  string body, Dictionary<string, string> settings)
        {
            // Test uses the settings passed in, not the stored configuration. It gets its own
            // token and never touches the shared token.
            var result = new SimpleMessage() { Success = false };

            // Each of these keys must be present, or the indexer throws KeyNotFoundException,
            // which this method does not catch.
            var settingsTenantId = settings[SettingItemTenantId];
            var settingsAppId = settings[SettingItemAppId];
            var settingsClientSecret = settings[SettingItemClientSecret];

            // Access_token is read directly, so a null deserialized response throws here.
            var tempToken = GetTokenFromEntra(settingsTenantId, settingsAppId, settingsClientSecret).Access_token;
            if (tempToken == null)
            {
                result.MessageText = "Unable to authenticate. Are the settings correct?";
                return result;
            }

            using (MailMessage message = new MailMessage())
            {
                MessageUtilities.PrepareMessage(senderAddress, senderDisplay, recipient, null, subject, body, null, null, message);

                try
                {
                    // Encode the message payload and prepare for POST
                    var contents = MessageUtilities.ConvertMessageToBase64(message);

                    // We can only send as a user that we know about by user id.
                    var id = ConvertToUserId(senderAddress, tempToken);
                    if (id == null)
                    {
                        result.MessageText = "Unknown From Email Address.";
                        return result;
                    }

                    // POST to Microsoft Graph API
                    string postResult = RestHelpers.PostToHttp(GraphSendMailAsOtherURLTemplate.Replace("{graphUserId}", id),
                                                               contents, tempToken).Result;

                    if (postResult.Contains("\"error\""))
                        result.MessageText = GetErrorFromPostResult(postResult);
                    else
                        result.Success = true;
                }
                catch (Exception ex)
                {
                    LoggingManager.Log().WriteError(correlationId, "Transport MSGraph. Error while testing Graph API settings", ex);
                    result.MessageText = string.Empty;
                    while (ex != null)
                    {
                        result.MessageText += ex.Message +
                                              (ex.Message.EndsWith(".") ? " " : ". ");
                        ex = ex.InnerException;
                    }
                }
            }
            return result;
        }

        private string GetErrorFromPostResult(string postResult)
        {
            // Assumes the body has an error object; when error is missing, ret.error is null and
            // reading message throws.
            GraphSendMailErrorResponse ret = JsonConvert.DeserializeObject<GraphSendMailErrorResponse>(postResult);
            return ret.error.message;
        }

        void IDisposable.Dispose()
        {
            /* Nothing to do */
        }

        /// <summary>
        /// Clears the shared token and the id cache, so the next send authenticates again and looks
        /// up senders again.
        /// </summary>
        public void Reset()
        {
            token_expiry = null;
            token = null;
            senderToUserIdLookup.Clear();
        }
    }
}
