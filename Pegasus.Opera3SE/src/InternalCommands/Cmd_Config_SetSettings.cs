/*
 * Applies a batch of configuration changes from a named-strings request. Each item name is split
 * into a group and a key. The value is then written through ConfigurationManager.SetSetting with
 * SecureSetting.Auto, or the setting is deleted when the value is null or empty. The reply reports
 * success once every item has been processed, with no outcome per item.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Update one or more settings
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Config.SetSettings",
        Description = "Update one or more settings",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    sealed class Cmd_Config_SetSettings : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var namedStrings = details as NamedStringsMessage;

            foreach (var item in namedStrings.NamedStrings)
            {
                string group = string.Empty;
                string key = string.Empty;

                this.SplitKeyIntoGroupAndItem(item.ItemName, out group, out key);

                // If no value then delete
                if (string.IsNullOrEmpty(item.ItemValue))
                {
                    // An empty value is how a setting is removed. For example, Email|Host with no
                    // value deletes group Email, key Host.
                    ConfigurationManager.DeleteSetting(group, key);
                }
                else
                {
                    ConfigurationManager.SetSetting(group, key, ConfigurationManager.SecureSetting.Auto, item.ItemValue);
                }
            }

            return new SimpleMessage { Success = true };
        }

        public bool IsAvailable() { return true; }

        /// <summary>
        /// Both outputs start empty and stay empty when the key is null, empty, has no separator,
        /// or ends in a dot, and those empty values still reach the setting calls.
        /// </summary>
        private void SplitKeyIntoGroupAndItem(string key, out string group, out string item)
        {
            group = string.Empty;
            item = string.Empty;

            if (!string.IsNullOrEmpty(key))
            {
                // Preferred separator is the | character
                if (key.Contains("|"))
                {
                    group = key.BeforeFirst('|', DelimiterNotFoundOption.ReturnNull);
                    item = key.AfterFirst('|', DelimiterNotFoundOption.ReturnNull);
                }
                // Check again for the old style of group/key using a . character
                else
                if (key.Contains("."))
                {
                    // The last dot separates group from item, so A.B.C gives group A.B and item C.
                    // A. leaves both empty because the item index equals the length.
                    int sepIndex = key.LastIndexOf('.');
                    int itemIndex = sepIndex + 1;
                    int keyLength = key.Length;

                    // if sep is found and not at the end of the string
                    if ((itemIndex != 0) && (itemIndex < keyLength))
                    {
                        group = key.Substring(0, sepIndex);
                        item = key.Substring(itemIndex);
                    }
                }
            }
        }
    }
}
