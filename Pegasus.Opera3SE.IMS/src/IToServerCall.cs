using System.ServiceModel;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.IMS
{
    /// <summary>
    /// WCF contract for calls to the server, from each client.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IToClientCall), SessionMode = SessionMode.Required)]
    public interface IToServerCall
    {
        /// <summary>
        /// Joins the user to the server.
        /// </summary>
        /// <param name="securityType"></param>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <param name="replaceExistingUser"></param>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        SimpleMessage JoinServer(string securityType, string data1, string data2, bool replaceExistingUser);

        /// <summary>
        /// Removes the user from the server.
        /// </summary>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        SimpleMessage LeaveServer();

        /// <summary>
        /// Do a server-side command.
        /// </summary>
        /// <param name="requestHeader"></param>
        /// <param name="requestDetails"></param>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        MessageBase DoServerCommand(CommonRequestHeader requestHeader, MessageBase requestDetails);

        /// <summary>
        /// If this replies, then the server must still be up?
        /// </summary>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        SimpleMessage PingServer();

        /// <summary>
        /// Uses the planId to run a previously-scheduled task.
        /// </summary>
        /// <param name="planId"></param>
        [OperationContract(IsOneWay = true)]
        void RunScheduledTask(string planId);

        /// <summary>
        /// Get some information from the server.
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        string GetInformation(string itemName);
        /// <summary>
        /// Store some information in the server.
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="itemValue"></param>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        string SetInformation(string itemName, string itemValue);

        /// <summary>
        /// Gets and returns the data dictionary from the server.
        /// </summary>
        /// <param name="folderName"></param>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        MultiPartMessage GetDataDict(string folderName);
    }
}
