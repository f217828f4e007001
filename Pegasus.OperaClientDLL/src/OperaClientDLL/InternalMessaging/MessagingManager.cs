/*
 * Holds one shared duplex WCF connection from the client to a server and routes incoming command
 * parts by their command name. OpenForTxRx reads the endpoint from the registry, builds a duplex
 * channel factory with a MessageRx as its callback object, and opens a proxy with a bounded wait.
 * ResetTxRx tears down an opened factory before rebuilding. The _proxyCreated flag records whether
 * the last open succeeded and gates that teardown. ProcessPart dispatches each command, recursing
 * through ProcessMultiParts for multipart messages, and returns a reply or null.
 */
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ServiceModel;

namespace Pegasus.OperaClientDLL.InternalMessaging
{
    internal static class MessagingManager
    {
        /// <summary>
        /// Replaced on every open attempt that finds a non-empty endpoint, and shared by MakeProxy,
        /// MakeActualProxy and ResetTxRx.
        /// </summary>
        static ChannelFactory<IToServerCall> _tcpFactory;
        static IToServerCall _tcpProxy;
        /// <summary>
        /// True only when the last MakeActualProxy call left the channel in the Opened state.
        /// </summary>
        static bool _proxyCreated;
        /// <summary>
        /// A new instance is created on each MakeProxy call and serves as the callback object for
        /// the duplex channel.
        /// </summary>
        static MessageRx _receiver;

        internal static bool ClientIsCom { get; set; }

        internal static bool ClientIsManaged { get; set; }

        /// <summary>
        /// After a failed open this still returns the channel that did not reach the Opened state.
        /// </summary>
        internal static IToServerCall Proxy => _tcpProxy;

        /// <summary>
        /// An old factory is closed only when a proxy was flagged as created. After a failed open
        /// the old factory is simply replaced.
        /// </summary>
        internal static void ResetTxRx()
        {
            if (_proxyCreated)
            {
                _proxyCreated = false;
                try
                {
                    // Close is tried first for an orderly shutdown; if it throws, Abort tears the
                    // factory down at once so the reset can continue.
                    _tcpFactory.Close();
                }
                catch (Exception)
                {
                    _tcpFactory.Abort();
                }
                _tcpProxy = null;
                _tcpFactory = null;
            }
            // Runs whether or not a teardown happened, so calling ResetTxRx before any open simply
            // opens.
            OpenForTxRx();
        }

        internal static void OpenForTxRx()
        {
            // Log.Init runs on every open attempt, including each reset.
            Log.Init();
            // An empty registry value leaves the proxy unbuilt, so Proxy keeps its previous value
            // and may be null.
            if (GetEndpoint() != string.Empty)
                MakeProxy();
            else
                Log.WriteError("Problem in OpenForTxRx (Cannot find valid ClientTarget registry entry)", null);
        }

        private static void MakeProxy()
        {
            var binding = BindingDefinition.CreateCommonBinding();
            // An empty SPN identity is given for the endpoint.
            var endPoint = new EndpointAddress(new Uri(GetEndpoint()), new SpnEndpointIdentity(string.Empty));
            _receiver = new MessageRx();
            // Callbacks sent by the server on this channel are delivered to _receiver.
            var context = new InstanceContext(_receiver);
            _tcpFactory = new DuplexChannelFactory<IToServerCall>(context, binding, endPoint);
            // The resolver is set on the factory endpoint before any channel is created from it.
            Resolver.SetResolver(_tcpFactory.Endpoint);
            MakeActualProxy();
        }

        static string GetEndpoint()
        {
            return Registry32.GetString("Client Target");
        }

