namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Names of the file areas that files can belong to
    /// </summary>
    public struct FileAreaTypes
    {
        /// <summary>
        /// Company file area
        /// </summary>
        public const string Company = "Company";

        /// <summary>
        /// Common file area
        /// </summary>
        public const string Common = "Common";

        /// <summary>
        /// Data dictionary file area
        /// </summary>
        public const string DataDict = "DataDict";

        /// <summary>
        /// Reports file area
        /// </summary>
        public const string Reports = "Reports";

        /// <summary>
        /// Labels file area
        /// </summary>
        public const string Labels = "Labels";

        /// <summary>
        /// Miscellaneous reporting file area
        /// </summary>
        public const string RepMisc = "RepMisc";

        /// <summary>
        /// Free file area
        /// </summary>
        public const string Free = "Free";
    }
}
