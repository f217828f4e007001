/*
 * Takes, releases or queries a per-system lock through DatabaseLocks. It reads SystemNumber,
 * Action and the optional Wait from the NamedStrings details. The system number becomes the lock
 * key, and the caller's user type and name together identify the owner. The chosen action's result
 * is returned and, in Async mode, echoed as a progress message.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Opera.SystemLocks
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Opera.SystemLocks",
            Description = "Get/Release/Query system locks",
            Author = "Pegasus",
            AllowCallerRoles = "ClientDLL",
            AllowUserTypes = "Opera,Core",
            AllowRunModes = "Sync,Async",
            AllowDetailTypes = "NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = false
        )]
    sealed internal class Cmd_Opera_SystemLocks : IServerCommand
    {

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage() { Success = true };
            NamedStringsMessage actionMessage = details as NamedStringsMessage;
            // SystemNumber must be present and numeric. Int32.Parse throws otherwise, and nothing
            // in this method catches it.
            int system = Int32.Parse(actionMessage.GetItem("SystemNumber"));
            // D2 pads to at least two digits: 3 gives "S03", 12 gives "S12", and 123 gives "S123".
            string systemKeys = string.Format("S{0:D2}", system);
            // The owner string is type and name joined by "|", for example "Core|admin". Unlock
            // and Query pass the same string as Lock.
            string userTypeAndName = header.UserType + "|" + header.UserName;
            string action = actionMessage.GetItem("Action");
            // A missing Wait becomes 0, and the value is passed to LockSystem as milliseconds.
            int wait = Int32.Parse(actionMessage.GetItem("Wait") ?? "0");
            // The match is case-sensitive, so "lock" falls to the default branch and fails with
            // "Unknown action.".
            switch (action)
            {
                case "Lock":
                    result = DoLock(systemKeys, userTypeAndName, wait);
                    break;
                case "Unlock":
                    result = DoUnlock(systemKeys, userTypeAndName);
                    break;
                case "Query":
                    result = DoQuery(systemKeys, userTypeAndName);
                    break;
                default:
                    result = FailResult("Unknown action.");
                    break;
            }
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText }, false);
            }
            return result;
        }
        private SimpleMessage DoLock(string keys, string userTypeAndName, int waitMs)
        {
            return DatabaseLocks.LockSystem(keys, userTypeAndName, waitMs);
        }

        private SimpleMessage DoUnlock(string keys, string userTypeAndName)
        {
            return DatabaseLocks.UnlockSystem(keys, userTypeAndName);
        }

        private SimpleMessage DoQuery(string keys, string userTypeAndName)
        {
            return DatabaseLocks.QuerySystemLock(keys, userTypeAndName);
        }

        /// <summary>
        /// Builds the failed reply used for an unrecognised action.
        /// </summary>
        private SimpleMessage FailResult(string text)
        {
            return new SimpleMessage { Success = false, MessageText = text };
        }

        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
