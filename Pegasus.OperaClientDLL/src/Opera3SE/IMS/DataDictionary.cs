/*
 * Defines the WCF contracts between client and server: the client calls IToServerCall over a
 * session, and the server pushes commands back through IToClientCall on that same session. Every
 * operation except RunScheduledTask waits for a reply.
 */
namespace Pegasus.Opera3SE.IMS
{
	[System.ServiceModel.ServiceContract]
	public interface IToClientCall
	{
		[System.ServiceModel.OperationContract(IsOneWay = false)]
		void DoClientCommand(Messages.CommonRequestHeader requestHeader, Messages.MessageBase requestDetails);
	}

	/// <summary>
	/// SessionMode.Required means the binding must support sessions, and the callback contract
	/// binds each client's IToClientCall to its session.
	/// </summary>
	[System.ServiceModel.ServiceContract(SessionMode = System.ServiceModel.SessionMode.Required, CallbackContract = typeof(IToClientCall))]
	public interface IToServerCall
	{
		[System.ServiceModel.OperationContract(IsOneWay = false)]
		Messages.SimpleMessage JoinServer(string securityType, string data1, string data2, bool replaceExistingUser);

		[System.ServiceModel.OperationContract(IsOneWay = false)]
		Messages.SimpleMessage LeaveServer();

		[System.ServiceModel.OperationContract(IsOneWay = false)]
		Messages.MessageBase DoServerCommand(Messages.CommonRequestHeader requestHeader, Messages.MessageBase requestDetails);

		[System.ServiceModel.OperationContract(IsOneWay = false)]
		Messages.SimpleMessage PingServer();

		/// <summary>
		/// One-way, so the caller gets no result or fault back and cannot tell whether the plan
		/// ran.
		/// </summary>
		[System.ServiceModel.OperationContract(IsOneWay = true)]
		void RunScheduledTask(string planId);

		[System.ServiceModel.OperationContract(IsOneWay = false)]
		string GetInformation(string itemName);

		[System.ServiceModel.OperationContract(IsOneWay = false)]
		string SetInformation(string itemName, string itemValue);

		[System.ServiceModel.OperationContract(IsOneWay = false)]
		Messages.MultiPartMessage GetDataDict(string folderName);
	}

}
