/*
 * Collects the outcome of a process. ProcessFeedback holds a pass/fail flag with exception
 * messages. CoreFeedbackProcess lets derived classes log typed messages through protected Report
 * methods, while callers read them through a read-only view and through the error and warning
 * counts.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses
{
    public class ProcessFeedback
    {
        public bool Success { get; set; } = true;
        public List<string> Exceptions { get; set; } = new List<string>();
        /// <summary>
        /// Success starts true and only AddException sets it false; nothing here sets it back, and
        /// adding to Exceptions directly leaves Success unchanged.
        /// </summary>
        public void AddException(string message)
        {
            Exceptions.Add(message);
            Success = false;
        }
    }

    public class CoreFeedbackMessage
    {
        public GeneratorFeedbackType FeedbackType { get; set; }
        public string Message { get; set; }
    }

    public abstract class CoreFeedbackProcess
    {
        private List<CoreFeedbackMessage> AllFeedback { get; set; } = new List<CoreFeedbackMessage>();

        public void ClearFeedback()
        {
            AllFeedback.Clear();
        }

        /// <summary>
        /// A wrapper over the live list rather than a snapshot, so messages reported later appear
        /// in it, and ClearFeedback empties it.
        /// </summary>
        public ReadOnlyCollection<CoreFeedbackMessage> Feedback => AllFeedback.AsReadOnly();

        protected void ReportFeedback(GeneratorFeedbackType feedbackType, string message)
        {
            AllFeedback.Add(new CoreFeedbackMessage { FeedbackType = feedbackType, Message = message });
        }

        protected void ReportWarning(string message)
        {
            ReportFeedback(GeneratorFeedbackType.Warning, message);
        }

        protected void ReportError(string message)
        {
            ReportFeedback(GeneratorFeedbackType.Error, message);
        }

        protected void ReportMessage(string message)
        {
            ReportFeedback(GeneratorFeedbackType.Feedback, message);
        }

        /// <summary>
        /// Recounted by scanning every message on each read; ClearFeedback brings both counts back
        /// to 0.
        /// </summary>
        public int ErrorCount => AllFeedback.Count(f => f.FeedbackType == GeneratorFeedbackType.Error);

        public int WarningCount => AllFeedback.Count(f => f.FeedbackType == GeneratorFeedbackType.Warning);
    }
}
