using System;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.OperaClientDLL.Managed
{
    /// <summary>
    /// Holds detail of progress message to be returned to caller
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Indicates which of server activities progress is being reported on
        /// </summary>
        public string CorrelationId { get; set; }

        /// <summary>
        /// Progress report
        /// </summary>
        public ProgressMessage Message { get; set; }
    }
}
