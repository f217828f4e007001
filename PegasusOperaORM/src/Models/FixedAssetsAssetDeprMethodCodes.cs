/*
 * Gives readable names to five decimal constants, numbered one to five, so code can compare or
 * assign asset method codes.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class FixedAssetsAssetDeprMethodCodes
    {
        public const decimal StraightLinePercentage = 1;
        public const decimal StraightLineAmount = 2;
        public const decimal ReducingBalance = 3;
        public const decimal ImmediateWriteDown = 4;
        public const decimal Manual = 5;
    }
}
