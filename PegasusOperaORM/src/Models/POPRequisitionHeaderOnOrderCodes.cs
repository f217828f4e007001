/*
 * Read-only decimal constants 1 to 4 naming on-order status codes, as static readonly fields
 * rather than const.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
   public static class POPRequisitionHeaderOnOrderCodes
    {
        public static readonly decimal Progress    = 1;
        public static readonly decimal Ordered = 2;
        public static readonly decimal PProgressed = 3;
        public static readonly decimal PurchaseOrdered = 4;
    }
}
