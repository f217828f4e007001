/*
 * Groups the client data dictionary's string constants into nested static classes by topic. These
 * cover default value function names, field data type codes, SQL id fetch and refresh settings,
 * and index tag types. Every value is a compile-time string, so code that checks stored settings
 * against these constants compares text.
 */
namespace Pegasus.Opera3SE.DataDictionaryHelper.Constants
{
    /// <summary>
    /// Constants for the client data dictionary
    /// </summary>
    public static class ClientDataDictionary
    {
        /// <summary>
        /// Predefined default value functions
        /// </summary>
        public static class DefaultValueFunctions
        {
            /// <summary>
            /// New Jx id
            /// </summary>
            public const string NewJxId = "JxNewId";

            /// <summary>
            /// New PWX id
            /// </summary>
            public const string NewPwxId = "GetPWXGuid";

            /// <summary>
            /// New unique id
            /// </summary>
            public const string NewUniqueId = "NEWID";
        }

        public static class FieldDataTypes
        {
            /// <summary>
            /// Each data type is a single-letter code; Double is coded "B", so "D" always means
            /// Date.
            /// </summary>
            public const string Character = "C";
            public const string Memo = "M";
            public const string Numeric = "N";
            public const string Integer = "I";
            public const string Double = "B";
            public const string Logical = "L";
            public const string Date = "D";
            public const string Time = "T";
        }

        public static class SqlIdFetchOnOpenTypes
        {
            /// <summary>
            /// These settings are digit strings rather than numbers or booleans, so "2" must be
            /// compared as text to mean Yes.
            /// </summary>
            public const string No = "1";
            public const string Yes = "2";
        }

        public static class SqlIdRefreshTypes
        {
            /// <summary>
            /// Refresh types are numbered as strings from "1"; any value outside "1" to "3" matches
            /// none of them.
            /// </summary>
            public const string ZapAndAppend = "1";
            public const string RefreshExistingOnly = "2";
            public const string RefreshExistingAddNew = "3";
        }

        public static class TagTypes
        {
            public const string Candidate = "Candidate";
            public const string Unique = "Unique";
            public const string Regular = "";
        }
    }
}
