using System.ServiceModel;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.IMS
{
    /// <summary>
    /// WCF contract for calls to each of the connected clients, from the server.
    /// </summary>
    [ServiceContract()]
    public interface IToClientCall
    {
        /// <summary>
        /// Do a client-side command.
        /// </summary>
        /// <param name="requestHeader"></param>
        /// <param name="requestDetails"></param>
        [OperationContract(IsOneWay = false)]
        void DoClientCommand(CommonRequestHeader requestHeader, MessageBase requestDetails);
    }
}
