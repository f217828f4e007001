/*
 * Holds a progress report with up to four levels, each with a message text and a bar's current and
 * maximum values. It also holds ongoing, success and failed flags and error and warning counts.
 * The level-number getters and setters map 1 to 4 onto the numbered properties. This lets
 * ResetMessage clear levels from a given one down, and lets SetProgressMessage nest another report
 * beneath a given level. AsLogText summarises only the flags that are set and the levels that are
 * non-empty.
 */
using System;
using System.Text;

namespace Pegasus.Opera3SE.IMS.Messages
{
	[Serializable]
	public class ProgressMessage : MessageBase
	{
		public ProgressMessage()
		{
			TypeDescription = GetType().FullName;
		}

		public bool Ongoing { get; set; }
		public bool Success { get; set; }
		public bool Failed { get; set; }
         
		public string MessageText1 { get; set; }
		public string MessageText2 { get; set; }
		public string MessageText3 { get; set; }
		public string MessageText4 { get; set; }

		public int Bar1Max { get; set; }
		public int Bar1Current { get; set; }
		public int Bar2Max { get; set; }
		public int Bar2Current { get; set; }
		public int Bar3Max { get; set; }
		public int Bar3Current { get; set; }
		public int Bar4Max { get; set; }
		public int Bar4Current { get; set; }

		private int _errorCount = 0;
		/// <summary>
		/// When no count has been set and Failed is true, the getter reports 1, so a failed report
		/// with no recorded errors reads as one error.
		/// </summary>
		public int ErrorCount
		{
			get { return ((_errorCount == 0) && Failed) ? 1 : _errorCount; }
			set { _errorCount = value; }
		}
		public int WarningCount { get; set; }

		/// <summary>
		/// Levels outside 1 to 4 give an empty string here. The bar getters give 0 for such levels,
		/// and the three setters ignore them.
		/// </summary>
		public string GetMessageText(int level)
		{
			var message = string.Empty;

			switch (level)
			{
				case 1:
					message = MessageText1;
					break;
				case 2:
					message = MessageText2;
					break;
				case 3:
					message = MessageText3;
					break;
				case 4:
					message = MessageText4;
					break;
			}
			return message;
		}

		public int GetBarCurrent(int level)
		{
			var barCurrent = 0;

			switch (level)
			{
				case 1:
					barCurrent = Bar1Current;
					break;
				case 2:
					barCurrent = Bar2Current;
					break;
				case 3:
					barCurrent = Bar3Current;
					break;
				case 4:
					barCurrent = Bar4Current;
					break;
			}
			return barCurrent;
		}

		public int GetBarMax(int level)
		{
			int barMax = 0;

			switch (level)
			{
				case 1:
					barMax = Bar1Max;
					break;
				case 2:
					barMax = Bar2Max;
					break;
				case 3:
					barMax = Bar3Max;
					break;
				case 4:
					barMax = Bar4Max;
					break;
			}
			return barMax;
		}

		public void SetMessageText(int level, string message)
		{
			switch (level)
			{
				case 1:
					MessageText1 = message;
					break;
				case 2:
					MessageText2 = message;
					break;
				case 3:
					MessageText3 = message;
					break;
				case 4:
					MessageText4 = message;
					break;
			}
		}

		public void SetBarCurrent(int level, int barCurrent)
		{
			switch (level)
			{
				case 1:
					Bar1Current = barCurrent;
					break;
				case 2:
					Bar2Current = barCurrent;
					break;
				case 3:
					Bar3Current = barCurrent;
					break;
				case 4:
					Bar4Current = barCurrent;
					break;
			}
		}

		public void SetBarMax(int level, int barMax)
		{
			switch (level)
			{
				case 1:
					Bar1Max = barMax;
					break;
				case 2:
					Bar2Max = barMax;
					break;
				case 3:
					Bar3Max = barMax;
					break;
				case 4:
					Bar4Max = barMax;
					break;
			}
		}

		/// <summary>
		/// Clears the given level and every deeper one up to 4. For example, level 2 clears levels
		/// 2, 3 and 4 and leaves level 1, while a level of 0 or less clears all four.
		/// </summary>
		public void ResetMessage(int level)
		{
			for (var index = level; index <= 4; index++)
			{
				SetMessageText(index, string.Empty);
				SetBarCurrent(index, 0);
				SetBarMax(index, 0);
			}
		}

		/// <summary>
		/// A flag appears only when it is true, and a level appears only when its text is
		/// non-empty. A bar with progress but no text is therefore left out of the summary.
		/// </summary>
		public override string AsLogText()
		{
			System.Text.StringBuilder logSummary = new StringBuilder(string.Empty);
			if (Ongoing) logSummary.AppendLine($"Ongoing={Ongoing}");
			if (Success) logSummary.AppendLine($"Success={Success}");
			if (Failed) logSummary.AppendLine($"Failed={Failed}");
			if (!string.IsNullOrEmpty(MessageText1)) logSummary.AppendLine($"Bar/MessageText1={Bar1Current} of {Bar1Max}/{MessageText1}");
			if (!string.IsNullOrEmpty(MessageText2)) logSummary.AppendLine($"Bar/MessageText2={Bar2Current} of {Bar2Max}/{MessageText2}");
			if (!string.IsNullOrEmpty(MessageText3)) logSummary.AppendLine($"Bar/MessageText3={Bar3Current} of {Bar3Max}/{MessageText3}");
			if (!string.IsNullOrEmpty(MessageText4)) logSummary.AppendLine($"Bar/MessageText4={Bar4Current} of {Bar4Max}/{MessageText4}");
			return logSummary.ToString().Trim();
		}

		/// <summary>
		/// Copies the other report's levels, starting from its level 1, into this report starting
		/// at the given level. For example, level 3 copies remote level 1 into 3 and remote level 2
		/// into 4, and remote levels 3 and 4 are dropped.
		/// </summary>
		public void SetProgressMessage(int level, ProgressMessage message, bool synchroniseStatus)
		{
			for (int index = level; index <= 4; index++)
			{
				int indexRemote = index - level + 1;
				SetMessageText(index, message.GetMessageText(indexRemote));
				SetBarCurrent(index, message.GetBarCurrent(indexRemote));
				SetBarMax(index, message.GetBarMax(indexRemote));
			}

			// ErrorCount is read through its getter, so a failed source with no recorded count
			// passes on 1.
			if (synchroniseStatus)
			{
				Failed = message.Failed;
				Success = message.Success;
				Ongoing = message.Ongoing;
				ErrorCount = message.ErrorCount;
				WarningCount = message.WarningCount;
			}
		}
		/// <summary>
		/// Each of the three status setters leaves exactly one of Failed, Success and Ongoing true.
		/// </summary>
		public void SetStatusToFailed()
		{
			Failed = true;
			Success = false;
			Ongoing = false;
		}

		public void SetStatusToSuccess()
		{
			Failed = false;
			Success = true;
			Ongoing = false;
		}

		public void SetStatusToOngoing()
		{
			Failed = false;
			Success = false;
			Ongoing = true;
		}
	}
}
