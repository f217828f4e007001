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
        Error
    }
}
