/*
 * Renders one task of a migration result as HTML paragraphs for the log file. The task's own
 * messages come first, each styled by severity. Then, for each subtask, a heading paragraph is
 * followed by the text that MigrationLogFileTemplate.GetTaskLogOutput returns for it at the next
 * indent level. Every paragraph this instance writes uses IndentLevel times IndentPixels as its
 * left margin.
 */
using Pegasus.Opera3SE.OperaMigrator.Constants;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System.Net;

namespace Pegasus.Opera3SE.OperaMigrator.Feedback.MigrationLogTemplates
{
	/// <summary>
	/// The HTML of one task in the migration log file: its messages, coloured by severity, then
	/// each subtask under its name, indented one level further.
	/// </summary>
	public class MigrationLogTaskTemplate : MigrationLogFileTemplateBase
	{
		private const int IndentPixels = 20;

		private MigrateTaskResult Task { get; set; }
		private int IndentLevel { get; set; }
		private string MigrationLogFilename { get; set; }

		public MigrationLogTaskTemplate(MigrateTaskResult task, int indentLevel, string migrationLogFilename)
		{
			Task = task;
			IndentLevel = indentLevel;
			MigrationLogFilename = migrationLogFilename;
		}

		public virtual string TransformText()
		{
			foreach (var message in Task.Feedback)
			{
				WriteLine(GetMessageClass(message.Severity), message.Message);
			}

			foreach (var subTask in Task.Tasks)
			{
				// When GetInfoLineClass gives plain InformationText for the subtask's error and
				// warning counts, the heading uses LogSubNote instead; any other class it returns
				// is used unchanged.
				WriteLine(MigrationLogFileTemplate.GetInfoLineClass(subTask.ErrorCount, subTask.WarningCount) == LogFileStyleClasses.InformationText
					? LogFileStyleClasses.LogSubNote
					: MigrationLogFileTemplate.GetInfoLineClass(subTask.ErrorCount, subTask.WarningCount), subTask.TaskName);
				Write(MigrationLogFileTemplate.GetTaskLogOutput(subTask, IndentLevel + 1, MigrationLogFilename));
			}

			return GenerationEnvironment.ToString();
		}

		private void WriteLine(string styleClass, string text)
		{
			Write("\t<p class=\"");
			Write(styleClass);
			Write("\" style=\"margin-left: ");
			// The margin is IndentLevel * IndentPixels, formatted with the invariant culture
			// unless the helper's provider is changed; level 2 gives margin-left: 40px.
			Write(ToStringHelper.ToStringWithCulture(IndentLevel * IndentPixels));
			Write("px\">");
			// The text is HTML-encoded, so a message or task name that contains < or & appears as
			// text rather than as markup.
			Write(WebUtility.HtmlEncode(text));
			Write("</p>\r\n");
		}

		private static string GetMessageClass(SeverityTypes severity)
		{
			switch (severity)
			{
				case SeverityTypes.Error:
					return LogFileStyleClasses.ErrorInformationText;
				case SeverityTypes.Warning:
					return LogFileStyleClasses.WarningInformationText;
				// Any severity other than Error and Warning, such as Information, gets the plain
				// information style.
				default:
					return LogFileStyleClasses.InformationText;
			}
		}
	}
}
