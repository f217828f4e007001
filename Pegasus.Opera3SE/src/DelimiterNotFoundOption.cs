namespace Pegasus.Opera3SE
{
    /// <summary>
    /// What to return when a delimiter is not found
    /// </summary>
    public enum DelimiterNotFoundOption
    {
        /// <summary>
        /// The numeric values are explicit, so stored or passed integers keep their meaning if
        /// members are reordered.
        /// </summary>
        ReturnNull = 0,
        ReturnEmptyString = 1,
        ReturnOriginal = 2
    }
}
