/*
 * Carries an ordered list of strings. Items can be added singly, from a sequence, or by splitting
 * one string on any of the given separator characters.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class MultiStringMessage : MessageBase
	{
		public MultiStringMessage()
		{
			TypeDescription = GetType().FullName;
			MultiString = new List<string>();
		}

		public List<string> MultiString { get; set; }

		public void AddItem(string itemValue)
		{
			MultiString.Add(itemValue);
		}

		public void AddItems(IEnumerable<string> itemValues)
		{
			MultiString.AddRange(itemValues);
		}

		public void AddItems(string separators, string itemValues)
		{
			// Split keeps empty entries, so "a,,b" split on "," adds three items, the middle one
			// empty.
			var stringValues = itemValues.Split(separators.ToCharArray());
			MultiString.AddRange(stringValues);
		}
	}
}
