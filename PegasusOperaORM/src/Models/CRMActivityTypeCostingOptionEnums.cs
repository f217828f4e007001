/*
 * Costing option identifiers with no code class. Apart from Unknown, none of these numbers appears
 * in the charging option enum, so a costing value never matches a charging member by number.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum CRMActivityTypeCostingOptionEnums : ulong
    {
        NoCost = 17001247886312521592,
        FixedCost = 16351219197558383844,
        EmployeeDuration = 17222166476669208899,
        EmployeeDurationPlusFixed = 8098718994397195932,
        CostAtBilling = 13919683201871445503,
        CostPerTimesQuantity = 1402332021395689295,
        StockCostTimeQuantity = 11102102437137109584,
        Unknown = 16785132881343879304
    }
}
