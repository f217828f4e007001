/*
 * Lists the BOM issue and allocation states as ulong values matching the code member names, with
 * Unknown appended after OrderOnCreationOfWorksOrder.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockParameterBomIssueAllocEnums : ulong
    {
        AllocateStockOnCreationWorksOrder = 3860022380633938793ul,
        IssueStockToWIPOnCreationOfWorksOrder = 4754758956429279197ul,
        OrderOnCreationOfWorksOrder = 14285189726956082812ul,
        Unknown = 16785132881343879304ul
    }
}
