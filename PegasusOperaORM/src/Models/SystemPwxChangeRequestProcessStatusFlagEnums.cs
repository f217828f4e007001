using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemPwxChangeRequestProcessStatusFlagCodes
    {
        /// <summary>
        /// Single-letter status flags. A and J are shared with the failed-reason codes.
        /// </summary>
        public const string Failed = "F";
        public const string Rejected = "R";
        public const string Updated = "U";
        public const string UserRejected = "J";
        public const string Successful = "A";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemPwxChangeRequestProcessStatusFlagEnums : ulong
    {
        /// <summary>
        /// The numbers for UserRejected and Successful are the same as in the failed-reason enum.
        /// </summary>
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFlagCodes.Failed)]
        Failed = 1999206771298191575, // F
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFlagCodes.Rejected)]
        Rejected = 1288612257879522259, // R
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFlagCodes.Updated)]
        Updated = 4679431591988759295, // U
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFlagCodes.UserRejected)]
        UserRejected = 18284909454858933233, // J
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFlagCodes.Successful)]
        Successful = 1863532059995123248, // A

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }
}
