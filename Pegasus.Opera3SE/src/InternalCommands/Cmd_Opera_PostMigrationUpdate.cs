/*
 * Runs the post-migration database uplift by handing the header, details and core objects to
 * ConfigurationManager.Opera.UpliftDatabases, then returns its result. In Async mode it also sends
 * a progress message with the same outcome.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// CommandHandler for Opera.PostMigrationUpdate
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand
        (
            Name = "Opera.PostMigrationUpdate",
            Description = "Database structure changes after Migration",
            Author = "Pegasus",
            AllowCallerRoles = "ClientDLL",
            AllowUserTypes = "Core",
            AllowRunModes = "Async,Planned",
            AllowDetailTypes = "NamedStringsMessage",
            AllowOverride = false,
            AllowWhenNotActivated = false
        )]
    sealed internal class Cmd_Opera_PostMigrationUpdate : IServerCommand
    {

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = ConfigurationManager.Opera.UpliftDatabases(header, details, coreObjects);
            // Of the allowed run modes, only Async sends progress. A Planned run just returns the
            // result. Failed is set as the inverse of Success so the progress message carries one
            // definite state.
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText }, false);
            }
            return result;
        }

        public bool IsAvailable() { return true; } // Available for all activation modes	
    }
}
