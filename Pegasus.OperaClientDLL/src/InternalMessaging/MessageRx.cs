namespace Pegasus.OperaClientDLL.InternalMessaging
{
    using System;
    using System.ServiceModel;
    using Pegasus.Opera3SE;
    using Pegasus.Opera3SE.IMS;
    using Pegasus.Opera3SE.IMS.Messages;

    /// <summary>
    /// Calls from the server to the client are received by this class.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
#if NETFRAMEWORK
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
#endif
    internal sealed class MessageRx : IToClientCall
    {
        /// <summary>
        /// Process incoming server calls to the client
        /// </summary>
        /// <param name="header">Header holds 'command name'</param>
        /// <param name="details">Details holds parameters of the command</param>
        void IToClientCall.DoClientCommand(CommonRequestHeader header, MessageBase details)
        {
            try
            {
                MessagingManager.ProcessPart(header, details);
            }
            catch (Exception e)
            {
                Log.WriteError("Problem in DoClientCommand", e);
            }
        }
    }
}
