/*
 * Keeps a list of what each session's user is doing under a key within a company, and renders it
 * as comma-separated lines sorted by company and activity.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Sessions
{
    internal class MonitorUsers
    {
        internal class MonitorEntry
        {
            internal string Sid { get; set; }
            internal string UserId { get; set; }
            internal string UserName { get; set; }

            internal string Activity { get; set; }

            internal string Key { get; set; }

            internal string CompanyId { get; set; }
            internal string CompanyName { get; set; }

            internal void UpdateActivity(string activity)
            {
                Activity = activity;
            }
        }

        private List<MonitorEntry> _monitors = new List<MonitorEntry>();

        public void Add(UserSession session, string userName, string key, string activity, string companyId, string companyName)
        {
            // The session's UserName is stored as UserId, and the separate userName argument is
            // the display name.
            _monitors.Add(new MonitorEntry { Sid = session.SessionId, UserId = session.UserName, UserName = userName, Activity = activity, Key = key, CompanyId = companyId, CompanyName = companyName });
        }

        public void Update(string sid, string key, string activity)
        {
            // Only the first entry matching both session and key is updated; an unknown pair is
            // ignored.
            if (_monitors.Exists(mi => mi.Sid == sid && mi.Key == key))
            {
                _monitors.First(mi => mi.Sid == sid && mi.Key == key).UpdateActivity(activity);
            }
        }

        public void Remove(string sid, string key = null)
        {
            // A null or empty key removes every entry of the session.
            _monitors.RemoveAll(mi => mi.Sid == sid && (mi.Key == key || string.IsNullOrEmpty(key)));
        }   
       
        public string GetMonitorsAsText(string companyIdPrefix = null)
        {
            // A null prefix becomes the empty string, which every CompanyId starts with, so all
            // entries are listed.
            var monitors = _monitors.Where(m => m.CompanyId.StartsWith(companyIdPrefix ?? string.Empty)).OrderBy(m => m.CompanyId + "-" + m.Activity).ToList();
            return string.Join("\r\n", monitors.Select(m => $"{m.UserId},{StripCommas(m.UserName)},{StripCommas(m.Activity)},{StripCommas(m.CompanyName)},{m.CompanyId}"));
        }

        private string StripCommas(string original)
        {
            // Commas become spaces and one pass then folds double spaces, so "Smith, J" becomes
            // "Smith J" and each line keeps five fields.
            return original.Replace(",", " ").Replace("  ", " ");
        }
    }
}
