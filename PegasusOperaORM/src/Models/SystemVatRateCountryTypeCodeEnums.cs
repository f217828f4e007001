using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemVatRateCountryTypeCodeCodes
    {
        /// <summary>
        /// Single-letter country type codes used on VAT rates.
        /// </summary>
        public const string HomeCountry = "H";
        public const string NonECCountry = "N";
        public const string ECCountryWhereUserIsRegistered = "R";
        public const string ECCountryWhereUserIsUnregistered = "U";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemVatRateCountryTypeCodeEnums : ulong
    {
        /// <summary>
        /// Each member maps through its attribute to the letter above. Unknown takes the empty
        /// code.
        /// </summary>
        [EnumMember(Value = SystemVatRateCountryTypeCodeCodes.HomeCountry)]
        HomeCountry = 13328749114190165713, // H
        [EnumMember(Value = SystemVatRateCountryTypeCodeCodes.NonECCountry)]
        NonECCountry = 8113585621590716932, // N
        [EnumMember(Value = SystemVatRateCountryTypeCodeCodes.ECCountryWhereUserIsRegistered)]
        ECCountryWhereUserIsRegistered = 1857257491078827550, // R
        [EnumMember(Value = SystemVatRateCountryTypeCodeCodes.ECCountryWhereUserIsUnregistered)]
        ECCountryWhereUserIsUnregistered = 13289205495417489151, // U
        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
