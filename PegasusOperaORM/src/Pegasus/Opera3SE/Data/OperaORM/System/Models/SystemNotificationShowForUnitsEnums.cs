using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemNotificationShowForUnitsCodes
    {
        /// <summary>
        /// Same letters and numbers as the lockout duration units, without Seconds.
        /// </summary>
        public const string Days = "D";
        public const string Hours = "H";
        public const string Minutes = "M";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemNotificationShowForUnitsEnums : ulong
    {
        [EnumMember(Value = SystemNotificationShowForUnitsCodes.Days)]
        Days = 10109687229570025448, // D
        [EnumMember(Value = SystemNotificationShowForUnitsCodes.Hours)]
        Hours = 8923886055035469418, // H
        [EnumMember(Value = SystemNotificationShowForUnitsCodes.Minutes)]
        Minutes = 858411608822149366, // M

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
