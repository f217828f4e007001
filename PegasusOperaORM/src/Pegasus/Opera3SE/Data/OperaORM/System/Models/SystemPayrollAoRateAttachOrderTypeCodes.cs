/*
 * Ten decimal constants with the values 1 through 10. Because they are const, their values are
 * built into calling code, so changing one means rebuilding its callers.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    public static class SystemPayrollAoRateAttachOrderTypeCodes
    {
        public const decimal CCAEO = 1;

        public const decimal CcaeoCtaeo = 2;

        public const decimal CTAEO = 3;

        public const decimal EA = 4;

        public const decimal CMA = 5;

        public const decimal MCF = 6;

        public const decimal DEO2012 = 7;

        public const decimal DEATable = 8;

        public const decimal DEAFixed = 9;

        public const decimal DEAHigher = 10;
    }
}
