/*
 * Lists the GRN header originator states, numerically the same as the line originator enum, so
 * values compare equal across header and line.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockGRNHeaderGrnOriginatorEnums : ulong
    {
        DirectReceipt = 8896398586836730141ul,
        DirectReceipts = 3936712677185320971ul,
        GRNReceipts = 9289699474016377671ul,
        POPReceipts = 628474083988519552ul,
        Unknown = 16785132881343879304ul
    }
}
