using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{

    /// <summary>
    /// Class of the Codes | for use in searching with Cache and Dictionary </summary>
    public static class SystemNotificationDetailRecordTypeCodes
    {
        /// <summary>
        /// G and U tell whether a notification detail row refers to a group or a user.
        /// </summary>
        public const string Group = "G"; 
        public const string User = "U";
    }

    /// <summary>
    /// Enum of referenced Codes (By use of attributes) | for use in searching with Cache and Dictionary </summary>
    public enum SystemNotificationDetailRecordTypeEnums : ulong
    {
        /// <summary>
        /// Unknown takes the empty code and has the shared fallback number.
        /// </summary>
        [EnumMember(Value = SystemNotificationDetailRecordTypeCodes.Group)]
        Group = 556716608134943491, // G

        [EnumMember(Value = SystemNotificationDetailRecordTypeCodes.User)]
        User = 8945069235445341071, // U

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
