using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemVatDataCollectionSourceCodes
    {
        /// <summary>
        /// Single-letter source codes that share their letters with SystemContactLedgerCodes for P
        /// and S.
        /// </summary>
        public const string Nominal = "N";
        public const string Purchase = "P";
        public const string Sales = "S";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemVatDataCollectionSourceEnums : ulong
    {
        /// <summary>
        /// Purchase and Sales have the same numbers as in SystemContactLedgerEnums. Nominal has its
        /// own number.
        /// </summary>
        [EnumMember(Value = SystemVatDataCollectionSourceCodes.Nominal)]
        Nominal = 9974084572034836620, // N
        [EnumMember(Value = SystemVatDataCollectionSourceCodes.Purchase)]
        Purchase = 5862956649763092086, // P
        [EnumMember(Value = SystemVatDataCollectionSourceCodes.Sales)]
        Sales = 13094416781070565137, // S

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
