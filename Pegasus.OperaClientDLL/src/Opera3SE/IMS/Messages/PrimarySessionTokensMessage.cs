/*
 * Carries a list of session tokens. Each token holds its id, user details, optional lock values,
 * enabled and concurrent flags and an optional expiry. The list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
	public class PrimarySessionTokensMessage : MessageBase
	{
		public PrimarySessionTokensMessage()
		{
			TypeDescription = GetType().FullName;
		}
		public class Token
		{
			public string TokenId { get; set; }
			public string Check { get; set; }
			public string UserType { get; set; }
			public string UserName { get; set; }
			public string Notes { get; set; }
			public string AddressLock { get; set; }
			public string WindowsUserLock { get; set; }
			public bool Enabled { get; set; }
			public bool Concurrent { get; set; }
			public DateTime? Expiry { get; set; }
		}
		public List<Token> Tokens { get; set; } = new List<Token>();
	}
}
