/*
 * Writes timestamped lines to a text file in the temp folder, named after the time Init ran, and
 * echoes each message to the debug output. Init must run before the first write, because the file
 * path is set only there.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Collections.Concurrent;
using Pegasus.Opera3SE.IMS.Utilities;

namespace Pegasus.Opera3SE
{
	internal static class Log
	{
		static string _logFile;

		internal static void Init()
		{
			// Start with a new log file each time
			string dateTimeText = $"OperaClientLog_{DateTime.Now:yyyyMMdd_HHmmss}";
			_logFile = Path.GetTempPath() + dateTimeText + ".txt";
		}

		internal static void WriteInfo(string message)
		{
			Write(message);
		}

		internal static void WriteError(string message, Exception exception = null)
		{
			if (exception != null)
				Write(exception.FormatException(message));
			else
				Write(message);
		}

		static void Write(string text)
		{
			string checkedText = $"{DateTime.Now:yyyyMMdd_HHmmss} {text}{Environment.NewLine}";
			File.AppendAllText(_logFile, checkedText);
			Debug.WriteLine(text);
		}
	}
}
