/*
 * Lists the GRN line originator states, with values equal to the header enum's, one per code plus
 * Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockGRNLineGrnOriginatorEnums : ulong
    {
        DirectReceipt = 8896398586836730141ul,
        DirectReceipts = 3936712677185320971ul,
        GRNReceipts = 9289699474016377671ul,
        POPReceipts = 628474083988519552ul,
        Unknown = 16785132881343879304ul
    }
}
