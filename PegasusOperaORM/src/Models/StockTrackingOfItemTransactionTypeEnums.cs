using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class StockTrackingOfItemTransactionTypeCodes
    {
        /// <summary>
        /// Each constant is the one-letter code for the stock transaction type named after it. The
        /// constants are const, so callers compile the literal into their own code, and changing
        /// one needs those callers rebuilt.
        /// </summary>
        public const string Allocation = "A";
        public const string Deallocation = "D";
        public const string Issue = "I";
        public const string Adjustment = "J";
        public const string NegativeStock = "N";
        public const string Order = "O";
        public const string Receipt = "R";
        public const string ReturnToStock = "T";
        public const string ReturnToVendor = "V";
        public const string Waste = "W";
        public const string Transfer = "X";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum StockTrackingOfItemTransactionTypeEnums : ulong
    {
        /// <summary>
        /// The attributes take their codes from StockTransactionTransTypeCodes, which holds the
        /// same letters as the class above, so each member maps to the same letter either way.
        /// </summary>
        [EnumMember(Value = StockTransactionTransTypeCodes.Allocation)]
        Allocation = 16139204034781102119, // A
        [EnumMember(Value = StockTransactionTransTypeCodes.Deallocation)]
        Deallocation = 15043736277849938820, // D
        [EnumMember(Value = StockTransactionTransTypeCodes.Issue)]
        Issue = 1284381859151359844, // I
        [EnumMember(Value = StockTransactionTransTypeCodes.Adjustment)]
        Adjustment = 14001531443133884226, // J
        [EnumMember(Value = StockTransactionTransTypeCodes.NegativeStock)]
        NegativeStock = 17464556832604279681, // N
        [EnumMember(Value = StockTransactionTransTypeCodes.Order)]
        Order = 6585206663928234146, // O
        [EnumMember(Value = StockTransactionTransTypeCodes.Receipt)]
        Receipt = 5338789697663915990, // R
        [EnumMember(Value = StockTransactionTransTypeCodes.ReturnToStock)]
        ReturnToStock = 7282761071787920021, // T
        [EnumMember(Value = StockTransactionTransTypeCodes.ReturnToVendor)]
        ReturnToVendor = 15966530249486894746, // V
        [EnumMember(Value = StockTransactionTransTypeCodes.Waste)]
        Waste = 4485234607559770007, // W
        [EnumMember(Value = StockTransactionTransTypeCodes.Transfer)]
        Transfer = 10933098380490002537, // X
        /// <summary>
        /// Unknown is the fallback member and carries the empty code. Its number is the same in
        /// every code map enum in this layer.
        /// </summary>
        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
