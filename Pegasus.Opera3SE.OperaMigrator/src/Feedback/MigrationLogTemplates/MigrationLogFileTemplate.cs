using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using Pegasus.Opera3SE.OperaMigrator.InputParameters;
using System;
using System.Linq;
using System.Net;

namespace Pegasus.Opera3SE.OperaMigrator.Feedback.MigrationLogTemplates
{
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	public class MigrationLogFileTemplate : MigrationLogFileTemplateBase
	{
		private const string ErrorTextClass = "error-text";
		private const string WarningTextClass = "warning-text";
		private const string InfoTextClass = "info-text";
		private const string SubnoteTextClass = "subnote-text";

		private const string SuccessRowStyle =
			" td {\r\n" +
			"            background: #00bc42;\r\n" +
			"            background: -moz-linear-gradient(top, #00bc42 0%, #006e2e 100%);\r\n" +
			"            background: -webkit-linear-gradient(top, #00bc42 0%,#006e2e 100%);\r\n" +
			"            background: linear-gradient(to bottom, #00bc42 0%,#006e2e 100%);\r\n" +
			"            filter: progid:DXImageTransform.Microsoft.gradient( startColorstr='#00bc42', endColorstr='#006e2e',GradientType=0 );\r\n" +
			"            color: white;\r\n" +
			"        }\r\n";

		private MigrateResult MigrateLog { get; set; }
		private MigrateParameters Parameters { get; set; }

		public MigrationLogFileTemplate(MigrateResult log, MigrateParameters parameters)
		{
			Parameters = parameters;
			MigrateLog = log;
		}

		public virtual string TransformText()
		{
			WriteHead();
			WriteSummary();
			WriteOverview();
			WriteDetails();

			Write("</body>\r\n</html>");
			return GenerationEnvironment.ToString();
		}

		private void WriteHead()
		{
			Write("<!DOCTYPE html>\r\n\r\n" +
				"<html lang=\"en\" xmlns=\"http://www.w3.org/1999/xhtml\">\r\n" +
				"<head>\r\n" +
				"    <meta charset=\"utf-8\" />\r\n" +
				"    <title>Opera 3 SQL SE Migration Results</title>\r\n" +
				"    <style>\r\n" +
				"\t\thtml {\r\n" +
				"            font-size: 16px;\r\n" +
				"        }\r\n" +
				"        table {\r\n" +
				"            width: 100%;\r\n" +
				"            border: solid;\r\n" +
				"\t\t\tmargin: 0 0 20px;\r\n" +
				"        }\r\n" +
				"        tr {\r\n" +
				"            border: solid;\r\n" +
				"        }\r\n" +
				"        th {\r\n" +
				"            font-size: 20px;\r\n" +
				"            text-align: left;\r\n" +
				"            color: white;\r\n" +
				"            padding-top: 5px;\r\n" +
				"            padding-bottom: 5px;\r\n" +
				"            padding-left: 5px;\r\n" +
				"            background: #45484d;\r\n" +
				"            background: -moz-linear-gradient(top, #45484d 0%, #000000 100%);\r\n" +
				"            background: -webkit-linear-gradient(top, #45484d 0%,#000000 100%);\r\n" +
				"            background: linear-gradient(to bottom, #45484d 0%,#000000 100%);\r\n" +
				"            filter: progid:DXImageTransform.Microsoft.gradient( startColorstr='#45484d', endColorstr='#000000',GradientType=0 );\r\n" +
				"        }        \r\n" +
				"        td {\r\n" +
				"            font-weight: bold;\r\n" +
				"            padding-top: 5px;\r\n" +
				"            padding-bottom: 5px;\r\n" +
				"            padding-left: 5px;\r\n" +
				"        }\r\n" +
				"\t\th1 {\r\n" +
				"\t\t\ttext-decoration: underline;\r\n" +
				"\t\t}\r\n" +
				"        h2 {\r\n" +
				"            color: cornflowerblue;\r\n" +
				"        }\r\n" +
				"        td a {\r\n" +
				"            color: white;\r\n" +
				"        }\r\n" +
				"\t\t.summary-text {\r\n" +
				"            color: white;\r\n" +
				"            background: #45484d;\r\n" +
				"            background: -moz-linear-gradient(top, #45484d 0%, #000000 100%);\r\n" +
				"            background: -webkit-linear-gradient(top, #45484d 0%,#000000 100%);\r\n" +
				"            background: linear-gradient(to bottom, #45484d 0%,#000000 100%);\r\n" +
				"            filter: progid:DXImageTransform.Microsoft.gradient( startColorstr='#45484d', endColorstr='#000000',GradientType=0 );\r\n" +
				"        }\r\n" +
				"\t\t.");

			Write(ErrorTextClass);
			Write(" td {\r\n" +
				"            background: #a90329;\r\n" +
				"            background: -moz-linear-gradient(top, #a90329 0%, #8f0222 44%, #6d0019 100%);\r\n" +
				"            background: -webkit-linear-gradient(top, #a90329 0%,#8f0222 44%,#6d0019 100%);\r\n" +
				"            background: linear-gradient(to bottom, #a90329 0%,#8f0222 44%,#6d0019 100%);\r\n" +
				"            filter: progid:DXImageTransform.Microsoft.gradient( startColorstr='#a90329', endColorstr='#6d0019',GradientType=0 );\r\n" +
				"            color: white;\r\n" +
				"        }\r\n");

			Write("        .");
			Write(WarningTextClass);
			Write(" td {\r\n" +
				"            background: #ffa84c;\r\n" +
				"            background: -moz-linear-gradient(top, #ffa84c 0%, #ff7b0d 100%);\r\n" +
				"            background: -webkit-linear-gradient(top, #ffa84c 0%,#ff7b0d 100%);\r\n" +
				"            background: linear-gradient(to bottom, #ffa84c 0%,#ff7b0d 100%);\r\n" +
				"            filter: progid:DXImageTransform.Microsoft.gradient( startColorstr='#ffa84c', endColorstr='#ff7b0d',GradientType=0 );\r\n" +
				"            color: white;\r\n" +
				"        }\r\n");

			Write("        .");
			Write(InfoTextClass);
			Write(SuccessRowStyle);

			Write("        .");
			Write(SubnoteTextClass);
			Write(SuccessRowStyle);

			Write("        p.");
			Write(ErrorTextClass);
			Write(" {\t\t\t\r\n" +
				"            color: red;\r\n" +
				"        }\r\n");

			Write("        p.");
			Write(WarningTextClass);
			Write(" {\r\n" +
				"            color: orange;\r\n" +
				"        }\r\n");

			Write("        p.");
			Write(InfoTextClass);
			Write(" {\r\n" +
				"            color: gray;\r\n" +
				"        }\r\n");

			Write("        p.");
			Write(SubnoteTextClass);
			Write(" {\r\n" +
				"            color: cornflowerblue;\r\n" +
				"\t\t\tfont-style: italic;\r\n" +
				"        }\r\n" +
				"    </style>\r\n" +
				"</head>\r\n" +
				"<body>\r\n" +
				"    <h1>Opera SQL Server Edition migration results</h1>\r\n\r\n" +
				"\t<h2>Migration summary</h2>\r\n");
		}

		private void WriteSummary()
		{
			Write("    <table>\r\n");

			WriteSummaryRow("Start date", MigrateLog.MigrateStartTime.ToString("dd/MM/yyyy"));
			WriteSummaryRow("Start time", MigrateLog.MigrateStartTime.ToString("HH:mm"));
			WriteSummaryRow("Finish date", DateTime.Now.ToString("dd/MM/yyyy"));
			WriteSummaryRow("Finish time", DateTime.Now.ToString("HH:mm"));
			WriteSummaryRow("Source system path", Parameters.Source.OperaSystemPath);
			WriteSummaryRow("Source Opera system", Parameters.Source.OperaSystemId);
			Write("\r\n");

			WriteSummaryRow("Companies", string.Join<char>(", ", Parameters.Source.SourceCompanies));
			WriteSummaryRow("Destination SQL Server", Parameters.Destination.SqlServerName);
			WriteSummaryRow("Destination Repository folder", Parameters.Destination.OperaRepositoryFilePath);
			WriteSummaryRow("Destination Common folder", Parameters.Destination.OperaCommonFilePath);
			WriteSummaryRow("Migrate system data?", YesNo(Parameters.Options.PerformSystemDataMigration));
			WriteSummaryRow("Migrate users?", YesNo(Parameters.Options.PerformUserMigration));
			WriteSummaryRow("Migrate reports?", YesNo(Parameters.Options.PerformReportMigration));
			WriteSummaryRow("Perform health check?", YesNo(Parameters.Options.PerformDatabaseHealthCheckBeforeMigration));
			WriteSummaryRow("Health check rules", WebUtility.HtmlEncode(GetHealthCheckRuleList()));
			WriteSummaryRow("Roll back on failure?", YesNo(Parameters.Options.DoRollbackChangesOnFailure));

			Write("\r\n    </table>\r\n\r\n");
		}

		private void WriteSummaryRow(string caption, object value)
		{
			Write("        <tr class=\"summary-text\">\r\n            <td>");
			Write(caption);
			Write("</td>\r\n            <td>");
			Write(ToStringHelper.ToStringWithCulture(value));
			Write("</td>\r\n        </tr>\r\n");
		}

		private static string YesNo(bool value)
		{
			return value ? "Yes" : "No";
		}

		private void WriteOverview()
		{
			Write("    <table>\r\n" +
				"        <thead>\r\n" +
				"            <tr>\r\n" +
				"                <th>Company or task</th>\r\n" +
				"                <th>Errors</th>\r\n" +
				"                <th>Warnings\r\n" +
				"            </tr>\r\n" +
				"        </thead>\r\n");

			var taskNumber = 1;
			foreach (var task in MigrateLog.Tasks)
			{
				WriteOverviewRow("MajorTask" + taskNumber.ToString(), task.TaskName, task.ErrorCount, task.WarningCount);
				taskNumber++;
			}

			var companyNumber = 1;
			foreach (var company in MigrateLog.Companies)
			{
				WriteOverviewRow("Company" + companyNumber.ToString(), company.CompanyName, company.ErrorCount, company.WarningCount);
				companyNumber++;
			}

			Write("    </table>\r\n\r\n");
		}

		private void WriteOverviewRow(string anchor, string name, int errorCount, int warningCount)
		{
			Write("\t\t<tr class=\"");
			Write(ToStringHelper.ToStringWithCulture(GetInfoLineClass(errorCount, warningCount)));
			Write("\">\r\n\t\t\t<td><a href=\"#");
			Write(ToStringHelper.ToStringWithCulture(anchor));
			Write("\">");
			Write(ToStringHelper.ToStringWithCulture(name));
			Write("</a></td>\r\n\t\t\t<td>");
			Write(ToStringHelper.ToStringWithCulture(errorCount.ToString()));
			Write("</td>\r\n\t\t\t<td>");
			Write(ToStringHelper.ToStringWithCulture(warningCount.ToString()));
			Write("</td>\r\n\t\t</tr>\r\n");
		}

		private void WriteDetails()
		{
			var taskNumber = 1;
			foreach (var task in MigrateLog.Tasks)
			{
				WriteDetailSection("MajorTask" + taskNumber.ToString(), task.TaskName, task);
				taskNumber++;
			}

			Write("\r\n");

			var companyNumber = 1;
			foreach (var company in MigrateLog.Companies)
			{
				WriteDetailSection("Company" + companyNumber.ToString(), company.CompanyName, company);
				companyNumber++;
			}
		}

		private void WriteDetailSection(string anchor, string heading, MigrateTaskResult task)
		{
			Write("<h2 id=\"");
			Write(ToStringHelper.ToStringWithCulture(anchor));
			Write("\">");
			Write(ToStringHelper.ToStringWithCulture(heading));
			Write("</h2>\r\n");
			Write(ToStringHelper.ToStringWithCulture(GetTaskLogOutput(task, 1, Parameters.Destination.MigrateLogFilename)));
			Write("\r\n");
		}

		public static string GetInfoLineClass(int errorCount, int warningCount)
		{
			if (errorCount > 0)
			{
				return ErrorTextClass;
			}
			else if (warningCount > 0)
			{
				return WarningTextClass;
			}
			else
			{
				return InfoTextClass;
			}
		}

		public static string GetTaskLogOutput(MigrateTaskResult task, int indentLevel, string migrationLogFilename)
		{
			return new MigrationLogTaskTemplate(task, indentLevel, migrationLogFilename).TransformText();
		}

		public string GetHealthCheckRuleList()
		{
			if (Parameters.Options.DatabaseHealthCheckRules.Length == 0 || HealthCheckerRuleCollection.Rules.Count == Parameters.Options.DatabaseHealthCheckRules.Length)
			{
				return "ALL";
			}
			else
			{
				return string.Join(",", HealthCheckerRuleCollection.Rules.Values.Where(r => Parameters.Options.DatabaseHealthCheckRules.Contains(r.Rule)).Select(r => r.DisplayText));
			}
		}
	}
}
