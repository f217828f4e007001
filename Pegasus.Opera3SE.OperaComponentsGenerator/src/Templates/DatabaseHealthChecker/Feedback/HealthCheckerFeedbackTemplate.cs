namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.Feedback
{
    /// <summary>
    /// The health checker's HealthCheckerFeedback: the result and progress of a check.
    /// </summary>
    internal class HealthCheckerFeedbackTemplate : TemplateBase
    {
        public virtual string TransformText()
        {
            this.Write(@"using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.Feedback
{
    internal static class HealthCheckerFeedback
    {
        public static HealthCheckerResult Result { get; set; } = new HealthCheckerResult();
        private static ProgressMessage ProgressStatus { get; set; } = new ProgressMessage();
        static CancelEventArgs cancelArgs = new CancelEventArgs();

        public static event HealthCheckerFeedbackDelegate HealthCheckerProgressEvent;

        private static void RaiseFeedbackEvent()
        {
            ProgressStatus.ErrorCount = Result.ErrorCount;
            ProgressStatus.WarningCount = Result.WarningCount;
            HealthCheckerProgressEvent?.Invoke(ProgressStatus, cancelArgs);
            if (cancelArgs.Cancel)
            {
                Result.ProcessCancelled = true;
            }
        }

        public static void Clear()
        {
            Result = new HealthCheckerResult();
            ProgressStatus = new ProgressMessage();
            cancelArgs = new CancelEventArgs();
        }

        public static void LogError(string exceptionMessage)
        {
            var healthCheckerException = new HealthCheckerException
            {
                ExceptionMessage = exceptionMessage,
                Severity = HealthCheckerException.ExceptionSeverityTypes.Error
            };
            Result.DatabaseExceptions.Add(healthCheckerException);
            LogErrorAndRaiseFeedback(exceptionMessage);
        }

        public static void LogTableError(string tableName, string exceptionMessage)
        {
            var healthCheckerException = new HealthCheckerException
            {
                ExceptionMessage = exceptionMessage,
                Severity = HealthCheckerException.ExceptionSeverityTypes.Error
            };
            AddExceptionToTable(tableName, healthCheckerException);
            LogErrorAndRaiseFeedback(exceptionMessage);
        }

        public static void LogTableError(string tableName, IDataReader reader, string exceptionMessage, string keyFields = """", string keyFieldCaptions = """", bool doGiveImmediateFeedback = true)
        {
            var healthCheckerException = new HealthCheckerException
            {
                ExceptionMessage = exceptionMessage,
                RowKeys = GetReaderKeyValues(reader, keyFields, keyFieldCaptions),
                Severity = HealthCheckerException.ExceptionSeverityTypes.Error
            };
            AddExceptionToTable(tableName, healthCheckerException);
            if (doGiveImmediateFeedback)
                LogErrorAndRaiseFeedback(exceptionMessage);
        }

        private static void LogErrorAndRaiseFeedback(string exceptionMessage)
        {
            ProgressStatus.MessageText2 = exceptionMessage;
            ProgressStatus.Failed = true;
            RaiseFeedbackEvent();
        }

        public static void LogTableWarning(string tableName, IDataReader reader, string exceptionMessage, string keyFields = """", string keyFieldCaptions = """", bool doGiveImmediateFeedback = true)
        {
            var healthCheckerException = new HealthCheckerException
            {
                ExceptionMessage = exceptionMessage,
                RowKeys = GetReaderKeyValues(reader, keyFields, keyFieldCaptions),
                Severity = HealthCheckerException.ExceptionSeverityTypes.Warning
            };
            AddExceptionToTable(tableName, healthCheckerException);
            if (doGiveImmediateFeedback)
                LogWarningAndRaiseFeedback(exceptionMessage);
        }

        private static void LogWarningAndRaiseFeedback(string exceptionMessage)
        {
            ProgressStatus.MessageText2 = exceptionMessage;
            ProgressStatus.Failed = false;
            RaiseFeedbackEvent();
        }

        public static void LogProcessStart(int totalPhases)
        {
            ProgressStatus.Bar1Max = totalPhases;
            ProgressStatus.Bar1Current = 0;
            ProgressStatus.MessageText1 = string.Empty;
            ProgressStatus.MessageText2 = string.Empty;
            ProgressStatus.Ongoing = true;
            ProgressStatus.Success = false;
            ProgressStatus.Failed = false;
        }

        public static void LogProcessEnd()
        {
            var processOutcome = ""Completed"";
            if (Result.ProcessCancelled)
                processOutcome = ""Process cancelled"";

            ProgressStatus.MessageText1 = string.Format(""{0} with {1} error(s) and {2} warning(s)"", processOutcome, Result.ErrorCount, Result.WarningCount);
            ProgressStatus.MessageText2 = string.Empty;
            ProgressStatus.Bar1Current = ProgressStatus.Bar1Max;
            ProgressStatus.Failed = Result.ErrorCount > 0;
            ProgressStatus.Success = !ProgressStatus.Failed;
            ProgressStatus.Ongoing = false;
            RaiseFeedbackEvent();
        }

        public static void LogPhaseStart(string phaseName, string phaseTable = """", string phaseTableCaption = """")
        {
            if (!string.IsNullOrEmpty(phaseTable))
            {
                AddTableToResult(phaseTable, phaseTableCaption);
            }
            ProgressStatus.MessageText1 = phaseName;
            ProgressStatus.MessageText2 = string.Empty;
            ProgressStatus.Failed = false;
            ProgressStatus.Success = false;
            RaiseFeedbackEvent();
        }

        public static void LogPhaseMessage(string message)
        {
            ProgressStatus.MessageText2 = message;
            RaiseFeedbackEvent();
        }

        public static void LogPhaseEnd()
        {
            ProgressStatus.Bar1Current++;
            if (!ProgressStatus.Failed)
                ProgressStatus.Success = true;
            RaiseFeedbackEvent();
        }

        #region Timing
        private static Stack<KeyValuePair<string, DateTime>> TimedItems = new Stack<KeyValuePair<string, DateTime>>();
        private static bool DoLogTimings = false; // expensive so only use in full debug mode
        private static string TimingsLogFile = ""DHCLog"" + DateTime.Now.ToString(""yyyyMMddHHmmss"") + "".csv"";
        public static void LogStartTime(string taskName)
        {
            if (DoLogTimings)
            {
                TimedItems.Push(new KeyValuePair<string, DateTime>(taskName, DateTime.Now));
            }
        }

        public static void LogEndTime(string taskName)
        {
            if (DoLogTimings)
            {
                var endItem = new KeyValuePair<string, DateTime>(""*****"", DateTime.Now);
                while (TimedItems.Count > 0 && endItem.Key != taskName)
                {
                    endItem = TimedItems.Pop();
                }
                if (endItem.Key == taskName)
                {
                    // log line here
                    var elapsed = (DateTime.Now - endItem.Value);
                    using (StreamWriter w = File.AppendText(TimingsLogFile))
                    {
                        w.WriteLine(string.Format(""{0},{1},{2}"", endItem.Key, elapsed.ToString(), elapsed.TotalSeconds));
                    }
                }
            }
        }
        #endregion

        private static HealthCheckerTableResult AddTableToResult(string tableName, string caption = """")
        {
            var tableResult = new HealthCheckerTableResult { TableName = tableName, TableCaption = caption };
            Result.Tables.Add(tableResult);
            return tableResult;
        }
        public static void MarkTableNotFound(string tableName)
        {
            var tableResult = Result.Tables.FirstOrDefault(t => t.TableName == tableName);
            if (tableResult != null)
                tableResult.DoesTableExist = false;
        }

        private static void AddExceptionToTable(string tableName, HealthCheckerException exception)
        {
            var tableResult = Result.Tables.FirstOrDefault(t => t.TableName == tableName);
            if (tableResult == null)
                tableResult = AddTableToResult(tableName);

            tableResult.Exceptions.Add(exception);
        }

        private static HealthCheckerRowKey[] GetReaderKeyValues(IDataReader reader, string keyFields = """", string keyFieldCaptions = """")
        {
            var keys = new List<HealthCheckerRowKey>();
            if (!string.IsNullOrEmpty(keyFields))
            {
                var fields = keyFields.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                var captions = keyFieldCaptions.Split(new char[] { '|' }).Select(f => f.Replace(""&pipe;"", ""|"")).ToArray();
                if (fields.All(f => reader.ContainsField(f)))
                {
                    for (int nn = 0; nn < fields.Length; nn++)
                    {
                        if (fields[nn].ToLower() != ""id"") // allow id to fall through below coz it needs adding at the end
                        {
                            if (fields.Length == captions.Length)
                                keys.Add(new HealthCheckerRowKey(fields[nn], captions[nn], reader[fields[nn]].ToString()));
                            else
                                keys.Add(new HealthCheckerRowKey(fields[nn], string.Empty, reader[fields[nn]].ToString()));
                        }
                    }
                }
            }
            if (reader.ContainsField(""id""))
                keys.Add(new HealthCheckerRowKey(""id"", ""Id"", reader[""id""].ToString()));
            if (reader.ContainsField(""recno""))
                keys.Add(new HealthCheckerRowKey(""RecNo()"", ""Record Number"", reader[""recno""].ToString()));
            return keys.ToArray();
        }
    }
}
");
            return this.GenerationEnvironment.ToString();
        }
    }
}
