/*
 * Carries a code-to-name lookup. AddItem assigns through the indexer, so adding an existing code
 * replaces its name instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class CodeToNameMessage : MessageBase
	{
		public CodeToNameMessage()
		{
			TypeDescription = GetType().FullName;
			CodeToNameMap = new Dictionary<string, string>();
		}

		public Dictionary<string, string> CodeToNameMap { get; set; }

		public void AddItem(string code, string name)
		{
			CodeToNameMap[code] = name;
		}
	}
}
