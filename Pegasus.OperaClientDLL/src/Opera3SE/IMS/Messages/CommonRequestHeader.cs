/*
 * Holds the fields sent with a request that identify the command, correlation, session, user and
 * run mode. MakeCopy returns a shallow copy; because every field is a string, changing the copy
 * leaves the original untouched.
 */
using System;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public sealed class CommonRequestHeader
	{
		public string CommandName { get; set; }
		public string CorrelationId { get; set; }
		public string UserSessionId { get; set; }
		public string UserName { get; set; }
		public string UserType { get; set; }
		public string RunMode { get; set; }
		public string GuaranteeId { get; set; }
		public string PlanId { get; set; }

		public CommonRequestHeader MakeCopy()
		{
			return (CommonRequestHeader)MemberwiseClone();
		}
	}
}
