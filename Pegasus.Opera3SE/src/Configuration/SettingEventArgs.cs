using System;

namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// Class contains the EventArgs class used by the SettingChanged event
    /// </summary>
    class SettingEventArgs : EventArgs
    {
        /// <summary>
        /// Event data for a setting change, identified by group and item, with its new value.
        /// </summary>
        public string Group { get; set; }
        public string Item { get; set; }
        public string Value { get; set; }

        public SettingEventArgs(string group, string item, string value)
        {
            Group = group;
            Item = item;
            Value = value;
        }
    }
}
