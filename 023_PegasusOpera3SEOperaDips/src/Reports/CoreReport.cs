// Written here from PublishingManager, its caller (no file held it): the server report base its
// reports stand on. It has no report designer or renderer behind it: Publish writes the report's
// parameters and rows to the destination file as plain CSV text (one line per parameter, then a
// header line and one line per row of simple values). Part 005 holds another version of this layer
// (a renderer-based one without Overwrite, RenameNew and FileOnly), which OperaDips does not use.
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Pegasus.Opera3SE.Reports.CoreReport
{
    public delegate void FeedbackDelegate(ProgressMessage feedback);

    public enum FileExistsBehaviourTypes
    {
        Overwrite,
        RenameNew
    }

    public enum ReportDestinationTypes
    {
        FileOnly
    }

    public class ServerReportPublishResult
    {
        public bool Success { get; set; }
        public string ExceptionMessage { get; set; }
        public Exception FullExceptionDetails { get; set; }
        public string OutputFile { get; set; }
    }

    public class CoreReportFileProperties
    {
        public string Filename { get; set; }
        public bool GenerateUniqueFilename { get; set; }
        public FileExistsBehaviourTypes BehaviourIfFileExists { get; set; } = FileExistsBehaviourTypes.RenameNew;
    }

    public class CoreReportDestination
    {
        public ReportDestinationTypes OutputType { get; set; }
        public CoreReportFileProperties File { get; } = new CoreReportFileProperties();
    }

    public class CoreReportFeedback
    {
        public event FeedbackDelegate Feedback;

        private ProgressMessage FeedbackMessage { get; } = new ProgressMessage() { Ongoing = true };

        internal void GiveFeedback(string text)
        {
            FeedbackMessage.MessageText2 = text;
            Feedback?.Invoke(FeedbackMessage);
        }
    }

    public class CoreInputData
    {
        public SystemDatabase SystemDatabaseContext { get; set; }
        public CompanyDatabase CompanyDatabaseContext { get; set; }
    }

    public class CoreInputParameters
    {
        public string UserName { get; set; }
        public DateTime SystemDate { get; set; }
    }

    public abstract class CoreServerReport<P, D>
        where P : CoreInputParameters, new()
        where D : CoreInputData, new()
    {
        public string ReportDesignName { get; set; }
        public P Parameters { get; } = new P();
        public D Data { get; } = new D();
        public CoreReportDestination Destination { get; } = new CoreReportDestination();
        public CoreReportFeedback FeedbackManager { get; } = new CoreReportFeedback();

        /// <summary>
        /// The rows the report lists.
        /// </summary>
        protected abstract IEnumerable GetReportData();

        /// <summary>
        /// Never throws: a failure comes back in the result.
        /// </summary>
        public virtual ServerReportPublishResult Publish()
        {
            var result = new ServerReportPublishResult { Success = true };
            try
            {
                string fileName = Destination.File.Filename;
                if (string.IsNullOrEmpty(fileName))
                {
                    throw new InvalidOperationException("The report has no file name.");
                }

                // RenameNew keeps the existing file and writes "name (2).ext", "name (3).ext", ...
                if (Destination.File.BehaviourIfFileExists == FileExistsBehaviourTypes.RenameNew && File.Exists(fileName))
                {
                    string folder = Path.GetDirectoryName(fileName) ?? string.Empty;
                    string name = Path.GetFileNameWithoutExtension(fileName);
                    string extension = Path.GetExtension(fileName);
                    int copy = 2;
                    do
                    {
                        fileName = Path.Combine(folder, $"{name} ({copy++}){extension}");
                    } while (File.Exists(fileName));
                }

                FeedbackManager.GiveFeedback("Writing report output");
                string directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
                Directory.CreateDirectory(directory);
                File.WriteAllText(fileName, BuildText(), Encoding.UTF8);
                result.OutputFile = fileName;
                FeedbackManager.GiveFeedback("Report output written");
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ExceptionMessage = ex.Message;
                result.FullExceptionDetails = ex;
            }
            return result;
        }

        private string BuildText()
        {
            var text = new StringBuilder();
            text.AppendLine(Csv("Report", string.IsNullOrEmpty(ReportDesignName) ? GetType().Name : ReportDesignName));
            foreach (PropertyInfo parameter in Parameters.GetType().GetProperties().OrderBy(p => p.Name))
            {
                text.AppendLine(Csv(parameter.Name, Format(parameter.GetValue(Parameters))));
            }
            text.AppendLine();

            PropertyInfo[] columns = null;
            foreach (object row in GetReportData() ?? new object[0])
            {
                if (columns == null)
                {
                    columns = row.GetType().GetProperties()
                        .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType)
                                    && p.GetCustomAttribute<NotMappedAttribute>() == null && p.GetCustomAttribute<ObsoleteAttribute>() == null)
                        .ToArray();
                    text.AppendLine(Csv(columns.Select(c => c.Name).ToArray()));
                }
                text.AppendLine(Csv(columns.Select(c => Format(c.GetValue(row))).ToArray()));
            }
            return text.ToString();
        }

        private static bool IsSimple(Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        private static string Format(object value)
        {
            if (value == null) return string.Empty;
            if (value is DateTime date) return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string Csv(params string[] values)
        {
            return string.Join(",", values.Select(v => v.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\""));
        }
    }
}
