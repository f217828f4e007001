using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemNotificationLockoutDurationUnitsCodes
    {
        /// <summary>
        /// Seconds is the empty code, so an empty units field reads as Seconds.
        /// </summary>
        public const string Seconds = "";
        public const string Days = "D";
        public const string Hours = "H";
        public const string Minutes = "M";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemNotificationLockoutDurationUnitsEnums : ulong
    {
        /// <summary>
        /// Both Seconds and Unknown map to the empty code but have different numbers.
        /// </summary>
        [EnumMember(Value = SystemNotificationLockoutDurationUnitsCodes.Seconds)]
        Seconds = 5689570625201904015, // ""
        [EnumMember(Value = SystemNotificationLockoutDurationUnitsCodes.Days)]
        Days = 10109687229570025448, // D
        [EnumMember(Value = SystemNotificationLockoutDurationUnitsCodes.Hours)]
        Hours = 8923886055035469418, // H
        [EnumMember(Value = SystemNotificationLockoutDurationUnitsCodes.Minutes)]
        Minutes = 858411608822149366, // M

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