        private static void MakeActualProxy()
        {
            try
            {
                _tcpProxy = _tcpFactory.CreateChannel();
                ((IContextChannel)_tcpProxy).OperationTimeout = new TimeSpan(0, 10, 0);
                var result = ((ICommunicationObject)_tcpProxy).BeginOpen(null, null);
                // The wait is bounded by the binding's OpenTimeout, so an unreachable service
                // fails quickly instead of hanging.
                if (!result.AsyncWaitHandle.WaitOne(_tcpFactory.Endpoint.Binding.OpenTimeout, true))
                {
                    throw new TimeoutException("Service cannot be contacted");
                }
                ((ICommunicationObject)_tcpProxy).EndOpen(result);
                // EndOpen rethrows any failure from the asynchronous open, and that failure lands
                // in the catch below.
                _proxyCreated = ((ICommunicationObject)_tcpProxy).State == CommunicationState.Opened;
            }
            catch (Exception ex)
            {
                Log.WriteError("Problem in MakeActualProxy", ex);
                // Failures are logged, not thrown, so OpenForTxRx and ResetTxRx return normally
                // even when no connection was made.
                _proxyCreated = false;
            }
        }

        /// <summary>
        /// Each part runs under a copy of the header with that part's command name; only the last
        /// result is returned.
        /// </summary>
        internal static MessageBase ProcessMultiParts(CommonRequestHeader header, MultiPartMessage details)
        {
            // With no parts, this empty SimpleMessage is returned.
            MessageBase lastResponse = new SimpleMessage();

            // The original header is left untouched. For parts C.UpdateProgress then C.SplitEnd,
            // the result is null, taken from the last part.
            var headerCopy = header.MakeCopy();
            foreach (var p in details.Parts)
            {
                headerCopy.CommandName = p.CommandName;
                lastResponse = ProcessPart(headerCopy, p.Details);
            }
            return lastResponse;
        }

        private static bool StoreLocalFiles(string correlationId, MultiFileMessage multiFileContent)
        {
            try
            {
                foreach (var fileWithContent in multiFileContent.FileContents)
                {
                    // If one file fails, earlier files stay written, later ones are skipped, and
                    // the method returns false.
                    fileWithContent.WriteToDisk();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteError("Problem in StoreLocalFiles", ex);
                return false;
            }
        }

        private static bool UpdateProgress(string correlationId, string guaranteeId, ProgressMessage progress)
        {
            // Success is always reported; the progress is queued under the correlation and
            // guarantee ids.
            RxQueue.Enqueue(correlationId, guaranteeId, progress);

            return true;
        }

        /// <summary>
        /// The default reply carries the correlation id. The split commands return null, so callers
        /// must allow for that, and unknown commands get the default reply.
        /// </summary>
        internal static MessageBase ProcessPart(CommonRequestHeader header, MessageBase part)
        {
            MessageBase lastResponse = new SimpleMessage {CorrelationId = header.CorrelationId};
            switch (header.CommandName)
            {
                case "C.MultiPart":
                    // Nested multipart messages are handled by recursing back through
                    // ProcessMultiParts.
                    lastResponse = ProcessMultiParts(header, part as MultiPartMessage);
                    break;
                case "C.UpdateProgress":
                    (lastResponse as SimpleMessage).Success = UpdateProgress(header.CorrelationId, header.GuaranteeId,
                        part as ProgressMessage);
                    break;
                case "C.StoreLocalFiles":
                    (lastResponse as SimpleMessage).Success = StoreLocalFiles(header.CorrelationId,
                        (MultiFileMessage) part);
                    break;
                case "C.NoOp":
                    // The incoming part is echoed back unchanged as the reply.
                    lastResponse = part;
                    break;
                case "C.SplitInit":
                    SplitFileSavingHelpers.AddGroup(part as NamedStringsMessage);
                    lastResponse = null;
                    break;
                case "C.SplitPart":
                    SplitFileSavingHelpers.ProcessPart(part as SplitFileMessage);
                    lastResponse = null;
                    break;
                case "C.SplitEnd":
                    SplitFileSavingHelpers.CloseGroup(part as NamedStringsMessage);
                    lastResponse = null;
                    break;
            }
            return lastResponse;
        }
    }
}
