/*
 * Holds the stock movement type letters for nominal transfer, one per movement; Adjustment is J,
 * ReturnToStock is T, ReturnToVendor is V and Transfer is X, so a letter cannot be assumed from
 * the member's initial.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class StockStkNominalTransferStockTypeCodes
    {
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
}
