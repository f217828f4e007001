/*
 * Builds a name-to-SimpleMessage table from the invariant-culture resource strings and hands out
 * copies on request. Init must run before GetMessage. Until then, or for an unknown name, callers
 * get a failure message whose text is the name itself.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;

namespace Pegasus.Opera3SE.InternalMessaging
{
    internal static class StandardMessages
    {
        static Dictionary<string, SimpleMessage> _messages;

        internal static void Init()
        {
            _messages = new Dictionary<string, SimpleMessage>();

            LoggingManager.Log().WriteInfo("StandardMessages loading messages.");

            // Passing true for both flags loads the resource set if needed and tries parent
            // cultures.
            foreach (DictionaryEntry entry in StandardMessageValues.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true))
            {
                var name = entry.Key.ToString();
                var value = entry.Value.ToString();
                AddMessage(name, value);
            }
            LoggingManager.Log().WriteInfo($"StandardMessages loaded messages ({_messages.Count}).");
        }

        /// <summary>
        /// Values take the form code|flag|text. Only code S is stored: "S|1|Done" becomes Success
        /// true with text Done, and any other code is ignored. An S value with fewer than three
        /// parts throws, which ends Init.
        /// </summary>
        static void AddMessage(string messageName, string messageValue)
        {
            var bits = messageValue.Split('|');

            var firstCode = bits[0];
            switch (firstCode)
            {
                case "S":
                    {
                        _messages.Add(
                            messageName,
                            new SimpleMessage
                            {
                                Success = bits[1] == "1",
                                MessageText = bits[2],
                            });
                    }
                    break;
            }
        }

        internal static SimpleMessage GetMessage(string name)
        {
            try
            {
                // A copy is returned so callers can change it without altering the cached entry. A
                // missing key or uninitialised table lands in the catch.
                return ((MessageBase)(_messages[name])).MakeCopy() as SimpleMessage;
            }
            catch
            {
                LoggingManager.Log().WriteError("Unable to get standard message for '" + name + "'.");
                return new SimpleMessage()
                {
                    Success = false,
                    MessageText = name
                };
            }
        }

        internal static SimpleMessage GetMessageCopy(string name)
        {
            // Some coding devices modify the standard message.  In that case use this version of call,
            // which will return a new copy of the standard message.
            return (GetMessage(name)).MakeCopy() as SimpleMessage;
        }
    }
}
