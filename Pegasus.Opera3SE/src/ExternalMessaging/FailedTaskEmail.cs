using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.ExternalMessaging
{
    /// <summary>
    /// This class is used for sending an email to advise staff that a scheduled
    /// task failed (actual or exception).
    /// </summary>
    class FailedTaskEmail
    {
        /// <summary>
        /// Setting group names select configuration sections; the SMTP group supplies the default
        /// sender name and address for this email.
        /// </summary>
        private const string SettingGroupFTE = "FailedTaskEmail";
        private const string SettingGroupSmtp = "SMTP";
        /// <summary>
        /// Fixed day-first format, so the dates in the email do not depend on the culture of the
        /// service process.
        /// </summary>
        private const string StandardDateFormat = "dd/MM/yyyy HH:mm:ss";

        public string TaskName { get; set; }
        public string TaskDescription { get; set; }
        public string TaskType { get; set; }
        public string Owner { get; set; }
        public DateTime Started { get; set; }
        public DateTime Finished { get; set; }
        public string LogText { get; set; }

        /// <summary>
        /// Open the template and update the replaceable fields, then send as a message.
        /// Cover page is HTML, some data in Cover may be user-defined input (e.g. log filename, task name etc).
        /// Output from task definition can also be attached.
        /// </summary>
        public void SendEmail()
        {
            // Any failure, including a non-numeric AttachmentMaxMB or a null LogText, is logged
            // and swallowed, so a failed alert never disturbs the task that failed.
            try
            {
                if (IsEnabled())
                {
                    var attachments = new Dictionary<string, string>();

                    var subs = DefineSubstitutions();

                    // Add the attachment, if defined and not too big.
                    var attachOverSize = false;
                    if (ConfigurationManager.GetSetting(SettingGroupFTE, "AttachLogFile") == "1")
                    {
                        // AttachmentMaxMB of 0 means no size limit. Otherwise the limit counts
                        // characters, not bytes: 5 gives 5 × 1048576 = 5242880 characters.
                        var maxMB = int.Parse(ConfigurationManager.GetSetting(SettingGroupFTE, "AttachmentMaxMB"));
                        if (maxMB == 0 ||
                            LogText.Length <= 1048576 * maxMB)
                        {
                            attachments.Add("Att", LogText);
                            subs.Add("IncludeAttach", Resources.FTEIncludeAttach);
                        }
                        else
                            attachOverSize = true;
                    }
                    // Every template token must have an entry, or an unused @@IncludeAttach@@
                    // would be left in the text; an empty value removes it.
                    if (!subs.ContainsKey("IncludeAttach")) subs.Add("IncludeAttach", string.Empty);

                    // The message cover page
                    var message = SubstituteAll(Resources.FTEControlTemplate, subs);
                    // The same substitutions fill both templates; the control template carries the
                    // sender, recipient, priority and subject fields, and the cover carries the
                    // visible body.
                    var cover = SubstituteAll(Resources.FTECoverTemplate, subs);
                    // The too-big notice is appended after substitution, so any tokens inside it
                    // are not replaced.
                    if (attachOverSize)
                        cover += Resources.FTEAttachTooBig;

                    // The key "Cover" is added last, and Dictionary.Add throws on a duplicate key,
                    // so "Att" and "Cover" must stay distinct.
                    attachments.Add("Cover", cover);

                    // Send the message
                    ExternalMessagingManager.CreateMessages(message, attachments);
                }
            }
            catch (Exception ex)
            {
                LoggingManager.Log()?.WriteError("Unable to generate Failed Task Email", ex);
            }
        }

        /// <summary>
        /// Create the replaceable fields for the template.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> DefineSubstitutions()
        {
            // Every user-supplied value bound for HTML is HTML-encoded. The email addresses and
            // the fixed dates are inserted raw.
            return new Dictionary<string, string>
            {
                { "FromEmailAddress", ConfigurationManager.GetSetting(SettingGroupSmtp, "DefaultFromEmailAddress") },
                { "FromEmailName", HttpUtility.HtmlEncode(ConfigurationManager.GetSetting(SettingGroupSmtp, "DefaultFromEmailName")) },
                { "ToEmailAddress", ConfigurationManager.GetSetting(SettingGroupFTE, "ToEmailAddress") },
                { "Priority", ConfigurationManager.GetSetting(SettingGroupFTE, "HighPriority") == "1" ? "H" : "N" },
                { "Subject", HttpUtility.HtmlEncode("Scheduled Task Failed – " + TaskName + " – " + TaskDescription) },

                { "TaskName", HttpUtility.HtmlEncode(TaskName) },
                { "TaskDescription", HttpUtility.HtmlEncode(TaskDescription) },
                { "TaskType", HttpUtility.HtmlEncode(TaskType) },
                { "Owner", HttpUtility.HtmlEncode(Owner) },
                { "Started", Started.ToString(StandardDateFormat) },
                { "Finished", Finished.ToString(StandardDateFormat) },
                { "LogTail", GetLogTail(20) }
            };
        }

        /// <summary>
        /// Replace all occurrences of key with the value for the contents.
        /// Keys have become "tagged tokens", using double '@' characters to wrap.
        /// e.g. from $EmailAddress to @@EmailAddress@@
        /// </summary>
        /// <param name="source"></param>
        /// <param name="substitutions"></param>
        /// <returns></returns>
        private string SubstituteAll(string source, Dictionary<string, string> substitutions)
        {
            var result = source;
            // Tokens are replaced in dictionary order and each pass works on the text so far. A
            // value that itself contains @@Key@@ may be replaced again by a later entry.
            foreach (var sub in substitutions)
                if (result.Contains("@@" + sub.Key + "@@"))
                    result = result.Replace("@@" + sub.Key + "@@", sub.Value);
            return result;
        }

        /// <summary>
        /// Produce a formatted string containing the last few lines of the log, specified max number of lines.
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private string GetLogTail(int count)
        {
            var lines = new List<string>();
            // The right-to-left multiline match walks the lines from the end of the log. Insert(0)
            // puts them back in reading order, and the loop stops once count non-blank lines are
            // collected.
            for (var match = Regex.Match(LogText, @"^.*$", RegexOptions.Multiline | RegexOptions.RightToLeft);
                 match.Success && lines.Count < count;
                 match = match.NextMatch())
            {
                // Blank and whitespace-only lines, including the empty match after a trailing
                // newline, do not count towards the limit.
                if (!string.IsNullOrWhiteSpace(match.Value))
                    lines.Insert(0, HttpUtility.HtmlEncode(match.Value));
            }
            // The lines are joined with <BR> because the tail goes into the HTML cover, and each
            // line was already encoded.
            return string.Join("<BR>", lines);
        }

        /// <summary>
        /// Failed task emails must be enabled, the sender name and address
        /// and the recipient address must be set and the messenger configured.
        /// </summary>
        /// <returns></returns>
        public static bool IsEnabled()
        {
            // All conditions are checked in order and short-circuit, so
            // BackgroundMessenger.IsConfigured runs only when the settings are present.
            return ConfigurationManager.GetSetting(SettingGroupFTE, "Enabled") == "1" &&
                   !string.IsNullOrWhiteSpace(ConfigurationManager.GetSetting(SettingGroupSmtp, "DefaultFromEmailName")) &&
                   !string.IsNullOrWhiteSpace(ConfigurationManager.GetSetting(SettingGroupSmtp, "DefaultFromEmailAddress")) &&
                   !string.IsNullOrWhiteSpace(ConfigurationManager.GetSetting(SettingGroupFTE, "ToEmailAddress")) &&
                   BackgroundMessenger.IsConfigured();
        }
    }
}
