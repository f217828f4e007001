/*
 * Records one additional log entry in the service core database from a named-strings request.
 * Execute reads the command name, keys, parameter text, result text and two boolean flags,
 * optionally passes the parameter or result text through Cryptography.Encrypt with the command
 * name as the second argument, then adds an AdditionalLogEntry and saves it. Any exception along
 * the way is logged and reported as Success false instead of being thrown.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Saves a new additional log entry
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Config.SaveAdditionalLogEntry",
        Description = "Saves a new additional log entry",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    sealed class Cmd_Config_SaveAdditionalLogEntry : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage response = new SimpleMessage();

            // Success starts true and only the catch block clears it, so the caller sees false for
            // any failure from parsing through saving.
            response.Success = true;

            try
            {
                var namedStrings = details as NamedStringsMessage;
                // bool.Parse throws on a missing or non-boolean flag, and that lands in the catch,
                // so nothing is written.
                bool doEncryptParam = bool.Parse(namedStrings.GetItem("DoEncryptParam"));
                bool doEncryptResult = bool.Parse(namedStrings.GetItem("DoEncryptResult"));
                string command = namedStrings.GetItem("Command");
                string keys = namedStrings.GetItem("Keys");
                string commandParam = namedStrings.GetItem("CommandParam");
                string commandResults = namedStrings.GetItem("CommandResults");

                // Encrypt parameter only.
                if (doEncryptParam)
                {
                    // The two flags are independent, so the parameter text, the result text, both
                    // or neither may be stored encrypted.
                    commandParam = Cryptography.Encrypt(commandParam, command);
                }
                
                // Encrypt result only.
                if (doEncryptResult)
                {
                    commandResults = Cryptography.Encrypt(commandResults, command);
                }
                
                using (var _db = EFManager.GetServiceCoreContext())
                {
                    AdditionalLogEntry entry = new AdditionalLogEntry();
                    
                    entry.Command = command;
                    // Datestamp is the server's local time at the moment of saving.
                    entry.Datestamp = DateTime.Now;
                    entry.Keys = keys;
                    entry.Params = commandParam;
                    entry.Results = commandResults;

                    _db.AdditionalLogEntries.Add(entry);                    
                    _db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                response.Success = false;
                coreObjects.Logging.WriteError($"Failed to save additional log entry", ex);
            }
            return response;
        }

        public bool IsAvailable() { return true; }
    }
}
