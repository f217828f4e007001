namespace Pegasus.Opera3SE.DataDictionaryHelper.Constants
{
    /// <summary>
    /// Predefined linked database types
    /// </summary>
    public static class LinkedDatabaseTypes
    {
        /// <summary>
        /// The current database
        /// </summary>
        public const string CurrentDatabase = "-- Same as child --";
    }
}
