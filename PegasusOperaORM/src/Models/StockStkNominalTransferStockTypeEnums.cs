/*
 * Lists the stock movement type states as ulong constants in code order, plus Unknown; Receipt
 * shares its value with Receipt in the sales type enums, while the other ten values appear in no
 * other enum in these files.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockStkNominalTransferStockTypeEnums : ulong
    {
        Allocation = 16139204034781102119ul,
        Deallocation = 15043736277849938820ul,
        Issue = 1284381859151359844ul,
        Adjustment = 14001531443133884226ul,
        NegativeStock = 17464556832604279681ul,
        Order = 6585206663928234146ul,
        Receipt = 5338789697663915990ul,
        ReturnToStock = 7282761071787920021ul,
        ReturnToVendor = 15966530249486894746ul,
        Waste = 4485234607559770007ul,
        Transfer = 10933098380490002537ul,
        Unknown = 16785132881343879304ul
    }
}
