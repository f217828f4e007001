namespace Pegasus.OperaClientDLL.Managed
{
    using System;
    using Pegasus.Opera3SE.IMS.Messages;
    using Pegasus.OperaClientDLL.InternalMessaging;

    /// <summary>
    /// Handles receipt of progress messages
    /// </summary>
    /// <param name="e">Contains details of progress message</param>
    public delegate void ProgressReceivedHandler(ProgressEventArgs e);

    /// <summary>
    /// Managed methods offered by RemoteServerLib
    /// </summary>
    public class Connection : IConnection
    {
        /// <summary>
        /// Event to listen, if you want to
        /// </summary>
        public event ProgressReceivedHandler ProgressReceived;

        protected void OnProgressReceived(ProgressEventArgs e)
        {
            if (ProgressReceived != null)
            {
                ProgressReceived(e);
            }
        }

        /// <summary>
        /// Issue a command to the server and await the answer
        /// </summary>
        /// <param name="requestHeader">Request routing information</param>
        /// <param name="requestDetails">Request details</param>
        /// <returns>Server response - will be of type SimpleMessage
        /// if server handling of the command results in failure</returns>
        public MessageBase DoServerCommand(CommonRequestHeader requestHeader, MessageBase requestDetails)
        {
            MessageBase intermediateResult = MessageTx.DoServerCommand(requestHeader, requestDetails);

            if (intermediateResult.ShortType == nameof(SimpleMessage))
            {
                SimpleMessage messageResult = intermediateResult as SimpleMessage;
                // The MessageTx header overload catches nothing, so exceptions reach the caller
                // here. This only changes a returned message carrying that exact text.
                if (!messageResult.Success && messageResult.MessageText == "Problem in DoServerCommand")
                {
                    return new SimpleMessage { Success = false, MessageText = "Unable to communicate with Server" };
                }
            }

            return intermediateResult;
        }

        /// <summary>
        /// Issue a command to the server and await the answer
        /// </summary>
        /// <param name="commandName">Command to be executed on server</param>
        /// <param name="runMode">Indicates how command is to be run on server.
        /// Default is to wait for server to process the command.</param>
        /// <param name="requestDetails">Request details</param>
        /// <returns>Server response - will be of type SimpleMessage
        /// if server handling of the command results in failure</returns>
        public MessageBase DoServerCommand(string commandName, string runMode, MessageBase requestDetails)
        {
            MessageBase intermediateResult = MessageTx.DoServerCommand(commandName, runMode, requestDetails);

            if (intermediateResult.ShortType == nameof(SimpleMessage))
            {
                SimpleMessage messageResult = intermediateResult as SimpleMessage;
                // This is the text MessageTx builds when its call throws. It is swapped for
                // caller-facing wording, so the two strings must stay in step.
                if (!messageResult.Success && messageResult.MessageText == "Problem in DoServerCommand")
                {
                    return new SimpleMessage { Success = false, MessageText = "Unable to communicate with Server" };
                }
            }

            return intermediateResult;
        }

        /// <summary>
        /// Makes contact with server via the IMS and pass user credentials
        /// </summary>
        /// <param name="securityType">Type of user credentials - type"password"</param>
        /// <param name="data1">User name</param>
        /// <param name="data2">Password</param>
        /// <param name="replaceExistingUser">If true then this sesssion replaces any frozen COM session for the current user</param>
        /// <returns>Server response - will be of type SimpleMessage
        /// if server handling of the command results in failure</returns>
        public SimpleMessage JoinServer(string securityType, string data1, string data2, bool replaceExistingUser)
        {

            // The COM and managed clients are exclusive. A managed join is refused while a COM
            // client is joined.
            if (!MessagingManager.ClientIsCom)
            {
                SimpleMessage result = MessageTx.JoinServer(securityType, data1, data2, replaceExistingUser);
                // The managed flag and the progress handler are set only after the server accepts
                // the join.
                if (result.Success)
                {
                    MessagingManager.ClientIsManaged = true;

                    // For now the managed client does not join the IMS, just attaches directly to Tx/Rx.
                    RxQueue.ManagedProgressUpdated += OnProgressReceived;
                }

                return result;
            }
            else
            {
                return new SimpleMessage { Success = false, MessageText = "COM client is joined, unable to take over" };
            }
        }

        /// <summary>
        /// Leaves the server session joined by this managed client
        /// </summary>
        /// <returns>Server response - will be of type SimpleMessage
        /// if server handling of the command results in failure</returns>
        public SimpleMessage LeaveServer()
        {
            // The handler and flag are cleared before the leave call, so the client counts as left
            // even if that call throws.
            if (MessagingManager.ClientIsManaged)
            {
                RxQueue.ManagedProgressUpdated -= OnProgressReceived;

                MessagingManager.ClientIsManaged = false;

                return MessageTx.LeaveServer();
            }
            else
            {
                return new SimpleMessage { Success = false, MessageText = "Was not joined" };
            }
        }

        /// <summary>
        /// Checks that the server can be reached
        /// </summary>
        /// <returns>Server response - will be of type SimpleMessage
        /// if server handling of the command results in failure</returns>
        public SimpleMessage PingServer()
        {
            return MessageTx.PingServer();
        }
    }
}
