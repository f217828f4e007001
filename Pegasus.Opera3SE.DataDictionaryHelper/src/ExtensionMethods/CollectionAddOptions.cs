namespace Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods
{
    /// <summary>
    /// Options for Add
    /// </summary>
    public enum CollectionAddOptions
    {
        /// <summary>
        /// The first member is zero, so by default an existing item is kept and not replaced.
        /// </summary>
        IgnoreIfItemExists,
        OverwriteIfItemExists,
        /// <summary>
        /// Added without looking for an existing item.
        /// </summary>
        None
    }
}
