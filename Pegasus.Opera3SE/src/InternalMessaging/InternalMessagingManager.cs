/*
 * Hosts the net.tcp service that receives client calls, and tracks messages going back to clients.
 * OpenForRx must run first: it creates the host, one MessageRx instance per client session, and
 * also the list of correlation IDs used for final-progress tracking. SendMessage notes each final
 * async progress message before passing it to SessionManager, so that EnsureFinalProgressSent can
 * later tell whether the client already got one or still needs a failure notice. Guaranteed
 * messages are stored as database rows. They are copied into a session's queue on restore and stay
 * stored until acknowledged by GuaranteeId.
 */
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Sessions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BError = Pegasus.Opera3SE.IMS.Messages.ProgressMessage;

namespace Pegasus.Opera3SE.InternalMessaging
{
    internal static class InternalMessagingManager
    {
        /// <summary>
        /// Guards _finalProgressSent, which concurrent service calls can reach at the same time
        /// because the host allows parallel calls.
        /// </summary>
        static object _finalProgressLock = new object();
        private static ServiceHost _wcfHost;
        /// <summary>
        /// Correlation IDs of async requests whose final progress (Success or Failed) has gone out.
        /// An ID stays here until EnsureFinalProgressSent consumes it.
        /// </summary>
        private static List<string> _finalProgressSent;

        internal static void OpenForRx()
        {
            LoggingManager.Log().WriteInfo("MessagingManager starting.");

            _finalProgressSent = new List<string>();

            var serviceName = "Opera";

            // Mono binds a host name to one of its addresses (for this machine's own name, not the
            // loopback one), where .NET listens on them all: under Mono it listens on localhost.
            var hostName = Type.GetType("Mono.Runtime") != null ? "localhost" : Environment.MachineName;
            var baseAddress = new Uri($"net.tcp://{hostName}:{51999}");

            _wcfHost = new ServiceHost(typeof(MessageRx), baseAddress);

            // WCF puts a ServiceBehaviorAttribute into the description of a host built from a
            // service type, so Find returns one here.
            var behavior = _wcfHost.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            // Each client session gets its own MessageRx, and Multiple lets calls within that
            // session run in parallel, so shared state here needs locking.
            behavior.InstanceContextMode = InstanceContextMode.PerSession;
            behavior.ConcurrencyMode = ConcurrencyMode.Multiple;
            // Exception details from the service are sent back to the client inside faults.
            behavior.IncludeExceptionDetailInFaults = true;

            var binding = BindingDefinition.CreateCommonBinding();
            binding.MaxConnections = 64;

            var endPoint = _wcfHost.AddServiceEndpoint(typeof(IToServerCall), binding, serviceName);
            endPoint.Behaviors.Add(new RemoteEndpointBehavior());

            // Limits are only set when no throttling behaviour is already configured. Each session
            // holds one instance, so sessions are bounded by both the session and instance caps.
            var flood = _wcfHost.Description.Behaviors.Find<System.ServiceModel.Description.ServiceThrottlingBehavior>();
            if (flood == null)
            {
                flood = new System.ServiceModel.Description.ServiceThrottlingBehavior();
                flood.MaxConcurrentCalls = 100;
                flood.MaxConcurrentInstances = 10000;
                flood.MaxConcurrentSessions = 5000;
                _wcfHost.Description.Behaviors.Add(flood);
            }

            Resolver.SetResolver(endPoint);

            try
            {
                // Opening binds the port; a port still held by an earlier run fails here and the
                // exception goes to the caller unchanged.
                _wcfHost.Open();
            }
            catch (AddressAlreadyInUseException)
            {
                throw; // Can happen if attempting to restart service (Kill and Start options produce this)
            }

            // Mono's net.tcp listener opens a transaction scope of its own on this thread and keeps it:
            // the Core database work that follows here must not enlist in it.
            System.Transactions.Transaction.Current = null;

            LoggingManager.Log().WriteInfo("MessagingManager started. Ready to receive messages from clients.");
        }

        /// <summary>
        /// Safe to call more than once. Clearing the field lets a later OpenForRx build a fresh
        /// host.
        /// </summary>
        internal static void CloseForRx()
        {
            if (_wcfHost != null)
            {
                _wcfHost.Close();
                _wcfHost = null;
            }
        }

        /// <summary>
        /// The final-progress note is recorded before sending, whether or not SessionManager's send
        /// succeeds. The return value is SessionManager's result.
        /// </summary>
        internal static bool SendMessage(CommonRequestHeader header, MessageBase details, bool guaranteed = false)
        {
            RecordWhenFinalProgressSent(header, details);
            return SessionManager.SendMessage(header, details, guaranteed);
        }

