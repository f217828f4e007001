using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemCompanyControlBarCodeValidationCodes
    {
        /// <summary>
        /// The lowercase none is the empty code and N is the uppercase None. The two differ only by
        /// case.
        /// </summary>
        public const string none = "";
        public const string EAN13 = "E";
        public const string None = "N";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemCompanyControlBarCodeValidationEnums : ulong
    {
        /// <summary>
        /// Both none and Unknown map to the empty code but have different numbers.
        /// </summary>
        [EnumMember(Value = SystemCompanyControlBarCodeValidationCodes.none)]
        none = 11364830645882342451, // ""
        [EnumMember(Value = SystemCompanyControlBarCodeValidationCodes.EAN13)]
        EAN13 = 16407543230592838482, // E
        [EnumMember(Value = SystemCompanyControlBarCodeValidationCodes.None)]
        None = 6009155655004839786, // N

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
