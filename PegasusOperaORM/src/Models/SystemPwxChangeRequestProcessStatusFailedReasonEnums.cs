using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemPwxChangeRequestProcessStatusFailedReasonCodes
    {
        /// <summary>
        /// Successful and UserRejected use the same letters as the matching codes in
        /// SystemPwxChangeRequestProcessStatusFlagCodes.
        /// </summary>
        public const string Successful = "A";
        public const string FailedDeceased = "D";
        public const string UserRejected = "J";
        public const string FailedInUse = "I";
        public const string FailedLeaver = "L";
        public const string NotProcessed = "N";
        public const string FailedDeleted = "X";
        /// <summary>
        /// Undefined is the empty code. Both Undefined and Unknown below map to it.
        /// </summary>
        public const string Undefined = "";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemPwxChangeRequestProcessStatusFailedReasonEnums : ulong
    {
        /// <summary>
        /// Successful and UserRejected have the same numbers as the matching members of
        /// SystemPwxChangeRequestProcessStatusFlagEnums.
        /// </summary>
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.Successful)]
        Successful = 1863532059995123248, // A

        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.FailedDeceased)]
        FailedDeceased = 8804796590031537818, // D
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.UserRejected)]
        UserRejected = 18284909454858933233, // J
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.FailedInUse)]
        FailedInUse = 1026919506701138835, // I
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.FailedLeaver)]
        FailedLeaver = 3262109163853255313, // L
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.NotProcessed)]
        NotProcessed = 13958719300076857630, // N
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.FailedDeleted)]
        FailedDeleted = 1869316212588873114, // X
        /// <summary>
        /// Undefined and Unknown carry the same empty code but different numbers, so a lookup by
        /// code alone matches two members.
        /// </summary>
        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.Undefined)]
        Undefined = 14898275955557535724,

        [EnumMember(Value = SystemPwxChangeRequestProcessStatusFailedReasonCodes.Undefined)]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
