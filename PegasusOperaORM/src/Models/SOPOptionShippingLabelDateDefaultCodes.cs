/*
 * Holds decimal option codes numbered zero to two, with zero meaning no default.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionShippingLabelDateDefaultCodes
    {
        public const decimal NoDefault = 0M;
        public const decimal Number = 1M;
        public const decimal Date = 2M;

    }
}
