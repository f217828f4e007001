/*
 * Gives the three BOM costing cost-price choices the decimal codes 1, 2 and 3.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class StockParameterBomCostingCostCodes
    {
        public static readonly decimal StockItemsCostPrice = 1m;

        public static readonly decimal MaterialCostPrice = 2m;

        public static readonly decimal TotalOfMaterialAndLabourPrice = 3m;
    }
}
