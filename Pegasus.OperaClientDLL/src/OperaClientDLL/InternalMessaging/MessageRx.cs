/*
 * Receives calls from the server and passes each header and message to
 * MessagingManager.ProcessPart.
 */
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ServiceModel;

namespace Pegasus.OperaClientDLL.InternalMessaging
{
    /// <summary>
    /// The callback is not posted to a captured synchronization context and runs on the thread that
    /// delivers it.
    /// </summary>
    [CallbackBehaviorAttribute(UseSynchronizationContext = false)]
    internal sealed class MessageRx : IToClientCall
    {
        void IToClientCall.DoClientCommand(CommonRequestHeader header, MessageBase details)
        {
            try
            {
                MessagingManager.ProcessPart(header, details);

            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the server's call does not see a failure.
                Log.WriteError("Problem in DoClientCommand", ex);
            }
        }
    }
}
