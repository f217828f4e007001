using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.CodeGeneratorInterfaces
{
    /// <summary>
    /// delegate type for returning Process Feedback to main form.
    /// This is the delegate type that should be implemented by any methods intended to act as subscribers to the 
    /// ICoreDatabaseSchemaManager's ProcessFeedback event
    /// </summary>
    public delegate void FeedbackDelegate(ProgressMessage feedback, System.ComponentModel.CancelEventArgs args);
}
