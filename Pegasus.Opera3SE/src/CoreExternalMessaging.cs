using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.IMS.Messages;
using System;

namespace Pegasus.Opera3SE
{
	/// <summary>
	/// This is an internal class that should not be referenced
	/// by code that is not shipped with Opera3SE. 
	/// </summary>
	class CoreExternalMessaging : MarshalByRefObject, ICoreExternalMessaging
	{
		/// <summary>
		/// Forwards with null attachment content and name to the same manager call that the
		/// attachment overload uses.
		/// </summary>
		SimpleMessage ICoreExternalMessaging.SendEmail(string toAddress, string subject, string body)
		{
			return ExternalMessagingManager.SendEmail(toAddress, subject, body, null, null);
		}

		SimpleMessage ICoreExternalMessaging.SendEmail(string toAddress, string subject, string body, byte[] attachmentContent, string attachmentName)
		{
			return ExternalMessagingManager.SendEmail(toAddress, subject, body, attachmentContent, attachmentName);
		}
	}
}
