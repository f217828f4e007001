/*
 * Lists the update-stock states; Invoice reuses the ulong value of Invoice in the sales type
 * enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionUpdateStockEnums : ulong
    {
        DeliveryNote = 12540327901586801712ul,
        Invoice = 6345637896475471430ul,
        Unknown = 16785132881343879304ul
    }
}
