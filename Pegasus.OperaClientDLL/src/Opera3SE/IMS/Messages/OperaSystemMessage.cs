/*
 * Carries a list of system id and description pairs, plus an integer Status that starts at 0.
 * AddItem appends one pair without checking for duplicate ids.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class OperaSystemMessage : MessageBase
    {
		public OperaSystemMessage()
		{
			TypeDescription = GetType().FullName;
			OperaSystems = new List<OperaSystem>();
            Status = 0;
		}

		public List<OperaSystem> OperaSystems { get; set; }
		public int Status { get; set; }

		[Serializable]
		public struct OperaSystem
		{
			public int Id { get; set; }
			public string Description { get; set; }
		}

		public void AddItem(int id, string description)
		{
			OperaSystem newItem = new OperaSystem()
			{
				Id = id,
				Description = description
			};
			OperaSystems.Add(newItem);
        }
	}
}
