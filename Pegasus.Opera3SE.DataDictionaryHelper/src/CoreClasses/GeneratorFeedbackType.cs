namespace Pegasus.Opera3SE.DataDictionaryHelper.CoreClasses
{
    /// <summary>
    /// Type of feedback we're returning from the generation process
    /// </summary>
    public enum GeneratorFeedbackType
    {
        /// <summary>
        /// Ordered by severity, from plain feedback up to error.
        /// </summary>
        Feedback,
        Warning,
        Error,
        /// <summary>
        /// Names the generators use for plain feedback.
        /// </summary>
        Message = Feedback,
        Information = Feedback,
        LogInformation = Feedback
    }
}
