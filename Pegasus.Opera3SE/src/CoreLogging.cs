/*
 * Logs one command run by passing each message to the logging object that LoggingManager picks for
 * the command name, and by keeping a plain-text copy in a StringBuilder. LogHeader and LogFooter
 * add session, user and timing lines around that text. GetFinalLog hands the text back only after
 * PreventLogAutoDiscard has been called, and returns null otherwise. The object-dump and
 * database-command overloads go only to the logging object and add nothing to the text.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;
using System;
using System.Data;
using System.Text;

namespace Pegasus.Opera3SE
{
	/// <summary>
	/// This is an internal class that should not be referenced
	/// by code that is not shipped with Opera3SE. 
	/// </summary>
	class CoreLogging : MarshalByRefObject, ICoreLogging
	{
		/// <summary>
		/// The correlation id, passed as the key on every call to the logging object.
		/// </summary>
		private string _key;
		private string _sid;
		private StringBuilder _continuousLog;
		/// <summary>
		/// Stays false until PreventLogAutoDiscard runs; GetFinalLog checks it to decide whether to
		/// return the text.
		/// </summary>
		private bool _mustKeep;
		private LoggingObjectDefault _logObject;

		public CoreLogging(string sid, string correlationId, string commandName)
		{
			_key = correlationId;
			_sid = sid;
			_mustKeep = false;

			_continuousLog = new StringBuilder();

			_logObject = LoggingManager.LogForCommand(commandName);
		}

		public void LogHeader(CommonRequestHeader header)
		{
			_continuousLog.AppendLine("SessionId       " + header.UserSessionId);
			_continuousLog.AppendLine("CorrelationId   " + header.CorrelationId);
			_continuousLog.AppendLine("User            " + header.UserType + "/" + header.UserName);
			_continuousLog.AppendLine("Command         " + header.CommandName);
			_continuousLog.AppendLine("RunMode         " + header.RunMode);
			// Invariant culture keeps the separators fixed whatever the server locale, and ffff
			// gives four fractional-second digits.
			string time = DateTime.Now.ToString("dd/MM/yy HH:mm:ss.ffff", System.Globalization.CultureInfo.InvariantCulture);
			_continuousLog.AppendLine("Started         " + time);
			_continuousLog.AppendLine("----");
		}

		public string GetCurrentLog()
		{
			return _continuousLog.ToString();
		}

		/// <summary>
		/// Returns null unless PreventLogAutoDiscard was called, so the text is dropped by default.
		/// </summary>
		internal string GetFinalLog()
		{
			if (!this._mustKeep)
			{
				return null;
			}
			else
			{
				return _continuousLog.ToString();
			}
		}

		void ICoreLogging.WriteAudit(string message)
		{
			AppendToContinuous("AUDIT:  " + message);
			_logObject.WriteAudit(_sid, _key, message);
		}

		void ICoreLogging.WriteDebug(object objectToDump)
		{
			// No concept of a continuous log for a format suitable
			// for display in the outcome
			_logObject.WriteDebug(_sid, _key, objectToDump);
		}

		void ICoreLogging.WriteDebug(string message)
		{
			AppendToContinuous("DEBUG:  " + message);
			_logObject.WriteDebug(_sid, _key, message);
		}

		void ICoreLogging.WriteError(string message)
		{
			AppendToContinuous("ERROR:  " + message);
			_logObject.WriteError(_sid, _key, message);
		}

		/// <summary>
		/// Unlike the message-only overloads, the exception overloads pass the key but not the
		/// session id to the logging object.
		/// </summary>
		void ICoreLogging.WriteError(string message, Exception exception, string memberName, string sourceFilePath, int sourceLineNumber)
		{
			AppendToContinuous("ERROR:  " + message + " " + Utils.FormatException(exception, "Exception details"));
			_logObject.WriteError(_key, message, exception, memberName, sourceFilePath, sourceLineNumber);
		}

		void ICoreLogging.WriteFatal(string message)
		{
			AppendToContinuous("FATAL:  " + message);
			_logObject.WriteFatal(_sid, _key, message);
		}

		void ICoreLogging.WriteFatal(string message, Exception exception, string memberName, string sourceFilePath, int sourceLineNumber)
		{
			AppendToContinuous("FATAL:  " + message + " (" + exception.Message + " in " + memberName + " / " + sourceFilePath + ":" + sourceLineNumber + ")");
			_logObject.WriteFatal(_key, message, exception, memberName, sourceFilePath, sourceLineNumber);
		}

		void ICoreLogging.WriteInfo(string message)
		{
			AppendToContinuous("INFO:   " + message);
			_logObject.WriteInfo(_sid, _key, message);
		}

		void ICoreLogging.WriteTrace(IDbCommand databaseCommand)
		{
			// No concept of a continuous log for a format suitable
			// for display in the outcome
			_logObject.WriteTrace(_key, databaseCommand);
		}

		void ICoreLogging.WriteTrace(string message)
		{
			AppendToContinuous("TRACE:  " + message);
			_logObject.WriteTrace(_sid, _key, message);
		}

		void ICoreLogging.WriteWarn(string message)
		{
			AppendToContinuous("WARN:   " + message);
			_logObject.WriteWarn(_sid, _key, message);
		}

		void ICoreLogging.PreventLogAutoDiscard()
		{
			_mustKeep = true;
		}

		internal void LogFooter()
		{
			_continuousLog.AppendLine("----");
			string time = DateTime.Now.ToString("dd/MM/yy HH:mm:ss.ffff", System.Globalization.CultureInfo.InvariantCulture);
			_continuousLog.AppendLine("Finished        " + time);
		}

		/// <summary>
		/// Trims trailing whitespace and puts eight spaces after each embedded newline, the width
		/// of prefixes such as "AUDIT:  ". For example, "a\nb" is stored as "a", then "        b"
		/// on the next line.
		/// </summary>
		private void AppendToContinuous(string message)
		{
			_continuousLog?.AppendLine(message.TrimEnd().Replace("\n", "\n        "));
		}

		/// <summary>
		/// Returning null gives the remoted object an unlimited lease, so it is not collected while
		/// a client still holds it.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
