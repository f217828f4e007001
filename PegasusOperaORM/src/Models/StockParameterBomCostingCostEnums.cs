/*
 * Lists the BOM costing bases: stock item cost, material cost, or material plus labour total, each
 * a fixed ulong, plus Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockParameterBomCostingCostEnums : ulong
    {
        StockItemsCostPrice = 8029955738200653104ul,
        MaterialCostPrice = 11772659539025317726ul,
        TotalOfMaterialAndLabourPrice = 781266164963999554ul,
        Unknown = 16785132881343879304ul
    }
}
