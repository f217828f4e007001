using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel;

namespace Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback
{
    /// <summary>
    /// Signature to be implemented by consumers of the feedback events which will be
    /// thrown by this class.
    /// </summary>
    /// <param name="severity">
    /// The severity of the feedback.
    /// </param>
    /// <param name="feedback">
    /// Containing feedback detail on the process unit being processed.
    /// </param>
    /// <param name="args">
    /// Event ards which indicate whether or not the consumer wishes to cancel the process.
    /// </param>
    public delegate void MigrateFeedbackDelegate(SeverityTypes severity, ProgressMessage feedback, CancelEventArgs args);

    /// <summary>
    /// Dictates whether this error can be resolved without interference.
    /// </summary>
    public enum SeverityTypes
    {
        /// <summary>
        /// Order sets the underlying values: Error is 0, Warning 1, Information 2; reordering
        /// changes any stored or compared numeric value.
        /// </summary>
        Error,
        Warning,
        Information,
    }
}
