/*
 * Carries a list of event log entries. AddItem fills in only the time, level and message, leaving
 * Id, SessionId, Keys, Exception and Logger at their defaults.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class EventLogMessage : MessageBase
	{ 
		public EventLogMessage()
		{
			TypeDescription = GetType().FullName;
			EventLogs = new List<EventLog>();
		}

		public List<EventLog> EventLogs { get; set; }

		/// <summary>
		/// EventLog is a struct, so an entry read from the list is a copy.
		/// </summary>
		[Serializable]
		public struct EventLog
		{
			public int Id { get; set; } 
			public DateTime EventLoggedAt { get; set; } 
			public string Level { get; set; } 
			public string SessionId { get; set; } 
			public string Keys { get; set; } 
			public string Message { get; set; } 
			public string Exception { get; set; } 
			public string Logger { get; set; }
		}

		public void AddItem(DateTime eventLoggedAt, string level, string message)
		{
			EventLog newItem = new EventLog()
			{
				EventLoggedAt = eventLoggedAt,
				Level = level,
				Message = message
			};
			EventLogs.Add(newItem);
        }
	}
}
