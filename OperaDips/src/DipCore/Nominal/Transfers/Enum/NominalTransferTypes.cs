/*
 * Nominal transfer sources: six ledgers, from cashbook through fixed assets.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum
{
    public enum NominalTransferTypes
    {
        Cashbook,
        Sales,
        Purchase,
        Stock,
        Payroll,
        FixedAssets,
    }
}
