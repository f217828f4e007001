using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class StockTransactionTransTypeCodes
    {
        /// <summary>
        /// One-letter codes for stock transaction types. They are const, so callers compile the
        /// literal in, and changing a letter needs those callers rebuilt.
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
    public enum StockTransactionTransTypeEnums : ulong
    {
        /// <summary>
        /// Each member's number is the same as the matching member of
        /// StockTrackingOfItemTransactionTypeEnums, so the two enums share numbers for equal codes.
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
        /// Unknown is the fallback with the empty code, and it has the same number as Unknown in
        /// every other code map enum here.
        /// </summary>
        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
