using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Pegasus.Opera3SE.InternalMessaging
{
    /// <summary>
    /// Mono's net.tcp transport puts no caller address (RemoteEndpointMessageProperty) on incoming
    /// messages, which JoinServer, DoServerCommand and Opera.ValidateLogon read. Where it is missing,
    /// this adds it from the socket of the session's channel.
    /// </summary>
    internal class RemoteEndpointBehavior : IEndpointBehavior, IDispatchMessageInspector
    {
        private const BindingFlags Fields = BindingFlags.NonPublic | BindingFlags.Instance;

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            if (!request.Properties.ContainsKey(RemoteEndpointMessageProperty.Name))
            {
                // Mono passes no channel here; the operation context has it, behind a proxy. The
                // socket is a few "channel" fields down from there.
                object current = channel ?? OperationContext.Current?.Channel;
                if (current != null && RemotingServices.IsTransparentProxy(current))
                {
                    current = RemotingServices.GetRealProxy(current);
                }
                for (int depth = 0; current != null && depth < 5; depth++)
                {
                    if (Field(current, "client") is TcpClient client && client.Client?.RemoteEndPoint is IPEndPoint remote)
                    {
                        request.Properties.Add(RemoteEndpointMessageProperty.Name, new RemoteEndpointMessageProperty(remote.Address.ToString(), remote.Port));
                        break;
                    }
                    current = Field(current, "channel");
                }
            }
            return null;
        }

        private static object Field(object source, string name)
        {
            for (var type = source.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Fields);
                if (field != null)
                {
                    return field.GetValue(source);
                }
            }
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState) { }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        public void Validate(ServiceEndpoint endpoint) { }
    }
}
