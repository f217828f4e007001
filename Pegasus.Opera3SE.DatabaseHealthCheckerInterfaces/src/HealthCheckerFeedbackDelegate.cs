namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    using Pegasus.Opera3SE.IMS.Messages;
    using System.ComponentModel;

    /// <summary>
    /// Delegate to indicate progress and request cancellations.
    /// </summary>
    /// <param name="feedback">Progress information on latest message.</param>
    /// <param name="args">If <see cref="CancelEventArgs.Cancel"/> is set to true request to cancel the process.</param>
    public delegate void HealthCheckerFeedbackDelegate(ProgressMessage feedback, CancelEventArgs args);
}
