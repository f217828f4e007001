/*
 * Event data for ProgressReceived: a ProgressMessage and its correlation id.
 */
using Pegasus.Opera3SE.IMS.Messages;
using System;

namespace Pegasus.OperaClientDLL.Managed
{
    public class ProgressEventArgs : EventArgs
    {
        public string CorrelationId { get; set; }

        public ProgressMessage Message { get; set; }
    }
}
