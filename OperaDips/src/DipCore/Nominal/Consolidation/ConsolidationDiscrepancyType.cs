/*
 * Two discrepancy kinds: rounding and brought-forward balance.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Consolidation
{
    public enum ConsolidationDiscrepancyType
    {
        Rounding,
        BroughtForwardBalance,
    }
}
