using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class TsheetEmpDetailStatusCodes
    {
        /// <summary>
        /// Single-letter timesheet status codes.
        /// </summary>
        public const string Accepted = "A";
        public const string Failed = "F";
        public const string Rejected = "J";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum TsheetEmpDetailStatusEnums : ulong
    {
        /// <summary>
        /// Failed and Rejected have the same numbers as the members of the same name in
        /// SystemPwxChangeRequestProcessStatusFlagEnums.
        /// </summary>
        [EnumMember(Value = TsheetEmpDetailStatusCodes.Failed)]
        Failed = 1999206771298191575, // F
        [EnumMember(Value = TsheetEmpDetailStatusCodes.Rejected)]
        Rejected = 1288612257879522259, // J
        [EnumMember(Value = TsheetEmpDetailStatusCodes.Accepted)]
        Accepted = 13939510092840118840, // A
        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
