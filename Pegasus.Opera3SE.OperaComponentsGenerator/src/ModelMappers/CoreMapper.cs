/*
 * Base class giving mappers three message lists: errors, warnings and general feedback. Subclasses
 * add to them through the protected Report methods, and callers read them afterwards. The lists
 * start empty in the constructor and keep growing across mapping calls until ClearFeedback empties
 * them.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    public abstract class CoreMapper
    {
        public CoreMapper()
        {
            Errors = new List<string>();
            Warnings = new List<string>();
            Feedback = new List<string>();
        }

        public void ClearFeedback()
        {
            Errors.Clear();
            Warnings.Clear();
            Feedback.Clear();
        }

        public List<string> Errors { get; set; }
        public List<string> Warnings { get; set; }
        public List<string> Feedback { get; set; }

        protected void ReportError(string message)
        {
            Errors.Add(message);
        }

        protected void ReportWarning(string message)
        {
            Warnings.Add(message);
        }

        protected void ReportFeedback(string message)
        {
            Feedback.Add(message);
        }

        /// <summary>
        /// Appends another mapper's messages to this mapper's lists without clearing them first, so
        /// a parent mapper can gather a child mapper's results.
        /// </summary>
        protected void CopyFeedbackFrom(CoreMapper mapper)
        {
            mapper.Errors.ForEach(e => ReportError(e));
            mapper.Warnings.ForEach(w => ReportWarning(w));
            mapper.Feedback.ForEach(f => ReportFeedback(f));
        }
    }
}
