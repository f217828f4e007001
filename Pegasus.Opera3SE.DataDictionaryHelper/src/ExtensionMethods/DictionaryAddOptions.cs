namespace Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods
{
    /// <summary>
    /// Options for Add
    /// </summary>
    public enum DictionaryAddOptions
    {
        /// <summary>
        /// The first member is zero, so by default an existing entry is kept and not replaced.
        /// </summary>
        IgnoreIfItemExists,
        OverwriteIfItemExists
    }
}
