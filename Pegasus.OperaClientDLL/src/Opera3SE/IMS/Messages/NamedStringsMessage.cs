/*
 * Carries name-value string pairs kept unique by name. An indexer reads and writes them by name,
 * and they are logged one name=value pair per line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class NamedStringsMessage : MessageBase
	{
		public NamedStringsMessage()
		{
			TypeDescription = GetType().FullName;
			NamedStrings = new List<NamedString>();
		}

		[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
		[DebuggerDisplay("Count = {NamedStrings.Count}")]
		public List<NamedString> NamedStrings { get; set; }

		[Serializable]
		[DebuggerDisplay("{ItemValue}", Name = "Item [{ItemName,nq}]")]
		public struct NamedString
		{
			public string ItemName { get; set; }
			public string ItemValue { get; set; }

			public NamedString(string itemName, string itemValue)
			{
				ItemName = itemName;
				ItemValue = itemValue;
			}
		}

		public void AddItem(string itemName, string itemValue)
		{
			// Removing any existing entry first keeps names unique. A replaced name therefore
			// moves to the end of the list.
			NamedStrings.RemoveAll(item => item.ItemName == itemName);

			NamedString newItem = new NamedString()
			{
				ItemName = itemName,
				ItemValue = itemValue
			};
			NamedStrings.Add(newItem);
		}

		/// <summary>
		/// Names match case-sensitively. An unknown name gives null, because NamedString is a
		/// struct and Find would otherwise return a default item.
		/// </summary>
		public string GetItem(string itemName)
		{
			if (NamedStrings.Exists(item => item.ItemName == itemName))
				return NamedStrings.Find(item => item.ItemName == itemName).ItemValue;
			else 
				return null;
		}

		public string this[string itemName]
		{
			get { return GetItem(itemName); }
			set { AddItem(itemName, value); }
		}

		public int Count
		{ 
			get
			{
				return NamedStrings.Count;
			}
		}

		public override string AsLogText()
		{
			// For example, entries A=1 and B=2 give "A=1\nB=2".
			return string.Join("\n", NamedStrings.Select(s => s.ItemName + "=" + s.ItemValue));
		}
	}
}
