using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemPayrollAoRatePayFrequencyCodes
    {
        /// <summary>
        /// Single-letter pay frequency codes.
        /// </summary>
        public const string Daily = "D";
        public const string Monthly = "M";
        public const string Weekly = "W";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemPayrollAoRatePayFrequencyEnums : ulong
    {
        /// <summary>
        /// Daily, Monthly and Weekly share their numbers with the text-coded enums of the same
        /// names.
        /// </summary>
        [EnumMember(Value = SystemPayrollAoRatePayFrequencyCodes.Daily)]
        Daily = 15727008893923365573, // D
        [EnumMember(Value = SystemPayrollAoRatePayFrequencyCodes.Monthly)]
        Monthly = 6353755542693032080, // M
        [EnumMember(Value = SystemPayrollAoRatePayFrequencyCodes.Weekly)]
        Weekly = 15398816317245367660, // W

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
