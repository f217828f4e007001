/*
 * Defines the managed client's connection surface: the server operations of IToServerCall except
 * the scheduled-task, information and data-dictionary calls, plus a DoServerCommand overload
 * taking command name and run mode, and a progress event.
 */
using System.Collections.Concurrent;
using System.ServiceModel;

using Pegasus.OperaClientDLL.InternalMessaging;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;


namespace Pegasus.OperaClientDLL.Managed
{
	public delegate void ProgressReceivedHandler(ProgressEventArgs e);

	public interface IConnection
	{
		event ProgressReceivedHandler ProgressReceived;

		SimpleMessage JoinServer
		(
			string securityType,
			string data1,
			string data2,
			bool replaceExistingUser
		);

		SimpleMessage LeaveServer();

		MessageBase DoServerCommand
		(
			CommonRequestHeader requestHeader,
			MessageBase requestDetails
		);

		MessageBase DoServerCommand
		(
			string commandName,
			string runMode,
			MessageBase requestDetails
		);

		SimpleMessage PingServer();
	}
}
