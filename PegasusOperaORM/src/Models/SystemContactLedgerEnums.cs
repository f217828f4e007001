using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemContactLedgerCodes
    {
        /// <summary>
        /// Ledger codes are single letters. P and S also appear in
        /// SystemVatDataCollectionSourceCodes with the same meaning.
        /// </summary>
        public const string Purchase = "P";
        public const string Sales = "S";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemContactLedgerEnums : ulong
    {
        /// <summary>
        /// Purchase and Sales have the same numbers as the matching members of
        /// SystemVatDataCollectionSourceEnums.
        /// </summary>
        [EnumMember(Value = SystemContactLedgerCodes.Purchase)]
        Purchase = 5862956649763092086, // P
        [EnumMember(Value = SystemContactLedgerCodes.Sales)]
        Sales = 13094416781070565137, // S
        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
