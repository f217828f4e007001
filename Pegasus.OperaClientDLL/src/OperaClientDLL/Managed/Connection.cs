/*
 * Exposes the managed client's connection, where join, leave, ping and server commands all
 * delegate to MessageTx. Join state is tracked in MessagingManager.ClientIsManaged, and while
 * joined, RxQueue progress updates are forwarded as the ProgressReceived event. A COM client that
 * is already joined blocks a managed join.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.OperaClientDLL.InternalMessaging;

namespace Pegasus.OperaClientDLL.Managed
{
    public class Connection : IConnection
    {
        public event ProgressReceivedHandler? ProgressReceived;

        protected void OnProgressReceived(ProgressEventArgs e)
        {
            ProgressReceived?.Invoke(e);
        }

        /// <summary>
        /// Replaces the failure text that MessageTx uses for a caught send error with a message
        /// meant for the caller; every other reply, failed or not, is returned unchanged.
        /// </summary>
        public MessageBase DoServerCommand(CommonRequestHeader requestHeader, MessageBase requestDetails)
        {
            var res = MessageTx.DoServerCommand(requestHeader, requestDetails);
            if (res.ShortType == nameof(SimpleMessage))
            {
                var simpleRes = res as SimpleMessage;
                if (!simpleRes!.Success && simpleRes.MessageText == "Problem in DoServerCommand")
                    return new SimpleMessage { Success = false, MessageText = "Unable to communicate with Server" };
            }
                
            return res;
        }

        /// <summary>
        /// Applies the same translation as the header overload, for calls made by command name and
        /// run mode.
        /// </summary>
        public MessageBase DoServerCommand(string commandName, string runMode, MessageBase requestDetails)
        {
            var res = MessageTx.DoServerCommand(commandName, runMode, requestDetails);
            if (res.ShortType == nameof(SimpleMessage))
            {
                var simpleRes = res as SimpleMessage;
                if (!simpleRes!.Success && simpleRes.MessageText == "Problem in DoServerCommand")
                    return new SimpleMessage { Success = false, MessageText = "Unable to communicate with Server" };
            }
            return res;
        }

        /// <summary>
        /// The flag is set and the progress handler attached only after a successful join, so a
        /// failed join leaves the client unmarked.
        /// </summary>
        public SimpleMessage JoinServer(string securityType, string data1, string data2, bool replaceExistingUser)
        {
            if (!MessagingManager.ClientIsCom)
            {
                var res = MessageTx.JoinServer(securityType, data1, data2, replaceExistingUser);
                if (res.Success)
                {
                    MessagingManager.ClientIsManaged = true;
                    RxQueue.ManagedProgressUpdated += OnProgressReceived;
                }

                return res;
            }
                
            return new SimpleMessage { Success = false, MessageText = "COM client is joined, unable to take over" };
        }

        /// <summary>
        /// Detaches the handler and clears the flag before the leave call, so both are undone even
        /// if that call throws.
        /// </summary>
        public SimpleMessage LeaveServer()
        {
            if (MessagingManager.ClientIsManaged)
            {
                RxQueue.ManagedProgressUpdated -= OnProgressReceived;
                MessagingManager.ClientIsManaged = false;

                return MessageTx.LeaveServer();
            }
                
            return new SimpleMessage { Success = false, MessageText = "Was not joined" };
        }

        public SimpleMessage PingServer()
        {
            return MessageTx.PingServer();
        }
    }
}
