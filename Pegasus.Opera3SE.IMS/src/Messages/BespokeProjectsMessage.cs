using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Pegasus.Opera3SE.IMS.Messages
{
    /// <summary>
    /// Carries a list of bespoke project entries that starts empty in the constructor; the debugger
    /// attributes only shape how the list and its items appear while debugging.
    /// </summary>
    [Serializable]
    public class BespokeProjectsMessage : MessageBase
    {
        /// <summary>
        /// RootHidden shows the list's items directly under the message in the debugger instead of
        /// under a collapsed node.
        /// </summary>
        [DebuggerDisplay("Count = {BespokeProjects.Count}")]
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public List<BespokeProjectItem> BespokeProjects { get; set; }

        public BespokeProjectsMessage()
        {
            TypeDescription = GetType().FullName;
            BespokeProjects = new List<BespokeProjectItem>();
        }
    }

    /// <summary>
    /// Shown as, for example, P1/Demo by Author; nq drops the quotes around each string.
    /// </summary>
    [DebuggerDisplay("{ProjectCode,nq}/{ProjectName,nq} by {AuthorName,nq}")]
    public class BespokeProjectItem
    {
        public int Id { get; set; }

        public string ProjectCode { get; set; }

        public string AuthorName { get; set; }

        public string ProjectName { get; set; }

        public string Check { get; set; }

        public string Version { get; set; }

        public string Dependencies { get; set; }

        public string Contact { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        public int Sequence { get; set; }
    }
}
