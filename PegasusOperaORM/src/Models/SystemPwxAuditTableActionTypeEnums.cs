using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemPwxAuditTableActionTypeCodes
    {
        /// <summary>
        /// Single-letter action codes for audit records.
        /// </summary>
        public const string Create = "C";
        public const string Delete = "D";
        public const string Update = "U";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemPwxAuditTableActionTypeEnums : ulong
    {
        /// <summary>
        /// Each member maps through its attribute to the letter above. Unknown takes the empty code
        /// and has the shared fallback number.
        /// </summary>
        [EnumMember(Value = SystemPwxAuditTableActionTypeCodes.Create)]
        Create = 5047977972375055976, // C
        [EnumMember(Value = SystemPwxAuditTableActionTypeCodes.Delete)]
        Delete = 3814145344703604466, // D
        [EnumMember(Value = SystemPwxAuditTableActionTypeCodes.Update)]
        Update = 4776346313143915270, // U

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
