using System;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Attribute that tags a class definition as a Pegasus server command, and associates it with run-time metadata.
    /// The Class can also optionally have a parameterless constructor, and optionally implement IServerCommand.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class ServerCommandAttribute : Attribute, IServerCommandData
    {
        /// <summary>
        /// Public-facing unique name of the server command (case-insensitive).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description of the purpose of the server command.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Name of the party that authored the server command.
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// Comma-separated list of CallerRoles that are allowed to initiated this server command.
        /// Ignored if AllowRunModes does not include 'Sync'.
        /// </summary>
        public string AllowCallerRoles { get; set; }

        /// <summary>
        /// Comma-separated list of types of caller that are allowed to initiated this server command,
        /// determined by SessionType if the request is in a session, else by the Provider.
        /// Ignored if AllowRunModes does not include 'Sync'.
        /// </summary>
        public string AllowUserTypes { get; set; }

        /// <summary>
        /// Comma-separated list of the only possible Pegasus commands run modes supported by this server command.
        /// </summary>
        public string AllowRunModes { get; set; }

        /// <summary>
        /// Comma-separated list of the only possible Pegasus Message Detail Type names supported by this test server command
        /// </summary>
        public string AllowDetailTypes { get; set; }

        /// <summary>
        /// If true, this server command can be overridden by one of the similar type with the same name, and a higher priority.
        /// </summary>
        public bool AllowOverride { get; set; }

        /// <summary>
        /// If true, will allow this command to be used even if there has not been an activation has been provided.
        /// Default is false - command will fail unless there is a valid activation.
        /// </summary>
        public bool AllowWhenNotActivated { get; set; }
    }
}
