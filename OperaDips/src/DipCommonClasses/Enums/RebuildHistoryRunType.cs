/*
 * Rebuild history runs cover accounts only, or budgets and accounts.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums
{
    public enum RebuildHistoryRunType
    {
        AccountOnly,
        BudgetAndAccount,
    }
}