        /// <summary>
        /// Stores the message as a serialized row tagged with a new GuaranteeId and returns that
        /// ID. Any failure is logged and gives null.
        /// </summary>
        internal static string SaveGuaranteedMessage(CommonRequestHeader header, MessageBase details)
        {
            try
            {
                var guaranteeId = Utils.TaggedGuid("msg");
                var context = EFManager.GetServiceCoreContext();
                var guaranteedMessage = new GuaranteedMessage()
                {
                    CommandName = header.CommandName,
                    CorrelationId = header.CorrelationId,
                    GuaranteeId = guaranteeId,
                    UserName = header.UserName,
                    UserType = header.UserType,
                    Details = SerializationTools.ToByteArray<MessageBase>(details),
                    Created = DateTime.UtcNow
                };
                context.GuaranteedMessages.Add(guaranteedMessage);
                context.SaveChanges();
                return guaranteeId;
            }
            catch (Exception ex)
            {
                LoggingManager.Log().WriteError("SaveGuaranteedMessage failed", ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds each stored message for the user, in ascending Id order, as a Sync request on
        /// the current session, keeping its GuaranteeId so the client can acknowledge it. Rows are
        /// not removed here, so a second restore before acknowledgement queues them again.
        /// </summary>
        internal static bool RestoreGuaranteedMessages(UserSession userSession)
        {
            try
            {
                var context = EFManager.GetServiceCoreContext();
                var guarMsgs = context.GuaranteedMessages
                    .Where(gm => gm.UserName == userSession.UserName && gm.UserType == userSession.UserType)
                    .OrderBy(gm => gm.Id);

                foreach (var guarMsg in guarMsgs)
                {
                    var header = new CommonRequestHeader();
                    header.CommandName = guarMsg.CommandName;
                    header.CorrelationId = guarMsg.CorrelationId;
                    header.RunMode = "Sync";
                    header.UserName = guarMsg.UserName;
                    header.UserType = guarMsg.UserType;
                    header.UserSessionId = userSession.SessionId;
                    header.GuaranteeId = guarMsg.GuaranteeId;

                    userSession.Queue.Enqueue(header, SerializationTools.FromByteArray<MessageBase>(guarMsg.Details));
                }
                return true;

            }
            catch (Exception ex)
            {
                LoggingManager.Log().WriteError("RestoreGuaranteedMessages failed", ex);
                return false;
            }
        }

        /// <summary>
        /// IDs with no matching row are skipped. All removals are saved in one SaveChanges, so an
        /// exception before that saves none of them and returns false.
        /// </summary>
        internal static bool AckGuaranteedMessages(List<string> multiString)
        {
            try
            {
                var context = EFManager.GetServiceCoreContext();
                foreach (string guaranteeId in multiString)
                {
                    var guarMsg = context.GuaranteedMessages.FirstOrDefault(gm => gm.GuaranteeId == guaranteeId);
                    if (guarMsg != null)
                    {
                        context.GuaranteedMessages.Remove(guarMsg);
                    }
                }
                context.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                LoggingManager.Log().WriteError("AckGuaranteedMessages failed", ex);
                return false;
            }
        }

        /// <summary>
        /// Only async progress messages flagged Success or Failed count as final. Intermediate
        /// progress is not recorded.
        /// </summary>
        private static void RecordWhenFinalProgressSent(CommonRequestHeader header, MessageBase details)
        {
            if (header.RunMode == "Async" && details.ShortType == "ProgressMessage")
            {
                var message = details as ProgressMessage;
                if (message.Success || message.Failed)
                {
                    lock (_finalProgressLock)
                    {
                        _finalProgressSent.Add(header.CorrelationId);
                    }
                }
            }
        }

        /// <summary>
        /// If a final progress for this correlation ID was recorded, the entry is consumed and
        /// nothing is sent. Otherwise the client gets a Failed progress carrying message. For
        /// example, an async command that threw before reporting completion produces one failure
        /// notice. The notice goes straight to SessionManager, so it is not itself recorded.
        /// </summary>
        internal static void EnsureFinalProgressSent(CommonRequestHeader header, string message)
        {
            if (header.RunMode == "Async")
            {
                var wasSent = false;
                lock (_finalProgressLock)
                {
                    wasSent = _finalProgressSent.Contains(header.CorrelationId);
                    if (wasSent)
                    {
                        _finalProgressSent.Remove(header.CorrelationId);
                    }
                }

                if (!wasSent)
                {
                    var details = new ProgressMessage();
                    details.Failed = true;
                    details.MessageText1 = message;

                    // The copy keeps the caller's header unchanged while the command name is
                    // switched to C.UpdateProgress.
                    var newHeader = header.MakeCopy();
                    newHeader.CommandName = "C.UpdateProgress";

                    SessionManager.SendMessage(newHeader, details, false);
                }
            }
        }
    }
}
