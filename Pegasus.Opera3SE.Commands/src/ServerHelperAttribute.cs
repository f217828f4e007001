using System;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Attribute that tags a class definition as a Pegasus server helper, and associates it with run-time metadata.
    /// The Class can also optionally have a parameterless constructor, and optionally implement IServerHelper.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class ServerHelperAttribute : Attribute, IServerHelperData
    {
        /// <summary>
        /// Public-facing unique name of the server helper (case-insensitive).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description of the purpose of the server helper. 
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Name of the server command sequence within which this helper will run automatically
        /// (see HelperSequences). Empty means the helper wont be automatically invoked by the server.
        /// </summary>
        public string SequenceName { get; set; }

        /// <summary>
        /// Position of execution within named sequence, ascending, which will be automatically invoked
        /// after the named server command completes - they are also de-duplicated for a given session context
        /// for each actual named server command execution - server commands that use temporary sessions or 
        /// call other server commands will not invoke the helpers in those cases, only for the requested command
        /// that was made from the external caller.
        /// </summary>
        public int SequenceOrder { get; set; }
    }
}
