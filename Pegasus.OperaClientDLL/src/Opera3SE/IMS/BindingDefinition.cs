/*
 * Builds the NetTcpBinding that client and server share. It raises the message size and reader
 * quota limits to their maximum, uses Windows-authenticated transport security and sets fixed
 * send, close, open and receive timeouts. A reliable session is switched on only when the
 * "Reliable Timeout" registry value is above zero. When that value is missing or not a number, it
 * defaults to 120 seconds.
 */
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.ServiceModel.Channels;

using Pegasus.Opera3SE.IMS.Utilities;

namespace Pegasus.Opera3SE.IMS
{
	public static class BindingDefinition
	{
		public static NetTcpBinding CreateCommonBinding()
		{
			// Common binding options between client & server
			NetTcpBinding newBinding = new NetTcpBinding
			{
				// Raise from the default 65,536
				MaxReceivedMessageSize = 2_147_483_647,
				MaxBufferPoolSize = 2_147_483_647,
				MaxBufferSize = int.MaxValue,
			};

			// Raise from the defaults
			newBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
			newBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
			newBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;

			newBinding.Security.Mode = SecurityMode.Transport;
			newBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows; 

			newBinding.SendTimeout = TimeSpan.FromMinutes(5);
			newBinding.CloseTimeout = TimeSpan.FromSeconds(15);
			newBinding.OpenTimeout = TimeSpan.FromSeconds(4);
			newBinding.ReceiveTimeout = TimeSpan.FromDays(7);

			int? reliableSessionSeconds;
			// Registry32.GetString returns an empty string for an absent value, which fails
			// TryParse and gives 120. A stored value of 0 or less leaves reliable sessions off.
			if (!int.TryParse(Registry32.GetString("Reliable Timeout"), out int intChecked))
				reliableSessionSeconds = 120;
			else
				reliableSessionSeconds = intChecked;

			if (reliableSessionSeconds > 0)
			{
				newBinding.ReliableSession.Enabled = true;
				newBinding.ReliableSession.InactivityTimeout = TimeSpan.FromSeconds((int)reliableSessionSeconds);
				// Ordered is false, so messages within the reliable session need not arrive in the
				// order they were sent.
				newBinding.ReliableSession.Ordered = false;
			}
			return newBinding;
		}
	}
}
